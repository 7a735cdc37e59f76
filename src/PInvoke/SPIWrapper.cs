/*
 * Declares two overloads of the user32 SystemParametersInfo call: the StringBuilder one lets
 * Windows write a path into the caller's buffer, and the string one passes a path to Windows.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace BingPaper.PInvoke
{
    static class SPIWrapper
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, StringBuilder pvParam, SPIF fWinIni);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, string pvParam, SPIF fWinIni);
    }
}
