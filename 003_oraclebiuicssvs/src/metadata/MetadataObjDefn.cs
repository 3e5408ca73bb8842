/*
 * Base metadata object used by views, page definitions and the XML-carrying definitions. It holds
 * hidden and loaded flags, a name, properties, an identifier string, a version, a parent tree node
 * and the result of an asynchronous call, and serializes them over AMF. Subclasses write their own
 * fields and then call WriteExternal here, which writes these fields and passes on to
 * AbstractXMLizable. ReadExternal consumes them in the same sequence.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class MetadataObjDefn : AbstractXMLizable, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable
    {
        private bool hidden;
        /// <summary>
        /// Result of an asynchronous invocation. Errors and Status read through it and yield null
        /// when it is unset.
        /// </summary>
        private IAsyncInvocResult invocResult;
        private bool loaded;
        private NameDescr nameDescr;
        /// <summary>
        /// The parent reference is part of the serialized state and goes through the same object
        /// writer as the other references.
        /// </summary>
        private ITreeNode parent;
        private MetadataObjProperties properties;
        private string uuidStr;
        private Version version;

        public bool Hidden
        {
            get
            {
                return this.hidden;
            }
            set
            {
                this.hidden = value;
            }
        }

        /// <summary>
        /// Null when no invocation result is attached; otherwise it is the result's own error list.
        /// </summary>
        public System.Collections.Generic.List<InvocError> Errors { get { return invocResult == null ? null : invocResult.Errors; } }
        /// <summary>
        /// Nullable status, so a missing invocation result reads as null rather than as an enum
        /// default.
        /// </summary>
        public AsyncInvocResultStatus? Status { get { return invocResult == null ? null : invocResult.Status; } }

        public IAsyncInvocResult InvocResult
        {
            get
            {
                return this.invocResult;
            }
            set
            {
                this.invocResult = value;
            }
        }

        public bool Loaded
        {
            get { return this.loaded; }
            set { this.loaded = value; }
        }

        public NameDescr NameDescr
        {
            get { return this.nameDescr; }
            set { this.nameDescr = value; }
        }

        public ITreeNode Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        public MetadataObjProperties Properties
        {
            get
            {
                return this.properties;
            }
            set
            {
                this.properties = value;
            }
        }

        public string UuidStr
        {
            get
            {
                return this.uuidStr;
            }
            set
            {
                this.uuidStr = value;
            }
        }

        public Version Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The two flags use the raw AMF boolean reader, not the object reader. They always
            // occupy a boolean slot and can never come back as null.
            this.hidden = input.ReadBoolean();
            this.invocResult = (IAsyncInvocResult)CSSerializer.ReadObject(input);
            this.loaded = input.ReadBoolean();
            this.nameDescr = (NameDescr)CSSerializer.ReadObject(input);
            this.parent = (ITreeNode)CSSerializer.ReadObject(input);
            this.properties = (MetadataObjProperties)CSSerializer.ReadObject(input);
            this.uuidStr = (string)CSSerializer.ReadObject(input);
            this.version = (Version)CSSerializer.ReadObject(input);
            // AbstractXMLizable's fields come after this class's fields on the stream.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Write order is hidden, invocResult, loaded, nameDescr, parent, properties, uuidStr,
            // version, then the base class. ReadExternal must mirror it, including the primitive
            // calls for the two flags.
            output.WriteBoolean(this.hidden);
            CSSerializer.WriteObject(output, this.invocResult);
            output.WriteBoolean(this.loaded);
            CSSerializer.WriteObject(output, this.nameDescr);
            CSSerializer.WriteObject(output, this.parent);
            CSSerializer.WriteObject(output, this.properties);
            CSSerializer.WriteObject(output, this.uuidStr);
            CSSerializer.WriteObject(output, this.version);
            base.WriteExternal(output);
        }

        static MetadataObjDefn()
        {
            // Registers the nanserver-namespace implementation name, which ends in "Impl", as an
            // alias of this class.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataObjDefnImpl", "oracle.bi.ui.cs.svs.metadata.MetadataObjDefn");
        }
    }
}
