/*
 * Describes how one class is serialized: its wire name, a map from field name to reflected
 * property, the field order, and flags for externalizable, dynamic and cacheable handling.
 * SetFields fills the field-name array from the map's key order, so the serializer writes fields
 * in that order. GetReader and GetWriter return the property's getter or setter, or null when
 * there is no map or no such field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

//-------------------------------------------------------------------
namespace oracle.bi.ui.cs.fwk.util {
    public class ClassMetadata {

        public String name;

        private Dictionary<String, PropertyInfo> fields;    
        private String[] fieldNames;    
        public bool externalizable;    
        public bool dynamic;    
        /// <summary>
        /// When false, ClassProxySvs.GetClassMetadata does not store this instance in its per-class
        /// cache, so it is rebuilt on every lookup.
        /// </summary>
        public bool cacheable = true;

        public MethodInfo GetWriter(String fieldName) {
            if (fields == null) return null;

            PropertyInfo fieldProp;
            fields.TryGetValue(fieldName, out fieldProp);
            if (fieldProp == null) return null;
            return fieldProp.GetSetMethod();
        }

        public String[] GetFieldNames() {
            return fieldNames;
        }

        public void SetFieldNames(String[] fieldNames) {
            this.fieldNames = fieldNames;
        }

        public Dictionary<String, PropertyInfo> GetFields() {
            return fields;
        }

        public void SetFields(Dictionary<String, PropertyInfo> fields) {
            this.fields = fields;
            // A null map leaves in place any names set earlier through SetFieldNames.
            if (fields != null) {
                fieldNames = new string[fields.Count];
                fields.Keys.CopyTo(fieldNames, 0);
            }
        }

        public MethodInfo GetReader(String fieldName) {
            if (fields == null) return null;

            PropertyInfo fieldProp;
            fields.TryGetValue(fieldName, out fieldProp);
            if (fieldProp == null) return null;
            return fieldProp.GetGetMethod();
        }
    }
}
//-------------------------------------------------------------------
