/*
 * Base contract extended by the cube, list, filters-view and title-view descriptor interfaces.
 */
using System;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public interface IDataModelDescriptor
	{
		bool IsCubeModel();
		bool IsListModel();
		String PrintDataModel(bool walkModel);
		String WalkDataModel();
		String GetModelId();
		IDataModel GetDataModel();
		DataModel GetDataModelById(String viewId);
	}
}
