/*
 * Describes a chart background as two fill colors, an optional image type and an image URL, and
 * moves them over AMF. The static constructor maps the server's nested-class name, written with a
 * '$' separator, onto this double-underscore class name. Reads and writes go field by field in one
 * order and then defer to the base class.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
    
    public class ChartDisplay__Background : AbstractXMLizable, IExternalizable
    {
        
        /// <summary>
        /// Both fill colors are references and may be null; nothing here requires the second when
        /// the first is set.
        /// </summary>
        private Color fillColor1;
        
        private Color fillColor2;
        
        /// <summary>
        /// Nullable enum, so a missing image type is carried as null.
        /// </summary>
        private Nullable<ChartDisplay__Background__ImageType> imageType;
        
        /// <summary>
        /// Kept as a plain string with no checks here.
        /// </summary>
        private String imageURL;
        
        public Color FillColor1
        {
            get
            {
                return fillColor1;
            }
            set
            {
                this.fillColor1 = value;
            }
        }
        
        public Color FillColor2
        {
            get
            {
                return fillColor2;
            }
            set
            {
                this.fillColor2 = value;
            }
        }
        
        public Nullable<ChartDisplay__Background__ImageType> ImageType
        {
            get
            {
                return imageType;
            }
            set
            {
                this.imageType = value;
            }
        }
        
        public String ImageURL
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
        
        static ChartDisplay__Background()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartDisplay$Background", "oracle.bi.ui.cs.svs.metadata.chart.ChartDisplay__Background");
        }
        /// <summary>
        /// Order must match WriteExternal: fillColor1, fillColor2, imageType, imageURL, then the
        /// base fields.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.fillColor1 = (Color) CSSerializer.ReadObject(input);
            this.fillColor2 = (Color) CSSerializer.ReadObject(input);
            this.imageType = (Nullable<ChartDisplay__Background__ImageType>) CSSerializer.ReadObject(input);
            this.imageURL = (String) CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.fillColor1);
            CSSerializer.WriteObject(output, this.fillColor2);
            CSSerializer.WriteObject(output, this.imageType);
            CSSerializer.WriteObject(output, this.imageURL);
            base.WriteExternal(output);
        }
    }
}
