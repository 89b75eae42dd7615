/*
 * Shared grid-cell palette: semi-transparent grey for locked text, black for unlocked text, white
 * for plain cells, and partly transparent colours, given as alpha, red, green, blue, for button,
 * combo, input and selected cells.
 */
using System.Drawing;

namespace Public
{
    public static class GridCellColors
    {
        public static Color lockedText = Color.FromArgb(160, 150, 150, 150);
        public static Color unlockedText = Color.Black;
        public static Color normalCell = Color.White;
        public static Color buttonCell = Color.FromArgb(29, 255, 204, 153);
        public static Color comboCell = Color.FromArgb(185, 187, 160, 203);
        public static Color inputCell = Color.FromArgb(140, 198, 226, 255);
        public static Color selectCell = Color.FromArgb(71, 202, 228, 194);
    }
}
