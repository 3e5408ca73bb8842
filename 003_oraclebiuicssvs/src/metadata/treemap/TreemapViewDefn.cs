/*
 * Describes a treemap view: canvas size, the edges it is built on, a list of measures and a set of
 * display properties, all stored ahead of the ViewDefn data in the AMF stream. Reading takes these
 * four fields unconditionally. Writing first checks the output's target version against the single
 * version 1.2, and when VersionUtil reports it as unsupported, writes only the base data. The
 * nested measure, canvas and property classes follow the same pattern, so for an unsupported
 * target none of the treemap data is put out at this level.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata.treemap
{
    [ClientVersion(new double[]
	{
		1.2
	})]
    public class TreemapViewDefn : ViewDefn
    {
        private TreemapViewDefn__TreemapCanvasFormat canvasFormat;
        // Edges are held by the IEdgeBase interface, so the list can hold any edge implementation;
        // the static constructor maps the server's EdgeBase name onto this interface.
        private List<IEdgeBase> edges;
        private List<TreemapViewDefn__TmMeasure> measureList;
        private TreemapViewDefn__TreemapProperties treemapProperties;
        public TreemapViewDefn__TreemapCanvasFormat CanvasFormat
        {
            get
            {
                return this.canvasFormat;
            }
            set
            {
                this.canvasFormat = value;
            }
        }
        public List<IEdgeBase> Edges
        {
            get
            {
                return this.edges;
            }
            set
            {
                this.edges = value;
            }
        }
        public List<TreemapViewDefn__TmMeasure> MeasureList
        {
            get
            {
                return this.measureList;
            }
            set
            {
                this.measureList = value;
            }
        }
        public TreemapViewDefn__TreemapProperties TreemapProperties
        {
            get
            {
                return this.treemapProperties;
            }
            set
            {
                this.treemapProperties = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.canvasFormat = (TreemapViewDefn__TreemapCanvasFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            // Each list is read with its closed generic type supplied, so the cast to the typed
            // list holds; a null read stays null.
            this.edges = (List<IEdgeBase>)((object)CSSerializer.ReadGenericObject(input, typeof(List<IEdgeBase>), new double[0]));
            this.measureList = (List<TreemapViewDefn__TmMeasure>)((object)CSSerializer.ReadGenericObject(input, typeof(List<TreemapViewDefn__TmMeasure>), new double[0]));
            this.treemapProperties = (TreemapViewDefn__TreemapProperties)((object)CSSerializer.ReadObject(input, new double[0]));
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            // The target version comes from the output stream itself, so the same object can be
            // written differently for different receivers.
            double targetVersion = output.TargetVersion;
            double[] supportedVersions = new double[1];
            supportedVersions[0] = 1.2;
            // When the check fails, only the ViewDefn part is written and the method returns,
            // leaving all four treemap fields out of the stream.
            if (!VersionUtil.isSupportedByServer(targetVersion, supportedVersions))
            {
                base.WriteExternal(output);
                return;
            }
            // The order here must match ReadExternal: canvas, edges, measures, properties, then
            // base.
            CSSerializer.WriteObject(output, this.canvasFormat, new double[0]);
            CSSerializer.WriteObject(output, this.edges, new double[0]);
            CSSerializer.WriteObject(output, this.measureList, new double[0]);
            CSSerializer.WriteObject(output, this.treemapProperties, new double[0]);
            base.WriteExternal(output);
        }
        static TreemapViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.treemap.TreemapViewDefn", "oracle.bi.ui.cs.svs.metadata.treemap.TreemapViewDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.EdgeBase", "oracle.bi.ui.cs.svs.metadata.table.IEdgeBase");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.treemap.TreemapViewDefn$TmMeasure", "oracle.bi.ui.cs.svs.metadata.treemap.TreemapViewDefn__TmMeasure");
        }
    }
}
