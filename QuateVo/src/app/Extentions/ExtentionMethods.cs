/*
 * Adds an extension on any Control that returns the localised string for a key from
 * GlobalTextHelper.GetString; the control itself is not used.
 */
using System.Text;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.text;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.Extentions
{
    public static class ExtentionMethods
    {
        public static string GetLocalisedText(this Control control, string name)
        {
            return GlobalTextHelper.GetString(name);
        }
 
    }
}
