/*
 * Returns a new Logger tagged with the type's short name on every call.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util
{
    public class LogManager
    {
        public static ILog GetLogger(Type type)
        {
            return new Logger(type.Name);
        }
    }
}
