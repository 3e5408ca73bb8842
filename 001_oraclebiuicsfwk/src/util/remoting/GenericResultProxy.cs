/*
 * Proxy for GenericResult and its subtypes. On read, it replaces the deserialized wrapper with its
 * Result value, so callers get the wrapped result directly.
 */
namespace oracle.bi.ui.cs.fwk.util.remoting
{
    using System;

    public class GenericResultProxy : ClassProxy
    {
        public GenericResultProxy(Type targetClass)
            : base(targetClass)
        {
            if (!typeof(GenericResult).IsAssignableFrom(targetClass))
            {
                throw new ArgumentException("Invalid non-GenericResult target class for GenericResultProxy: " + targetClass.FullName);
            }
        }

        public override Object ReadResolve(Object origInstance)
        {
            return ((GenericResult)origInstance).Result;
        }
    }
}
