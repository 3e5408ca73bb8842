/*
 * GenericResult carries a value together with a GenericTypeInfo that describes its runtime type.
 * On read, the type info lets generic collections and arrays be rebuilt with concrete key and
 * element types. ReadExternal reads the type info first. If there is no type info, it reads the
 * value as a plain object. Otherwise it reads the value's AMF3 type marker and either returns
 * null, reads a typed array, or has the class proxy create an instance that the input then fills
 * in place. Every type name first goes through the proxy service's concrete-name lookup and falls
 * back to itself when that lookup returns null. WriteExternal writes the type info and then the
 * value, the same order ReadExternal consumes them.
 */
using System;


using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.service;

namespace oracle.bi.ui.cs.fwk.util
{
    public class GenericResult : IExternalizable
    {
        private Object result;

        private GenericTypeInfo resultType;

        /// <summary>
        /// Runs once before the type is first used and registers, with CSClassRegister, an alias
        /// between the two class names.
        /// </summary>
        static GenericResult() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.service.GenericResult", "oracle.bi.ui.cs.fwk.service.GenericResult");
        }

        public Object Result
        {
            get { return result; }
            set { result = value; }
        }

        public GenericTypeInfo ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }

        /// <summary>
        /// The input must be an AMF3ObjectInput, because the type marker is read through that cast;
        /// the order type info, marker, payload must match what WriteExternal produced.
        /// </summary>
        public virtual void ReadExternal(AMFObjectInput input)
        {       
            resultType = (GenericTypeInfo)CSSerializer.ReadObject(input);
            if (resultType == null) {
                result = CSSerializer.ReadObject(input);
                return;
            }
            // This consumes the value's own type marker, so the branches below must not read it
            // again: ReadArrayObject receives it as an argument, and ReadObject(result) starts at
            // the object header.
            AMF3DataType type = (input as AMF3ObjectInput).ReadDataType();

            //Default value is <null>
            if (type == AMF3DataType.NULL) {
                result = null;
                return;
            }

            ClassProxySvs clsProxySvs = BISvsManagerBase.GetClassProxySvs();
            // If the proxy service knows no concrete class for the name, the name itself is used
            // as the type name.
            String concreteRawTypeName = clsProxySvs.GetConcreteClassName(resultType.RawType);
            if (concreteRawTypeName == null)
                concreteRawTypeName = resultType.RawType;
            Type rawType = CSTypeUtil.GetType(concreteRawTypeName);
            ClassProxy clsProxy = clsProxySvs.GetProxy(rawType);
            Type elemType;
            // The element type is given either by name or by a nested GenericTypeInfo, which
            // GetGenericType turns into a closed type recursively, e.g. a list whose elements are
            // themselves generic lists.
            if (resultType.ElementTypeName != null) {
                concreteRawTypeName = clsProxySvs.GetConcreteClassName(resultType.ElementTypeName);
                if (concreteRawTypeName == null)
                    concreteRawTypeName = resultType.ElementTypeName;
                elemType = CSTypeUtil.GetType(concreteRawTypeName);
            }
            else {
                elemType = GetGenericType(resultType.ElementType);
            }
            // The marker may be ARRAY, which gives an array of elemType or a dictionary for
            // associative data, or BYTEARRAY, which gives byte[]; any other marker makes
            // ReadArrayObject throw.
            if ("Array".Equals(resultType.RawType))
            {
                result = (input as AMFObjectInput).ReadArrayObject(elemType, type);
                return;
            }
            // When a key type is present, the proxy builds a two-argument instance,
            // NewInstance(rawType, keyType, elemType), which the stream then fills in place.
            if (resultType.KeyType != null)
            {
                concreteRawTypeName = clsProxySvs.GetConcreteClassName(resultType.KeyType);
                if (concreteRawTypeName == null)
                    concreteRawTypeName = resultType.KeyType;
                Type keyType = CSTypeUtil.GetType(concreteRawTypeName);
                result = clsProxy.NewInstance(rawType, keyType, elemType);
                input.ReadObject(result);
                return;
            }
            // With no key type, the instance gets only the element type argument.
            result = clsProxy.NewInstance(rawType, null, elemType);
            input.ReadObject(result);
        }

        /// <summary>
        /// GetGenericType returns a Type, not an instance, by recursing down ElementType until a
        /// level names its element with ElementTypeName; every level must set one of the two.
        /// "Array" levels become T[], and other levels close the proxy's base generic type over one
        /// or two arguments.
        /// </summary>
        private Type GetGenericType(GenericTypeInfo type) {
            ClassProxySvs clsProxySvs = BISvsManagerBase.GetClassProxySvs();
            String concreteRawTypeName = clsProxySvs.GetConcreteClassName(type.RawType);
            if (concreteRawTypeName == null)
                concreteRawTypeName = type.RawType;
 
            Type rawType = CSTypeUtil.GetType(concreteRawTypeName);
            ClassProxy clsProxy = clsProxySvs.GetProxy(rawType);
            Type elemType;
            if (type.ElementTypeName != null) {
                concreteRawTypeName = clsProxySvs.GetConcreteClassName(type.ElementTypeName);
                if (concreteRawTypeName == null)
                    concreteRawTypeName = type.ElementTypeName;
                elemType = CSTypeUtil.GetType(concreteRawTypeName);
            }
            else {
                elemType = GetGenericType(type.ElementType);
            }
            if ("Array".Equals(type.RawType))
            {
                // The zero-length array exists only to obtain the array type: an element type of
                // Int32 gives Int32[].
                return Array.CreateInstance(elemType, 0).GetType();
            }
            // MakeGenericType requires baseType to be an open generic definition whose arity
            // matches: two arguments when KeyType is set, otherwise one.
            Type baseType = clsProxy.GetBaseGenericType(rawType);
            if (type.KeyType != null) {            
                concreteRawTypeName = clsProxySvs.GetConcreteClassName(type.KeyType);
                if (concreteRawTypeName == null)
                    concreteRawTypeName = type.KeyType;
                Type keyType = CSTypeUtil.GetType(concreteRawTypeName);
                return baseType.MakeGenericType(keyType, elemType);
            }
            return baseType.MakeGenericType(elemType);
        }

        /// <summary>
        /// The type info is written before the value, which is the order ReadExternal relies on.
        /// </summary>
        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, resultType);
            CSSerializer.WriteObject(output, result);
        }
    }
}
