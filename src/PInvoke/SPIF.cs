using System;

namespace BingPaper.PInvoke
{
    /// <summary>
    /// SystemParametersInfo UINT pvParam Flag definition
    /// </summary>
    [Flags]
    enum SPIF
    {
        /// <summary>
        /// Flags may be combined, for example SPIF_UPDATEINIFILE | SPIF_SENDCHANGE = 0x03, to save
        /// the setting and notify other windows.
        /// </summary>
        None = 0,
        /// <summary>
        /// Writes the new system-wide parameter setting to the user profile.
        /// </summary>
        SPIF_UPDATEINIFILE = 0x01,

        /// <summary>
        /// Broadcasts the WM_SETTINGCHANGE message after updating the user profile.
        /// </summary>
        SPIF_SENDCHANGE = 0x02,

        /// <summary>
        /// Same as SPIF_SENDCHANGE.
        /// </summary>
        SPIF_SENDWININICHANGE = 0x02
    }
}
