/*
 * Describes where a filter control gets its values. It can hold a list of explicit choices, an
 * image URL, high and low range limits kept as strings, a source formula, and an optional source
 * type. The static constructor registers its own alias and the FilterControlChoiceDefn alias, so
 * choice elements inside the list resolve. Reading and writing handle these six fields in the same
 * fixed order before the base fields. Writing sends them only when the target version supports
 * 2.0.
 */
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    using System.Collections.Generic;
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    [ClientVersion(2.0)]
    public class FilterControlSourceDefn : AbstractXMLizable
    {
        private List<FilterControlChoiceDefn> filterControlChoices;
        private string imageURL;
        /// <summary>
        /// Both range limits are strings, so any numeric or date meaning is left to whoever
        /// interprets them; no parsing happens here.
        /// </summary>
        private string rangeHighLimit;
        private string rangeLowLimit;
        private string sourceFormula;
        /// <summary>
        /// Nullable, so a source with no type set travels as an absent value instead of a default
        /// enum member.
        /// </summary>
        private FilterControlSourceDefn__Type? type;
        public List<FilterControlChoiceDefn> FilterControlChoices
        {
            get
            {
                return filterControlChoices;
            }
            set
            {
                this.filterControlChoices = value;
            }
        }

        public string ImageURL
        {
            get
            {
                return imageURL;
            }
            set
            {
                this.imageURL = value;
            }
        }

        public string RangeHighLimit
        {
            get
            {
                return rangeHighLimit;
            }
            set
            {
                this.rangeHighLimit = value;
            }
        }

        public string RangeLowLimit
        {
            get
            {
                return rangeLowLimit;
            }
            set
            {
                this.rangeLowLimit = value;
            }
        }

        public string SourceFormula
        {
            get
            {
                return sourceFormula;
            }
            set
            {
                this.sourceFormula = value;
            }
        }

        public FilterControlSourceDefn__Type? Type
        {
            get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
        }

        static FilterControlSourceDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterControlSourceDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterControlSourceDefn");
            // need to register sub-types
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterControlChoiceDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterControlChoiceDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The choices list comes first. Each element is a FilterControlChoiceDefn, whose own
            // ReadExternal takes a caption, a value and its base fields.
            this.filterControlChoices = CSSerializer.ReadGenericObject<List<FilterControlChoiceDefn>>(input);
            this.imageURL = CSSerializer.ReadObject<string>(input);
            this.rangeHighLimit = CSSerializer.ReadObject<string>(input);
            this.rangeLowLimit = CSSerializer.ReadObject<string>(input);
            this.sourceFormula = CSSerializer.ReadObject<string>(input);
            // Read as a nullable enum, matching WriteObject of the nullable field, so a missing
            // type stays null after the round trip.
            this.type = CSSerializer.ReadObject<FilterControlSourceDefn__Type?>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            double rversion = output.TargetVersion;
            // A target without 2.0 support gets none of the six source fields, only the
            // AbstractXMLizable part.
            if (!VersionUtil.isSupportedByServer(rversion, 2.0))
            {
                base.WriteExternal(output);
                return;
            }
            // Order is choices, imageURL, rangeHighLimit, rangeLowLimit, sourceFormula, type, then
            // base; ReadExternal depends on exactly this sequence.
            CSSerializer.WriteObject(output, filterControlChoices);
            CSSerializer.WriteObject(output, imageURL);
            CSSerializer.WriteObject(output, rangeHighLimit);
            CSSerializer.WriteObject(output, rangeLowLimit);
            CSSerializer.WriteObject(output, sourceFormula);
            CSSerializer.WriteObject(output, type);
            base.WriteExternal(output);
        }

    }
}
