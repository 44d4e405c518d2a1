/*
 * Shared screen colours as fixed RGB values, made once when the class is first used; the screens
 * here use PaleBlue for backgrounds, Text for text and LightGrey for the probe row's divider.
 */
using System.Drawing;

namespace com.ralletro.sw.elmelin.app.Constants
{
    /// <summary>
    /// The colours of the app's screens.
    /// </summary>
    public static class Colour
    {
        public static readonly Color PaleBlue = Color.FromArgb(228, 238, 247);
        public static readonly Color Text = Color.FromArgb(17, 41, 55);
        public static readonly Color LightOrange = Color.FromArgb(253, 170, 40);
        public static readonly Color LightGrey = Color.FromArgb(200, 200, 200);
        public static readonly Color DarkBlue = Color.FromArgb(91, 155, 213);
        public static readonly Color BrightRed = Color.FromArgb(230, 30, 30);
        public static readonly Color BrightOrange = Color.FromArgb(255, 140, 0);
        public static readonly Color BrightGreen = Color.FromArgb(40, 180, 40);
    }
}
