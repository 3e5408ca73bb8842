/*
 * Maps list types to the Flex ArrayCollection class name for AMF remoting. Outgoing lists are
 * flagged externalizable and written as a single array object. Incoming data is read as an array
 * of the list's element type and then added to a list instance that already exists. For the bare
 * interfaces, instance creation falls back to List<Object>; when an element type is given, it
 * builds a generic List of that type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    public class CollectionProxy : ClassProxy
    {
        public static Type listType = typeof(List<>);

        public CollectionProxy(Type targetClass)
            : base(targetClass)
        {
            if (!CSTypeUtil.IsListType(targetClass))
            {
                throw new ArgumentException("Invalid non-Collection target class for CollectionProxy: " + targetClass.FullName);
            }

            proxySvs.RegisterAlias("flex.messaging.io.ArrayCollection", "System.Collections.IList");
        }

        public override ClassMetadata GetClassMetadata(Object obj, double targetVersion)
        {
            ClassMetadata classMetadata = new ClassMetadata();

            classMetadata.name = "flex.messaging.io.ArrayCollection";

            classMetadata.externalizable = true;

            return classMetadata;
        }

        public override void ReadExternal(Object instance, AMFObjectInput inp)
        {
            IList list = (IList)instance;
            // Reads the whole payload as one array typed by the list's element type, e.g. string
            // elements for a List<string>.
            Array array = (Array)inp.ReadArrayObject(CSTypeUtil.GetListValueType(list));
            array.AddAll(list);
        }

        public override void WriteExternal(Object instance, AMFObjectOutput outp)
        {
            outp.WriteObject(((ICollection)instance).CollectionToArray());
        }

        public override Object NewInstance(Type cls)
        {
            // ICollection and IList cannot be instantiated, so an untyped List<Object> stands in;
            // any other type goes to the base class.
            if (cls == typeof(ICollection) || cls == CSTypeUtil.TYPE_ILIST)
            {
                return new List<Object>();
            }
            return base.NewInstance(cls);
        }

        public override Object NewInstance(Type cls, Type keyType, Type elemType)
        {
            // keyType is ignored because a list has only an element type, e.g. elemType string
            // gives List<string>.
            return CSTypeUtil.GenericInstance(GetBaseGenericType(cls), elemType);
        }

        public override Type GetBaseGenericType(Type cls)
        {
            return listType;
        }
    }
}
