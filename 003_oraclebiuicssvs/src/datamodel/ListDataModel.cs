/*
 * Holds a list of ListItem entries, the data type of their values, a multi-select flag and a list
 * of selected indices, and carries them over AMF. Fields are written in declaration order,
 * followed by DataModel's fields, so ReadExternal reads them in the same sequence.
 * PromptListDataModel extends this class and places its own fields ahead of these on the wire.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class ListDataModel : DataModel , IListDataModel
    {
        private Nullable<TypeUtil__DataType> dType;
        private List<ListItem> items;
        /// <summary>
        /// Defaults to false until set or read. On the wire it is a plain boolean written with
        /// WriteBoolean.
        /// </summary>
        private bool multiSelect = false;
        private List<int> selIndices;

        /// <returns> The the data type of the list item values.
        /// </returns>
        public Nullable<TypeUtil__DataType> DType
        {
            get
            {
                return dType;
            }
            set
            {
                dType = value;
            }
        }
        /// <returns> The items
        /// </returns>
        public List<ListItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
        public bool MultiSelect
        {
            get
            {
                return multiSelect;
            }
            set
            {
                multiSelect = value;
            }
        }
        /// <returns> The selIndices
        /// </returns>
        public List<int> SelIndices
        {
            get
            {
                return selIndices;
            }
            set
            {
                selIndices = value;
            }
        }


        static ListDataModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.ListDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.ListDataModel");
            // ListItem also registers this alias itself. Registering it here too means the alias
            // exists as soon as ListDataModel is initialized, before any ListItem is touched.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.ListItem", "oracle.bi.ui.cs.svs.datamodel.ListItem");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Casting to a nullable enum turns a null from the stream into an unset DType. A boxed
            // value of any other type would throw on the cast.
            dType = (Nullable<TypeUtil__DataType>) CSSerializer.ReadObject(input);
            items = (List<ListItem>) CSSerializer.ReadGenericObject(input, typeof(List<ListItem>));
            multiSelect = input.ReadBoolean();
            selIndices = (List<int>) CSSerializer.ReadGenericObject(input, typeof(List<int>));
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, dType);
            CSSerializer.WriteObject(output, items);
            output.WriteBoolean(multiSelect);
            CSSerializer.WriteObject(output, selIndices);
            base.WriteExternal(output);
        }
    }
}
