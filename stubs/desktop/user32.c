/*
 * Stand-in for the Windows desktop's SystemParametersInfo (user32.dll), for running on Linux
 * under Mono, which loads it for DllImport("user32.dll") as libuser32.dll.so from
 * LD_LIBRARY_PATH. It keeps the wallpaper's path in the file named by DESKTOP_WALLPAPER_FILE;
 * nothing is drawn. Only SPI_SETDESKWALLPAPER and SPI_GETDESKWALLPAPER are answered.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SPI_SETDESKWALLPAPER 0x0014
#define SPI_GETDESKWALLPAPER 0x0073

static const char *state_file(void)
{
    const char *path = getenv("DESKTOP_WALLPAPER_FILE");
    return path ? path : "/tmp/desktop_wallpaper";
}

int SystemParametersInfo(unsigned int action, unsigned int param, void *pv, unsigned int flags)
{
    FILE *f;
    (void) flags;

    if (action == SPI_SETDESKWALLPAPER) {
        if ((f = fopen(state_file(), "w")) != NULL) {
            fputs(pv ? (const char *) pv : "", f);
            fclose(f);
        }
        return 1;
    }

    if (action == SPI_GETDESKWALLPAPER) {
        char *buffer = pv;
        size_t n = 0;

        if (param == 0)
            return 1;
        if ((f = fopen(state_file(), "r")) != NULL) {
            n = fread(buffer, 1, param - 1, f);
            fclose(f);
        }
        buffer[n] = '\0';
        return 1;
    }

    return 0;
}
