/*
 * Holds one data model element's depth, extent, index, start layer, start slice and cell property
 * values as plain settable state, and moves them over AMF. Layer groups lists of these under
 * composite keys. Serialization writes this class's fields first and then hands over to
 * DataModelElementImpl. ReadExternal must consume them in exactly that order because each value is
 * taken by position.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class Item : DataModelElementImpl , IExternalizable
    {
        private int depth;
        /// <summary>
        /// Values are typed as object, so using one as a specific type needs a cast to that type.
        /// </summary>
        private Dictionary<CellProperty, System.Object> enumPropValueMap;
        private int extent;
        private int index;
        private int startLayer;
        private int startSlice;

        /// <returns> The depth
        /// </returns>
        public int Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }
        /// <returns> The enumPropValueMap
        /// </returns>
        public Dictionary<CellProperty, object> EnumPropValueMap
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
        /// <returns> The extent
        /// </returns>
        public int Extent
        {
            get
            {
                return extent;
            }
            set
            {
                extent = value;
            }
        }
        /// <returns> The index
        /// </returns>
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
        /// <returns> The startLayer
        /// </returns>
        public int StartLayer
        {
            get
            {
                return startLayer;
            }
            set
            {
                startLayer = value;
            }
        }
        /// <returns> The startSlice
        /// </returns>
        public int StartSlice
        {
            get
            {
                return startSlice;
            }
            set
            {
                startSlice = value;
            }
        }


        /// <summary>
        /// Registers the CellProperty alias alongside Item's own, so both names are registered by
        /// the time an Item is first created or read.
        /// </summary>
        static Item()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Item", "oracle.bi.ui.cs.svs.datamodel.Item");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.CellProperty", "oracle.bi.ui.cs.svs.datamodel.CellProperty");
        }

        /// <summary>
        /// Wire order is depth, the property map, extent, index, startLayer, startSlice, then the
        /// base fields. For example, depth 2 and extent 3 arrive as 2, map, 3. Swapping any two
        /// reads would put one field's value into another field.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            depth = input.ReadInt();
            enumPropValueMap = (Dictionary<CellProperty, System.Object>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<CellProperty, System.Object>));
            extent = input.ReadInt();
            index = input.ReadInt();
            startLayer = input.ReadInt();
            startSlice = input.ReadInt();
            base.ReadExternal(input);
        }

        /// <summary>
        /// Must mirror ReadExternal exactly. Adding a field means inserting it at the same position
        /// in both methods.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteInt(depth);
            CSSerializer.WriteObject(output, enumPropValueMap);
            output.WriteInt(extent);
            output.WriteInt(index);
            output.WriteInt(startLayer);
            output.WriteInt(startSlice);
            base.WriteExternal(output);
        }
    }
}
