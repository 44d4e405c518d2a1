/*
 * Four states, with NONE first so a default value means none.
 */
namespace com.ralletro.sw.elmelin.app.Constants
{
    public enum TrafficLight
    {
        NONE,
        RED,
        AMBER,
        GREEN
    }
}
