/*
 * Carries a waterfall chart's formatting: a map of named custom bar colors, a format value string
 * and an increase/decrease color flag, serialized over AMF. Besides its own alias, the static
 * constructor registers the alias for Color, since the dictionary values arrive as Color objects
 * and must resolve to the client type. The dictionary is read with ReadGenericObject given the
 * full generic type, while the flag is a raw boolean.
 */
using System;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
    public class ChartDisplay__WaterfallChartFormat : AbstractXMLizable, IExternalizable
    {
        
        /// <summary>
        /// Keys are strings and values are colors; this class does not check the keys.
        /// </summary>
        private Dictionary<String, Color> customBarFormats;
        
        private String formatValue;
        
        private bool useIncDecColor;
        
        public Dictionary<String, Color> CustomBarFormats
        {
            get
            {
                return this.customBarFormats;
            }
            set
            {
                this.customBarFormats = value;
            }
        }
        
        public String FormatValue
        {
            get
            {
                return formatValue;
            }
            set
            {
                this.formatValue = value;
            }
        }
        
        public bool UseIncDecColor
        {
            get
            {
                return useIncDecColor;
            }
            set
            {
                this.useIncDecColor = value;
            }
        }
        
        static ChartDisplay__WaterfallChartFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartDisplay$WaterfallChartFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartDisplay__WaterfallChartFormat");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Color", "oracle.bi.ui.cs.svs.metadata.format.Color");
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            // The full generic type is passed so the reader can build a Dictionary<String, Color>;
            // the cast on this line depends on that.
            this.customBarFormats = (Dictionary<String, Color>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<String, Color>));
            this.formatValue = (String) CSSerializer.ReadObject(input);
            // Raw boolean, so it cannot be null; it sits between formatValue and the base fields
            // to match WriteExternal.
            this.useIncDecColor = (bool) input.ReadBoolean();
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.customBarFormats);
            CSSerializer.WriteObject(output, this.formatValue);
            output.WriteBoolean(this.useIncDecColor);
            base.WriteExternal(output);
        }
    }
}
