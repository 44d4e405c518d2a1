/*
 * Looks up localized application text by resource name, using the culture chosen in the saved
 * settings.
 */
using System.Globalization;
using System.Text;
using System.Resources;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.text
{
    public class GlobalTextHelper
    {
        public static ResourceManager ApplicationText
        {
            get { return app.text.GlobalText.ResourceManager; }
        }

        public static string GetString(string name)
        {
            // A new CultureInfo is built on every call, and an unknown culture name in the
            // settings makes it throw.
            var culture = new CultureInfo(SettingsData.Default().Culture);
            return ApplicationText.GetString(name, culture);
        }
    }
}
