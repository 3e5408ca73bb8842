/*
 * Describes how a total is shown: an optional aggregation rule, caption formats for the data body
 * and for the member, and an id. WriteExternal writes these four fields in declaration order,
 * which is alphabetical by field name, and ReadExternal reads them back in the same order; both
 * then hand off to AbstractXMLizable. EdgeDefn__DisplayGrandTotalDefn and
 * LevelDefn__DisplaySubTotalDefn extend this class and stream their own fields in front of these
 * four, so any field added here must sit at the same position in both methods.
 */
namespace oracle.bi.ui.cs.svs.metadata.table
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.svs.model;
    using System;

    public class DisplayTotalDefn : AbstractXMLizable, IDisplayTotal, IExternalizable
    {
        /// <summary>
        /// Nullable, so an absent rule stays distinct from every enum value; casting a null read
        /// result to AggregationRule? yields null rather than throwing.
        /// </summary>
        private System.Nullable<AggregationRule> aggRule;
        private CaptionDisplayFormat dataBodyFormat;
        private string id;
        private CaptionDisplayFormat memberFormat;

        static DisplayTotalDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.DisplayTotalDefn", "oracle.bi.ui.cs.svs.metadata.table.DisplayTotalDefn");
        }

        public DisplayTotalDefn()
        {
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Each cast must match what WriteExternal put at this position; an object of another
            // type raises InvalidCastException, and the assignments after it never run.
            this.aggRule = (System.Nullable<AggregationRule>)CSSerializer.ReadObject(input, new double[0]);
            this.dataBodyFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input, new double[0]);
            this.id = (string)CSSerializer.ReadObject(input, new double[0]);
            this.memberFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.aggRule, new double[0]);
            CSSerializer.WriteObject(output, this.dataBodyFormat, new double[0]);
            CSSerializer.WriteObject(output, this.id, new double[0]);
            CSSerializer.WriteObject(output, this.memberFormat, new double[0]);
            base.WriteExternal(output);
        }

        public System.Nullable<AggregationRule> AggRule
        {
            get
            {
                return this.aggRule;
            }
            set
            {
                this.aggRule = value;
            }
        }
        public CaptionDisplayFormat DataBodyFormat
        {
            get
            {
                return this.dataBodyFormat;
            }
            set
            {
                this.dataBodyFormat = value;
            }
        }
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        public CaptionDisplayFormat MemberFormat
        {
            get
            {
                return this.memberFormat;
            }
            set
            {
                this.memberFormat = value;
            }
        }
    }
}
