/*
 * Holds a list of series format groups and externalizes it in AMF. The static constructor
 * registers aliases for this type and for the nested
 * ChartFormatSpec__SeriesFormat__SeriesFormatGroup element type. ReadExternal passes the typed
 * list type to ReadGenericObject and casts the result to it, before the base class reads its data.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__SeriesFormat : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__SeriesFormat()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$SeriesFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__SeriesFormat");
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$SeriesFormat$SeriesFormatGroup", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__SeriesFormat__SeriesFormatGroup");
        }

        private List<ChartFormatSpec__SeriesFormat__SeriesFormatGroup> formatGroups;
        public List<ChartFormatSpec__SeriesFormat__SeriesFormatGroup> FormatGroups
        {
            get { return this.formatGroups;}
            set { this.formatGroups = value;}
        }

        #region  IExternalizable implementation

        public override void ReadExternal(AMFObjectInput input) 
        {
                // Like the writer, this handles only the one list and then the base class. A null
                // result leaves formatGroups null.
                formatGroups = (List<ChartFormatSpec__SeriesFormat__SeriesFormatGroup>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__SeriesFormat__SeriesFormatGroup>));
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, formatGroups);
            base.WriteExternal(output);
        }

        #endregion

    }

}
