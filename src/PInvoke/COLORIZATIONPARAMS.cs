using System.Runtime.InteropServices;

namespace BingPaper.PInvoke
{
    /// <summary>
    /// Field order B, G, R matches the byte layout the native call expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct COLORREF
    {
        public byte B;
        public byte G;
        public byte R;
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
