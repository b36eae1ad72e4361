/* Stand-in for the Windows desktop (user32.dll), which this machine lacks.
 * Built as libuser32.so and found by Mono through LD_LIBRARY_PATH for [DllImport("user32.dll")].
 * SystemParametersInfoW keeps the wallpaper path handed to SPI_SETDESKWALLPAPER (UTF-16, as Mono
 * passes it) in ~/.desktop-wallpaper and gives it back for SPI_GETDESKWALLPAPER; nothing else. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

#define SPI_SETDESKWALLPAPER 0x14
#define SPI_GETDESKWALLPAPER 0x73

int SystemParametersInfoW(unsigned action, unsigned param, uint16_t *value, unsigned flags)
{
    char file[4096];
    size_t n = 0;
    FILE *f;

    snprintf(file, sizeof file, "%s/.desktop-wallpaper", getenv("HOME"));
    if (action == SPI_SETDESKWALLPAPER) {
        if (!(f = fopen(file, "wb")))
            return 0;
        while (value[n])
            n++;
        fwrite(value, sizeof *value, n, f);
        fclose(f);
        return 1;
    }
    if (action == SPI_GETDESKWALLPAPER && param > 0) {
        if ((f = fopen(file, "rb"))) {
            n = fread(value, sizeof *value, param - 1, f);
            fclose(f);
        }
        value[n] = 0;
        return 1;
    }
    return 0;
}
