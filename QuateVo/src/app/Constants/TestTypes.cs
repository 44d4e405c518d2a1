/*
 * Five kinds of test, valued zero to four in declaration order.
 */
namespace com.ralletro.sw.elmelin.app.Constants
{
    public enum TestTypes
    {
        Computation,
        Date,
        Number,
        OptionGroup,
        Text
    }
}
