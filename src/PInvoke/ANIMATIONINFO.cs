/*
 * Interop structure whose constructor fills cbSize with the structure's own marshaled size, as
 * size-prefixed Win32 structures require.
 */
using System;
using System.Runtime.InteropServices;

namespace BingPaper.PInvoke
{
    internal struct ANIMATIONINFO
    {
        public uint cbSize;
        public int iMinAnimate;

        public ANIMATIONINFO( Int32 iMinAnimate )
        {
            this.cbSize = (uint) Marshal.SizeOf( typeof( ANIMATIONINFO ) );
            this.iMinAnimate = iMinAnimate;
        }
    }
}
