/*
 * Serializes dictionaries over AMF in two forms. A plain IDictionary is described as an
 * externalizable java.util.HashMap and written as an int count followed by key and value objects.
 * It is read back the same way into an existing map, with values typed from the map's generic
 * arguments. An IFlexMap instead gets anonymous, non-dynamic, non-externalizable metadata whose
 * field names are its keys as strings, and its field values are read and set per key, so it
 * travels as a plain object. Instance creation gives Dictionary<Object, Object> for the bare
 * interface, or a typed Dictionary when key and element types are given.
 */
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    public class MapProxy : ClassProxy
    {
        public static Type mapType = typeof(Dictionary<,>);

        public MapProxy(Type targetClass)
            : base(targetClass)
        {
            if (!CSTypeUtil.IsMapType(targetClass))
            {
                throw new ArgumentException("Invalid non-Map target class for MapProxy: " + targetClass.FullName);
            }

            proxySvs.RegisterAlias("java.util.HashMap", "System.Collections.IDictionary");
        }

        public override ClassMetadata GetClassMetadata(Object obj, double targetVersion)
        {
            // IFlexMap is checked first because FlexMap is a Dictionary, and so also an
            // IDictionary, and would otherwise take the HashMap path.
            if (obj is IFlexMap) return GetFlexMapClassMetadata((IFlexMap)obj);

            ClassMetadata classMetadata = new ClassMetadata();

            classMetadata.name = "java.util.HashMap";

            classMetadata.externalizable = true;

            return classMetadata;
        }

        protected ClassMetadata GetFlexMapClassMetadata(IFlexMap map)
        {
            ClassMetadata classMetadata = new ClassMetadata();
            // An empty class name with no externalization sends the map as an anonymous object
            // whose traits are its keys.
            classMetadata.name = String.Empty;
            classMetadata.dynamic = false;
            classMetadata.externalizable = false;
            classMetadata.cacheable = false;

            // Names follow key enumeration order, e.g. a map {"a":1, "b":2} gives ["a","b"]. The
            // values are later fetched by these same names, so names and values line up by index.
            String[] fieldNames = new String[map.Count];

            IEnumerator iter = map.Keys.GetEnumerator();
            for (int i = 0; iter.MoveNext(); i++)
            {
                Object key = iter.Current;
                fieldNames[i] = key.ToString();
            }

            classMetadata.SetFieldNames(fieldNames);

            return classMetadata;
        }

        public override Object[] GetFieldValues(Object instance, String[] fieldNames)
        {
            if (instance is IFlexMap) return GetFlexMapFieldValues((IFlexMap)instance, fieldNames);

            return base.GetFieldValues(instance, fieldNames);

        }

        protected Object[] GetFlexMapFieldValues(IFlexMap map, String[] fieldNames)
        {
            // Returns null, not an empty array, when either input is null.
            if (fieldNames == null || map == null) return null;

            Object[] fieldValues = new Object[fieldNames.Length];

            for (int i = 0; i < fieldNames.Length; i++)
            {
                // A missing name gets null, e.g. names ["a","z"] on {"a":1} give [1, null].
                if (map.Contains(fieldNames[i]))
                {
                    fieldValues[i] = map[fieldNames[i]];
                }
                else
                {
                    fieldValues[i] = null;
                }
            }
            return fieldValues;
        }

        public override void SetFieldValues(Object instance, String[] fieldNames, Object[] fieldValues)
        {
            if (instance is IFlexMap)
            {
                SetFlexMapFieldValues((IFlexMap)instance, fieldNames, fieldValues);
                return;
            }

            base.SetFieldValues(instance, fieldNames, fieldValues);
        }

        protected void SetFlexMapFieldValues(IFlexMap map, String[] fieldNames, Object[] fieldValues)
        {
            // Null input is ignored without error. Arrays of different lengths throw
            // BISvsException listing both arrays.
            if (fieldNames == null || fieldValues == null || map == null) return;

            if (fieldNames.Length != fieldValues.Length)
                throw new BISvsException("Field names and values mis-match; Names: " +
                    fieldNames.ArrayToString() + " Values: " + fieldValues.ArrayToString());

            for (int i = 0; i < fieldNames.Length; i++)
            {
                // For a FlexMap, which is a Dictionary, Add throws on a key that is already
                // present, so the map is expected to lack these names.
                map.Add(fieldNames[i], fieldValues[i]);
            }
        }

        public override void ReadExternal(Object instance, AMFObjectInput inp)
        {
            IDictionary map = (IDictionary)instance;
            // The wire form is the count first, then that many key/value pairs, matching
            // WriteExternal.
            int count = inp.ReadInt();

            // The target map's type arguments let each value be read as its declared element type;
            // keys are read untyped.
            Type[] typeArgs = CSTypeUtil.GetMapValueElemTypeArgs(map);

            for (int i = 0; i < count; i++)
            {
                Object key = inp.ReadObject();

                Object value = inp.ReadElemTypedObject(typeArgs);

                // Add rejects a key that the stream repeats.
                map.Add(key, value);
            }
        }

        public override void WriteExternal(Object instance, AMFObjectOutput outp)
        {
            IDictionary map = (IDictionary)instance;
            int count = map.Count;
            // Example: {"x": 1} writes int 1, then object "x", then object 1.
            outp.WriteInt(count);

            IEnumerator iter = map.Keys.GetEnumerator();
            while (iter.MoveNext())
            {
                Object key = iter.Current;
                Object value = map[key];
                outp.WriteObject(key);
                outp.WriteObject(value);
            }
        }

        public override Object NewInstance(Type cls)
        {
            // A bare IDictionary gets an untyped Dictionary<Object, Object>; any other type goes
            // to the base class.
            if (cls == CSTypeUtil.TYPE_IDICTIONARY)
            {
                return new Dictionary<Object, Object>();
            }
            return base.NewInstance(cls);
        }

        public override Object NewInstance(Type cls, Type keyType, Type elemType)
        {
            // keyType string and elemType int give Dictionary<string, int>.
            return CSTypeUtil.GenericInstance(GetBaseGenericType(cls), keyType, elemType);
        }

        public override Type GetBaseGenericType(Type cls)
        {
            return mapType;
        }
    }
}
