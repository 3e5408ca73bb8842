/*
 * Central registry that maps .NET types to ClassProxy instances, caches ClassMetadata per type and
 * target version, and maps wire alias names to concrete class names. GetProxy resolves a type by
 * exact match, then its base chain, then its interfaces, and caches whatever it finds, including
 * the NoProxy sentinel, so each type is resolved only once. The field, resolve and metadata
 * helpers look up the proxy when none is passed and hand the work to ClassUtil or to the proxy.
 * Registry state is guarded by the instance monitor, which both lock(this) and the Synchronized
 * methods take.
 */
using System;

using System.Reflection;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util.remoting;

namespace oracle.bi.ui.cs.fwk.util {
    public class ClassProxySvs {
        
        protected static readonly ILog log = LogManager.GetLogger(typeof(ClassProxySvs));

        /// <summary>
        /// Keys compare by Type identity. Entries include derived types cached by GetProxy, so a
        /// proxy registered later for a base type does not affect derived types that were already
        /// resolved, until ClearRegistry runs.
        /// </summary>
        Dictionary<Type, ClassProxy> proxyRegistry = new Dictionary<Type, ClassProxy>(new ClassUtil.IdentityComparer<Type>());
        /// <summary>
        /// Keyed by GetClassKey, so the same class gets a separate entry for each target version.
        /// </summary>
        Dictionary<String, ClassMetadata> clsMetadataRegistry = new Dictionary<String, ClassMetadata>();
        Dictionary<String, String> aliasToConcreteMap = new Dictionary<String, String>();

        // Add/Replace existing. Allows for replacing (for eg. for SoapPropertyWrapper)
        public ClassProxy RegisterProxy(ClassProxy proxy) {
            if(proxy == null) {throw new ArgumentException("Cannot register null proxy");}
            
            ClassProxy previous;
            Type forClass;

			// The proxy's OnRegister hook runs only after this lock is released.
			lock(this) {
                forClass = proxy.GetTargetClass();
				proxyRegistry.TryGetValue(forClass, out previous);
				// The indexer replaces any existing proxy for exactly this type; the replaced
				// proxy is returned to the caller and gets no OnUnRegister call.
				proxyRegistry[forClass] = proxy;
			}
            
            proxy.OnRegister(this);        
            return previous;
        }

        public ClassProxy UnregisterProxy(System.Type targetClass) {
            ClassProxy proxy;
			lock(this) {                
                proxyRegistry.TryGetValue(targetClass, out proxy);
                proxyRegistry.Remove(targetClass);
			}
            if(proxy != null) proxy.OnUnRegister(this);
            return proxy;
        }

        public ClassProxy UnregisterProxy(String targetClassName) {
            var targetClass = CSTypeUtil.GetType(targetClassName); // better performing
            return UnregisterProxy(targetClass);
        }

        /// <summary>
        /// Synchronized locks this instance, the same monitor that the lock(this) blocks use. The
        /// monitor is reentrant, so the recursive calls below do not block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public ClassProxy GetProxy(System.Type targetClass) {
            
            if(targetClass == null) {
              return null;
            }

            ClassProxy proxy;            
			
            proxyRegistry.TryGetValue(targetClass, out proxy);
			if(proxy != null) {
				return proxy;
			}
            
            // look through BaseTypes
            var iterClass = targetClass.BaseType;
            if(iterClass !=null) {
                // The recursion walks the whole base chain and caches each ancestor's result,
                // NoProxy included, on the way back.
                proxy = GetProxy(iterClass);
            }
                
            if(proxy == null || proxy.IsNoProxy()){ // Search Interfaces
                    var ifaceList = targetClass.GetInterfaces();
                    foreach(var iface in ifaceList) {
                        proxy = GetProxy(iface);
                        // The loop stops at the first real proxy. If none is found, proxy keeps
                        // the last interface's result, which may be NoProxy or null.
                        if(proxy != null && !proxy.IsNoProxy()) {
                            break;
                        }
                    }
                }
                
                if(proxy == null) proxy = ClassProxy.noProxy;

                // Add rather than the indexer: the early return above shows that targetClass was
                // absent, and the recursion only adds base types and interfaces.
                proxyRegistry.Add(targetClass, proxy);
                
                return proxy;
	        }
            
        public ClassProxy GetProxy(String targetClassName) {                 
            var targetClass = CSTypeUtil.GetType(targetClassName); // better performing
            return GetProxy(targetClass);
        }

