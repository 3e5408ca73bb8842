/*
 * Static entry points for AMF reading and writing. Each method forwards to the given
 * AMFObjectInput or AMFObjectOutput, passes annotatedVersions along unchanged, and keeps no state
 * of its own.
 */
using System;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.util
{
    public class CSSerializer
    {
        public static Object ReadObject(AMFObjectInput input, params double[] annotatedVersions)
        {
            return input.ReadObject(annotatedVersions);
        }

        public static Object ReadObject(AMFObjectInput input, Object newInstance, params double[] annotatedVersions)
        {
            return input.ReadObject(newInstance, annotatedVersions);
        }

        public static T ReadObject<T>(AMFObjectInput input, params double[] annotatedVersions)
        {
            // The cast throws InvalidCastException when the decoded object is not a T.
            return (T) ReadObject(input, annotatedVersions);
        }

        public static void WriteObject(AMFObjectOutput output, Object tgt, params double[] annotatedVersions)
        {
            output.WriteObject(tgt, annotatedVersions);
        }

        public static Object ReadGenericObject(AMFObjectInput input, Type genType, params double[] annotatedVersions)
        {
            return input.ReadGenericObject(genType, annotatedVersions);
        }

        public static T ReadGenericObject<T>(AMFObjectInput input, params double[] annotatedVersions)
        {
            // Passes typeof(T) as the generic type to read and casts the result back to T.
            return (T) ReadGenericObject(input, typeof(T), annotatedVersions);
        }

        public static Object ReadArrayObject(AMFObjectInput input, Type elemType, params double[] annotatedVersions)
        {
            return input.ReadArrayObject(elemType, annotatedVersions);
        }
    }
}
