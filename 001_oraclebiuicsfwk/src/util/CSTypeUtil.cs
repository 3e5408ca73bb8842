/*
 * Reflection helpers that classify and build collection types. A type counts as a list, map or
 * array when it can be assigned to IList, IDictionary or Array. GenericInstance creates empty
 * collections, either from explicit type arguments or from the arguments of an existing generic
 * type, using the MapProxy or CollectionProxy base type. GetType resolves a type name by searching
 * wider and wider sets of assemblies. The ElemTypeArgs methods report a collection type together
 * with its element types.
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
    public class CSTypeUtil
    {
        public static readonly Type TYPE_ILIST = typeof(IList);
        public static readonly Type TYPE_IDICTIONARY = typeof(IDictionary);
        public static readonly Type TYPE_ENUM = typeof(Enum);
        public static readonly Type TYPE_ARRAY = typeof(Array);

        public static object GenericInstance(Type baseGenType, Type elemType)
        {
            Type[] targs = {elemType};
            Type instType = baseGenType.MakeGenericType(targs);
            return Activator.CreateInstance(instType);
        }

        public static object GenericInstance(Type baseGenType, Type keyType, Type elemType)
        {
            Type[] targs = { keyType, elemType };
            Type instType = baseGenType.MakeGenericType(targs);
            return Activator.CreateInstance(instType);
        }

        public static object GenericInstance(Type baseGenType, Type keyType, Type elemType, IEqualityComparer cmpr)
        {
            Type[] targs = { keyType, elemType };
            Type instType = baseGenType.MakeGenericType(targs);
            // The comparer goes to the closed type's constructor, so that type needs a constructor
            // that accepts it.
            return Activator.CreateInstance(instType, cmpr);
        }

        public static object GenericInstance(Type genType)
        {
            Type[] targs = genType.GetGenericArguments();
            // Map is tested before list, so a type that is both is built as a map. Example:
            // Dictionary<string, int> gives MapProxy.mapType closed over string and int. Any other
            // type throws.
            if (IsMapType(genType)) return GenericInstance(MapProxy.mapType, targs[0], targs[1]);
            if (IsListType(genType)) return GenericInstance(CollectionProxy.listType, targs[0]);
            throw new Exception("Unsupported generic type: " + genType);
        }

        public static Type GetType(string name)
        {
            if (name == null) throw new BISvsException("Unable to get type for empty name");

            // Without an assembly name, Type.GetType searches only the calling assembly and the
            // core library.
            Type type = Type.GetType(name);
            if (type != null) return type;

            // Next, the namespace prefix picks the framework, service or unit-test assembly to
            // qualify the name with. If that fails, every loaded assembly is tried in turn.
            if (name.StartsWith(FwkConstants.CS_FWK_PKG_ROOT))
            {
                type = Type.GetType(name + "," + FwkConstants.FWK_ASSEMBLY_NAME);
                if (type != null) return type;
            }
            else if (name.StartsWith(FwkConstants.CS_SVS_PKG_ROOT))
            {
                type = Type.GetType(name + "," + FwkConstants.SVS_ASSEMBLY_NAME);
                if (type != null) return type;
            }
            else if (name.StartsWith(FwkConstants.CS_UTEST_PKG_ROOT))
            {
                type = Type.GetType(name + "," + FwkConstants.UTEST_ASSEMBLY_NAME);
                if (type != null) return type;
            }

            var appDomain = AppDomain.CurrentDomain;
            var assemblies = appDomain.GetAssemblies();
            foreach (var asm in assemblies)
            {
                type = Type.GetType(name + "," + asm.GetName());
                if (type != null) return type;
            }

            throw new BISvsException("Unable to get type for name: " + name);
        }

        public static bool IsSupportedElemTypedType(Type type)
        {
            if (IsSupportedGenericType(type) || IsArrayType(type)) return true;
            return false;
        }

        public static bool IsSupportedGenericType(Type type)
        {
            if (IsListType(type) || IsMapType(type)) return true;
            return false;
        }

        public static bool IsListType(Type type)
        {
            return IsOfType(TYPE_ILIST, type);
        }

        public static bool IsMapType(Type type)
        {
            return IsOfType(TYPE_IDICTIONARY, type);
        }

        public static bool IsArrayType(Type type)
        {
            return IsOfType(TYPE_ARRAY, type);
        }

        /// <summary>
        /// Argument order matters: the result is true when target can be assigned to type, e.g.
        /// IsOfType(TYPE_ILIST, typeof(List&lt;int&gt;)) is true.
        /// </summary>
        public static bool IsOfType(Type type, Type target)
        {
            return type.IsAssignableFrom(target);
        }

        public static Type[] GetValueElemTypeArgsHelper(Type valueType)
        {
            if (!IsSupportedElemTypedType(valueType)) return null;

            Type[] elemTypes;
            // Arrays also pass the IList test, so IsArray must be checked first. An array has no
            // generic arguments, and its element type comes from GetElementType.
            if (valueType.IsArray)
            {
                elemTypes = new[] { valueType.GetElementType() };
            }
            else
            {
                elemTypes = valueType.GetGenericArguments();
            }
            // The result is the value type followed by its element types. List<string> gives
            // [List<string>, string], int[] gives [int[], int], and Dictionary<string, long> gives
            // [Dictionary<string, long>, string, long].
            Type[] typeArgs = new Type[elemTypes.Length + 1];
            typeArgs[0] = valueType;
            int i = 1;
            foreach (Type type in elemTypes)
            {
                typeArgs[i++] = type;
            }
            return typeArgs;
        }

        public static Type[] GetMapValueElemTypeArgs(IDictionary mapInstance)
        {
            if (mapInstance == null) return null;
            Type type = mapInstance.GetType();
            if (!type.IsGenericType) return null;
            Type[] genArgs = type.GetGenericArguments();
            // Only the value type is inspected: Dictionary<string, List<int>> yields [List<int>,
            // int]. A non-generic map, or a value type that is not a collection, yields null.
            Type valueType = genArgs[1];
            return GetValueElemTypeArgsHelper(valueType);
        }

        public static Type[] GetArrayValueElemTypeArgs(Type arrType)
        {
            // Works on the array's element type, so List<int>[] yields [List<int>, int].
            return GetValueElemTypeArgsHelper(arrType.GetElementType());
        }

        public static Type GetListValueType(IList listInstance)
        {
            if (listInstance == null) return null;
            Type type = listInstance.GetType();
            if (!type.IsGenericType) return null;
            Type[] genArgs = type.GetGenericArguments();
            // Null for a null or non-generic list; otherwise the first generic argument.
            return genArgs[0];
        }
    }
}
