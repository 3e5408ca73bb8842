/*
 * Holds descriptive metadata for one object: two signatures, a tag, a creator, a last modifier and
 * an owner as NameDescr values, and three optional timestamps. It moves this data across the AMF
 * stream through the IExternalizable pair of methods. WriteExternal sends the nine fields one by
 * one through CSSerializer, and ReadExternal reads them back in exactly that order, so the two
 * methods together define one wire layout. A static constructor registers a class alias before the
 * type is first used.
 */
using oracle.bi.ui.cs.fwk;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using System;

namespace oracle.bi.ui.cs.svs.metadata {
    public class MetadataObjProperties : IExternalizable {
        private string compositeSignature;
        /// <summary>
        /// The three timestamps are nullable, so an unset time stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? createdTime;
        /// <summary>
        /// Creator, lastModifier and owner share the NameDescr type and are sent as whole objects,
        /// not as plain strings.
        /// </summary>
        private NameDescr creator;
        private DateTime? lastAccessedTime;
        private DateTime? lastModifiedTime;
        private NameDescr lastModifier;
        private NameDescr owner;
        private string signature;
        private string tag;
        public string CompositeSignature {
            get {
                return this.compositeSignature;
            }
            set {
                this.compositeSignature = value;
            }
        }
        public DateTime? CreatedTime {
            get {
                return this.createdTime;
            }
            set {
                this.createdTime = value;
            }
        }
        public NameDescr Creator {
            get {
                return this.creator;
            }
            set {
                this.creator = value;
            }
        }
        public DateTime? LastAccessedTime {
            get {
                return this.lastAccessedTime;
            }
            set {
                this.lastAccessedTime = value;
            }
        }
        public DateTime? LastModifiedTime {
            get {
                return this.lastModifiedTime;
            }
            set {
                this.lastModifiedTime = value;
            }
        }
        public NameDescr LastModifier {
            get {
                return this.lastModifier;
            }
            set {
                this.lastModifier = value;
            }
        }
        public NameDescr Owner {
            get {
                return this.owner;
            }
            set {
                this.owner = value;
            }
        }
        public string Signature {
            get {
                return this.signature;
            }
            set {
                this.signature = value;
            }
        }
        public string Tag {
            get {
                return this.tag;
            }
            set {
                this.tag = value;
            }
        }
        /// <summary>
        /// Reads the fields by position only, so the order here must match WriteExternal exactly.
        /// If it differs, values land in the wrong fields, and a value of the wrong type makes its
        /// cast throw InvalidCastException.
        /// </summary>
        public virtual void ReadExternal(AMFObjectInput input) {
            this.compositeSignature = ((string)(CSSerializer.ReadObject(input)));
            // A null read gives a null DateTime?, and a boxed DateTime unboxes straight into the
            // nullable, so both a missing and a present time are accepted.
            this.createdTime = ((System.Nullable<System.DateTime>)(CSSerializer.ReadObject(input)));
            this.creator = ((NameDescr)(CSSerializer.ReadObject(input)));
            this.lastAccessedTime = ((System.Nullable<System.DateTime>)(CSSerializer.ReadObject(input)));
            this.lastModifiedTime = ((System.Nullable<System.DateTime>)(CSSerializer.ReadObject(input)));
            this.lastModifier = ((NameDescr)(CSSerializer.ReadObject(input)));
            this.owner = ((NameDescr)(CSSerializer.ReadObject(input)));
            this.signature = ((string)(CSSerializer.ReadObject(input)));
            this.tag = ((string)(CSSerializer.ReadObject(input)));
        }
        /// <summary>
        /// Adding, removing or reordering a field here needs the same change in ReadExternal, or
        /// older and newer layouts will misread each other field by field.
        /// </summary>
        public virtual void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, this.compositeSignature);
            CSSerializer.WriteObject(output, this.createdTime);
            CSSerializer.WriteObject(output, this.creator);
            CSSerializer.WriteObject(output, this.lastAccessedTime);
            CSSerializer.WriteObject(output, this.lastModifiedTime);
            CSSerializer.WriteObject(output, this.lastModifier);
            CSSerializer.WriteObject(output, this.owner);
            CSSerializer.WriteObject(output, this.signature);
            CSSerializer.WriteObject(output, this.tag);
        }
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. It pairs
        /// the nanserver class name with this class's own full name in CSClassRegister.
        /// </summary>
        static MetadataObjProperties() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataObjProperties", "oracle.bi.ui.cs.svs.metadata.MetadataObjProperties");
        }
    }
}
