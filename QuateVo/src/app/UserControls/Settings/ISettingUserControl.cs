/*
 * Contract for settings controls: one method, ResetText, taking nothing and returning nothing.
 */
namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    public interface ISettingUserControl
    {

        void ResetText();
    }
}
