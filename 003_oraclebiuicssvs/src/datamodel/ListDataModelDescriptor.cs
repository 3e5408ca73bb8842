/*
 * Reads and edits a list model's items and selection through a descriptor. Items holds the
 * entries, and SelIndices holds the selected positions, with its first entry acting as the single
 * selected index. The selection list is created lazily, and an empty or missing selection is
 * reported as -1 or null. WalkDataModel passes the descriptor to DataModelWalker.
 */
namespace oracle.bi.ui.cs.svs.datamodel
{

	using TypeUtil__DataType = oracle.bi.ui.cs.fwk.util.TypeUtil__DataType;
	using System.Collections.Generic;
	public class ListDataModelDescriptor : DataModelDescriptor, IListDataModelDescriptor
	{
		public ListDataModelDescriptor(IListDataModel ldm) : base(ldm)
		{
			// Creating the item list here lets every item method below skip a null check.
			if(GetListDataModel().Items == null)
			{
			  GetListDataModel().Items = new List<ListItem>();
			}
		}
	protected ListDataModel GetListDataModel()
	{
		// We are sure ld will always be list data model
		return (ListDataModel)dm;
	}

	public override bool IsCubeModel()
	{
	  return false;
	}

	public override bool IsListModel()
	{
	  return true;
	}

	public override string WalkDataModel()
	{
		return DataModelWalker.WalkListModel(this);
	}

	public ListItem GetItemAt(int index)
	{
		return GetListDataModel().Items[index];
	}

	public int GetSize()
	{
	  return GetListDataModel().Items.Count;
	}
	public void AddItem(ListItem item)
	{
		GetListDataModel().Items.Add(item);
	}
	public void AddItemAt(ListItem item, int index)
	{
		GetListDataModel().Items.Insert(index, item);
	}
	public bool RemoveItem(ListItem item)
	{
		// IndexOf finds the first matching entry, so with duplicates only the first one is
		// removed.
		int idx = GetListDataModel().Items.IndexOf(item);
		if(idx == -1) //not found
		{
			return false;
		}
		GetListDataModel().Items.RemoveAt(idx);
		return true;
	}
	public void RemoveItemAt(int index)
	{
		GetListDataModel().Items.RemoveAt(index);
	}
	public bool SetSelectedItem(ListItem item)
	{
		ClearSelections();
		int idx = GetListDataModel().Items.IndexOf(item);
		if(idx == -1)
		{
			return false;
		}
		SetSelectedIndex(idx);
		return true;
	}
	/// <summary>
	/// Indices are added in input order. On the first item not found the method returns false but
	/// keeps the indices already added, so for items [a, b] and input [b, x] the selection becomes
	/// [1].
	/// </summary>
	public bool SetSelectedItems(List<ListItem> items)
	{
		ClearSelections();
		if(items == null || items.Count == 0)
		{
			return false;
		}

		ListDataModel ldm = GetListDataModel();

		if(ldm.SelIndices == null)
		{
			ldm.SelIndices = new List<int>();
		}

		foreach(ListItem item in items)
		{
			int idx = ldm.Items.IndexOf(item);
			if(idx == -1)
			{
				return false;
			}
			ldm.SelIndices.Add(idx);
		}
		return true;
	}

	public ListItem GetSelectedItem()
	{
		int idx = GetSelectedIndex();
		if(idx == -1)
		{
			return null;
		}
		return GetListDataModel().Items[idx];
	}
	public List<ListItem> GetSelectedItems()
	{
		ListDataModel ldm = GetListDataModel();
		if(ldm.SelIndices == null || ldm.SelIndices.Count == 0)
		{
			return null;
		}
		List<ListItem> listItems = new List<ListItem>();
		foreach(int seli in ldm.SelIndices)
		{
			listItems.Add(ldm.Items[seli]);
		}
		return listItems;
	}
	/// <summary>
	/// Inserts at the front without clearing, so earlier selections stay. For example, [2] followed
	/// by SetSelectedIndex(5) gives [5, 2], and GetSelectedIndex then returns 5.
	/// </summary>
	public void SetSelectedIndex(int index)
	{
		ListDataModel ldm = GetListDataModel();
		if(ldm.SelIndices == null)
		{
			ldm.SelIndices = new List<int>();
		}
		ldm.SelIndices.Insert(0, index);
	}
	public void SetSelectedIndices(List<int> indices)
	{
		// Stores the caller's list itself, so later changes to that list change the selection.
		GetListDataModel().SelIndices = indices;
	}

	public int GetSelectedIndex()
	{
		ListDataModel ldm = GetListDataModel();
		if(ldm.SelIndices == null || ldm.SelIndices.Count == 0)
		{
			return -1;
		}
		return ldm.SelIndices[0];
	}

	public List<int> GetSelectedIndices()
	{
		ListDataModel ldm = GetListDataModel();
		if(ldm.SelIndices == null || ldm.SelIndices.Count == 0)
		{
			return null;
		}
		// Returns the stored list, so ClearSelections or edits made by the caller affect both.
		return ldm.SelIndices;
	}

	public bool IsMultiSelect()
	{
	  return GetListDataModel().MultiSelect;
	}
	public void ClearSelections()
	{
		ListDataModel ldm = GetListDataModel();
		if(ldm.SelIndices != null)
		{
			ldm.SelIndices.Clear();
		}
	}
	public void SetDataType(TypeUtil__DataType? dType)
	{
		GetListDataModel().DType = dType;
	}
	public TypeUtil__DataType? GetDataType()
	{
		return GetListDataModel().DType;
	}
	}

}
