/*
 * ClassProxy for array types. Construction throws ArgumentException for any non-array type, then
 * registers the "Array" alias for System.Array through proxySvs.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    class ArrayProxy : ClassProxy
    {
        public ArrayProxy(Type targetClass) : base(targetClass)
        {
            if (!CSTypeUtil.IsArrayType(targetClass))
            {
                throw new ArgumentException("Invalid non-Array target class for ArrayProxy: " + targetClass.FullName);
            }
            proxySvs.RegisterAlias("Array", "System.Array");
        }
    }
}
