// Interfaces the model classes implement, with the members their callers use.
using System;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata
{
    public interface IChartViewDescriptor
    {
    }

    public interface IColumn : IMetadataObjDefn
    {
    }

    public interface IColumnFilterPromptDescriptor
    {
    }

    public interface ICompoundView
    {
    }

    public interface ICriteria
    {
    }

    /// <summary>
    /// Columns are looked up by a string ID. IsMeasureColumn and IsHierarchicalColumn return bool?,
    /// so callers must handle null as well as true and false.
    /// </summary>
    public interface ICriteriaDescriptor
    {
        List<IColumn> GetColumns();
        IColumn GetColumnByID(string colID);
        bool? IsMeasureColumn(string colID);
        bool? IsHierarchicalColumn(string colID);
    }

    public interface IDashboard
    {
    }

    public interface IDashboardView
    {
    }

    public interface IDerivedColumn
    {
    }

    public interface IFilterDescriptor
    {
    }

    /// <summary>
    /// IReportDescriptor and IViewDescriptor both extend this interface. GetMetadataType returns a
    /// nullable MetadataObjDefn__Type, so callers must allow for null before using the value.
    /// </summary>
    public interface IMetadataDescriptor
    {
        MetadataObjDefn GetMetadataObjDefn();
        String GetName();
        MetadataObjDefn__Type? GetMetadataType();
    }

    /// <summary>
    /// Each IColumn and IView is a tree node through this interface and carries a NameDescr that
    /// can be read and replaced.
    /// </summary>
    public interface IMetadataObjDefn : oracle.bi.ui.cs.svs.model.tree.ITreeNode
    {
        oracle.bi.ui.cs.svs.model.NameDescr NameDescr { get; set; }
    }

    public interface INestedView
    {
    }

    public interface IPromptDescriptor
    {
    }

    /// <summary>
    /// Because IReport derives from IView, a report is also an IMetadataObjDefn and a tree node.
    /// </summary>
    public interface IReport : IView
    {
    }

    /// <summary>
    /// Gives access to a report's parts: one view descriptor by name, the list of views, and the
    /// criteria descriptor whose columns are found by ID.
    /// </summary>
    public interface IReportDescriptor : IMetadataDescriptor
    {
        IViewDescriptor GetViewDescriptorByName(string name);
        List<IView> GetViews();
        ICriteriaDescriptor GetCriteriaDescriptor();
    }

    public interface ISimpleCriteria
    {
    }

    public interface ITableViewDescriptor
    {
    }

    public interface IView : IMetadataObjDefn
    {
    }

    public interface IViewContainer
    {
    }

    public interface IViewDescriptor : IMetadataDescriptor
    {
    }

    public interface IViewRef
    {
    }
}
