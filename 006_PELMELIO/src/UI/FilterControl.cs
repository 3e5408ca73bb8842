/*
 * Builds and edits a list of report filter conditions as rows of a table layout, and shows a
 * formatted summary of them in a read-only rich text box. Each row holds, by column index, a
 * logical AND/OR button, a column-name button whose Tag carries the filter definition, an operator
 * combo box, and either one or two value controls or a value control plus a "..." button that
 * opens a multi-select dialog. The AddToFilter overloads create rows; choosing an operator
 * rebuilds that row's value controls; context menus switch the logical operator for every row or
 * remove a row and shift later rows up. Most edits end in RefreshFilterSummary, which reads the
 * grid back rather than a separate model. getFilters copies the grid into the filter definitions
 * for the view definition, and the parent form, cast to ViewDesignerTabbed, decides through its
 * edit mode whether the criteria filter editor is read and updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;

using PELMELIO.Properties;
using PELMELIO.Common;
using PELMELIO.BIPlusObjects;


using oracle.bi.ui.cs.svs.editor.filter;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;





namespace PELMELIO.UI
{
    public partial class FilterControl : UserControl
    {
        /// <summary>
        /// Grid column indices for each filter row. Several handlers find a neighbour by adding or
        /// subtracting one from a control's column, so these must stay contiguous and in this
        /// order.
        /// </summary>
        private const int COL_LOGICALOP = 0;
        private const int COL_COLUMNNAME = 1;
        private const int COL_OPERATOR = 2;
        private const int COL_VALUE1 = 3;
        /// <summary>
        /// COL_VALUE2 holds either the second value of a between condition or the "..." dialog
        /// button of a list operator, so RefreshFilterSummary checks for a Button before treating
        /// it as a value.
        /// </summary>
        private const int COL_VALUE2 = 4;

        /// <summary>
        /// While true, AddToFilter writes into row 0 without growing RowCount; the constructor sets
        /// it and every AddToFilter call clears it.
        /// </summary>
        bool firstFilter = false;

        public FilterControl()
        {
            // Designer controls must exist before UpdateUI writes their localized texts.
            InitializeComponent();

            UpdateUI();
            Application.EnableVisualStyles();

            this.DoubleBuffered = true;
            this.firstFilter = true;

            // Applied once here, so it reaches the designer children; filter rows are created
            // later and are not part of this pass.
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive( this );
        }

        // update strings for localization
        private void UpdateUI()
        {
            FilterExprGrpBox.Text = Resources.STR_PELMELIO_DSGN_FILTER_EXPR;
            FilterSummaryGrpBox.Text = Resources.STR_PELMELIO_DSGN_FILTER_SUMMARY;
            // The summary box starts with a prompt; the first RefreshFilterSummary call clears it.
            this.summaryRichText.Text = Resources.STR_PELMELIO_DSGN_FILTER_CLICK_SUMMARY;
        }

        /// <summary>
        ///  Processes parameters and calls AddToFilter which creates a new filter row.
        /// </summary>          
        /// <param name="filter"> A FilterDefn object.</param>         
        internal void AddToFilter(FilterModelDefn filter)
        {
            // Uses an existing filter model, whose own display name and data type drive the new
            // row; its stored comparison operator is preselected by the private overload.
            this.AddToFilter(filter, filter.GetDisplayName(), (DataType)filter.GetDataType());
        }

        /// <summary>
        ///  Processes parameters and calls AddToFilter which creates a new filter row.
        /// </summary>          
        /// <param name="reportCol"> A ColumnDefn object.</param>   
        internal void AddToFilter(ColumnDefn reportCol)
        {
            // Wraps a report column in a new FilterColumnDefn, so the row starts from a filter
            // with no stored operator.
            FilterDefn newFilter = new FilterColumnDefn(reportCol);
            this.AddToFilter(newFilter, reportCol.NameDescr.DisplayName, reportCol.RpdDataType.Value);
        }

        /// <summary>
        ///  Processes parameters and calls AddToFilter which creates a new filter row.
        /// </summary>          
        /// <param name="pCol"> PresentationColumn</param>           
        internal void AddToFilter(oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn pCol)
        {
            // Same as the column overload, but for a presentation column wrapped in a
            // FilterPresentationDefn.
            FilterDefn newFilter = new FilterPresentationDefn(pCol);
            this.AddToFilter(newFilter, pCol.NameDescr.DisplayName, pCol.DataType.Value);
        }

        /// <summary>
        /// Creates a new filter row.
        /// </summary>          
        /// <param name="TagObj"> The filter associated with the new row.</param>           
        /// <param name="DisplayName"> The filter display name.</param>           
        /// <param name="RPDDataType"> The filter type.</param>
        private ComboBox AddToFilter(object TagObj, string DisplayName, oracle.bi.ui.cs.svs.metadata.rpd.DataType RPDDataType)
        {
            // The first call uses row 0; later calls take RowCount minus 2 before growing the
            // count by one, so placement depends on the RowCount the layout already holds. The
            // operator combo is returned to the caller.
            int curRow = 0;
            //--+ When not the first filter, add a new row.
            if (!this.firstFilter)
            {
                curRow = FilterTableLayout.RowCount - 2;
                FilterTableLayout.RowCount++;
            }

            //--+ Add logical operator button.

            Button btnLogicalOp = new Button();
            // Row 1 is the first row whose logical button is shown. Its text defaults to AND and,
            // in edit mode, becomes OR when the criteria filter editor reports OR as the top-level
            // operator. ParentForm must be a ViewDesignerTabbed or the cast throws.
            if (curRow == 1)
            {
                string stringLogical = Resources.STR_PELMELIO_LOGICAL_AND;

                //--+ Check for filter exists in edit mode. Set the logical operator if exist.
                ViewDesignerTabbed pViewDesigner = (ViewDesignerTabbed)this.ParentForm;
                if ( pViewDesigner.IsEditMode )
                {
                    FilterEditorSvs pFilterEditor = pViewDesigner.ReportEditorSvs.getCriteriaFilterEditorSvs();

                    if ((LogicalExpression__Operator.OR == pFilterEditor.getSelectedTopLevelOperator()))
                    {
                        stringLogical = Resources.STR_PELMELIO_LOGICAL_OR;
                    }
                }

                btnLogicalOp.Text = stringLogical;
            }
            else
            {
                // second  and other filters uses the same LogicalOp operator as first
                Control firstBtn = FilterTableLayout.GetControlFromPosition(0, 1);
                // Later rows copy the text of the button at (0, 1), so all visible operators
                // agree; when no such button exists the text stays empty.
                if (firstBtn != null)
                {
                    btnLogicalOp.Text = firstBtn.Text;
                }
            }

            // Row 0 has no preceding condition, so its button is created but hidden. RemoveFilter
            // treats a logical button with empty text as this placeholder and leaves it in place,
            // and getLogicalOperator maps empty text to AND.
            if (curRow == 0)
            {
                btnLogicalOp.Hide();
            }
            FilterTableLayout.Controls.Add(btnLogicalOp);

            // Clicking opens the AND/OR context menu anchored under the button.
            btnLogicalOp.Click += new System.EventHandler(this.AndOrBtn_Click);
            FilterTableLayout.SetRow(btnLogicalOp, curRow);
            FilterTableLayout.SetColumn(btnLogicalOp, COL_LOGICALOP);
            btnLogicalOp.Dock = DockStyle.Top;

            //--+ Add ColumnName button.

            Button btnColumnName = new Button();
            string string2 = DisplayName;
            // Names longer than 25 characters are cut to their first 24: a 30-character name shows
            // 24 characters, a 25-character name shows whole. The tooltip keeps the full name.
            if (string2.Length > 25)
            {
                btnColumnName.Text = string2.Substring(0, 24);
            }
            else
            {
                btnColumnName.Text = string2;
            }

            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(btnColumnName, DisplayName);
            btnColumnName.AutoSize = false;
            // Every later handler on the row reaches the filter definition through this button's
            // Tag.
            btnColumnName.Tag = TagObj;
            // ParentForm must already be set, so rows can only be added once the control sits on a
            // form.
            btnColumnName.BackColor = this.ParentForm.BackColor;
            btnColumnName.TextAlign = ContentAlignment.MiddleCenter;

            // Right-clicking the name button opens the Remove menu, whose handler finds the row
            // through the menu's SourceControl.
            btnColumnName.ContextMenuStrip = this.FilterColumnContextMenuStrip;

            FilterTableLayout.Controls.Add(btnColumnName);
            FilterTableLayout.SetRow(btnColumnName, curRow);
            FilterTableLayout.SetColumn(btnColumnName, COL_COLUMNNAME);
            btnColumnName.Dock = DockStyle.Top;

            // DisplayOperator attaches its selection handler only after choosing the placeholder,
            // so creating the combo builds no value controls; the assignment below does.
            ComboBox oprCombo = DisplayOperator(RPDDataType, curRow);
            // resolve display of arg operator
            if (TagObj is FilterModelDefn)
            {
                string currentOpr = ((FilterModelDefn)TagObj).GetComparisonOpString();

                // Setting SelectedItem raises oprComboSelectedValueChanged, which creates the
                // value controls and fills them from the filter's stored values.
                oprCombo.SelectedItem = currentOpr;

                // If the stored operator is not in the list, the selection stays on the
                // placeholder. Is-in and is-not-in then fall back to is-equal-to and
                // is-not-equal-to, which only the non-string operator list carries.
                if (((string)oprCombo.SelectedItem == Resources.STR_PELMELIO_SELECT_OPR))
                {
                    if (currentOpr == Resources.STR_JBPS_IS_IN)
                    {
                        oprCombo.SelectedItem = Resources.STR_JBPS_IS_EQUAL_TO;
                    }
                    else if (currentOpr == Resources.STR_JBPS_IS_NOT_IN)
                    {
                        oprCombo.SelectedItem = Resources.STR_JBPS_IS_NOT_EQUAL_TO;
                    }
                }
            }


            // The summary is rebuilt after the row is complete, so it includes the new condition.
            RefreshFilterSummary();

            this.firstFilter = false;

            return oprCombo;
        }

        /// <summary>
        /// Gives ctrl the TabIndex of the control one column to its left in row r, when one exists;
        /// callers have already placed ctrl at column c and row r.
        /// </summary>
        private void AdjustTabIndex(Control ctrl, int c, int r)
        {
            Control tabbedControl = FilterTableLayout.GetControlFromPosition(c - 1, r);
            FilterTableLayout.Controls.Add(ctrl);

            if (tabbedControl != null)
            {
                ctrl.TabIndex = tabbedControl.TabIndex;
            }
        }

        /// <summary>
        /// Creates the "..." button for list operators. Its Tag holds the filter so
        /// invokeShuffle_handler can query valid values, and that handler expects the value control
        /// one column to its left.
        /// </summary>
        private Control DisplayShuffleBtn(int r, int c, FilterDefn filter)
        {
            Button searchbtn = new Button();
            searchbtn.Name = r.ToString() + "_shuffleBtn";
            searchbtn.Text = "...";
            searchbtn.Tag = filter;
            searchbtn.Click += new EventHandler(invokeShuffle_handler);

            FilterTableLayout.Controls.Add(searchbtn);

            FilterTableLayout.SetRow(searchbtn, r);
            FilterTableLayout.SetColumn(searchbtn, c);
            AdjustTabIndex(searchbtn, c, r);

            return searchbtn;
        }

        /// <summary>
        /// Picks the value editor by data type and operator. String columns get a text box for list
        /// and contains operators, a combo of distinct valid values for equal and not-equal, and a
        /// text box otherwise. Numbers and bits get a text box; dates get a short-format date
        /// picker, except ranked operators, which get a text box. A filter without a data type gets
        /// a text box.
        /// </summary>
        private Control DisplayValueSelection(FilterDefn filter,
                                              int curRow,
                                              int colIndex,
                                              string selectedOperator)
        {
            Control valueSelectionControl = null;

            oracle.bi.ui.cs.svs.metadata.rpd.DataType? type = filter.GetDataType();

            if (type != null)
            {
                switch (type)
                {
                    // String types

                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.CHAR:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.CHARN:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.VARCHAR:
                        if (selectedOperator.Equals(Resources.STR_PELMELIO_CONTAINS_ALL) ||
                             selectedOperator.Equals(Resources.STR_PELMELIO_CONTAINS_ANY) ||
                             selectedOperator.Equals(Resources.STR_PELMELIO_NOT_CONTAINS) ||
                             selectedOperator.Equals(Resources.STR_JBPS_IS_IN) ||
                             selectedOperator.Equals(Resources.STR_JBPS_IS_NOT_IN))
                        {
                            TextBox textBox = new TextBox();
                            textBox.Enabled = true;
                            textBox.TextChanged += new EventHandler(valueText_TextChanged);
                            textBox.Name = curRow.ToString();
                            valueSelectionControl = textBox;
                        }
                        else if (selectedOperator.Equals(Resources.STR_JBPS_IS_EQUAL_TO) ||
                                 selectedOperator.Equals(Resources.STR_JBPS_IS_NOT_EQUAL_TO))
                        {
                            ComboBox comboBox;
                            comboBox = new ComboBox();
                            comboBox.SelectedIndexChanged += new EventHandler(valueCombo_SelectedIndexChanged);
                            comboBox.Name = curRow.ToString();

                            ViewDesignerTabbed viewDesigner = (ViewDesignerTabbed)this.ParentForm;
                            // Valid values come from the filter through the parent form's manager.
                            // Duplicates are skipped, so a list East, West, East shows East and
                            // West once each.
                            List<string> valueList = filter.GetValidValues(viewDesigner._svsMgr);

                            foreach (string value in valueList)
                            {
                                if (!comboBox.Items.Contains(value))
                                {
                                    comboBox.Items.Add(value);
                                }
                            }
                            valueSelectionControl = comboBox;
                        }
                        else
                        {
                            TextBox textBox = new TextBox();
                            textBox.TextChanged += new EventHandler(valueText_TextChanged);
                            textBox.Name = curRow.ToString();
                            valueSelectionControl = textBox;
                        }
                        break;

                    // Numeric types

                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.DOUBLE:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.FLOAT:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.REAL:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.DECIMAL:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.BIGINT:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.INTEGER:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.NUMERIC:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.SMALLINT:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.TINYINT:
                        // Numeric text boxes get no TextChanged handler here, so the summary
                        // refreshes for them only on Enter or lost focus, through the handlers
                        // attached below.
                        valueSelectionControl = new TextBox();
                        break;

                    // Date types

                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.DATE:
                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.TIMESTAMP:
                        // Null and not-null need no value; oprComboSelectedValueChanged returns
                        // before calling this method for those two operators.
                        if (selectedOperator == Resources.STR_JBPS_IS_RANKED_FIRST || selectedOperator == Resources.STR_JBPS_IS_RANKED_LAST)
                        {
                            valueSelectionControl = new TextBox();
                        }
                        else if ((selectedOperator != Resources.STR_JBPS_IS_NULL) && (selectedOperator != Resources.STR_JBPS_IS_NOT_NULL))
                        {
                            DateTimePicker picker = new DateTimePicker();
                            picker.Format = DateTimePickerFormat.Short;
                            valueSelectionControl = picker;
                        }

                        break;

                    case oracle.bi.ui.cs.svs.metadata.rpd.DataType.BIT:
                        valueSelectionControl = new TextBox();
                        break;

                    default:
                        break;
                }
            }
            else
            {
                valueSelectionControl = new TextBox();
            }

            FilterTableLayout.Controls.Add(valueSelectionControl);
            FilterTableLayout.SetRow(valueSelectionControl, curRow);
            FilterTableLayout.SetColumn(valueSelectionControl, colIndex);
            AdjustTabIndex(valueSelectionControl, colIndex, curRow);

            valueSelectionControl.Dock = DockStyle.Fill;
            // Enter and focus loss both rebuild the summary, which covers controls such as date
            // pickers that get no change handler of their own here.
            valueSelectionControl.KeyPress += new KeyPressEventHandler(returnControl_KeyPress);
            valueSelectionControl.LostFocus += new EventHandler(returnControl_LostFocus);

            return valueSelectionControl;
        }

        private void returnControl_LostFocus(object sender, EventArgs e)
        {
            RefreshFilterSummary();
        }

        private void returnControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character an Enter key press produces.
            if (e.KeyChar == '\r')
            {
                RefreshFilterSummary();
            }
        }

        private void ValueSelectControl_TextChanged(object sender, System.EventArgs e)
        {
            RefreshFilterSummary();
        }

        /// <summary>
        /// Column menu button clicked event handler.
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A button.</param>
        private void colButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                Button btnCol = (Button)sender;
                // Opens the Remove menu just below the button, at its left edge.
                this.FilterColumnContextMenuStrip.Show(((Control)sender), new System.Drawing.Point(0, btnCol.Height));
            }
            catch (System.Exception exception)
            {
            }
        }

        /// <summary>
        /// Logical Operator button clicked event handler. Displays a context menu with the logical operators.
        /// </summary>          
        /// <param name="e"> Unused.</param>
        /// <param name="sender"> A button.</param>
        private void AndOrBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                Button btnOperator = (Button)sender;
                // Show returns without waiting for a choice, so this refresh reflects the operator
                // before a menu item handler changes it.
                contextMenuStrip1.Show(((Control)sender), new System.Drawing.Point(0, btnOperator.Height));
                RefreshFilterSummary();

            }
            catch (System.Exception exception)
            {
            }
        }

        /// <summary>
        /// Comparison operator event handler. 
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> An operator comboBox.</param>
        private void oprComboSelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The row's column button sits one column left of the combo, and its Tag gives the
                // filter the new value controls are bound to.
                ComboBox comboOperator = (ComboBox)sender;

                int curRow = FilterTableLayout.GetRow(comboOperator);
                int curCol = FilterTableLayout.GetColumn(comboOperator);

                Button btnCol = (Button)FilterTableLayout.GetControlFromPosition(curCol - 1, curRow);

                FilterDefn filter = btnCol.Tag as FilterDefn;

                Control val1 = FilterTableLayout.GetControlFromPosition(curCol + 1, curRow);
                Control val2 = FilterTableLayout.GetControlFromPosition(curCol + 2, curRow);

                // Disposing the old value controls also removes them from the layout, so both
                // value cells are empty before new controls are placed.
                if (val1 != null)
                {
                    val1.Dispose();
                }

                if (val2 != null)
                {
                    val2.Dispose();
                }

                Control valSelectionControl1 = null;
                Control valSelectionControl2 = null;

                string selectedOperator = comboOperator.SelectedItem.ToString();

                // Null tests need no values, so the row keeps empty value cells.
                if ((selectedOperator == Resources.STR_JBPS_IS_NOT_NULL) ||
                    (selectedOperator == Resources.STR_JBPS_IS_NULL))
                {
                    RefreshFilterSummary();
                    return;
                }

                // List, contains and equality operators get a value editor in COL_VALUE1 and the
                // "..." dialog button in COL_VALUE2; the dialog writes its ';'-joined choices into
                // that value editor.
                if (selectedOperator.Equals(Resources.STR_PELMELIO_CONTAINS_ALL) ||
                     selectedOperator.Equals(Resources.STR_PELMELIO_CONTAINS_ANY) ||
                     selectedOperator.Equals(Resources.STR_PELMELIO_NOT_CONTAINS) ||
                     selectedOperator.Equals(Resources.STR_JBPS_IS_IN) ||
                     selectedOperator.Equals(Resources.STR_JBPS_IS_NOT_IN) ||
                     selectedOperator.Equals(Resources.STR_JBPS_IS_EQUAL_TO) ||
                     selectedOperator.Equals(Resources.STR_JBPS_IS_NOT_EQUAL_TO))
                {
                    valSelectionControl1 = this.DisplayValueSelection(filter, curRow, COL_VALUE1, selectedOperator);

                    ViewDesignerTabbed parentPage = (ViewDesignerTabbed)this.ParentForm;

                    DisplayShuffleBtn(curRow, COL_VALUE2, filter);
                }
                else if (!selectedOperator.Equals( Resources.STR_PELMELIO_SELECT_OPR))
                {
                    valSelectionControl1 = this.DisplayValueSelection(filter, curRow, COL_VALUE1, selectedOperator);
                }

                // Between is the only operator that adds a second value editor, in COL_VALUE2.
                if (selectedOperator.Equals(Resources.STR_JBPS_IS_BETWEEN))
                {
                    valSelectionControl2 = this.DisplayValueSelection(filter, curRow, COL_VALUE2, selectedOperator);
                }

                // The filter's change handlers are attached before stored values are written back
                // below, so restoring Value1 and Value2 raises them too.
                if (valSelectionControl1 != null)
                {
                    valSelectionControl1.TextChanged += new System.EventHandler(filter.val1_TextChanged);
                }

                if (valSelectionControl2 != null)
                {
                    valSelectionControl2.TextChanged += new System.EventHandler(filter.val2_TextChanged);
                }

                if (valSelectionControl1 != null)
                {
                    // Empty stored values are not written, leaving new controls at their defaults,
                    // such as a date picker showing today's date.
                    if (!string.IsNullOrEmpty(filter.Value1))
                    {
                        valSelectionControl1.Text = filter.Value1;
                    }
                }

                if (valSelectionControl2 != null)
                {
                    if (!string.IsNullOrEmpty(filter.Value2))
                    {
                        valSelectionControl2.Text = filter.Value2;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the comparison operator control based on the column datatype.
        /// </summary>          
        /// <param name="RPDDataType"> The filter data type.</param>           
        /// <param name="curRow"> The current row.</param>
        private ComboBox DisplayOperator(DataType RPDDataType,
                                int curRow)
        {
            // Creates the operator combo at COL_OPERATOR of row curRow; index 0 is always the
            // select-operator placeholder.
            ComboBox comboOp;
            comboOp = new ComboBox();
            FilterTableLayout.Controls.Add(comboOp);
            comboOp.Dock = DockStyle.Fill;
            FilterTableLayout.SetRow(comboOp, curRow);
            FilterTableLayout.SetColumn(comboOp, COL_OPERATOR);

            // Only CHAR, CHARN and VARCHAR count as strings; every other type, dates and bits
            // included, takes the numeric operator list.
            bool isNumber = true;

            switch (RPDDataType)
            {
                case oracle.bi.ui.cs.svs.metadata.rpd.DataType.CHAR:
                case oracle.bi.ui.cs.svs.metadata.rpd.DataType.CHARN:
                case oracle.bi.ui.cs.svs.metadata.rpd.DataType.VARCHAR:
                    isNumber = false;
                    break;
                default:
                    isNumber = true;
                    break;
            }

            comboOp.Items.Add(Resources.STR_PELMELIO_SELECT_OPR);
            // only add equal to and inequal for number types
            if (isNumber)
            {
                comboOp.Items.Add(Resources.STR_JBPS_IS_EQUAL_TO);
                comboOp.Items.Add(Resources.STR_JBPS_IS_NOT_EQUAL_TO);
            }
            comboOp.Items.Add(Resources.STR_JBPS_IS_LESS_THAN);
            comboOp.Items.Add(Resources.STR_JBPS_IS_GREATER_THAN);
            comboOp.Items.Add(Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO);
            comboOp.Items.Add(Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO);
            comboOp.Items.Add(Resources.STR_JBPS_IS_BETWEEN);
            comboOp.Items.Add(Resources.STR_JBPS_IS_NULL);
            comboOp.Items.Add(Resources.STR_JBPS_IS_NOT_NULL);
            comboOp.Items.Add(Resources.STR_JBPS_IS_RANKED_FIRST); //RANK
            comboOp.Items.Add(Resources.STR_JBPS_IS_RANKED_LAST);

            // String columns add list, contains, begins, ends and like operators in place of equal
            // and not-equal.
            if (!isNumber)
            {
                comboOp.Items.Add(Resources.STR_JBPS_IS_IN);
                comboOp.Items.Add(Resources.STR_JBPS_IS_NOT_IN);
                comboOp.Items.Add(Resources.STR_PELMELIO_CONTAINS_ALL);
                comboOp.Items.Add(Resources.STR_PELMELIO_CONTAINS_ANY);
                comboOp.Items.Add(Resources.STR_PELMELIO_NOT_CONTAINS);
                comboOp.Items.Add(Resources.STR_JBPS_BEGINS_WITH);
                comboOp.Items.Add(Resources.STR_JBPS_ENDS_WITH);
                comboOp.Items.Add(Resources.STR_JBPS_IS_LIKE);
                comboOp.Items.Add(Resources.STR_JBPS_IS_NOT_LIKE);
            }
            // The placeholder is selected before the handler is attached, so this assignment
            // triggers no value controls.
            comboOp.SelectedIndex = 0;
            comboOp.SelectedIndexChanged += new System.EventHandler(this.oprComboSelectedValueChanged);
            return comboOp;

        }

        /// <summary>
        /// Changes the logical & operator for all filters.
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A logical operator menu.</param>
        private void AndToolsStripMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked item's Owner is the context menu, and its SourceControl is the
                // logical button the menu was opened from.
                ToolStripDropDownItem pMenuItem = (ToolStripDropDownItem)sender;
                ContextMenuStrip pContextMenu = (ContextMenuStrip)pMenuItem.Owner;
                Button btnControl = (Button)pContextMenu.SourceControl;
                btnControl.Text = Resources.STR_PELMELIO_LOGICAL_AND;
                btnControl.Tag = Resources.STR_PELMELIO_LOGICAL_AND;
                // Every row takes the same text, so one choice changes the operator between all
                // conditions.
                ConvertAllLogicalOperators(btnControl.Text);
            }
            catch (System.Exception exception)
            {
            }
        }

        /// <summary>
        /// This method will refresh all logical operators in the filter configuration area
        /// when a new logical operator is selected by the user
        /// </summary>
        private void ConvertAllLogicalOperators(String newOpr)
        {
            // Visits every row, the hidden row-0 button included, setting both Text and Tag; rows
            // with no control in COL_LOGICALOP are passed over.
            int rowCount = FilterTableLayout.RowCount;

            for (int r = 0; r < rowCount; r++)
            {
                try
                {
                    Control ctrl = FilterTableLayout.GetControlFromPosition(COL_LOGICALOP, r);
                    if (ctrl != null)
                    {
                        ctrl.Tag = newOpr;
                        ctrl.Text = newOpr;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Changes the logical | operator for all filters.
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A logical operator menu.</param>
        private void OrToolsStripMenu_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripDropDownItem pMenuItem = (ToolStripDropDownItem)sender;
                ContextMenuStrip pContextMenu = (ContextMenuStrip)pMenuItem.Owner;
                Button btnControl = (Button)pContextMenu.SourceControl;
                btnControl.Text = Resources.STR_PELMELIO_LOGICAL_OR;
                btnControl.Tag = Resources.STR_PELMELIO_LOGICAL_OR;
                ConvertAllLogicalOperators(btnControl.Text);
                RefreshFilterSummary();

            }
            catch (System.Exception exception)
            {
            }
        }

        /// <summary>
        ///  Move Control from row to row-1
        /// </summary>          
        /// <param name="col"> column index</param>   
        /// <param name="row"> current row index</param>
        private void MoveControlUpOneRow(int col,
                                         int row)
        {
            // Moves the control at (col, row) to (col, row - 1); an empty cell is left as is. It
            // is removed first and then re-added at its new position.
            Control ctrl = FilterTableLayout.GetControlFromPosition(col, row);
            if (ctrl != null)
            {
                FilterTableLayout.Controls.Remove(ctrl);
                FilterTableLayout.Controls.Add(ctrl, col, row - 1);
            }
        }

        /// <summary>
        /// Removes the filter.
        /// </summary>          
        /// <param name="filterbtn"> The filter button.</param>   
        private void RemoveFilter(Control filterbtn)
        {
            // The row index comes from the clicked column button, and all five cells are read
            // before anything is removed.
            int curRow = FilterTableLayout.GetRow(filterbtn);
            Control logicalControl = FilterTableLayout.GetControlFromPosition(COL_LOGICALOP, curRow);
            Control columnControl = FilterTableLayout.GetControlFromPosition(COL_COLUMNNAME, curRow);
            Control oprControl = FilterTableLayout.GetControlFromPosition(COL_OPERATOR, curRow);
            Control val1Control = FilterTableLayout.GetControlFromPosition(COL_VALUE1, curRow);
            Control val2Control = FilterTableLayout.GetControlFromPosition(COL_VALUE2, curRow);

            // The filter is captured now for the edit-mode cleanup at the end.
            FilterDefn filterToBeRemoved = columnControl.Tag as FilterDefn;

            // A logical button with empty text is the hidden row-0 placeholder and is not removed
            // here.
            if ((logicalControl != null) && (!string.IsNullOrEmpty(logicalControl.Text)))
            {
                FilterTableLayout.Controls.Remove(logicalControl);
            }
            FilterTableLayout.Controls.Remove(columnControl);
            FilterTableLayout.Controls.Remove(oprControl);

            if (val1Control != null)
            {
                FilterTableLayout.Controls.Remove(val1Control);
            }

            if (val2Control != null)
            {
                FilterTableLayout.Controls.Remove(val2Control);
            }

            // Every later row moves up one cell at a time, so rows stay contiguous: removing row 1
            // of rows 0 to 3 moves rows 2 and 3 to rows 1 and 2.
            for (int row = curRow + 1; row < FilterTableLayout.RowCount; row++)
            {
                for (int col = 0; col <= COL_VALUE2; col++)
                {
                    MoveControlUpOneRow(col, row);
                }
            }

            // delete old column[0]. html uses first row to create filters
            if (curRow == 0)
            {
                // After row 0 is removed, the logical button of the former row 1 now sits at (0,
                // 0) and is removed, since the first condition carries no logical operator.
                logicalControl = FilterTableLayout.GetControlFromPosition(0, 0);
                if (logicalControl != null)
                {
                    FilterTableLayout.Controls.Remove(logicalControl);
                }
            }

            // RowCount shrinks by one to match. AutoScroll, turned off by RemoveMenuItem_Click
            // before removal, is turned back on here.
            FilterTableLayout.RowCount = FilterTableLayout.RowCount - 1;
            FilterTableLayout.AutoScroll = true;

            FilterTableLayout.Refresh();

            RefreshFilterSummary();

            ViewDesignerTabbed viewDesignerTabbed = (ViewDesignerTabbed)this.ParentForm;
            // In edit mode the criteria filter editor loses the column filter whose column ID
            // matches, found by its position in the editor's list; only the first match is
            // removed.
            if (viewDesignerTabbed.IsEditMode)
            {
                FilterEditorSvs pFilterEditor = viewDesignerTabbed.ReportEditorSvs.getCriteriaFilterEditorSvs();
                int index = 0;

                // iterate through the column filters and remove the one matching the removed column
                foreach (FilterEditorModel__FilterModel filterModel in pFilterEditor.getColumnFilterModel())
                {
                    if ((filterModel.SelectedColumn as ColumnDefn).Id == filterToBeRemoved.GetColumnID())
                    {
                        pFilterEditor.removeColumnFilter(index);
                        return;
                    }

                    index++;
                }

            }
        }

        /// <summary>
        /// Remove filter menu event handler. 
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A filter menu.</param>
        private void RemoveMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // AutoScroll is off while rows are rearranged; RemoveFilter turns it back on.
                FilterTableLayout.AutoScroll = false;
                ToolStripDropDownItem pMenuItem = (ToolStripDropDownItem)sender;
                ContextMenuStrip pContextMenu = (ContextMenuStrip)pMenuItem.Owner;
                // SourceControl is the column-name button the menu was opened on.
                Control btColumnControl = pContextMenu.SourceControl;
                RemoveFilter(btColumnControl);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Get all filters from UI.
        /// </summary>
        /// <param name="adhocViewDefn"> Adhoc report JSON definition.</param>
        internal void getFilters( BIAdHocViewDefn adhocViewDefn )
        {
            // Copies each row's operator, logical operator and values into the FilterDefn held by
            // its column button. It then adds that filter to the view definition, or in edit mode
            // adjusts the filter at the same row index. Rows without a column button are skipped,
            // and an exception on one row skips only that row.
            ViewDesignerTabbed viewDesignerTabbed = (ViewDesignerTabbed)this.ParentForm;
            for (int row = 0; row < FilterTableLayout.RowCount; row++)
            {
                try
                {
                    //--+ Gets filter components from the filter row.

                    Control logicalControl = FilterTableLayout.GetControlFromPosition(COL_LOGICALOP, row);
                    Control columnControl = FilterTableLayout.GetControlFromPosition(COL_COLUMNNAME, row);

                    if (columnControl != null)
                    {
                        FilterDefn pLogicalFltr = (FilterDefn)columnControl.Tag;
                        Control oprControl = FilterTableLayout.GetControlFromPosition(COL_OPERATOR, row);
                        Control val1Control = FilterTableLayout.GetControlFromPosition(COL_VALUE1, row);
                        Control val2Control = FilterTableLayout.GetControlFromPosition(COL_VALUE2, row);

                        if (oprControl != null)
                        {
                            // The operator is the combo's visible text, which is the placeholder
                            // text when no operator was chosen.
                            pLogicalFltr.SetOperator(oprControl.Text);
                            if (logicalControl != null)
                            {
                                // A hidden row-0 button whose text is still empty maps to AND.
                                pLogicalFltr.LogicalOp = getLogicalOperator(logicalControl.Text);
                            }
                            if (val1Control != null)
                            {
                                // Value text is taken as shown, such as a date picker's short-date
                                // text or a ';'-joined list written by the shuffle dialog.
                                pLogicalFltr.Value1 = val1Control.Text;
                            }

                            if (val2Control != null)
                            {
                                pLogicalFltr.Value2 = val2Control.Text;
                            }

                            // add or adjust filters
                            if (!viewDesignerTabbed.IsEditMode)
                            {
                                adhocViewDefn.AddToFilters(pLogicalFltr);
                            }                            
                            else
                            {
                                // Edit mode matches by row index, so the grid's row order must
                                // line up with the filter order in the view definition.
                                adhocViewDefn.AdjustFilter(pLogicalFltr, row);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the logical operator.
        /// </summary>          
        /// <param name="p"> A logical operator.</param>  
        private LogicalExpression__Operator getLogicalOperator( string p ) 
        {
            LogicalExpression__Operator op;
            // Only the localized OR string gives OR; any other text, empty included, gives AND.
            if ( p.Equals( Resources.STR_PELMELIO_LOGICAL_OR ) )
            {
                op = LogicalExpression__Operator.OR;
            }
            else
            {
                op = LogicalExpression__Operator.AND;
            }
            return op;
        }

        /// <summary>
        /// Filter refresh button event handler. Update the filter summary.
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A Refresh button.</param>
        private void refreshBtn_Click(object sender, System.EventArgs e)
        {
            this.RefreshFilterSummary();
        }

        /// <summary>
        /// Updates the filter summary with new filters.
        /// </summary>          
        private void RefreshFilterSummary()
        {
            // All fonts are 12 point in the summary box's current selection font family, in
            // regular, italic, bold and bold italic.
            Font stdTokenFont = new Font(summaryRichText.SelectionFont.FontFamily, 12, FontStyle.Regular);
            Font stdItalicFont = new Font(stdTokenFont, FontStyle.Italic);
            Font stdBoldFont = new Font(stdTokenFont, FontStyle.Bold);
            Font stdBoldItalicFont = new Font(stdBoldFont, FontStyle.Italic);
            System.Drawing.Color darkBlue = Color.DarkBlue;
            System.Drawing.Color darkGreen = Color.DarkGreen;
            System.Drawing.Color standardFontColor = Color.Black;

            // The colors below are dark, so under a dark Office theme the background is set to
            // white.
            if ( SVUtilities.OfficeThemeUtil.IsOfficeThemeDark() )
            {
                summaryRichText.BackColor = Color.White;
            }

            summaryRichText.SelectionColor = standardFontColor;
            summaryRichText.SelectionFont = stdTokenFont;
            // After Clear the caret is at the end, and each SelectedText assignment inserts there
            // with the current SelectionColor and SelectionFont, so color and font are set before
            // each piece.
            summaryRichText.Clear();

            // Each row with a column button becomes one line: logical operator, column name,
            // operator text, first value and, when shown, the connector and second value. Rows
            // without a column button are skipped.
            for (int i = 0; i < FilterTableLayout.RowCount; i++)
            {

                Button logicalControl = (Button)FilterTableLayout.GetControlFromPosition(COL_LOGICALOP, i);
                Button columnControl = (Button)FilterTableLayout.GetControlFromPosition(COL_COLUMNNAME, i);

                if (columnControl != null)
                {
                    summaryRichText.SelectionColor = Color.Blue;
                    summaryRichText.SelectionFont = stdBoldFont;
                    if (logicalControl != null && (logicalControl.Text != null))
                    {
                        summaryRichText.SelectedText = logicalControl.Text + " ";
                    }
                    else
                    {
                        // A row without a logical button starts with a single space instead.
                        summaryRichText.SelectedText = " ";
                    }

                    //--+ Display the column name.

                    summaryRichText.SelectionColor = darkBlue;
                    summaryRichText.SelectionFont = stdBoldFont;
                    String columnName = columnControl.Text;                               //set default display name

                    if ((columnControl != null) && (columnControl.Text != null))
                    {


                        FilterDefn logicalFltr = columnControl.Tag as FilterDefn;                                   //get metadata obj
                        if (logicalFltr != null)
                        {
                            // The filter's full display name replaces the button text, which may
                            // have been cut to 24 characters.
                            columnName = logicalFltr.GetDisplayName();                                 //replace display name if metadata exist

                        }
                        summaryRichText.SelectedText = columnName + " ";

                    }


                    ComboBox operatorCombo = (ComboBox)FilterTableLayout.GetControlFromPosition(COL_OPERATOR, i);

                    summaryRichText.SelectionColor = standardFontColor;
                    summaryRichText.SelectionFont = stdBoldItalicFont;

                    if (operatorCombo != null && (operatorCombo.Text != null))
                    {
                        summaryRichText.SelectedText = operatorCombo.Text + " ";
                    }

                    Control value1Control = FilterTableLayout.GetControlFromPosition(COL_VALUE1, i);

                    summaryRichText.SelectionColor = darkGreen;
                    summaryRichText.SelectionFont = stdBoldFont;

                    if (value1Control != null && (value1Control.Text != null))
                    {
                        // U+202A, left-to-right embedding, precedes each value so the value keeps
                        // left-to-right order inside right-to-left text.
                        summaryRichText.SelectedText = "\u202A" + value1Control.Text + " ";
                    }

                    Control value2Control = FilterTableLayout.GetControlFromPosition(COL_VALUE2, i);

                    // A Button in COL_VALUE2 is the "..." dialog button, not a second value, so
                    // nothing is printed for it.
                    if (!(value2Control is Button))
                    {
                        summaryRichText.SelectionColor = darkGreen;
                        summaryRichText.SelectionFont = stdTokenFont;

                        if (value2Control != null && (value2Control.Visible) && (value2Control.Text != null))
                        {
                            // The second value is printed only when its control is visible, joined
                            // by the localized between connector.
                            summaryRichText.SelectedText = " " + Resources.STR_AND_BETWEEN_CONNECTOR + " ";
                            summaryRichText.SelectionFont = stdBoldFont;
                            summaryRichText.SelectedText = "\u202A" + value2Control.Text;
                        }
                    }
                    summaryRichText.SelectedText = "\n";

                    summaryRichText.SelectionColor = standardFontColor;
                    summaryRichText.SelectionFont = stdTokenFont;
                }
            }
        }

        /// <summary>
        /// Fires when a selection from the dropdown list changes.
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A valueCombobox.</param>        
        private void valueCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ComboBox comboValue = (System.Windows.Forms.ComboBox)sender;
            RefreshFilterSummary();
        }

        private void valueText_TextChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox textControl = (System.Windows.Forms.TextBox)sender;
            RefreshFilterSummary();
        }

        private void checkListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.CheckedListBox listBox = (System.Windows.Forms.CheckedListBox)sender;
        }
        
        /// <summary>
        /// Shuffle dialog button event handler.
        /// </summary>          
        /// <param name="e"> Unused.</param>  
        /// <param name="sender"> A shuffle button.</param>   
        private void invokeShuffle_handler(object sender, System.EventArgs e)
        {
            Button btnShuffleBox = (Button)sender;
            int curRow = FilterTableLayout.GetRow(btnShuffleBox);
            int curCol = FilterTableLayout.GetColumn(btnShuffleBox);

            // The value control sits one column left of the "..." button.
            Control val1TextBox = FilterTableLayout.GetControlFromPosition(curCol - 1, curRow);

            // fetch filter
            ListBox selectedList = new ListBox();
            ListBox filterList = new ListBox();
            // The filter comes from the button's Tag; with no filter the dialog gets a null value
            // source.
            FilterDefn filter = btnShuffleBox.Tag as FilterDefn;

            ILazyDataSource valueSrc = null;

            if (filter != null)
            {
                ViewDesignerTabbed viewDesignerTabbed = (ViewDesignerTabbed)this.ParentForm;
                valueSrc = filter.GetValidValuesDataSource(viewDesignerTabbed._svsMgr);
            }

            // The current value text is split on ';' and empty pieces are dropped, so "East;;West"
            // preselects East and West.
            string[] tokens = val1TextBox.Text.Split(new Char[] { ';' });

            foreach (string token in tokens)
            {
                if (!string.IsNullOrEmpty(token))
                {
                    filterList.Items.Add(token);
                }
            }
            // The dialog opens modally, with the existing items as its initial selection and the
            // filter's valid values as its source.
            ShuffleDialog shuffle = new ShuffleDialog(valueSrc, filterList.Items, false, false);
            shuffle.Focus();
            shuffle.StartPosition = FormStartPosition.CenterScreen;

            shuffle.ShowDialog();

            ListBox.ObjectCollection collection = shuffle.Selected;
            string columnNames = "";
            bool firstTime = true;

            // Selected items are joined with ';', so East and West become "East;West", and written
            // to the value control, which raises its change handlers.
            if (collection != null && collection.Count > 0)
            {
                foreach (string cItem in collection)
                {
                    if (firstTime)
                    {
                        columnNames += cItem;
                        firstTime = false;
                    }
                    else
                    {
                        columnNames = columnNames + ";" + cItem;
                    }
                }
                val1TextBox.Text = columnNames;
            }
            else
            {
                // With nothing selected, an error message is shown and the value text stays
                // unchanged.
                CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_FILTER_MUST_SELECT,
                    Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK);
            }
        }
    }                                                          //end class
}                                                              //end ns
