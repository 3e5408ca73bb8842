/*
 * Carries a graph view's definition, made of display, selection, format and interaction parts plus
 * a stored view string, across the AMF channel. It extends ViewDefn, and its read and write
 * methods stream their own five fields in one fixed order before delegating to the base for the
 * inherited ones. The static constructor maps the server class name onto this type before first
 * use.
 */
using System;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
    public class BaseGraphViewDefn : ViewDefn, IExternalizable
    {
        
        private ChartDisplay chartDisplay;
        
        private ChartSelections chartSelections;
        
        private ChartFormatSpec formatSpec;
        
        private ChartInteraction interaction;
        
        /// <summary>
        /// The attribute and the version arrays passed in ReadExternal and WriteExternal all name
        /// 1.2; the three must be kept in step.
        /// </summary>
        [ClientVersion(new System.Double[] {1.2})]
        private System.String m_viewXMLStr;
        
        public ChartDisplay ChartDisplay
        {
            get
            {
                return chartDisplay;
            }
            set
            {
                this.chartDisplay = value;
            }
        }
        
        public ChartSelections ChartSelections
        {
            get
            {
                return chartSelections;
            }
            set
            {
                this.chartSelections = value;
            }
        }
        
        public ChartFormatSpec FormatSpec
        {
            get
            {
                return formatSpec;
            }
            set
            {
                this.formatSpec = value;
            }
        }
        
        public ChartInteraction Interaction
        {
            get
            {
                return interaction;
            }
            set
            {
                this.interaction = value;
            }
        }
        
        public System.String M_viewXMLStr
        {
            get
            {
                return this.m_viewXMLStr;
            }
            set
            {
                this.m_viewXMLStr = value;
            }
        }
        
        static BaseGraphViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.BaseGraphViewDefn", "oracle.bi.ui.cs.svs.metadata.chart.BaseGraphViewDefn");
        }
        /// <summary>
        /// Reads mirror WriteExternal exactly, one value per field in the same order, and only then
        /// the ViewDefn fields.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.chartDisplay = (ChartDisplay) CSSerializer.ReadObject(input);
            this.chartSelections = (ChartSelections) CSSerializer.ReadObject(input);
            this.formatSpec = (ChartFormatSpec) CSSerializer.ReadObject(input);
            this.interaction = (ChartInteraction) CSSerializer.ReadObject(input);
            // Unlike the other four fields, this one is read with a version array, matching the
            // write of the same field.
            this.m_viewXMLStr = (System.String) CSSerializer.ReadObject(input, new double[] {1.2});
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.chartDisplay);
            CSSerializer.WriteObject(output, this.chartSelections);
            CSSerializer.WriteObject(output, this.formatSpec);
            CSSerializer.WriteObject(output, this.interaction);
            CSSerializer.WriteObject(output, this.m_viewXMLStr, new double[] {1.2});
            base.WriteExternal(output);
        }
    }
}
