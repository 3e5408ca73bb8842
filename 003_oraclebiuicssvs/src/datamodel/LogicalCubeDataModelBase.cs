/*
 * Holds the index tables shared by logical cube models. These are per-EdgeType layer and slice
 * lookups with their reverse counterparts, the edge a measure splice targets, and counts of
 * measures and splices. LogicalCubeDataModel and LogicalDPCubeDataModel both extend it and write
 * their own fields before calling into this class. This class in turn writes its fields before
 * DataModel's. All of it is plain get/set state that the class only moves across AMF, so the field
 * order in ReadExternal and WriteExternal is the contract.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class LogicalCubeDataModelBase : DataModel , ILogicalCubeDataModel
    {
        /// <summary>
        /// Holds one list of ints per edge type. The reverse index is stored in a separate field
        /// with its own setter, and nothing in this class links the two.
        /// </summary>
        private Dictionary<EdgeType, List<int>> layerIndex;
        private Nullable<EdgeType> measSpliceTargetEdge;
        private int measureCount;
        private int numMeasSplice;
        private Dictionary<EdgeType, List<int>> reverseLayerIndex;
        /// <summary>
        /// Has two levels of lookup, first by EdgeType and then by CompositeKey, ending in a list
        /// of ints. sliceIndex has the same shape.
        /// </summary>
        private Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>> reverseSliceIndex;
        private Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>> sliceIndex;

        /// <returns> The layerIndex
        /// </returns>
        public Dictionary<EdgeType, List<int>> LayerIndex
        {
            get
            {
                return layerIndex;
            }
            set
            {
                layerIndex = value;
            }
        }
        /// <returns> the EdgeType whose memberCount corresponds to the number of
        /// layers in this model that actually represent a splice.
        /// 
        /// Without splices, this is typically null.
        /// </returns>
        public Nullable<EdgeType> MeasSpliceTargetEdge
        {
            get
            {
                    return measSpliceTargetEdge;
            }
            set
            {
                measSpliceTargetEdge = value;
            }
        }
        public int MeasureCount
        {
            get
            {
                return measureCount;
            }
            set
            {
                measureCount = value;
            }
        }
        /// <returns> The numMeasSplice
        /// </returns>
        public int NumMeasSplice
        {
            get
            {
                return numMeasSplice;
            }
            set
            {
                numMeasSplice = value;
            }
        }
        /// <returns> The reverseLayerIndex
        /// </returns>
        public Dictionary<EdgeType, List<int>> ReverseLayerIndex
        {
            get
            {
                return reverseLayerIndex;
            }
            set
            {
                reverseLayerIndex = value;
            }
        }
        /// <returns> The reverseSliceIndex
        /// </returns>
        public Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>> ReverseSliceIndex
        {
            get
            {
                return reverseSliceIndex;
            }
            set
            {
                reverseSliceIndex = value;
            }
        }
        /// <returns> The sliceIndex
        /// </returns>
        public Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>> SliceIndex
        {
            get
            {
                return sliceIndex;
            }
            set
            {
                sliceIndex = value;
            }
        }


        static LogicalCubeDataModelBase()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.LogicalCubeDataModelBaseImpl", "oracle.bi.ui.cs.svs.datamodel.LogicalCubeDataModelBase");
            // Registers the alias for EdgeType, which is the key type of every index here and the
            // type of the splice edge.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.EdgeType", "oracle.bi.ui.cs.svs.model.EdgeType");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            layerIndex = (Dictionary<EdgeType, List<int>>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<EdgeType, List<int>>));
            // A null from the stream leaves the edge unset. Casting to the nullable type means
            // that null causes no exception.
            measSpliceTargetEdge = (Nullable<EdgeType>) CSSerializer.ReadObject(input);
            // measureCount and numMeasSplice are raw ints with no range check, so a negative value
            // passes through unchanged.
            measureCount = input.ReadInt();
            numMeasSplice = input.ReadInt();
            // Reads follow declaration order, which WriteExternal uses as well.
            reverseLayerIndex = (Dictionary<EdgeType, List<int>>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<EdgeType, List<int>>));
            reverseSliceIndex = (Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>>));
            sliceIndex = (Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<EdgeType, Dictionary<CompositeKey, List<int>>>));
            base.ReadExternal(input);
        }

        /// <summary>
        /// Sample trace for a model with 3 measures and no splice: layerIndex, a null edge, 3, 0,
        /// then the three remaining maps, then the DataModel fields.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, layerIndex);
            CSSerializer.WriteObject(output, measSpliceTargetEdge);
            output.WriteInt(measureCount);
            output.WriteInt(numMeasSplice);
            CSSerializer.WriteObject(output, reverseLayerIndex);
            CSSerializer.WriteObject(output, reverseSliceIndex);
            CSSerializer.WriteObject(output, sliceIndex);
            base.WriteExternal(output);
        }
    }
}
