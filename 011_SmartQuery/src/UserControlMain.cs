/*
 * Hosts the query panel: three axis lists (rows, columns, point of view) and a
 * dimension-properties panel stacked in a flow layout, plus a default panel shown when the current
 * document cannot be edited. The constructor registers itself as the static instance, builds and
 * adds the child controls, then calls RefreshState, which sets IsEditable from the processor.
 * Setting IsEditable either loads the axes from the current grid and sizes them, or hides the flow
 * layout behind the default panel. Resize caches the last width and height and pushes them to the
 * children, with ApplyHeight splitting the height among the axes and the properties panel.
 * Clipboard changes are passed on to the model, the ribbon and the default panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using SVUtilities;
using SmartQuery.Properties;

namespace SmartQuery
{
    public class UserControlMain : UserControl
    {
        /// <summary>
        /// Static handle set by the constructor, so the most recently constructed panel is the one
        /// Instance returns.
        /// </summary>
        private static UserControlMain _ctlThis = null;
        private UserControlDimProperties _panelDimProps;
        private CustomControlClipboardMonitor _clipboardMonitor;
        private UserControlDefaultPanel _ucDefaultUI;
        private Microsoft.Office.Interop.Excel.Application _excel;
        private UserControlAxis _povControl;
        private UserControlAxis _rowControl;
        private UserControlAxis _colControl;
        /// <summary>
        /// Pending-refresh flag, starting false, that Application_Idle reads and clears.
        /// </summary>
        private bool _fGridRefreshRequired;

        /// <summary>
        /// Throws instead of returning null when no panel has been constructed yet; code that can
        /// run earlier should check Initialized first.
        /// </summary>
        internal static UserControlMain Instance
        {
            get
            {
                if (UserControlMain._ctlThis == null)
                    throw new System.ApplicationException("Composite filter panel is not initialized.");
                return _ctlThis;
            }
        }

        internal static bool Initialized
        {
            get
            {
                return UserControlMain._ctlThis != null;
            }
        }


        public UserControlMain()
        {
            _ctlThis = this;
            _fGridRefreshRequired = false;
            // The axis and property panels are created before InitializeComponent, but they can
            // only be added once flowLayoutPanelMainE exists, which is why the Add calls come
            // after it.
            _rowControl = new UserControlAxis(UserControlAxis.AxisType.Rows, this);
            _colControl = new UserControlAxis(UserControlAxis.AxisType.Columns, this);
            _povControl = new UserControlAxis(UserControlAxis.AxisType.POV, this);
            _panelDimProps = new UserControlDimProperties();
            InitializeComponent();
            MinimumSize = new Size(170, 302 - SystemInformation.HorizontalScrollBarHeight);
            // Reading ClipboardMonitor creates the monitor, hooks its ClipboardChanged event and
            // plugs it in on first use.
            Controls.Add(ClipboardMonitor);
            flowLayoutPanelMainE.Controls.Add(_rowControl);
            flowLayoutPanelMainE.Controls.Add(_colControl);
            flowLayoutPanelMainE.Controls.Add(_povControl);
            // The properties panel is sized to the control's width less its own margins before it
            // joins the flow layout.
            _panelDimProps.Width = Width - _panelDimProps.Margin.Horizontal;
            flowLayoutPanelMainE.Controls.Add(_panelDimProps);
            // Clears the properties panel, then RefreshState decides whether the axes or the
            // default panel are shown.
            DisplayDimensionProperties(null, false);
            RefreshState(false);
            OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        /// <summary>
        /// -1 never equals a real size, so the first Resize always applies both width and height.
        /// </summary>
        private int _nLastAppliedHeight = -1;
        private int _nLastAppliedWidth = -1;

        private void _clipboardMonitor_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
        {
            // The model is told first, then the ribbon and the default panel; reading DefaultPanel
            // creates that panel if it does not exist yet.
            BasicModel.OnClipboardUpdated();
            RibbonHandler.RefreshStateWithClipboard();
            if (null != DefaultPanel) DefaultPanel.OnClipboardUpdated();
        }

        public CustomControlClipboardMonitor ClipboardMonitor
        {
            get
            {
                if (null == _clipboardMonitor)
                {
                    _clipboardMonitor = new CustomControlClipboardMonitor();
                    _clipboardMonitor.ClipboardChanged += new EventHandler<ClipboardChangedEventArgs>(_clipboardMonitor_ClipboardChanged);
                    _clipboardMonitor.PlugIn();
                }
                return _clipboardMonitor;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Layout mirroring is requested only at run time under a right-to-left UI culture;
                // in the designer the base parameters are kept.
                CreateParams createParams = base.CreateParams;
                if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft
                    && !DesignMode)
                {
                    // WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT
                    createParams.ExStyle = createParams.ExStyle | 0x00500000;
                }
                return createParams;
            }
        }

        /// <summary>
        /// Created on first access and added to this control's Controls, so later reads return the
        /// same panel.
        /// </summary>
        public UserControlDefaultPanel DefaultPanel
        {
            get
            {
                if (null == this._ucDefaultUI)
                {
                    _ucDefaultUI = new UserControlDefaultPanel();
                    this.Controls.Add(_ucDefaultUI);
                }
                return _ucDefaultUI;
            }
        }

        /// <summary>
        /// Write-only switch between the two views. True reloads the axes from the current grid,
        /// shows the flow layout, hides the default panel and recomputes heights. False clears the
        /// properties panel and shows the default panel instead.
        /// </summary>
        private bool IsEditable
        {
            set
            {
                if (value)
                {
                    ShowTop();
                    flowLayoutPanelMainE.Visible = true;
                    DefaultPanel.Visible = false;
                    ApplyHeight();
                }
                else
                {
                    DisplayDimensionProperties(null, false);
                    flowLayoutPanelMainE.Visible = false;
                    DefaultPanel.Visible = true;
                }
            }
        }

        internal void UpdatePovGridItem(GridItem gridItem)
        {
            if (_povControl != null)
            {
                _povControl.UpdateItems(gridItem, false);
                // The POV axis list is refreshed first, then the processor is told which member
                // the item now points at.
                Extension.Processor.UpdatePovSelection(gridItem, gridItem.PointOfViewMember);
            }
        }

        private void Excel_WorkbookDeactivate(Excel.Workbook Wb)
        {
            RefreshState(true);
        }

        private void Excel_SheetDeactivate(object Sh)
        {
            RefreshState(true);
        }

        /// <summary>
        /// A document deactivation forces the non-editable view without asking the processor;
        /// otherwise the processor's IsEditable decides. Any exception from the panel update or the
        /// ribbon refresh is traced instead of rethrown.
        /// </summary>
        internal void RefreshState(bool fDocumentDeactivate)
        {
            try
            {
                if (fDocumentDeactivate)
                {
                    IsEditable = false;
                }
                else
                {
                    IsEditable = Extension.Processor.IsEditable;
                }

                RibbonHandler.RefreshState();
            }
            catch (Exception ex)
            {

                Extension.TraceErrorInSmartView("SmartQuery panel update failed: " + ex.Message);
            }

        }

        private void ShowTop()
        {
            _rowControl.InitializeFromData(Resources.STR_ROWS, Extension.Processor.CurrentQuery.CurrentGrid.Rows);
            _colControl.InitializeFromData(Resources.STR_COLUMNS, Extension.Processor.CurrentQuery.CurrentGrid.Columns);
            _povControl.InitializeFromData(Resources.STR_POV, Extension.Processor.CurrentQuery.CurrentGrid.POV);
        }

        internal void DisplayDimensionProperties(GridItem gridItem, bool fIsPov)
        {
            _panelDimProps.SetGridData(gridItem, fIsPov, this);
        }

        private void ToolStripButton_Report_Click(object sender, EventArgs e)
        {
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            if (_fGridRefreshRequired)
            {
                // The flag is cleared before the refresh, so any number of requests made before an
                // idle pass lead to a single refresh.
                _fGridRefreshRequired = false;
                Extension.Processor.TriggerRefreshOperation(false, false);
            }
        }

        private void UserControlMain_Resize(object sender, EventArgs e)
        {
            // Width and height are checked separately, so a change in one does not redo the layout
            // for the other.
            if (this.Width != _nLastAppliedWidth)
            {
                _nLastAppliedWidth = this.Width;
                // All children share one width, the control width less the POV control's
                // horizontal margin; the default panel is resized only if it has already been
                // created.
                int width = _nLastAppliedWidth - _povControl.Margin.Horizontal;
                _povControl.SetWidth(width);
                _rowControl.SetWidth(width);
                _colControl.SetWidth(width);
                _panelDimProps.SetWidth(width);
                if (null != this._ucDefaultUI)
                {
                    this._ucDefaultUI.Width = width;
                }
            }
            if (this.Height != _nLastAppliedHeight)
            {
                _nLastAppliedHeight = this.Height;
                ApplyHeight();
            }

        }

        internal void ApplyHeight()
        {
            // When the properties panel or its property section is collapsed, each axis gets a
            // third of the height instead of a fifth. With height 600 and a vertical margin of 6,
            // collapsed gives 600/3-6 = 194 per axis and expanded gives 600/5-6 = 114. The heights
            // the axes actually take, as returned by SetHeight, are subtracted from the total, and
            // the rest goes to the properties panel.
            bool fShowAll = (_panelDimProps.IsCollapsed || _panelDimProps.IsPropCollapsed);
            int sortingUiHeight = _nLastAppliedHeight / (fShowAll ? 3 : 5) - _povControl.Margin.Vertical;
            int remainingHeight = _nLastAppliedHeight - (_rowControl.SetHeight(sortingUiHeight) + _colControl.SetHeight(sortingUiHeight) + _povControl.SetHeight(sortingUiHeight));
            _panelDimProps.SetHeight(sortingUiHeight, remainingHeight);
        }

        internal void SetFocusOnDimProperties()
        {
            // Starting from the panel itself with nested search and wrapping on moves focus to the
            // first tab stop inside it.
            _panelDimProps.SelectNextControl(_panelDimProps, true, true, true, true);
        }

        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip1;
        private FlowLayoutPanel flowLayoutPanelMainE;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads layout and tooltips from the resources; layout is suspended while properties are
        /// set and resumed without an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlMain));
            this.flowLayoutPanelMainE = new FlowLayoutPanel();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flowLayoutPanelMainE
            // 
            resources.ApplyResources(this.flowLayoutPanelMainE, "flowLayoutPanelMainE");
            this.flowLayoutPanelMainE.BackColor = Color.Transparent;
            this.flowLayoutPanelMainE.Name = "flowLayoutPanelMainE";
            this.toolTip1.SetToolTip(this.flowLayoutPanelMainE, resources.GetString("flowLayoutPanelMainE.ToolTip"));
            // 
            // UserControlMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelMainE);
            this.DoubleBuffered = true;
            this.Name = "UserControlMain";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Resize += new EventHandler(this.UserControlMain_Resize);
            this.ResumeLayout(false);
        }
    }
}
