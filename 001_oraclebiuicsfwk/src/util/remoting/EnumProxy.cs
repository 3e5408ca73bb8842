/*
 * Carries .NET enums over AMF as externalizable wrappers that hold the enum type and the member
 * name. On write, WriteResolve swaps the enum for an EnumWrapper whose value is the member name.
 * EnumWrapperProxy then describes that wrapper under the enum's full type name as non-cacheable
 * and externalizable, and the wrapper writes the name as UTF after a version check. On read,
 * NewInstance makes an empty wrapper for the enum type, ReadExternal fills in the name, and
 * ReadResolve parses it back into an enum value. Registering EnumProxy also registers the wrapper
 * proxy, and unregistering it removes that proxy.
 */
using System;
using System.Reflection;

using oracle.bi.ui.cs.fwk.exception;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    public class EnumProxy : ClassProxy
    {
        public EnumProxy(Type targetClass)
            : base(targetClass)
        {
            // Accepts a concrete enum type or TYPE_ENUM itself; anything else is rejected at
            // construction.
            if (!targetClass.IsEnum && targetClass != CSTypeUtil.TYPE_ENUM)
            {
                throw new ArgumentException("Invalid non-Enum target class for EnumProxy: " + targetClass.FullName);
            }
        }

        public override void OnRegister(ClassProxySvs svs)
        {
            svs.RegisterProxy(new EnumWrapperProxy(typeof(EnumWrapper)));
        }

        public override void OnUnRegister(ClassProxySvs svs)
        {
            // The wrapper proxy is looked up rather than kept, and it is unregistered only when
            // the lookup returns one.
            EnumWrapperProxy proxy = (EnumWrapperProxy)svs.GetProxy(typeof(EnumWrapper));
            if (proxy != null)
            {
                svs.UnregisterProxy(proxy.GetTargetClass());
            }
        }

        public override Object NewInstance(Type cls)
        {
            if (cls == null)
            {
                throw new Exception("InstantiationException");
            }
            if (!cls.IsEnum)
            {
                throw new ArgumentException("Invalid non-Enum Class: " + cls.FullName);
            }
            return new EnumWrapper(cls);
        }

        public override Object ReadResolve(Object origInstance)
        {
            EnumWrapper wrapper = (EnumWrapper)origInstance;
            // Parses by member name, e.g. value "PDF" with enumClass OutputForm gives
            // OutputForm.PDF. A name the enum does not define makes Enum.Parse throw.
            return Enum.Parse(wrapper.enumClass, wrapper.value);
        }

        public override Object WriteResolve(Object origInstance)
        {
            Enum enm = (Enum)origInstance;
            // NewInstance on the runtime type checks that it is an enum and records that type in
            // the wrapper.
            EnumWrapper wrapper = (EnumWrapper)NewInstance(origInstance.GetType());
            // For a defined value, ToString gives the member name that ReadResolve later parses
            // back.
            wrapper.value = enm.ToString();
            return wrapper;
        }
    }

    class EnumWrapperProxy : ClassProxy
    {
        public EnumWrapperProxy(Type targetClass)
            : base(targetClass)
        {
            if (targetClass != typeof(EnumWrapper))
            {
                throw new Exception("Invalid use of EnumWrapperProxy");
            }
        }

        public override ClassMetadata GetClassMetadata(Object obj, double targetVersion)
        {
            EnumWrapper wrapper = (EnumWrapper)obj;
            ClassMetadata classMetadata = new ClassMetadata();
            classMetadata.name = wrapper.enumClass.FullName;
            classMetadata.cacheable = false;
            classMetadata.externalizable = true;
            return classMetadata;
        }
    }

    class EnumWrapper : IExternalizable
    {
        public Type enumClass;
        public String value;

        public EnumWrapper(Type cls)
        {
            enumClass = cls;
        }

        public void ReadExternal(amf.AMFObjectInput inp)
        {
            // Only the member name is read; enumClass was already set when NewInstance built the
            // wrapper.
            value = inp.ReadUTF();
        }

        /// <summary>
        /// GetField looks up the public static field named by value, so attributes on it such as
        /// ClientVersion on OutputForm.XMLAPI reach the check. A member the target version does not
        /// support goes to BISvsException.ThrowException before the name is written.
        /// </summary>
        public void WriteExternal(amf.AMFObjectOutput outp)
        {
            // Check if the version supports the member
            if (!VersionUtil.isMemberSupported(enumClass.GetField(value, BindingFlags.Static | BindingFlags.Public), outp.TargetVersion))
                BISvsException.ThrowException("Backward compatibility check failure: " + enumClass.FullName + "." + value + " is not supported by server version " + outp.TargetVersion, (ILog)null);
            outp.WriteUTF(value);
        }
    }
}
