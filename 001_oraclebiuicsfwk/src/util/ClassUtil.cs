/*
 * Reflection support for serializing objects by their public properties, filtered by target
 * version. GetClassMetadata finds the nearest class in the hierarchy that the version supports. It
 * records that class's name, whether it implements IExternalizable and, if it does not, its
 * properties from GetFields. GetFieldValues and SetFieldValues read and write named properties
 * through that metadata. When a ClassProxy is given and IsNoProxy is false, the proxy does the
 * work instead, and a target version below DEFAULT_VERSION turns version filtering off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util.remoting;

namespace oracle.bi.ui.cs.fwk.util
{
    public class ClassUtil
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(ClassUtil));

        /// <summary>
        /// Compares by reference and hashes by object identity, so two distinct objects that are
        /// Equal stay separate keys.
        /// </summary>
        public class IdentityComparer<T> : IEqualityComparer<T>
        {
            public bool Equals(T t1, T t2)
            {
                return System.Object.ReferenceEquals(t1, t2);
            }
            public int GetHashCode(T obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }

        /// <summary>
        /// Returns the runtime type's full name rather than the object's ToString, and null for
        /// null.
        /// </summary>
        public static string ToStr(System.Object obj)
        {
            if (obj == null) return null;
            return obj.GetType().FullName;
        }

        public static Type GetSupportedClass(Type cls, double targetVersion)
        {
            if (cls == null) return null;
            // Walks up base classes until one is supported for the version. System.Object carries
            // no ClientVersion, so the walk stops there at the latest. Example: for B : A, with B
            // marked ClientVersion(3.0) and a target of 2.0 not below DEFAULT_VERSION, the result
            // is A.
            while (targetVersion >= FwkConstants.DEFAULT_VERSION &&
                   !VersionUtil.isMemberSupported(cls, targetVersion))
            {
                cls = cls.BaseType;
            }
            return cls;
        }

        public static ClassMetadata GetClassMetadata(System.Object obj, ClassProxy proxy)
        {
            // Uses -1 as the target version, which turns filtering off whenever -1 is below
            // DEFAULT_VERSION.
            return GetClassMetadata(obj, proxy, -1);
        }

        public static ClassMetadata GetClassMetadata(System.Object obj, ClassProxy proxy, double targetVersion)
        {
            if (obj == null) return null;

            if (proxy != null && !proxy.IsNoProxy())
                return proxy.GetClassMetadata(obj, targetVersion);

            Type cls = GetSupportedClass(obj.GetType(),
                (double)targetVersion);
            // Reaching System.Object means no class in the hierarchy is supported for this
            // version.
            if (typeof(System.Object) == cls) return null;

            ClassMetadata metadata = new ClassMetadata();
            metadata.name = cls.FullName;
            // IExternalizable classes get no field map, which makes SetFieldValues reject them.
            metadata.externalizable = typeof(IExternalizable).IsAssignableFrom(cls);
            if(!metadata.externalizable)
                metadata.SetFields(GetFields(cls, targetVersion));
            return metadata;
        }

        public static Dictionary<string, PropertyInfo> GetFields(Type cls, double targetVersion)
        {
            if (cls == null)
                return null;

            if (targetVersion >= FwkConstants.DEFAULT_VERSION && !VersionUtil.isMemberSupported(cls, targetVersion))
                return null;

            if (!cls.IsInterface)
            {
                // GetProperties returns public properties only; each property the version supports
                // is keyed by its name.
                PropertyInfo[] fields = cls.GetProperties();
                Dictionary<string, PropertyInfo> dict = new Dictionary<string, PropertyInfo>(fields.Length);
                string key;
                foreach (PropertyInfo field in fields)
                {
                    if (targetVersion < FwkConstants.DEFAULT_VERSION || VersionUtil.isMemberSupported(field, targetVersion))
                    {
                        key = field.Name;
                        dict.Add(key, field);
                    }
                }
                return dict;
            }
            // Interfaces yield null, as do null classes and classes the version excludes.
            return null;
        }

        public static object[] GetFieldValues(object instance, string[] fieldNames, ClassProxy proxy)
        {
            if (proxy != null && !proxy.IsNoProxy())
                return proxy.GetFieldValues(instance, fieldNames);

            if (fieldNames == null || instance == null)
                return null;
            
            object[] fieldValues = new object[fieldNames.Length];
            // An empty name list returns an empty array without a metadata lookup.
            if (fieldNames.Length == 0)
                return fieldValues;

            ClassMetadata metadata = GetClassMetadata(instance, null);
            if (metadata == null)
            {
                throw new BISvsException("No Readers for class: " + instance.GetType().FullName);
            }

            // A field with no reader, or whose getter throws, does not stop the loop; its slot
            // receives the error message string in place of a value.
            for (int i = 0; i < fieldNames.Length; i++)
            {
                MethodInfo meth = metadata.GetReader(fieldNames[i]);
                if (meth == null)
                {
                    String msg = "No Readers for field: " + fieldNames[i] + " class: "
                                 + instance.GetType().FullName;
                    BISvsException ex = new BISvsException(msg);
                    log.Error(msg, ex);
                    fieldValues[i] = ex.Message;
                    continue;
                }
                try
                {
                    fieldValues[i] = meth.Invoke(instance, null);
                }
                catch (Exception t)
                {
                    log.Error("Read failed for field: " + fieldNames[i]);
                    fieldValues[i] = t.Message;
                }
            }
            return fieldValues;
        }

        public static void SetFieldValue(Object instance, String fieldName, Object fieldValue, ClassProxy proxy)
        {
            String[] fieldNames = {fieldName};
            Object[] fieldValues = {fieldValue};
            SetFieldValues(instance, fieldNames, fieldValues, proxy);
        }

        public static void SetFieldValues(object instance, String[] fieldNames, Object[] fieldValues, ClassProxy proxy)
        {
            if (proxy != null && !proxy.IsNoProxy())
            {
                proxy.SetFieldValues(instance, fieldNames, fieldValues);
                return;
            }

            // Checks run in order: null inputs return silently, a length mismatch throws, and
            // empty arrays return before any metadata lookup.
            if (fieldNames == null || fieldValues == null || instance == null)
                return;
            if (fieldNames.Length != fieldValues.Length)
                throw new BISvsException("Field names and values mis-match; Names: " +
                                         ExtensionMethods.ArrayToString(fieldNames) + " Values: " +
                                         ExtensionMethods.ArrayToString(fieldValues));
            if (fieldNames.Length == 0)
                return;

            ClassMetadata metadata = GetClassMetadata(instance, null);
            if (metadata == null)
            {
                throw new BISvsException("No Writers for class: " + instance.GetType().FullName);
            }

            Dictionary<String, PropertyInfo> fields = metadata.GetFields();
            if (fields == null)
            {
                throw new BISvsException("No fields for class. Check Externalizable " + metadata.name);
            }

            PropertyInfo field; // Type of field
            for (int i = 0; i < fieldNames.Length; i++)
            {
                // An unknown name or a property without a public setter throws, leaving later
                // fields unset while earlier ones are already written.
                fields.TryGetValue(fieldNames[i], out field);
                if (field == null)
                {
                    throw new BISvsException("Field not found: " + fieldNames[i]);
                }

                MethodInfo writer = field.GetSetMethod();
                if (writer == null)
                {
                    throw new BISvsException("No Writers for field: " + fieldNames[i] + " class: "
                                             + instance.GetType().FullName);
                }
                Object val = fieldValues[i];
                Type typeRef = field.PropertyType;
                // A null for a primitive property becomes that type's default, such as 0 or false.
                if (typeRef.IsPrimitive && val == null)
                {
                    val = Activator.CreateInstance(typeRef);
                }
                val = GetTypeConvertedValue(val, field);

                try
                {
                    writer.Invoke(instance, new[] {val});
                }
                catch (Exception e)
                {
                    // Ignore runtime exceptions to avoid overall failures
                    // we want to be lenient on missing fields and such.
                    log.Error("Write failed for field: " + fieldNames[i], e);
                }
            }
        }

        private static object GetTypeConvertedValue(Object val, PropertyInfo fld)
        {
            if (val == null || fld == null)
                return null;

            // Only a double bound for a long property is converted, and only without fractional
            // digits. 3.0 prints as "3", has no '.', and becomes 3L. 2.5 prints as "2.5", its
            // fraction "5" is nonzero, so the double is returned unchanged.
            if (val is double && fld.PropertyType == typeof(long))
            {
                string strVal = Convert.ToString((double)val, System.Globalization.CultureInfo.InvariantCulture);
                int i = strVal.IndexOf('.');
                if (i != -1 && (strVal.Length > (i + 1)) && long.Parse(strVal.Substring(i + 1)) != 0)
                {
                    return val;
                }
                return Convert.ToInt64((double)val);
            }
            return val;
        }

        public static Object NewInstance(Type cls, ClassProxy proxy)
        {
            // Any non-null proxy creates the instance; otherwise Activator needs a public
            // parameterless constructor.
            return proxy == null ? ActivatorCreateInstance(cls) : proxy.NewInstance(cls);
        }

        public static Object ActivatorCreateInstance(Type cls)
        {
            try
            {
                return Activator.CreateInstance(cls);
            }
            catch (Exception t)
            {
                BISvsException.ThrowException(t, log);
            }
            // Reached only if ThrowException returns without throwing.
            return null;
        }

        public static string[] GetPkgClassNames(string qualName)
        {
            String pkgName = null, clsName = null;
            // Splits at the last dot: "a.b.C" gives {"a.b", "C"} and "C" gives {null, "C"}.
            int idx = qualName.LastIndexOf('.');
            if (idx != -1)
            {
                pkgName = qualName.Substring(0, idx);
                clsName = qualName.Substring(idx + 1);
            }
            else
            {
                pkgName = null;
                clsName = qualName;
            }
            String[] resultArray = {pkgName, clsName};
            return resultArray;
        }

    }
}
