/*
 * Four aggregate operations, valued zero to three in declaration order.
 */
namespace com.ralletro.sw.elmelin.app.Constants
{
    public enum AggregateFunctions
    {
        Max,
        Min,
        Sum,
        Avg
    }
}
