/*
 * Describes a type as a raw type name, a key type name and an element type name. It also holds an
 * optional nested GenericTypeInfo for the element type. All four values move through an AMF stream
 * as an IExternalizable in a fixed order.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using System;

namespace oracle.bi.ui.cs.fwk.util
{
    public class GenericTypeInfo : IExternalizable
    {
        # region Instance Fields

        // instance fields
        private GenericTypeInfo elementType;
        private String elementTypeName;
        private String keyType;
        private String rawType;

        # endregion

        # region Instance Properties

        // instance properties
        public GenericTypeInfo ElementType
        {
            set { elementType = value; }
            get { return elementType; }
        }

        public String ElementTypeName
        {
            set { elementTypeName = value; }
            get { return elementTypeName; }
        }

        public String KeyType
        {
            set { keyType = value; }
            get { return keyType; }
        }

        public String RawType
        {
            set { rawType = value; }
            get { return rawType; }
        }
        # endregion

        # region IExternalizable Interface Implementation

        public virtual void ReadExternal(AMFObjectInput input)
        {
            // The nested object is read first and is itself a GenericTypeInfo, which reads its own
            // four values in turn. A chain of nested descriptions ends where elementType is null.
            // The cast requires the stream value to be a GenericTypeInfo or null.
            elementType = (GenericTypeInfo)CSSerializer.ReadObject(input);
            elementTypeName = (String)CSSerializer.ReadObject(input);
            keyType = (String)CSSerializer.ReadObject(input);
            rawType = (String)CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            // Writing the nested description first matches the read order above.
            CSSerializer.WriteObject(output, elementType);
            CSSerializer.WriteObject(output, elementTypeName);
            CSSerializer.WriteObject(output, keyType);
            CSSerializer.WriteObject(output, rawType);
        }

        # endregion

        # region Static Block
        // private Static blocks
        static GenericTypeInfo()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.util.GenericTypeInfo", "oracle.bi.ui.cs.fwk.util.GenericTypeInfo");
        }
        # endregion
    }
}
