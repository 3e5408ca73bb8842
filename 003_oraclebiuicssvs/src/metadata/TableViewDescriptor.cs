/*
 * Wraps a table view definition and answers layout questions from its edges, layers and levels.
 * HasTotal looks only at the row edge. It reports totals when that edge lists grand totals or when
 * any level of any of its layers lists subtotals, working down through LayerHasTotal and
 * LevelHasTotal. GetMeasureLabelsLayerEdge and GetEdgeTypeWithMeasureLabelsLayer find the first
 * edge that holds a MEASURE layer, using EdgeHasMeasureLabelsLayer. The remaining getters return
 * the definition's values unchanged.
 */
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model;
using System;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class TableViewDescriptor:ViewDescriptor, ITableViewDescriptor
    {
        public TableViewDescriptor(TableViewDefn md) : base(md) {}

        public TableViewDefn GetTableViewDefn()
        {
            return (TableViewDefn)GetMetadataObjDefn();
        }

        public List<IEdgeBase> GetEdges()
        { 
            return GetTableViewDefn().Edges;
        }

        public List<MeasureDefn> GetMeasures()
        {
            return GetTableViewDefn().Measures;
        }

        public EdgeDefn GetEdge(EdgeType edgeType)
        {
            // Returns the first EdgeDefn of the requested type, in edge order. Edges of other
            // IEdgeBase kinds are skipped, and null comes back when none matches.
            foreach (IEdgeBase edge in GetEdges())
            {
                if (edge is EdgeDefn)
                {
                    EdgeDefn curEdgeDefn = (EdgeDefn)edge;

                    if (curEdgeDefn.Type == edgeType)
                    {
                        return curEdgeDefn;
                    }
                }
            }

            return null;
        }


        public bool HasTotal()
        {
            // Example: a row edge with no grand totals, but with one layer whose second level
            // lists a subtotal, gives true. Totals on other edges are not considered.
            EdgeDefn edgeDefn = GetEdge(EdgeType.ROW_EDGE);

            if (edgeDefn != null)
            {
                if (edgeDefn.DisplayGrandTotals != null && edgeDefn.DisplayGrandTotals.Count > 0)
                {
                    return true;
                }

                if (edgeDefn.Layers != null && edgeDefn.Layers.Count > 0)
                {
                    foreach (LayerDefn layerDefn in edgeDefn.Layers)
                    {
                        if (LayerHasTotal(layerDefn))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public TableViewDefn__HeadingDisplay? GetHeadingDisplay()
        {
            return GetTableViewDefn().HeadingDisplay;
        }

        public TableViewDefn__DeckPosition? GetDeckPosition()
        {
            return GetTableViewDefn().Pos;
        }

        public int GetRowPerPage()
        {
            return GetTableViewDefn().RowPerPage;
        }

        public int GetWidth()
        {
            return GetTableViewDefn().Width;
        }

        public int GetHeight()
        {
            return GetTableViewDefn().Height;
        }

        public EdgeType? GetEdgeTypeWithMeasureLabelsLayer()
        {
            EdgeDefn edgeDefn = GetMeasureLabelsLayerEdge();
            if (edgeDefn != null)
            {
                // Null means that no edge has a measure labels layer.
                return edgeDefn.Type;
            }

            return null;
        }

        /// <summary>
        /// Returns only the first encountered
        /// Expected to be called when checking if there is a layer that already spans across the measure dimension
        /// </summary>
        public EdgeDefn GetMeasureLabelsLayerEdge()
        {
            if(GetEdges() != null)
            {
                foreach(IEdgeBase edge in GetEdges())
                {
                    // as yields null for an edge that is not an EdgeDefn, and
                    // EdgeHasMeasureLabelsLayer treats null as false, so such edges are skipped.
                    EdgeDefn edgeDefn = edge as EdgeDefn;
                    if (EdgeHasMeasureLabelsLayer(edgeDefn))
                    {
                        return edgeDefn;
                    }
                }
            }

            return null;
        }


        public bool GetScrollingEnabled()
        {
            return GetTableViewDefn().ScrollingEnabled;
        }

        protected bool LayerHasTotal(LayerDefn layerDefn)
        {
            if (layerDefn != null && layerDefn.Levels != null && layerDefn.Levels.Count > 0)
            {
                foreach (LevelDefn levelDefn in layerDefn.Levels)
                {
                    if (LevelHasTotal(levelDefn))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        protected bool LevelHasTotal(LevelDefn level)
        {
            // A level has a total when its subtotal list is present and non-empty; a null level or
            // a null list counts as no total.
            if (level != null && level.DisplaySubTotals != null && level.DisplaySubTotals.Count > 0)
            {
                return true;
            }

            return false;
        }

        protected bool EdgeHasMeasureLabelsLayer(EdgeDefn edgeDefn)
        {
            if (edgeDefn != null && edgeDefn.Layers != null && edgeDefn.Layers.Count > 0)
            {
                foreach (LayerDefn layerDefn in edgeDefn.Layers)
                {
                    // A layer counts only when its type is set and equals MEASURE, and the first
                    // such layer is enough.
                    if (layerDefn.Type != null && layerDefn.Type == LayerDefn__LayerDefnType.MEASURE)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
