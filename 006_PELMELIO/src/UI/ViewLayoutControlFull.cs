/*
 * Builds the layout tab of the view designer: an output style and chart type picker above five
 * drop-target edges, each holding one button per placed column. Columns arrive either from a tree
 * drag, which is handed to ViewDesignerTabbed.AddPColToEdge, or from AddToDimension when a
 * definition is loaded. Each button's MouseDown starts a drag carrying the button itself, and an
 * edge's DragDrop moves it onto that edge. State is shared through viewType, ChartType, loadedDefn
 * (whose label table names buttons added by id) and the subtotals set. InitializeAdHocObject reads
 * the edges back, button by button, into a BIAdHocViewDefn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using oracle.bi.ui.cs.svs.metadata.rpd;
using PELMELIO.BIPlusObjects;
using PELMELIO.Common;

namespace PELMELIO.UI
{
    /// <summary>
    /// The view designer's layout tab: the output style (table, pivot, chart) and the page, section,
    /// row, column and measures edges. Each column placed on an edge is a button whose Tag is its
    /// PresentationColumn (new views) or its column id (views being edited); dragging a button back
    /// to the tree removes it. The control names are the ones ViewDesignerTabbed looks up.
    /// </summary>
    public class ViewLayoutControlFull : UserControl
    {
        private readonly ComboBox outputStyleCombo = new ComboBox { Name = "OutputStyleCombo", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox chartTypeCombo = new ComboBox { Name = "ChartTypeCombo", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly FlowLayoutPanel rowLayout, colLayout, msrLayout, pageLayout, sectionLayout;
        /// <summary>
        /// Buttons whose column is written with a sum subtotal; membership is by button reference,
        /// so the flag follows a button moved to another edge.
        /// </summary>
        private readonly HashSet<Button> subtotals = new HashSet<Button>();
        /// <summary>
        /// Definition last given to LoadViewInfo; only its label table is read, when buttons are
        /// added by column id.
        /// </summary>
        private BIAdHocViewDefn loadedDefn;
        /// <summary>
        /// Backing value of ViewType; it stays Invalid until a style is picked in the combo or set
        /// through the property.
        /// </summary>
        private ViewType viewType = ViewType.Invalid;

        public ViewLayoutControlFull()
        {
            outputStyleCombo.Items.AddRange(new object[] { ViewType.Table, ViewType.Pivot, ViewType.Chart });
            chartTypeCombo.Items.AddRange(new object[] { ChartType.BAR, ChartType.LINE, ChartType.AREA, ChartType.PIE });
            // Picking a style updates viewType and enables the chart type list only for Chart; the
            // ViewType setter also reaches this handler whenever it changes the combo's selection.
            outputStyleCombo.SelectedIndexChanged += (s, e) =>
            {
                viewType = (ViewType)outputStyleCombo.SelectedItem;
                chartTypeCombo.Enabled = viewType == ViewType.Chart;
            };
            chartTypeCombo.SelectedIndexChanged += (s, e) => ChartType = (ChartType)chartTypeCombo.SelectedItem;

            // The horizontal split puts the page and section edges on top and the row, column and
            // measures edges below.
            SplitContainer dims = new SplitContainer { Name = "DimensionsSplitContainer", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            SplitContainer pageSection = new SplitContainer { Name = "PageSectionSpliContainer", Dock = DockStyle.Fill };
            pageSection.Panel1.Controls.Add(Edge("PageGroupBox", "PageDimLayout", PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DIM_PAGE, out pageLayout));
            pageSection.Panel2.Controls.Add(Edge("SectionGroupBox", "SectionDimLayout", PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DIM_SECTION, out sectionLayout));
            dims.Panel1.Controls.Add(pageSection);
            // In the 2x2 grid the column edge sits at column 1 row 0, rows at column 0 row 1 and
            // measures at column 1 row 1, leaving the top-left cell empty as in a pivot layout.
            TableLayoutPanel rowColMsr = new TableLayoutPanel { Name = "RowColMsrLayoutTable", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            rowColMsr.Controls.Add(Edge("ColumnDimBox", "ColumnDimLayout", PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DIM_COLUMN, out colLayout), 1, 0);
            rowColMsr.Controls.Add(Edge("RowDimBox", "RowDimLayout", PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DIM_ROW, out rowLayout), 0, 1);
            rowColMsr.Controls.Add(Edge("MeasuresDimBox", "MsrDimLayout", PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DIM_MEASURES, out msrLayout), 1, 1);
            dims.Panel2.Controls.Add(rowColMsr);
            FlowLayoutPanel style = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            style.Controls.Add(outputStyleCombo);
            style.Controls.Add(chartTypeCombo);
            // The Fill-docked split is added before the Top-docked style strip, so the strip takes
            // the top and the split fills what remains.
            Controls.Add(dims);
            Controls.Add(style);
        }

        /// <summary>
        /// Returns the group box to place in the layout and hands back, through layout, the inner
        /// panel that holds the column buttons and is the actual drop target.
        /// </summary>
        private GroupBox Edge(string boxName, string layoutName, string text, out FlowLayoutPanel layout)
        {
            GroupBox box = new GroupBox { Name = boxName, Text = text, Dock = DockStyle.Fill };
            FlowLayoutPanel panel = new FlowLayoutPanel { Name = layoutName, Dock = DockStyle.Fill, AllowDrop = true, AutoScroll = true };
            // Only drags carrying a TreeNode or a Button are accepted; anything else shows no drop
            // effect.
            panel.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) || e.Data.GetDataPresent(typeof(Button)) ? DragDropEffects.Copy : DragDropEffects.None;
            panel.DragDrop += (s, e) =>
            {
                // A button drop moves the existing button; a tree-node drop is delegated to the
                // hosting ViewDesignerTabbed, which creates the button, and is ignored when the
                // control sits in any other form.
                if (e.Data.GetDataPresent(typeof(Button)))
                {
                    Button b = (Button)e.Data.GetData(typeof(Button));
                    // Detaching the button from its current edge first means it never sits on two
                    // edges; its Tag and subtotal flag travel with it.
                    b.Parent.Controls.Remove(b);
                    panel.Controls.Add(b);
                }
                else if (ParentForm is ViewDesignerTabbed)
                    ((ViewDesignerTabbed)ParentForm).AddPColToEdge((TreeNode)e.Data.GetData(typeof(TreeNode)), panel);
            };
            box.Controls.Add(panel);
            layout = panel;
            return box;
        }

        public ViewType ViewType
        {
            get { return viewType; }
            // Setting the combo's selection keeps the picker in step with the value; its change
            // handler then writes the same value back.
            set
            {
                viewType = value;
                outputStyleCombo.SelectedItem = value;
            }
        }

        /// <summary>
        /// Follows the chart combo's selection; ChartSubType, by contrast, is only set from outside
        /// or by LoadViewInfo.
        /// </summary>
        public ChartType ChartType { get; set; }

        public ChartSubType ChartSubType { get; set; }

        public ComboBox OutputStyleCombo
        {
            get { return outputStyleCombo; }
        }

        /// <summary>
        /// These return the inner flow panels, the containers that AddToDimension, DeleteButton and
        /// Collect work on.
        /// </summary>
        public Control GetRowBoxControl() { return rowLayout; }
        public Control GetColumnBoxControl() { return colLayout; }
        public Control GetMeasuresBoxControl() { return msrLayout; }
        public Control GetPageBoxControl() { return pageLayout; }
        public Control GetSectionBoxControl() { return sectionLayout; }

        /// <summary>
        /// A new view starts as a table; a chart as a bar chart.
        /// </summary>
        public void SetDefaultDisplays()
        {
            ViewType = ViewType.Table;
            // Selecting BAR also sets ChartType through the combo handler when the selection
            // changes.
            chartTypeCombo.SelectedItem = ChartType.BAR;
        }

        public void LoadViewInfo(BIAdHocViewDefn defn)
        {
            // Kept so that later AddToDimension calls by column id can show this definition's
            // labels.
            loadedDefn = defn;
            ViewType = defn.ViewType;
            ChartType = defn.ChartType;
            ChartSubType = defn.ChartSubType;
            // Set last; the combo handler writes the same ChartType again, so the combo and the
            // property agree.
            chartTypeCombo.SelectedItem = defn.ChartType;
        }

        public void AddToDimension(Control edge, PresentationColumn pCol)
        {
            // New views tag the button with the PresentationColumn itself and never mark it as
            // subtotalled.
            AddButton(edge, pCol.NameDescr.DisplayName, pCol, false);
        }

        public void AddToDimension(Control edge, string pcolId, bool subtotal)
        {
            // The label falls back to the id when no definition is loaded, it has no label table,
            // or the table gives null. Example: id c3 with label Revenue shows Revenue while the
            // Tag stays c3.
            object label = loadedDefn != null && loadedDefn.ColumnIdColumnFormulaLabelPairsTable != null
                ? loadedDefn.ColumnIdColumnFormulaLabelPairsTable[pcolId] : null;
            AddButton(edge, label != null ? label.ToString() : pcolId, pcolId, subtotal);
        }

        private void AddButton(Control edge, string text, object tag, bool subtotal)
        {
            Button b = new Button { Text = text, Tag = tag, AutoSize = true };
            // Only a single left click starts a drag, with the button itself as the data, which an
            // edge's DragDrop then moves.
            b.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left && e.Clicks == 1) b.DoDragDrop(b, DragDropEffects.Move); };
            if (subtotal)
                subtotals.Add(b);
            edge.Controls.Add(b);
        }

        public void DeleteButton(Button btn, bool dispose)
        {
            // Clearing the subtotal flag first means the set keeps no reference to a removed
            // button, and a reused button comes back unflagged.
            subtotals.Remove(btn);
            if (btn.Parent != null)
                btn.Parent.Controls.Remove(btn);
            // With dispose false the caller keeps a live button it can place again.
            if (dispose)
                btn.Dispose();
        }

        /// <summary>
        /// Writes the edges into the definition, in button order: PresentationColumns into the
        /// edge lists, column ids into the edge id lists; a subtotalled column into ColSubtotalMap.
        /// </summary>
        public BIAdHocViewDefn InitializeAdHocObject(BIAdHocViewDefn defn)
        {
            // Fresh lists replace any from earlier calls, so calling this twice does not duplicate
            // columns; ColSubtotalMap is only added to.
            defn.RowDim = new List<PresentationColumn>(); defn.RowDimIds = new List<string>();
            defn.ColDim = new List<PresentationColumn>(); defn.ColDimIds = new List<string>();
            defn.MsrDim = new List<PresentationColumn>(); defn.MsrDimIds = new List<string>();
            defn.PageDim = new List<PresentationColumn>(); defn.PageDimIds = new List<string>();
            defn.SectionDim = new List<PresentationColumn>(); defn.SectionDimIds = new List<string>();
            // Edges are written in row, column, measures, page, section order, each in its
            // buttons' on-screen order.
            Collect(rowLayout, defn, defn.RowDim, defn.RowDimIds);
            Collect(colLayout, defn, defn.ColDim, defn.ColDimIds);
            Collect(msrLayout, defn, defn.MsrDim, defn.MsrDimIds);
            Collect(pageLayout, defn, defn.PageDim, defn.PageDimIds);
            Collect(sectionLayout, defn, defn.SectionDim, defn.SectionDimIds);
            return defn;
        }

        private void Collect(Control edge, BIAdHocViewDefn defn, List<PresentationColumn> cols, List<string> ids)
        {
            foreach (Control c in edge.Controls)
            {
                // A Tag that is not a PresentationColumn is taken as a column id string, which is
                // how AddToDimension by id sets it.
                PresentationColumn p = c.Tag as PresentationColumn;
                if (p != null)
                    cols.Add(p);
                else
                    ids.Add((string)c.Tag);
                // The subtotal key is the display name for new-view columns and the id otherwise:
                // a flagged button tagged c3 adds c3 to ids and sets ColSubtotalMap[c3] to
                // AGGR_SUM.
                if (subtotals.Contains((Button)c))
                    defn.ColSubtotalMap[p != null ? p.NameDescr.DisplayName : (string)c.Tag] = oracle.bi.ui.cs.svs.model.AggregationRule.AGGR_SUM;
            }
        }
    }
}
