/*
 * Holds a cube's analytical model as a set of maps and lists and moves it across an AMF stream.
 * ReadExternal and WriteExternal handle the same eight fields in the same order and then pass the
 * rest of the stream to DataModel, so these fields come first and the base fields after them. The
 * static constructor registers aliases from server class names to the client classes these fields
 * use, so the serializer can pick the client type for each incoming object.
 */
#region namespaces
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using System.Diagnostics.CodeAnalysis;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.model;
#endregion

namespace oracle.bi.ui.cs.svs.datamodel
{
	/**
	 * Analytical Data Model for a cube event
	 */
	public class CubeDataModel : DataModel, ICubeDataModel {

        #region properties

        /// <summary>
        /// Keyed by EdgeType; the key type and Edge both have aliases registered in the static
        /// constructor.
        /// </summary>
        public Dictionary<EdgeType, Edge> EdgesMap { get; set; }

        public Dictionary<CubeModelProperty, object> EnumPropValueMap { get; set; }

        public List<string> MeasureDisplayList { get; set; }

        public List<string> MeasureList { get; set; }

        public Dictionary<string, string> PropIdExprMap { get; set; }

        public Dictionary<string, PropertySpec> PropSpecMap { get; set; }

        public Dictionary<string, object> PropValueMap { get; set; }

        public WindowInfo WindowIndo { get; set; }

        #endregion

        #region interface methods

        /// <summary>
        /// Reads the eight fields in the exact order WriteExternal writes them; moving one line
        /// without its partner shifts every later field onto the wrong bytes.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
			// Each collection is read with its full generic type passed in, so the serializer can
			// build the typed dictionary or list that the cast expects.
			EdgesMap = (Dictionary<EdgeType, Edge>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<EdgeType, Edge>));
			EnumPropValueMap = (Dictionary<CubeModelProperty, object>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<CubeModelProperty, object>));
			MeasureDisplayList = (List<string>)CSSerializer.ReadGenericObject(input, typeof(List<string>));
			MeasureList = (List<string>)CSSerializer.ReadGenericObject(input, typeof(List<string>));
			PropIdExprMap = (Dictionary<string, string>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, string>));
			PropSpecMap = (Dictionary<string, PropertySpec>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, PropertySpec>));
			PropValueMap = (Dictionary<string, object>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, object>));
			// WindowInfo is read with no type hint, so its type comes from the stream itself.
			WindowIndo = (WindowInfo)CSSerializer.ReadObject(input);
			
			// The base fields follow this class's fields in the stream, so the base call stays
			// last, as it does in WriteExternal.
			base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, EdgesMap);
            CSSerializer.WriteObject(output, EnumPropValueMap);
            CSSerializer.WriteObject(output, MeasureDisplayList);
            CSSerializer.WriteObject(output, MeasureList);
            CSSerializer.WriteObject(output, PropIdExprMap);
            CSSerializer.WriteObject(output, PropSpecMap);
            CSSerializer.WriteObject(output, PropValueMap);
            CSSerializer.WriteObject(output, WindowIndo);
			
			base.WriteExternal(output);
        }

        // Note: Why map java/soe classes to different client classes?
        // Interface here cannot be annotated with Serializable metadata and
        // it doesn't work that way in AMF either.
        static CubeDataModel()
        {
            // A static constructor runs once, before the first instance is made or a static member
            // is used, so these aliases are in place before this type is read.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.CubeDataModelImpl",
                                               "oracle.bi.ui.cs.svs.datamodel.CubeDataModel");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Edge",
                                               "oracle.bi.ui.cs.svs.datamodel.Edge");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.EdgeType",
                                               "oracle.bi.ui.cs.svs.model.EdgeType");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.CubeModelProperty",
                                               "oracle.bi.ui.cs.svs.datamodel.CubeModelProperty");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.PropertySpec",
												"oracle.bi.ui.cs.svs.model.PropertySpec");
        }

		#endregion interface methods   
    }
}
