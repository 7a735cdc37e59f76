namespace BingPaper.PInvoke
{
    /// <summary>
    /// SystemParametersInfo uiAction definition
    /// </summary>
    enum SPI : uint
    {
        /// <summary>
        /// Sets the desktop wallpaper to the path given in pvParam.
        /// </summary>
        SPI_SETDESKWALLPAPER = 0x0014,

        /// <summary>
        /// Copies the desktop wallpaper's path into the buffer pvParam, uiParam characters long.
        /// </summary>
        SPI_GETDESKWALLPAPER = 0x0073
    }
}
