/*
 * Applies the saved image as the desktop wallpaper through SystemParametersInfo, writing the
 * setting to the user profile and broadcasting the change. A failed call is logged with its Win32
 * error code rather than thrown, so the window-color step after it still runs.
 */
using BingPaper.Interfaces;
using System;
using System.Runtime.InteropServices;
using BingPaper.PInvoke;

namespace BingPaper.Impl.Command
{
    class SetDesktopWallpaperCommand : ICommand
    {
        public void Run( ICommandContext context )
        {
            if ( context == null )
            {
                throw new ArgumentNullException( "context" );
            }

            if ( !SPIWrapper.SystemParametersInfo( SPI.SPI_SETDESKWALLPAPER, 0, 
                context.ImageSavePath, SPIF.SPIF_UPDATEINIFILE | SPIF.SPIF_SENDCHANGE ))
            {
                context.Logger.LogError( string.Format( "set wallpaper failed : 0x{0:X8}" ,
                    Marshal.GetLastWin32Error()));
            }
        }
    }
}
