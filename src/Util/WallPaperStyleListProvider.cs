/*
 * Maps five style names to their positions, and each position to a pair of numbers stored as
 * WallpaperStyle and TileWallPaper. Both dictionaries share the position as key, so the index
 * chosen on the settings form selects a pair; for example, "Fill" is 3, which gives (10, 0).
 */
using System.Collections.Generic;
using System.Linq;

namespace BingPaper.Util  {
    class WallPaperStyleSetting {
        public int WallpaperStyle { get; set; }
        public int TileWallPaper { get; set; }
    }

    static class WallPaperStyleListProvider {
        /// <summary>
        /// Must match _values in length and order, since the index links the two.
        /// </summary>
        static string[] _names = {"Center", "Stretch", "Fit", "Fill", "Tile"};

        static int[][] _values = { 
            new[] { 0, 0}, 
            new[] { 2, 0},
            new[] { 6, 0 }, 
            new[] { 10, 0 }, 
            new[] { 0, 1 } 
        };

        public static IDictionary<string, int> StyleNameValues {
            get {
                // A new dictionary is built on each read.
                return Enumerable.Range(0, _names.Length).ToDictionary(x => _names[x], x => x);
            }
        }

        public static IDictionary<int, WallPaperStyleSetting> StyleSettingValues {
            get {
                return Enumerable.Range(0, _values.Length).ToDictionary(x => x, x => new WallPaperStyleSetting {
                    WallpaperStyle = _values[x][0],
                    TileWallPaper = _values[x][1]
                });
            }
        }
    }
}
