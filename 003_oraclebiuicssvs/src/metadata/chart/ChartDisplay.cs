/*
 * Holds a chart's display settings, among them type and subtype, mode, render format, style,
 * background, waterfall settings and several optional flags, and serializes them over AMF. Every
 * field, the booleans included, goes through CSSerializer, so each can be null on both ends;
 * nothing here fills in defaults. ReadExternal and WriteExternal list the fourteen fields in the
 * same alphabetical order, followed by the base class fields. The static constructor registers the
 * server-side class name as an alias for this type before first use.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    
    public class ChartDisplay : AbstractXMLizable, IExternalizable
    {
        
        /// <summary>
        /// Nullable&lt;bool&gt; instead of bool keeps three states, true, false and null; null
        /// round-trips because the value goes through CSSerializer rather than WriteBoolean.
        /// </summary>
        private Nullable<bool> accessibilityEnabled;
        
        private Nullable<bool> animateOnDisplay;
        
        /// <summary>
        /// Nested externalizable object with its own field layout, defined in
        /// ChartDisplay__Background.
        /// </summary>
        private ChartDisplay__Background background;
        
        /// <summary>
        /// Kept as a single string; this class neither splits nor checks it.
        /// </summary>
        private String clientEventChannels;
        
        private Nullable<bool> clientEventEnabled;
        
        private Nullable<ChartDisplay__Mode> mode;
        
        private Nullable<ChartDisplay__RenderFormat> renderFormat;
        
        private ChartStyle style;
        
        /// <summary>
        /// Subtype and type are separate fields; no code here checks that a subtype fits the chosen
        /// type.
        /// </summary>
        private Nullable<ChartDisplay__ChartSubType> subType;
        
        private Nullable<ChartDisplay__ChartType> type;
        
        private Nullable<bool> useAutoLayout;
        
        /// <summary>
        /// Nested externalizable object; its layout is in ChartDisplay__WaterfallChartFormat.
        /// </summary>
        private ChartDisplay__WaterfallChartFormat waterfallFormat;
        
        private Nullable<bool> xAxisLiveScrollingEnabled;
        
        private Nullable<bool> yAxisLiveScrollingEnabled;
        
        public Nullable<bool> AccessibilityEnabled
        {
            get
            {
                return accessibilityEnabled;
            }
            set
            {
                this.accessibilityEnabled = value;
            }
        }
        
        public Nullable<bool> AnimateOnDisplay
        {
            get
            {
                return animateOnDisplay;
            }
            set
            {
                this.animateOnDisplay = value;
            }
        }
        
        public ChartDisplay__Background Background
        {
            get
            {
                return background;
            }
            set
            {
                this.background = value;
            }
        }
        
        public String ClientEventChannels
        {
            get
            {
                return clientEventChannels;
            }
            set
            {
                this.clientEventChannels = value;
            }
        }
        
        public Nullable<bool> ClientEventEnabled
        {
            get
            {
                return clientEventEnabled;
            }
            set
            {
                this.clientEventEnabled = value;
            }
        }
        
        public Nullable<ChartDisplay__Mode> Mode
        {
            get
            {
                return mode;
            }
            set
            {
                this.mode = value;
            }
        }
        
        public Nullable<ChartDisplay__RenderFormat> RenderFormat
        {
            get
            {
                return renderFormat;
            }
            set
            {
                this.renderFormat = value;
            }
        }
        
        public ChartStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                this.style = value;
            }
        }
        
        public Nullable<ChartDisplay__ChartSubType> SubType
        {
            get
            {
                return subType;
            }
            set
            {
                this.subType = value;
            }
        }
        
        public Nullable<ChartDisplay__ChartType> Type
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
        
        public Nullable<bool> UseAutoLayout
        {
            get
            {
                return useAutoLayout;
            }
            set
            {
                this.useAutoLayout = value;
            }
        }
        
        public ChartDisplay__WaterfallChartFormat WaterfallFormat
        {
            get
            {
                return waterfallFormat;
            }
            set
            {
                this.waterfallFormat = value;
            }
        }
        
        public Nullable<bool> XAxisLiveScrollingEnabled
        {
            get
            {
                return xAxisLiveScrollingEnabled;
            }
            set
            {
                this.xAxisLiveScrollingEnabled = value;
            }
        }
        
        public Nullable<bool> YAxisLiveScrollingEnabled
        {
            get
            {
                return yAxisLiveScrollingEnabled;
            }
            set
            {
                this.yAxisLiveScrollingEnabled = value;
            }
        }
        
        /// <summary>
        /// Registers the alias once, before the first use of the type, so data named with the
        /// server class name maps to ChartDisplay.
        /// </summary>
        static ChartDisplay()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartDisplay", "oracle.bi.ui.cs.svs.metadata.chart.ChartDisplay");
        }
        /// <summary>
        /// Fourteen reads in the same order as WriteExternal. Each Nullable cast accepts null or a
        /// boxed value of the matching type; anything else throws InvalidCastException, so a field
        /// order that differs from the writer's shows up here as a cast failure whenever the
        /// swapped types differ.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.accessibilityEnabled = (Nullable<bool>) CSSerializer.ReadObject(input);
            this.animateOnDisplay = (Nullable<bool>) CSSerializer.ReadObject(input);
            this.background = (ChartDisplay__Background) CSSerializer.ReadObject(input);
            this.clientEventChannels = (String) CSSerializer.ReadObject(input);
            this.clientEventEnabled = (Nullable<bool>) CSSerializer.ReadObject(input);
            this.mode = (Nullable<ChartDisplay__Mode>) CSSerializer.ReadObject(input);
            this.renderFormat = (Nullable<ChartDisplay__RenderFormat>) CSSerializer.ReadObject(input);
            this.style = (ChartStyle) CSSerializer.ReadObject(input);
            this.subType = (Nullable<ChartDisplay__ChartSubType>) CSSerializer.ReadObject(input);
            this.type = (Nullable<ChartDisplay__ChartType>) CSSerializer.ReadObject(input);
            this.useAutoLayout = (Nullable<bool>) CSSerializer.ReadObject(input);
            this.waterfallFormat = (ChartDisplay__WaterfallChartFormat) CSSerializer.ReadObject(input);
            this.xAxisLiveScrollingEnabled = (Nullable<bool>) CSSerializer.ReadObject(input);
            this.yAxisLiveScrollingEnabled = (Nullable<bool>) CSSerializer.ReadObject(input);
            // Base fields follow, as in WriteExternal.
            base.ReadExternal(input);
        }
        /// <summary>
        /// Any change to this order has to be made in ReadExternal at the same position, or every
        /// field after it is read into the wrong slot.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.accessibilityEnabled);
            CSSerializer.WriteObject(output, this.animateOnDisplay);
            CSSerializer.WriteObject(output, this.background);
            CSSerializer.WriteObject(output, this.clientEventChannels);
            CSSerializer.WriteObject(output, this.clientEventEnabled);
            CSSerializer.WriteObject(output, this.mode);
            CSSerializer.WriteObject(output, this.renderFormat);
            CSSerializer.WriteObject(output, this.style);
            CSSerializer.WriteObject(output, this.subType);
            CSSerializer.WriteObject(output, this.type);
            CSSerializer.WriteObject(output, this.useAutoLayout);
            CSSerializer.WriteObject(output, this.waterfallFormat);
            CSSerializer.WriteObject(output, this.xAxisLiveScrollingEnabled);
            CSSerializer.WriteObject(output, this.yAxisLiveScrollingEnabled);
            base.WriteExternal(output);
        }
    }
}
