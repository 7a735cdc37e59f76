/*
 * Tints the window colorization from the saved wallpaper when AutoWindowColor is on. It needs
 * Windows NT 6 or later and active DWM composition. It reads the current colorization parameters,
 * replaces only the red, green and blue of clrColor with the color WindowColorCalculator derives
 * from the image, and writes them back. An unsupported system or a failing DWM call logs and
 * returns without throwing.
 */
using BingPaper.Interfaces;
using BingPaper.PInvoke;
using BingPaper.Util;
using System;
using System.Drawing;

namespace BingPaper.Impl.Command
{
    class SetWindowColorCommand : ICommand
    {
        public void Run( ICommandContext context )
        {
            if ( context == null )
            {
                throw new ArgumentNullException( "context" );
            }

            if ( context.Config.AutoWindowColor )
            {
                SetWindowColor( context.ImageSavePath, context.Logger );
            }
        }

        void SetWindowColor( string path, ILogger logger )
        {
            if ( !IsSupportWindowColor())
            {
                logger.LogWarn( "Current system not support window color." );
                return;
            }


            bool isEnabled;
            int ret;

            // A non-zero result and disabled composition both skip the change with a warning.
            if (( ret = DWMWrapper.DwmIsCompositionEnabled( out isEnabled ) ) != 0 
                || isEnabled == false )
            {
                logger.LogWarn( "Not set window color : Desktop Window Manager (DWM) composition is not enabled" );
                return;
            }

            COLORIZATIONPARAMS parameters;
            // Reading the current parameters first keeps alpha and every other field as they are.
            if ( ( ret = DWMWrapper.DwmGetColorizationParameters( out parameters )) != 0 )
            {
                logger.LogError( string.Format( "DwmGetColorizationParameters failed : 0x{0:X8}" ,
                    ret ));
                return;
            }

            logger.LogMessage( "Calculating window color" ) ;

            // The using block disposes the image before the DWM call, which releases the file so a
            // later download can overwrite it.
            using ( var sourceImage = Image.FromFile( path ) )
            {
                var color = WindowColorCalculator.Calculate( sourceImage );
                parameters.clrColor.R = color.R;
                parameters.clrColor.G = color.G;
                parameters.clrColor.B = color.B;

                logger.LogMessage( string.Format( "Set window color: {0}" , color ));
            }

            // A non-zero return is logged as an eight-digit hex code and not thrown.
            if ( (ret = DWMWrapper.DwmSetColorizationParameters( ref parameters, 0 )) != 0 )
            {
                logger.LogError( string.Format( "DwmSetColorizationParameters failed : 0x{0:X8}" ,
                    ret ));
            }
        }

        bool IsSupportWindowColor()
        {
            var os = Environment.OSVersion;

            if ( os.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            // Major version 6 and above passes, for example 6.1; 5.x is rejected.
            if ( os.Version.Major < 6)
            {
                return false;
            }

            return true;
        }
    }
}
