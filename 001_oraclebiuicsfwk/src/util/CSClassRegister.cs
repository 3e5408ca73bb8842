/*
 * Keeps a two-way registry between server and client class names and maps server names to client
 * names. RegisterClassAlias fills both static maps together, so a lookup in either direction finds
 * the pair; registering the same key again replaces its value. ToCSClsName first checks the
 * registry. On a miss it fills the registry once by running class constructors in the framework
 * and service assemblies, and if the name is still missing it rewrites the name by rule.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using oracle.bi.ui.cs.fwk.common;

namespace oracle.bi.ui.cs.fwk.util
{
    public class CSClassRegister
    {
        private static Dictionary<String, String> csClsNameMap = new Dictionary<String, String>();
        private static Dictionary<String, String> javaClsNameMap = new Dictionary<String, String>();
        
        public static void RegisterClassAlias(String javaClsName, String csClsName)
        {
            ExtensionMethods.MapAdd(csClsNameMap, javaClsName, csClsName);
            ExtensionMethods.MapAdd(javaClsNameMap, csClsName, javaClsName);
        }

        public static String GetJavaClsName(String csClsName)
        {
            String javaClass;
            // Returns null for a name that was never registered.
            javaClsNameMap.TryGetValue(csClsName, out javaClass);
            return javaClass;
        }

        private static bool allRegistered;

        /// <summary>
        /// Maps a server class name back to the client one: a registered alias first (running the
        /// class constructors that register them once), else the reverse of the writer's rule.
        /// </summary>
        public static String ToCSClsName(String javaClsName)
        {
            String csClass = GetCSClsName(javaClsName);
            if (csClass == null && !allRegistered)
            {
                // Set before the scan, so later misses and any nested calls made by the
                // constructors skip it.
                allRegistered = true;
                foreach (String asmName in new[] { FwkConstants.FWK_ASSEMBLY_NAME, FwkConstants.SVS_ASSEMBLY_NAME })
                {
                    Type[] types;
                    try { types = Assembly.Load(asmName).GetTypes(); } catch (Exception) { continue; }
                    foreach (Type t in types)
                    {
                        // Open generic types are skipped and constructor exceptions are swallowed,
                        // so one failing type does not stop the scan.
                        try { if (!t.ContainsGenericParameters) RuntimeHelpers.RunClassConstructor(t.TypeHandle); }
                        catch (Exception) { }
                    }
                }
                csClass = GetCSClsName(javaClsName);
            }
            if (csClass != null) return csClass;
            // Fallback: swap the server package root for the client one and replace each '$' with
            // INNER_CLS_SUBST.
            if (javaClsName.StartsWith(FwkConstants.NANSERVER_PKG_ROOT))
                javaClsName = FwkConstants.CS_PKG_ROOT + javaClsName.Substring(FwkConstants.NANSERVER_PKG_ROOT.Length);
            return javaClsName.Replace("$", FwkConstants.INNER_CLS_SUBST);
        }

        public static String GetCSClsName(String javaClsName)
        {
            String csClass;
            csClsNameMap.TryGetValue(javaClsName, out csClass);
            return csClass;
        }
    }
}
