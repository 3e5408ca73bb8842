/*
 * Holds a data-model element's layers, slices, item trees, pinning edges, current slice and type
 * as plain properties, and moves them through AMF streams. ReadExternal and WriteExternal handle
 * the fields in the same fixed order and then hand the rest of the stream to the base class, so
 * the two methods must change together. The static constructor registers name aliases for Edge and
 * the types it holds.
 */
using System;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;
using oracle.bi.ui.cs.svs.metadata;

namespace oracle.bi.ui.cs.svs.datamodel
{
  public class Edge : DataModelElementImpl
  {
    /// <summary>
    /// A plain index with no range check here; it is stored and serialized as given.
    /// </summary>
    private int currentSlice;
    private Dictionary<Edge__EdgeProperty, object> enumPropValueMap;
    private Dictionary<CompositeKey, ITreeModel> itemTrees;
    private List<Layer> layers;
    private List<Edge> pinningEdges;
    /// <summary>
    /// Keyed by CompositeKey, each entry holding a list of Slice objects; itemTrees uses the same
    /// key type.
    /// </summary>
    private Dictionary<CompositeKey, List<Slice>> slices;
    private EdgeType? type;

    /// <summary>
    /// This and the other setters store the given reference without copying or validation, so null
    /// is accepted and later written as is.
    /// </summary>
    public int CurrentSlice {
      get {
        return this.currentSlice;
      }
      set {
        this.currentSlice = value;
      }
    }

    public Dictionary<Edge__EdgeProperty, object> EnumPropValueMap {
      get {
        return this.enumPropValueMap;
      }
      set {
        this.enumPropValueMap = value;
      }
    }

    public Dictionary<CompositeKey, ITreeModel> ItemTrees {
      get {
        return this.itemTrees;
      }
      set {
        this.itemTrees = value;
      }
    }

    public List<Layer> Layers {
      get {
        return this.layers;
      }
      set {
        this.layers = value;
      }
    }

    public List<Edge> PinningEdges {
      get {
        return this.pinningEdges;
      }
      set {
        this.pinningEdges = value;
      }
    }

    public Dictionary<CompositeKey, List<Slice>> Slices {
      get {
        return this.slices;
      }
      set {
        this.slices = value;
      }
    }

    public EdgeType? Type {
      get {
        return this.type;
      }
      set {
        this.type = value;
      }
    }

    /// <summary>
    /// Reads the slice index as a raw int, then each field in declaration order, and only then the
    /// base-class fields. A stream written in any other order would put values into the wrong
    /// fields or fail the casts.
    /// </summary>
    public override void ReadExternal(AMFObjectInput input) {
      this.currentSlice = input.ReadInt();
      this.enumPropValueMap = (Dictionary<Edge__EdgeProperty, object>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<Edge__EdgeProperty, object>));
      this.itemTrees = (Dictionary<CompositeKey, ITreeModel>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, ITreeModel>));
      this.layers = (List<Layer>) CSSerializer.ReadGenericObject(input, typeof(List<Layer>));
      this.pinningEdges = (List<Edge>) CSSerializer.ReadGenericObject(input, typeof(List<Edge>));
      this.slices = (Dictionary<CompositeKey, List<Slice>>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<CompositeKey, List<Slice>>));
      // Unboxes to a nullable EdgeType, so a null read gives a null Type.
      this.type = (EdgeType?) CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    public override void WriteExternal(AMFObjectOutput output) {
      output.WriteInt(this.currentSlice);
      CSSerializer.WriteObject(output, this.enumPropValueMap);
      CSSerializer.WriteObject(output, this.itemTrees);
      CSSerializer.WriteObject(output, this.layers);
      CSSerializer.WriteObject(output, this.pinningEdges);
      CSSerializer.WriteObject(output, this.slices);
      CSSerializer.WriteObject(output, this.type);
      base.WriteExternal(output);
    }

    /// <summary>
    /// Pairs each '$'-separated foreign name with a local name that uses a double underscore. This
    /// runs once, when the type is first touched, before any static member access or instance
    /// creation.
    /// </summary>
    static Edge() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Edge", "oracle.bi.ui.cs.svs.datamodel.Edge");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Edge$EdgeProperty", "oracle.bi.ui.cs.svs.datamodel.Edge__EdgeProperty");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.tree.TreeModel", "oracle.bi.ui.cs.svs.model.tree.ITreeModel");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.CompositeKey", "oracle.bi.ui.cs.fwk.common.CompositeKey");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Layer", "oracle.bi.ui.cs.svs.datamodel.Layer");
    }
  }
}
