/*
 * Holds the settings of a title view: title, subtitle and created-time text formats, a logo URL
 * and format, a help URL, an include-name flag, and two optional display types for started and
 * finished. ReadExternal and WriteExternal go through the nine fields in one fixed order,
 * alphabetical by field name, and then defer to ViewDefn. Any change to one list has to be made at
 * the same position in the other. Only includeName is a raw boolean in the stream; every other
 * field passes through CSSerializer and may be null.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;
namespace oracle.bi.ui.cs.svs.metadata.text
{

    public class TitleViewDefn : ViewDefn, ITitleView
    {
        private CaptionDisplayFormat createdTime;
        /// <summary>
        /// Both display types are nullable and start null, so "not set" can be told apart from any
        /// enum value.
        /// </summary>
        private TitleViewDefn__DisplayType? finishedDisplay = null;
        /// <summary>
        /// Both URLs are kept as given; nothing here checks or builds them.
        /// </summary>
        private string helpUrl;
        private bool includeName;
        private DisplayFormat logoFormat;
        private string logoUrl;
        private TitleViewDefn__DisplayType? startedDisplay = null;
        private CaptionDisplayFormat subTitle;
        private CaptionDisplayFormat title;
        public CaptionDisplayFormat CreatedTime
        {
            get
            {
                return this.createdTime;
            }
            set
            {
                this.createdTime = value;
            }
        }
        public TitleViewDefn__DisplayType? FinishedDisplay
        {
            get
            {
                return this.finishedDisplay;
            }
            set
            {
                this.finishedDisplay = value;
            }
        }
        public string HelpUrl
        {
            get
            {
                return this.helpUrl;
            }
            set
            {
                this.helpUrl = value;
            }
        }
        public bool IncludeName
        {
            get
            {
                return this.includeName;
            }
            set
            {
                this.includeName = value;
            }
        }
        public DisplayFormat LogoFormat
        {
            get
            {
                return this.logoFormat;
            }
            set
            {
                this.logoFormat = value;
            }
        }
        public string LogoUrl
        {
            get
            {
                return this.logoUrl;
            }
            set
            {
                this.logoUrl = value;
            }
        }
        public TitleViewDefn__DisplayType? StartedDisplay
        {
            get
            {
                return this.startedDisplay;
            }
            set
            {
                this.startedDisplay = value;
            }
        }
        public CaptionDisplayFormat SubTitle
        {
            get
            {
                return this.subTitle;
            }
            set
            {
                this.subTitle = value;
            }
        }
        public CaptionDisplayFormat Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.createdTime = (CaptionDisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            // A null read yields a null FinishedDisplay; a boxed value of any type other than the
            // enum throws InvalidCastException on the unboxing cast.
            this.finishedDisplay = (TitleViewDefn__DisplayType? )((object)CSSerializer.ReadObject(input, new double[0]));
            this.helpUrl = (string)((object)CSSerializer.ReadObject(input, new double[0]));
            // A plain boolean sits between helpUrl and logoFormat. The writer must put it out with
            // WriteBoolean at the same spot, or every following field is read from the wrong
            // position.
            this.includeName = input.ReadBoolean(new double[0]);
            this.logoFormat = (DisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            this.logoUrl = (string)((object)CSSerializer.ReadObject(input, new double[0]));
            // StartedDisplay follows the same nullable unboxing rule as FinishedDisplay above.
            this.startedDisplay = (TitleViewDefn__DisplayType? )((object)CSSerializer.ReadObject(input, new double[0]));
            this.subTitle = (CaptionDisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            this.title = (CaptionDisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            // Base ViewDefn data is last in the stream, after all nine title fields.
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.createdTime, new double[0]);
            CSSerializer.WriteObject(output, this.finishedDisplay, new double[0]);
            CSSerializer.WriteObject(output, this.helpUrl, new double[0]);
            // This is the raw boolean counterpart of the ReadBoolean call in ReadExternal, in the
            // same fourth position.
            output.WriteBoolean(this.includeName, new double[0]);
            CSSerializer.WriteObject(output, this.logoFormat, new double[0]);
            CSSerializer.WriteObject(output, this.logoUrl, new double[0]);
            CSSerializer.WriteObject(output, this.startedDisplay, new double[0]);
            CSSerializer.WriteObject(output, this.subTitle, new double[0]);
            CSSerializer.WriteObject(output, this.title, new double[0]);
            base.WriteExternal(output);
        }
        static TitleViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.TitleViewDefn", "oracle.bi.ui.cs.svs.metadata.text.TitleViewDefn");
        }
    }
}
