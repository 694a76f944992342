/*
 * Log message categories, numbered 0 (All) through 6 (Error).
 */
using JS_Visual_Programmer.Common;

namespace JS_Visual_Programmer.Log
{
    public enum LogType
    {
        All = 0,
        Information,
        Debug,
        Success,
        Failure,
        Warning,
        Error,
    }
}
