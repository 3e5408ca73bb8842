/*
 * Describes a cube data model: edges are picked by EdgeType and split into layers and slices,
 * items are located by a layer and slice pair, and cells by two coordinates. Properties are read
 * at five levels (cell, edge, layer, slice, whole model). Each level offers a single lookup by
 * string id or by enum, and a dictionary of all values keyed either way. Besides reads, callers
 * can change state: the current slice of an edge, and whether a layer or slice is hidden.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.editor;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public interface ICubeDataModelDescriptor : IDataModelDescriptor
    {
        int GetEdgeCount();
        bool HasEdge(EdgeType edgeType);
        int GetLayerCount(EdgeType edgeType);
        int GetItemCount(EdgeType edgeType, int layerNum);
        int GetEdgeCurrentSlice(EdgeType edgeType);
        void SetEdgeCurrentSlice(EdgeType edgeType, int slice);
        int GetEdgeExtent(EdgeType edgeType);
        int GetSliceItemCount(EdgeType edgeType, int slice);
        int GetItemStartLayer(EdgeType edgeType, int layer, int slice);
        int GetItemStartSlice(EdgeType edgeType, int layer, int slice);
        int GetItemExtent(EdgeType edgeType, int layer, int slice);
        int GetItemDepth(EdgeType edgeType, int layer, int slice);
        /// <summary>
        /// Three overloads read one cell by edge and two coordinates; the first two pick the
        /// property by string id or by a nullable CellProperty, and the third takes no property id.
        /// </summary>
        Object GetValue(EdgeType edgeType, int coord1, int coord2, String propId);
        Object GetValue(EdgeType edgeType, int coord1, int coord2, Nullable<CellProperty> propId);
        Object GetValue(EdgeType edgeType, int coord1, int coord2);
        Dictionary<String, Object> GetValuesPropStr(EdgeType edgeType, int coord1, int coord2);
        Dictionary<CellProperty, Object> GetValuesPropEnum(EdgeType edgeType, int coord1, int coord2);
        Object GetValueEdge(EdgeType edgeType, String propId);
        Object GetValueEdge(EdgeType edgeType, Nullable<Edge__EdgeProperty> propId);
        Dictionary<String, Object> GetValuesEdgePropStr(EdgeType edgeType);
        Dictionary<Edge__EdgeProperty, Object> GetValuesEdgePropEnum(EdgeType edgeType);
        Object GetValueLayer(EdgeType edgeType, int layerNum, String propId);
        Object GetValueLayer(EdgeType edgeType, int layerNum, Nullable<Layer__LayerProperty> propId);
        Dictionary<String, Object> GetValuesLayerPropStr(EdgeType edgeType, int layerNum);
        Dictionary<Layer__LayerProperty, Object> GetValuesLayerPropEnum(EdgeType edgeType, int layerNum);
        Object GetValueSlice(EdgeType edgeType, int sliceNum, String propId);
        Object GetValueSlice(EdgeType edgeType, int sliceNum, Nullable<Slice__SliceProperty> propId);
        Dictionary<String, Object> GetValuesSlicePropStr(EdgeType edgeType, int sliceNum);
        Dictionary<Slice__SliceProperty, Object> GetValuesSlicePropEnum(EdgeType edgeType, int sliceNum);
        Object GetValueModel(String propId);
        /// <summary>
        /// Unlike the cell, edge, layer and slice lookups, the enum form here takes a plain
        /// CubeModelProperty, not a nullable one.
        /// </summary>
        Object GetValueModel(CubeModelProperty propId);
        Dictionary<String, Object> GetValuesModelPropStr();
        Dictionary<CubeModelProperty, Object> GetValuesModelPropEnum();
        String GetPropertyId(String propExpr);
        Dictionary<String, PropertySpec> GetPropertySpecMap();
        /// <summary>
        /// Takes the same edge and coordinate pair as GetValue, so a cell's values and its QDR are
        /// addressed alike.
        /// </summary>
        QDR GetQDR(EdgeType edgeType, int coord1, int coord2);
        PropertySpec GetPropertySpec(String propSpecId);
        bool IsLogicalModel();
        bool Reset();
        void hideLayer(EdgeType edgeType, int layerNum, bool hide);
        bool IsLayerHidden(EdgeType edgeType, int layerNum);
        void hideSlice(EdgeType edgeType, int sliceNum, bool hide);
        bool IsSliceHidden(EdgeType edgeType, int sliceNum);
        bool IsMeasureListLayer(EdgeType edgeType, int layerNum);
        WindowInfo GetWindowInfo();
        List<String> GetMeasureList();
        bool IsLastDataPage();
        int getMeasureListLayerIndex(EdgeType edgeType);
        /// <summary>
        /// Returns a nullable EdgeType, so callers must handle a null result.
        /// </summary>
        EdgeType? getEdgeWithMeasureList();
        List<String> GetMeasureColumnsOrderInCube();
    }
}
