/*
 * Base for per-type hooks that the serializer and ClassProxySvs call when reading and writing an
 * object: metadata lookup, instance creation, resolve steps that can swap an instance, field
 * access, and externalizable I/O. Each default either hands the work to ClassUtil or returns its
 * input unchanged, so a subclass overrides only what its type needs. The shared NoProxy sentinel
 * marks types for which lookup found no real proxy.
 */
using System;
using System.Collections;


using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util.amf;

using System.Collections.Generic;

namespace oracle.bi.ui.cs.fwk.util {
    public abstract class ClassProxy {

        protected Type targetClass;

        /// <summary>
        /// Fetched from the service manager each time a proxy is constructed.
        /// </summary>
        protected ClassProxySvs proxySvs = BISvsManagerBase.GetClassProxySvs();

        /// <summary>
        /// ClassProxySvs.GetProxy caches this sentinel for types that have no registered proxy in
        /// their base chain or interfaces; IsNoProxy tells it apart from a real proxy.
        /// </summary>
        public static readonly NoProxy noProxy = new NoProxy(typeof(NoProxy));

        public ClassProxy(Type targetClass) {
            if(targetClass == null) 
              throw new ArgumentException("Proxy target cannot be null");
            this.targetClass = targetClass;
        }

        public Type GetTargetClass() {
            return targetClass;
        }

        public String GetTargetClassName() {
            return targetClass.FullName;
        }
    
        public virtual ClassMetadata GetClassMetadata(object obj, double targetVersion) {
      
            // Passes a null proxy so ClassUtil builds the metadata without proxy hooks; when an
            // alias is given, it then replaces the class name written to the wire.
            ClassMetadata meta = ClassUtil.GetClassMetadata(obj, null, targetVersion);          
            
            String aliasName = GetAliasClassName(obj);
            if(aliasName != null && meta != null) {  // old class name alias
                meta.name = aliasName;
            }
            
            return meta;
        }

        public virtual Object NewInstance(Type cls) {
            return ClassUtil.NewInstance(cls,null);
        }

        /// <summary>
        /// The key and element types are not used here; an overriding proxy can use them to build
        /// generic containers.
        /// </summary>
        public virtual Object NewInstance(Type cls, Type keyType, Type elemType) {
            return ClassUtil.NewInstance(cls,null);   
        }

        public virtual Type GetBaseGenericType(Type cls) {
            return cls;
        }

        public virtual Object ReadResolve(Object origInstance) {
            return origInstance;
        }

        public virtual Object WriteResolve(Object origInstance) {
            return origInstance;
        }

        public virtual Object[] GetFieldValues(Object instance, String[] fieldNames) {
            return ClassUtil.GetFieldValues(instance,fieldNames,null);
        }

        public virtual void SetFieldValues(Object instance, 
                                           String[] fieldNames, 
                                           Object[] fieldValues) { 
            ClassUtil.SetFieldValues(instance, fieldNames, fieldValues, null);
        }

        public virtual void OnRegister(ClassProxySvs svs) { }

        public virtual void OnUnRegister(ClassProxySvs svs) { }

        // For ability to remap class name between CS & java side
        public virtual String GetAliasClassName(Object obj) { return null; }

        public virtual bool IsNoProxy() { return false; }

        /// <summary>
        /// Throws InvalidCastException when the instance does not implement IExternalizable;
        /// AMF3ObjectOutput calls this when the metadata is marked externalizable.
        /// </summary>
        public virtual void WriteExternal(Object instance, AMFObjectOutput outr) {
            ((IExternalizable)instance).WriteExternal(outr);
        }

        public virtual void ReadExternal(Object instance, AMFObjectInput inp) {
            ((IExternalizable)instance).ReadExternal(inp);
        }

        // for optimized Equals/hashCode 
        public virtual IEqualityComparer GetEqualityComparer() { return null; }

        public class NoProxy: ClassProxy {
            public NoProxy(Type targetClass) : base(targetClass) { }
            public override bool IsNoProxy() { return true; }
        }
    }
}
