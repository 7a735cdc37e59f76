using BingPaper.Interfaces;
using BingPaper.Util;
using Microsoft.Win32;
using System;

namespace BingPaper.Impl.Command
{
    class SetWallpaperStyleCommand : ICommand
    {
        public void Run( ICommandContext context )
        {
            if ( context == null )
            {
                throw new ArgumentNullException( "context" );
            }

            // Indexed by the config style, which Validate limits to 0 through 4.
            var wpSettingValue = WallPaperStyleListProvider.StyleSettingValues[context.Config.WallPaperStyle];
            SetWallpaperStyle( wpSettingValue.WallpaperStyle, wpSettingValue.TileWallPaper, context.Logger );
        }

        void SetWallpaperStyle( int wallpaperStyle, int tileWallpaper, ILogger logger )
        {
            var registry = Registry.CurrentUser;

            // Walks HKCU\Control Panel\Desktop one level at a time with write access, so that the
            // values land in that key. A missing level logs an error and leaves the style
            // unchanged. Each level is closed once the next is open; closing the root does
            // nothing.
            foreach ( var path in new[] { "Control Panel", "Desktop" })
            {
                var parent = registry;
                registry = registry.OpenSubKey( path, true );
                parent.Close();

                if ( registry == null )
                {
                    logger.LogError( string.Format( "not found registry key : {0}" , path ));
                    return;
                }
            }

            // Both values are written as strings.
            using ( registry )
            {
                registry.SetValue( "WallpaperStyle" , wallpaperStyle.ToString());
                registry.SetValue( "TileWallpaper" , tileWallpaper.ToString());
            }
        }
    }
}
