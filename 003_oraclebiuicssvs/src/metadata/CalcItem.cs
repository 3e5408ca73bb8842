/*
 * Holds a calculated item's settings and carries them across the AMF channel as an externalizable
 * object. The static constructor registers the server-side class name as an alias for this class
 * before the type is first used, so incoming data sent under that name resolves to CalcItem.
 * ReadExternal and WriteExternal walk the ten fields in one fixed order and then hand the stream
 * to the base class, so this class's fields always come before the inherited ones on the wire. The
 * properties are plain pass-throughs with no checks.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class CalcItem : AbstractXMLizable, IExternalizable
    {
        /// <summary>
        /// Written as a raw AMF boolean rather than through CSSerializer, so it has no null state;
        /// both ends of the stream must agree on that.
        /// </summary>
        private bool addToAllViews;
        private String calcItemVers;
        private Caption caption;
        private DisplayFormat displayFormat;
        private Expression expr;
        /// <summary>
        /// Nullable, so an absent function survives the round trip as null instead of falling back
        /// to the enum's default member.
        /// </summary>
        private Nullable<CalcItem__Function> function;
        private bool hideDetails;
        private String id;
        private String subjectArea;
        private String uiFormula;
        public bool AddToAllViews
        {
            get
            {
                return addToAllViews;
            }
            set
            {
                addToAllViews = value;
            }
        }
        public String CalcItemVers
        {
            get
            {
                return calcItemVers;
            }
            set
            {
                calcItemVers = value;
            }
        }
        public Caption Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }
        public DisplayFormat DisplayFormat
        {
            get
            {
                return displayFormat;
            }
            set
            {
                displayFormat = value;
            }
        }
        public Expression Expr
        {
            get
            {
                return expr;
            }
            set
            {
                expr = value;
            }
        }
        public Nullable<CalcItem__Function> Function
        {
            get
            {
                return function;
            }
            set
            {
                function = value;
            }
        }
        public bool HideDetails
        {
            get
            {
                return hideDetails;
            }
            set
            {
                hideDetails = value;
            }
        }
        public String Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public String SubjectArea
        {
            get
            {
                return subjectArea;
            }
            set
            {
                subjectArea = value;
            }
        }
        public String UiFormula
        {
            get
            {
                return uiFormula;
            }
            set
            {
                uiFormula = value;
            }
        }
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the alias
        /// is in place before any CalcItem arrives under its server name.
        /// </summary>
        static CalcItem()
        {
            CSClassRegister.RegisterClassAlias(@"oracle.bi.nanserver.svs.metadata.CalcItem", @"oracle.bi.ui.cs.svs.metadata.CalcItem");
        }
        /// <summary>
        /// Reads must match WriteExternal field for field: the stream carries no field names, so
        /// swapping two reads would give one field another's value or fail a cast. A null from
        /// CSSerializer leaves a reference field null; a value of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.addToAllViews = (bool)input.ReadBoolean();
            this.calcItemVers = (String)CSSerializer.ReadObject(input);
            this.caption = (Caption)CSSerializer.ReadObject(input);
            this.displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
            this.expr = (Expression)CSSerializer.ReadObject(input);
            this.function = (Nullable<CalcItem__Function>)CSSerializer.ReadObject(input);
            this.hideDetails = (bool)input.ReadBoolean();
            this.id = (String)CSSerializer.ReadObject(input);
            this.subjectArea = (String)CSSerializer.ReadObject(input);
            this.uiFormula = (String)CSSerializer.ReadObject(input);
            // Base fields come after this class's fields, matching the base call at the end of
            // WriteExternal.
            base.ReadExternal(input);
        }
        /// <summary>
        /// A new field has to go at the same position here and in ReadExternal, or every later
        /// field shifts by one.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(this.addToAllViews);
            CSSerializer.WriteObject(output, this.calcItemVers);
            CSSerializer.WriteObject(output, this.caption);
            CSSerializer.WriteObject(output, this.displayFormat);
            CSSerializer.WriteObject(output, this.expr);
            CSSerializer.WriteObject(output, this.function);
            output.WriteBoolean(this.hideDetails);
            CSSerializer.WriteObject(output, this.id);
            CSSerializer.WriteObject(output, this.subjectArea);
            CSSerializer.WriteObject(output, this.uiFormula);
            base.WriteExternal(output);
        }
    }
}
