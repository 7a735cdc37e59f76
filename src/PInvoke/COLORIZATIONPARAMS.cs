using System.Runtime.InteropServices;

namespace BingPaper.PInvoke
{
    /// <summary>
    /// The native 4-byte colour word 0xAARRGGBB, whose bytes lie in memory as B, G, R, A.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct COLORREF
    {
        public byte B;
        public byte G;
        public byte R;
        public byte A;
    };

    /// <summary>
    /// Sequential layout must match the native structure exactly; reordering fields corrupts the
    /// marshalled data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct COLORIZATIONPARAMS
    {
        public COLORREF clrColor;
        public COLORREF clrAftGlow;
        public uint nIntensity;
        public uint clrAftGlowBal;
        public uint clrBlurBal;
        public uint clrGlassReflInt;
        /// <summary>
        /// A C# bool marshals as a 4-byte Win32 BOOL here.
        /// </summary>
        public bool fOpaque;
    }
}
