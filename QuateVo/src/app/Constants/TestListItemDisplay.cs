/*
 * Three display modes numbered from one, so a default zero names none.
 */
namespace com.ralletro.sw.elmelin.app.Constants
{
    public enum TestListItemDisplay
    {
        LargeText = 1,
        StandardText = 2,
        TextOnly = 3
    }
}
