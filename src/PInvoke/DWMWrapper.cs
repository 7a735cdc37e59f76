/*
 * Imports dwmapi.dll calls that check whether desktop composition is enabled and that get or set
 * colorization through COLORIZATIONPARAMS.
 */
using System.Runtime.InteropServices;

namespace BingPaper.PInvoke
{
   static class DWMWrapper
   {
      [DllImport("dwmapi.dll", EntryPoint="DwmIsCompositionEnabled")]
      public static extern int DwmIsCompositionEnabled(out bool enabled);

      /// <summary>
      /// A "#" entry point binds by export ordinal rather than by name.
      /// </summary>
      [DllImport("dwmapi.dll", EntryPoint="#127")]
      public static extern int DwmGetColorizationParameters(out COLORIZATIONPARAMS colorParam);

      /// <summary>
      /// The setter takes the struct by ref.
      /// </summary>
      [DllImport("dwmapi.dll", EntryPoint="#131")]
      public static extern int DwmSetColorizationParameters(ref COLORIZATIONPARAMS colorParam, uint unknown);
   }
}
