/*
 * Builds the command chains AppCore runs. Setting the wallpaper applies the style, then the
 * wallpaper file, then the window color; the update chain downloads first and then runs that same
 * sequence, built fresh on each call.
 */
using BingPaper.Interfaces;

namespace BingPaper.Impl.Command
{
    static class CommandBuilder
    {
        public static ICommand GenereateSetWallpaperCommand()
        {
            return new CompositeCommand(
                new SetWallpaperStyleCommand(),
                new SetDesktopWallpaperCommand(),
                new SetWindowColorCommand()
                );
        }

        public static ICommand GenerateUpateWallpaperCommand()
        {
            return new CompositeCommand(
                new DownloadImageCommand(),
                GenereateSetWallpaperCommand()
                );
        }
    }
}
