/*
 * Describes one level inside a layer: a level id, a member caption format, an optional showOther
 * flag and the sub-total displays shown for it. Both externalization hooks handle these four
 * fields in declaration order and then defer to AbstractXMLizable, so reading must follow the
 * order of writing exactly. The static constructor pairs the server's DisplaySubTotal name with
 * IDisplaySubTotal for the elements of the sub-total list.
 */
namespace oracle.bi.ui.cs.svs.metadata.table
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.format;
    using System;
    using System.Collections.Generic;
    
    public class LevelDefn : AbstractXMLizable, ILevelBase, IExternalizable
    {
        /// <summary>
        /// Elements are typed only as IDisplaySubTotal; LevelDefn__DisplaySubTotalDefn is one
        /// implementation of it.
        /// </summary>
        private List<IDisplaySubTotal> displaySubTotals;
        private string levelId;
        private oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat memberFormat;
        /// <summary>
        /// Nullable flag: null, true and false are three distinct states here.
        /// </summary>
        private System.Nullable<bool> showOther;

        static LevelDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.LevelDefn", "oracle.bi.ui.cs.svs.metadata.table.LevelDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.DisplaySubTotal", "oracle.bi.ui.cs.svs.metadata.table.IDisplaySubTotal");
        }

        public LevelDefn()
        {
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The list is read first because WriteExternal writes it first; a cast failure at any
            // step throws and leaves the later fields unset.
            this.displaySubTotals = (List<IDisplaySubTotal>)CSSerializer.ReadGenericObject(input, typeof(List<IDisplaySubTotal>), new double[0]);
            this.levelId = (string)CSSerializer.ReadObject(input, new double[0]);
            this.memberFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input, new double[0]);
            this.showOther = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.displaySubTotals, new double[0]);
            CSSerializer.WriteObject(output, this.levelId, new double[0]);
            CSSerializer.WriteObject(output, this.memberFormat, new double[0]);
            CSSerializer.WriteObject(output, this.showOther, new double[0]);
            base.WriteExternal(output);
        }

        /// <summary>
        /// The getter hands out the stored list itself rather than a copy, so changes through it
        /// are what WriteExternal later sends.
        /// </summary>
        public List<IDisplaySubTotal> DisplaySubTotals
        {
            get
            {
                return this.displaySubTotals;
            }
            set
            {
                this.displaySubTotals = value;
            }
        }
        public string LevelId
        {
            get
            {
                return this.levelId;
            }
            set
            {
                this.levelId = value;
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
        public System.Nullable<bool> ShowOther
        {
            get
            {
                return this.showOther;
            }
            set
            {
                this.showOther = value;
            }
        }
    }
}
