/*
 * Defines two AMF-externalizable value objects for view export. One is an options object that adds
 * a fallback flag and a parameter list to the inherited service options; the other is a result
 * object that holds exported bytes and their output form. Each class writes its fields to an
 * AMFObjectOutput and reads them back from an AMFObjectInput in one fixed order, so its
 * ReadExternal and WriteExternal must change together. Static constructors pair the
 * oracle.bi.nanserver class names with these oracle.bi.ui.cs types in CSClassRegister when the
 * runtime first initializes each type.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.export
{
    
    
    /// <remarks>
    /// @ejbGen@ valueobject
    ///    class = ExportSvsOpts
    ///    name  = ExportSvsOptsData
    ///    configuration = "AMF3,JSON"
    ///    static = false
    /// </remarks>
    public class ExportSvsOpts : oracle.bi.ui.cs.fwk.service.SvsOpts, IExternalizable
    {
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        private bool outputFormFallback;
        
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        public bool OutputFormFallback
        {
            get
            {
                return this.outputFormFallback;
            }
            set
            {
                this.outputFormFallback = value;
            }
        }
        
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        private System.Collections.Generic.List<oracle.bi.ui.cs.svs.model.Parameter> parameters;
        
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        public System.Collections.Generic.List<oracle.bi.ui.cs.svs.model.Parameter> Parameters
        {
            get
            {
                return this.parameters;
            }
            set
            {
                this.parameters = value;
            }
        }
        /// <summary>
        /// Reads in exactly the order WriteExternal writes: the flag, then the parameter list, then
        /// the inherited SvsOpts fields. Reading in any other order would misalign every later
        /// field in the stream.
        /// </summary>
        public override void ReadExternal (AMFObjectInput input)
        {
            this.outputFormFallback = input.ReadBoolean ();
            // The closed List<Parameter> type is passed to CSSerializer so it can build a typed
            // list. A null result leaves parameters null, because a reference cast of null
            // succeeds.
            this.parameters = ((List<oracle.bi.ui.cs.svs.model.Parameter>)(CSSerializer.ReadGenericObject (input, typeof(List<oracle.bi.ui.cs.svs.model.Parameter>))));
            // Base fields come last here and in WriteExternal, so subclass fields always come
            // before inherited ones in the stream.
            base.ReadExternal (input);
        }

        public override void WriteExternal (AMFObjectOutput output)
        {
            output.WriteBoolean (this.outputFormFallback);
            CSSerializer.WriteObject (output, this.parameters);
            base.WriteExternal (output);
        }

        static ExportSvsOpts() {
            CSClassRegister.RegisterClassAlias ("oracle.bi.nanserver.svs.export.ExportSvsOpts", "oracle.bi.ui.cs.svs.export.ExportSvsOpts");
            // The Parameter alias is registered here as well because the parameters list carries
            // Parameter objects through this serializer.
            CSClassRegister.RegisterClassAlias ("oracle.bi.nanserver.svs.model.Parameter", "oracle.bi.ui.cs.svs.model.Parameter");
        }
    }
    
    
    /// <remarks>
    /// @ejbGen@ valueobject
    ///    class = ViewExportResult
    ///    name  = ViewExportResultData
    ///    configuration = "AMF3,JSON"
    ///    static = false
    /// </remarks>
    public class ViewExportResult : IExternalizable
    {
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        private byte[] data;
        
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        private System.Nullable<oracle.bi.ui.cs.fwk.common.OutputForm> format;
        
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
        
        /// <summary>
        /// <pre>
        /// @ejbgen:valueobject
        /// </pre>
        /// </summary>
        public System.Nullable<oracle.bi.ui.cs.fwk.common.OutputForm> Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }
        /// <summary>
        /// There is no base class, so the stream holds only these two fields, with data first and
        /// format second, matching WriteExternal.
        /// </summary>
        public virtual void ReadExternal (AMFObjectInput input)
        {
            // ReadArrayObject is given byte as the element type, which is why its result can be
            // cast to byte[].
            this.data = ((byte[])(CSSerializer.ReadArrayObject (input, typeof(byte))));
            // This is an unboxing cast. A null object gives a null Format, and a boxed OutputForm
            // gives that value. A boxed object of any other type throws InvalidCastException.
            this.format = ((System.Nullable<oracle.bi.ui.cs.fwk.common.OutputForm>)(CSSerializer.ReadObject (input)));
        }

        public virtual void WriteExternal (AMFObjectOutput output)
        {
            CSSerializer.WriteObject (output, this.data);
            // Boxing a Nullable with no value yields a null reference, so an unset format is
            // written as null.
            CSSerializer.WriteObject (output, this.format);
        }

        static ViewExportResult() {
            CSClassRegister.RegisterClassAlias ("oracle.bi.nanserver.svs.export.ViewExportResult", "oracle.bi.ui.cs.svs.export.ViewExportResult");
        }
    }
}
