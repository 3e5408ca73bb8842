/*
 * Describes a layer by the Edge it refers to, a map of LayerProperty values, and lists of Item
 * objects grouped under CompositeKey. The static constructor registers aliases for Layer, its
 * nested property type and CompositeKey before the type is used. ReadExternal and WriteExternal
 * handle the edge, the property map and the item map in that order and then defer to
 * DataModelElementImpl. Both methods must therefore change together.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class Layer : DataModelElementImpl , IExternalizable
    {
        private Edge edge;
        private Dictionary<Layer__LayerProperty, System.Object> enumPropValueMap;
        /// <summary>
        /// Each key maps to a list, so one key can group several Item entries. The lists come back
        /// as List&lt;Item&gt; because that type is passed to ReadGenericObject.
        /// </summary>
        private Dictionary<CompositeKey, List<Item>> layerItems;

        /// <returns> The edge
        /// </returns>
        public Edge Edge
        {
            get
            {
                return edge;
            }
            set
            {
                edge = value;
            }
        }
        /// <returns> The enumPropValueMap
        /// </returns>
        public Dictionary<Layer__LayerProperty, object> EnumPropValueMap
        {
            get
            {
                return enumPropValueMap;
            }
            set
            {
                enumPropValueMap = value;
            }
        }
        /// <returns> The layerItems
        /// </returns>
        public Dictionary<CompositeKey, List<Item>> LayerItems
        {
            get
            {
                return layerItems;
            }
            set
            {
                layerItems = value;
            }
        }


        static Layer()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Layer", "oracle.bi.ui.cs.svs.datamodel.Layer");
            // The '$' form is the server's nested-class name. The '__' suffix is how this side
            // names the same nested type.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Layer$LayerProperty", "oracle.bi.ui.cs.svs.datamodel.Layer__LayerProperty");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.CompositeKey", "oracle.bi.ui.cs.fwk.common.CompositeKey");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The cast throws InvalidCastException if a non-null object of another type sits at
            // this position in the stream.
            edge = (Edge) CSSerializer.ReadObject(input);
            enumPropValueMap = (Dictionary<Layer__LayerProperty, System.Object>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<Layer__LayerProperty, System.Object>));
            layerItems = (Dictionary<CompositeKey, List<Item>>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, List<Item>>));
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, edge);
            CSSerializer.WriteObject(output, enumPropValueMap);
            CSSerializer.WriteObject(output, layerItems);
            base.WriteExternal(output);
        }
    }
}
