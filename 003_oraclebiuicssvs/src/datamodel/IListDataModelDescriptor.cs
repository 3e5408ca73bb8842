/*
 * Describes a list of ListItem entries that callers read and edit by index or by item. The
 * selection is set and read either as items or as indices, alongside a multi-select flag. The data
 * type is nullable and so may be unset.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public interface IListDataModelDescriptor : IDataModelDescriptor
    {
        ListItem GetItemAt(int index);
        int GetSize();
        void AddItem(ListItem item);
        void AddItemAt(ListItem item, int index);
        bool RemoveItem(ListItem item);
        void RemoveItemAt(int index);
        bool SetSelectedItem(ListItem item);
        bool SetSelectedItems(List<ListItem> items);
        ListItem GetSelectedItem();
        List<ListItem> GetSelectedItems();
        void SetSelectedIndex(int index);
        void SetSelectedIndices(List<int> indices);
        int GetSelectedIndex();
        List<int> GetSelectedIndices();
        bool IsMultiSelect();
        void ClearSelections();
        void SetDataType(TypeUtil__DataType? dType);
        TypeUtil__DataType? GetDataType();
    }
}