        public ClassMetadata GetClassMetadata(object obj, ClassProxy proxy, double targetVersion) {
            try {

                if(obj == null) return null;

                Type objClass = obj.GetType();
                String clsKey = GetClassKey(objClass, targetVersion);
                ClassMetadata meta;
                lock(this) {
                    if(clsMetadataRegistry.TryGetValue(clsKey, out meta)) {
                        return meta;
                    }
                }
                
                // ClassUtil picks the type to describe for this version; typeof(object) signals
                // that no form of the class is supported.
                Type targetedBinSimilarType = ClassUtil.GetSupportedClass(objClass, targetVersion);
                if(typeof(object) == targetedBinSimilarType) {
                    BISvsException.ThrowException("Backward compatibility check failure: "
                    +objClass.FullName+" is not supported by server version "+targetVersion,log);
                }

                // The proxy is resolved for the supported type, while the metadata is still built
                // from the instance itself.
                proxy = (proxy != null) ? proxy : GetProxy(targetedBinSimilarType);
                meta = ClassUtil.GetClassMetadata(obj, proxy, targetVersion);

                // If two threads miss the cache at once, both build the metadata and the later
                // store wins.
                if(meta != null && meta.cacheable == true) { // save it                  
					lock(this) {
						clsMetadataRegistry[clsKey] = meta;
					}
                }
                return meta;
            } catch(Exception ex) {
				// Any failure, including the version check above, is passed to
				// BISvsException.ThrowException together with this class's log.
				BISvsException.ThrowException(ex, log);
            }
            return null;
        }

        private String GetClassKey(Type cls, double targetVersion) {
            return cls.FullName+"@V"+targetVersion;
        }

        public ClassMetadata GetClassMetadata(object obj, double targetVersion) {
            return GetClassMetadata(obj, null, targetVersion);
        }

        public Object[] GetFieldValues(Object instance, string[] fieldNames) {
            return GetFieldValues(instance, fieldNames, null);
        }

        public Object[] GetFieldValues(Object instance, string[] fieldNames, 
                                       ClassProxy proxy) {
            try {
                // A null instance fails here and is handled by the catch below.
                proxy = (proxy != null) ? proxy : GetProxy(instance.GetType());
                return ClassUtil.GetFieldValues(instance, fieldNames, proxy);
            } catch (Exception ex) {
                BISvsException.ThrowException(ex, log);
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void ClearRegistry() { 
            proxyRegistry.Clear();
            clsMetadataRegistry.Clear();
            aliasToConcreteMap.Clear();
        }

        /// <summary>
        /// A blank alias maps to FlexMap, so untyped objects become maps. A name not registered
        /// here is mapped back to its client class name by CSClassRegister.
        /// </summary>
        public String GetConcreteClassName(String aliasClassName) {
            // A name made only of whitespace also counts as blank.
            if(aliasClassName == null || aliasClassName.Trim().Length == 0) { 
                return typeof(FlexMap<String,Object>).FullName;
            }
            String concreteClass;
            aliasToConcreteMap.TryGetValue(aliasClassName, out concreteClass);
            // A registered alias wins over the CSClassRegister mapping.
            return concreteClass ?? CSClassRegister.ToCSClsName(aliasClassName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RegisterAlias(String aliasClassName, String concreteClassName) {
            // Dictionary.Add throws ArgumentException when the alias is already present, so an
            // alias cannot be remapped without ClearRegistry.
            aliasToConcreteMap.Add(aliasClassName, concreteClassName);
        }

        public bool Shutdown() {
            try {
                ClearRegistry();
                log.Info("ClassProxySvs Service shutdown");
                return true;
            } catch (Exception ex) {                
                BISvsException.ThrowException(ex,log);
            }
            return false;
        }

        public object ReadResolve(object origInstance) {
            return ReadResolve(origInstance, null);
        }
        
        public object ReadResolve(object origInstance, ClassProxy proxy) {
            // With a null instance and no proxy passed in, the null input is returned as is.
            if(origInstance != null) { // find proxy for original data type
                proxy = (proxy != null) ? proxy : GetProxy(origInstance.GetType());
            }

            if(proxy != null) { // apply transformation using proxy
                return proxy.ReadResolve(origInstance);
            }
            return origInstance;
        }

        public object WriteResolve(object origInstance) {
            return WriteResolve(origInstance,null);
        }
        
        public object WriteResolve(object origInstance, ClassProxy proxy) {
            try {
                if(origInstance != null) { // find proxy for original data type
                    proxy = (proxy != null) ? proxy : GetProxy(origInstance.GetType());
                }

                if(proxy != null) { // apply transformation using proxy
                    return proxy.WriteResolve(origInstance);
                }
                return origInstance;
            } catch(Exception ex) {
                BISvsException.ThrowException(ex,log);
            }
            return null;
        }

        public void SetFieldValues(Object instance, string[] fieldNames, Object[] fieldValues) {
            SetFieldValues(instance, fieldNames, fieldValues, null);
        }

        public void SetFieldValues(Object instance, string[] fieldNames, Object[] fieldValues, ClassProxy proxy) {
            try {
                proxy = (proxy != null) ? proxy : GetProxy(instance.GetType());
                ClassUtil.SetFieldValues(instance, fieldNames, fieldValues, proxy);
            } catch(Exception ex) {
                BISvsException.ThrowException(ex,log);
            }
        }

        public void SetFieldValue(Object instance, String fieldName, Object fieldValue) {
            SetFieldValue(instance, fieldName, fieldValue, null);
        }

        public void SetFieldValue(Object instance, String fieldName, Object fieldValue, ClassProxy proxy) {
            try {
                proxy = (proxy != null) ? proxy : GetProxy(instance.GetType());
                ClassUtil.SetFieldValue(instance, fieldName, fieldValue, proxy);
            } catch(Exception ex) {
                BISvsException.ThrowException(ex,log);
            }
        }    
    }
}
