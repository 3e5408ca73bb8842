using System;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.fwk.util
{
    /// <summary>
    /// Keeps two maps between server (Java) and client class names, which must stay in step.
    /// </summary>
    public class CSClassRegister
    {
        private static Dictionary<String, String> csClsNameMap = new Dictionary<String, String>();
        private static Dictionary<String, String> javaClsNameMap = new Dictionary<String, String>();
        
        /// <summary>
        /// Registering the same name again replaces the earlier entry, but the reverse entry for
        /// the old alias stays.
        /// </summary>
        public static void RegisterClassAlias(String javaClsName, String csClsName)
        {
            ExtensionMethods.MapAdd(csClsNameMap, javaClsName, csClsName);
            ExtensionMethods.MapAdd(javaClsNameMap, csClsName, javaClsName);
        }

        /// <summary>
        /// Returns null when no alias is registered; a null argument throws from TryGetValue.
        /// </summary>
        public static String GetJavaClsName(String csClsName)
        {
            String javaClass;
            javaClsNameMap.TryGetValue(csClsName, out javaClass);
            return javaClass;
        }

        public static String GetCSClsName(String javaClsName)
        {
            String csClass;
            csClsNameMap.TryGetValue(javaClsName, out csClass);
            return csClass;
        }
    }
}
