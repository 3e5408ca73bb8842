/*
 * Builds a modal prompt-entry form with one table row per report prompt: a label in column 0, an
 * operator cell in column 1, and one or two input controls from column 2 on, plus a "..." button
 * in column 4 for shuffle rows. As each row is built, the kind of input is recorded in
 * mPromptUIControls, and every later reader uses that tag to decide which cells to cast and read.
 * Choice lists come from PopulateLOVPairList, which either wraps the prompt's predefined values or
 * asks the service manager, optionally narrowing by the current values of other prompts. On OK,
 * the row contents become code/display pairs written back into the same SVPrompt objects, which
 * PromptSelections then exposes; the summary panel reads the same cells to build readable text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Drawing.Design;

using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;

using Oracle.SmartView.Interop.SVRC;

using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

using PELMELIO.Common;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using PELMELIO.Properties;



namespace PELMELIO.UI
{
      public partial class PromptDialog : System.Windows.Forms.Form
    {
        #region vars
        /// <summary>
        /// Prompts being edited, indexed by table row: row i of promptTbl1 and index i of every
        /// per-prompt array here describe the same prompt. The selection methods write their
        /// results into these objects and return them, so callers receive these instances rather
        /// than copies.
        /// </summary>
        protected List<SVPrompt> mPrompt;
        /// <summary>
        /// Previously saved prompt values, read only when mIsInsert is false to prefill row i from
        /// PersistedPromptValuePairList at the same index. Each reader checks for null and for i
        /// being within Count, so this list may be null or shorter than mPrompt.
        /// </summary>
        protected List<SVPrompt> mPersistedPrompt;
        /// <summary>
        /// Default values per row, read only when mIsInsert is true. An entry may be null or empty,
        /// and the readers then leave the control blank.
        /// </summary>
        protected ArrayList[] mPromptDefaultValues;
        protected List<SVPrompt.PromptValuePair>[] mPromptValuePersisted;
        /// <summary>
        /// Per-row tag naming the kind of input control built for that row. A null entry makes the
        /// summary skip the row, and makes the control-reading overload of
        /// GeneratePromptSelectionResult leave it out of its results.
        /// </summary>
        protected string[] mPromptUIControls;

        /// <summary>
        /// Tag values stored in mPromptUIControls. The switch in GeneratePromptSelectionResult and
        /// the tests in the summary, btn_Click and InsertSelectedValuesToSVPrompt compare against
        /// these constants, so a new kind of row needs handling in each of those places.
        /// </summary>
        protected const string SHUFFLENOTEDIT = "shuffle_lbl";
        protected const string SHUFFLEEDIT = "shuffle_tb";
        protected const string DROPDOWN = "dropdown";
        protected const string TEXTBOX = "textbox";
        protected const string CALENDAR = "calendar";
        protected const string BROWSER = "browser";

        /// <summary>
        /// combo_Click compares the size of the freshly emptied list against this limit before
        /// fetching, so at most one page is fetched per click.
        /// </summary>
        protected const int MAX_COMBO_COUNT = 256;


        /// <summary>
        /// Operator codes; the second list is the first with TOP and BOTTOM left out.
        /// </summary>
        protected string[] promptedOpList = { "IN", "NOT_IN", "LESS", "GREATER", "LESS_OR_EQ", "GREATER_OR_EQ", "TOP", "BOTTOM", "ISNULL", "ISNOTNULL", "ISLIKE", "ISNOTLIKE" };
        protected string[] promptedOpLessList = { "IN", "NOT_IN", "LESS", "GREATER", "LESS_OR_EQ", "GREATER_OR_EQ", "ISNULL", "ISNOTNULL", "ISLIKE", "ISNOTLIKE" };
        /// <summary>
        /// Special pair matched by display text in InsertSelectedValuesToSVPrompt. When the typed
        /// value equals its DisplayValue, this exact instance is added, so its code value passes
        /// through unchanged instead of being looked up on the server.
        /// </summary>
        internal static readonly SVPrompt.PromptValuePair AllColumnValuesPair = new SVPrompt.PromptValuePair("*)nqgtac(*", "(All Column Values)");

        /// <summary>
        /// Lookup tables between operator codes and localized display text, filled in the
        /// constructor. GetOperatorDisplay and GetOperatorCode index them, so neither can be used
        /// before construction finishes.
        /// </summary>
        private Hashtable OperatorDisplayCodeTable = null;
        private Hashtable OperatorCodeDisplayTable = null;

        //indentation of the first summary line
        private string tabSpace = "       ";    
        //prompt selection results
        private List<SVPrompt> mPromptSelectionResult = null;
        /// <summary>
        /// Chooses the prefill source for every row: true reads mPromptDefaultValues, false reads
        /// mPersistedPrompt.
        /// </summary>
        private bool mIsInsert = false;

        //report reference
        private MetadataObjRef mReportRef;     
        /// <summary>
        /// BIPlus service manager object
        /// </summary>
        private PELMELIOServiceManager mPELMELIOServericeMgr = null;

        /// <summary>
        /// Single-page lazy source over a fixed list. MoreDataAvailable reports true until the
        /// first GetNextAvailable call, which returns a new ArrayList holding the list's items.
        /// InsertSelectedValuesToSVPrompt tests for this type to map selections against the
        /// prompt's own Values instead of paging.
        /// </summary>
        public class PreDefinedPromptValueDB : ILazyDataSource
        {
            private readonly List<SVPrompt.PromptValuePair> mlovPairList;
            private bool bFirstPage = true;

            /// <summary>
            /// Constructor.
            /// </summary>
            public PreDefinedPromptValueDB(List<SVPrompt.PromptValuePair> lovPairList)
            {
                // Keeps the caller's list reference, so items added to that list before the first
                // GetNextAvailable call are included in the page.
                mlovPairList = lovPairList;
            }

            public bool MoreDataAvailable()
            {
                return bFirstPage;
            }

            public ArrayList GetNextAvailable()
            {
                // Clearing the flag here makes a loop that calls MoreDataAvailable before each
                // page stop after exactly one page.
                bFirstPage = false;
                return new ArrayList(mlovPairList);
            }
        }
        #endregion

        #region PromptDialog
        /// <summary>
        /// Order matters here: InitializeComponent must run first because the lines below set text
        /// on btnOK, btnCancel and the form. The operator tables are filled before PopulatePrompts
        /// and UpdateUI, so anything those calls do through GetOperatorDisplay or GetOperatorCode
        /// finds the tables ready. The Office theme is applied last so it reaches the controls
        /// added to the table during population.
        /// </summary>
        public PromptDialog(PELMELIOServiceManager pelmelioServericeMgr, MetadataObjRef reportRef,
            List<SVPrompt> svPrompts, List<SVPrompt> persistedPrompts, bool isInsert)
        {

           
            InitializeComponent();
            Application.EnableVisualStyles();
            DoubleBuffered = true;


            this.Text = PELMELIO.Properties.Resources.STR_JBPS_DLG_PROMPT;

            btnOK.Text = PELMELIO.Properties.Resources.STR_PELMELIO_OK;
            btnCancel.Text = PELMELIO.Properties.Resources.STR_PELMELIO_CANCEL;

            mPELMELIOServericeMgr = pelmelioServericeMgr;
            mReportRef = reportRef;
            mPrompt = svPrompts;
            mPersistedPrompt = persistedPrompts;
            mIsInsert = isInsert;

            OperatorCodeDisplayTable = BuildOperatorCodeDisplayTable();
            OperatorDisplayCodeTable = BuildOperatorDisplayCodeTable();

            this.PopulatePrompts();
            this.UpdateUI();

            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
            SVUtilities.OfficeThemeUtil.ApplyOfficeTheme(showfilterLBL);
        }
        #endregion

        #region Operator Code/DisplayCode

        /// <summary>
        /// Maps operator codes to localized text. Several codes share one text, for example
        /// LESS_OR_EQ and LESSOREQUAL, so the reverse lookup cannot recover every code. PROMPTED
        /// maps to an empty string.
        /// </summary>
        private Hashtable BuildOperatorCodeDisplayTable()
        {
            return new Hashtable
            {
                { "IN", PELMELIO.Properties.Resources.STR_JBPS_IS_EQUAL_TO },
                { "NOT_IN", PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_EQUAL_TO },
                { "LESS", PELMELIO.Properties.Resources.STR_JBPS_IS_LESS_THAN },
                { "GREATER", PELMELIO.Properties.Resources.STR_JBPS_IS_GREATER_THAN },
                { "BETWEEN", PELMELIO.Properties.Resources.STR_JBPS_IS_BETWEEN },
                { "LESS_OR_EQ", PELMELIO.Properties.Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO },
                { "GREATER_OR_EQ", PELMELIO.Properties.Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO },
                { "LESSOREQUAL", PELMELIO.Properties.Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO },
                { "GREATEROREQUAL", PELMELIO.Properties.Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO },
                { "TOPMEASURE", PELMELIO.Properties.Resources.STR_JBPS_IS_IN_TOP },
                { "BOTTOMMEASURE", PELMELIO.Properties.Resources.STR_JBPS_IS_IN_BOTTOM },
                { "TOP", PELMELIO.Properties.Resources.STR_JBPS_IS_RANKED_LAST },
                { "BOTTOM", PELMELIO.Properties.Resources.STR_JBPS_IS_RANKED_FIRST },
                { "CONTAINS_ANY", PELMELIO.Properties.Resources.STR_PELMELIO_CONTAINS_ANY },
                { "CONTAINS_ALL", PELMELIO.Properties.Resources.STR_PELMELIO_CONTAINS_ALL },
                { "BEGINSWITH", PELMELIO.Properties.Resources.STR_JBPS_BEGINS_WITH },
                { "BEGIN_WITH", PELMELIO.Properties.Resources.STR_JBPS_BEGINS_WITH },
                { "ENDS_WITH", PELMELIO.Properties.Resources.STR_JBPS_ENDS_WITH },
                { "ENDSWITH", PELMELIO.Properties.Resources.STR_JBPS_ENDS_WITH },
                { "LIKE", PELMELIO.Properties.Resources.STR_JBPS_IS_LIKE },
                { "ISLIKE", PELMELIO.Properties.Resources.STR_JBPS_IS_LIKE },
                { "ISNOTLIKE", PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_LIKE },
                { "NOT_LIKE", PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_LIKE },
                { "ISNULL", PELMELIO.Properties.Resources.STR_JBPS_IS_NULL },
                { "ISNOTNULL", PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_NULL },
                { "NOT_CONTAINS", PELMELIO.Properties.Resources.STR_PELMELIO_NOT_CONTAINS },
                { "PROMPTED", "" }
            };
        }

        /// <summary>
        /// Reverse of the table above, used to turn the text chosen in an operator combo back into
        /// a code. Where several codes share a text, only one code comes back; for example the
        /// begins-with text yields BEGIN_WITH and never BEGINSWITH. The collection initializer
        /// calls Hashtable.Add, which throws ArgumentException on a repeated key, so the resource
        /// strings used as keys here must all differ or the constructor fails.
        /// </summary>
        private Hashtable BuildOperatorDisplayCodeTable()
        {
            return new Hashtable
            {
                { PELMELIO.Properties.Resources.STR_JBPS_IS_EQUAL_TO, "IN" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_EQUAL_TO, "NOT_IN" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_LESS_THAN, "LESS" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_GREATER_THAN, "GREATER" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_BETWEEN, "BETWEEN" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO, "LESS_OR_EQ" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO, "GREATER_OR_EQ" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_IN_TOP, "TOP" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_IN_BOTTOM, "BOTTOM" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_RANKED_FIRST, "BOTTOM" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_RANKED_LAST, "TOP" },
                { PELMELIO.Properties.Resources.STR_PELMELIO_CONTAINS_ANY, "CONTAINS_ANY" },
                { PELMELIO.Properties.Resources.STR_JBPS_BEGINS_WITH, "BEGIN_WITH" },
                { PELMELIO.Properties.Resources.STR_JBPS_ENDS_WITH, "ENDS_WITH" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_LIKE, "LIKE" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_LIKE, "NOT_LIKE" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_NULL, "ISNULL" },
                { PELMELIO.Properties.Resources.STR_JBPS_IS_NOT_NULL, "ISNOTNULL" },
                { PELMELIO.Properties.Resources.STR_PELMELIO_CONTAINS_ALL, "CONTAINS_ALL" }
            };
        }

        /// <summary>
        /// The code is upper-cased with the invariant culture first, so "in" and "IN" find the same
        /// entry. A code not in the table makes the indexer return null, and the ToString call then
        /// throws NullReferenceException; a null code throws as well.
        /// </summary>
        private string GetOperatorDisplay(string code)
        {
            return OperatorCodeDisplayTable[code.ToUpperInvariant()].ToString();
        }

        /// <summary>
        /// Exact, case-sensitive match on the localized text. An empty or unknown operator combo
        /// text gives a null entry, and the ToString call throws, which the callers' catch blocks
        /// turn into an error message.
        /// </summary>
        private string GetOperatorCode(string display)
        {
            return OperatorDisplayCodeTable[display].ToString();
        }
        #endregion


        private void UpdateUI()
        {
            this.Text = PELMELIO.Properties.Resources.STR_JBPS_DLG_PROMPT;
            showfilterLBL.Text = PELMELIO.Properties.Resources.STR_PELMELIO_SHOW_FILTERS;
        }

        #region label&layout

        /// <summary>
        /// Row index painted blue by PromptDialog_CellPaint. It starts at 0, so the first row is
        /// painted until a label is clicked.
        /// </summary>
        public int HIGHLIGHTIDX = 0;
        private void label_Click(object sender, System.EventArgs e)
        {
            Label label1 = (Label)sender;
            // The label's Name must hold its row number; a non-numeric name makes Convert.ToInt32
            // throw FormatException.
            HIGHLIGHTIDX = Convert.ToInt32(label1.Name);

            // refresh the layout to recolor the row too
            promptTbl1.GetTableLayoutPNL().CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
        }

        private void PromptDialog_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Only cells in the chosen row are filled, and the fill covers the whole cell
            // rectangle.
            if (e.Row == HIGHLIGHTIDX)
            {
                Graphics g = e.Graphics;
                Rectangle r = e.CellBounds;
                // Color the rectangle
                g.FillRectangle(new SolidBrush(Color.Blue), r);
            }
        }

        //create prompt inputs
        #region Prompt Input
        private ChoiceControl CreateChoiceControl()
        {
            // The Click event goes to btn_Click, so clicking a choice control opens the same
            // shuffle picker as the "..." button. btn_Click reads the row and column from the
            // control's Name, which PopuplateBetweenControls sets afterwards.
            ChoiceControl choice = new ChoiceControl();
            choice.Click += new System.EventHandler(btn_Click);
            choice.BackColor = System.Drawing.SystemColors.Window;
            choice.Anchor = AnchorStyles.Top;
            choice.Dock = DockStyle.Fill;

            return choice;
        }

        /// <summary>
        /// BETWEEN rows get two choice controls in columns 2 and 3 and return before the "..."
        /// button is created. Any other operator gets a text box in column 2 and a button in column
        /// 4. The prefill joins values with "|" and then drops the trailing separator; for example
        /// defaults A and B build "A|B|" and the box shows "A|B". editable decides both the tag and
        /// whether the box accepts typing.
        /// </summary>
        private void PopulateShuffle(int i, string promptOp, bool editable)
        {
            if (promptOp.Equals("BETWEEN"))
            {
                this.mPromptUIControls[i] = SHUFFLENOTEDIT;
                ChoiceControl combo = this.CreateChoiceControl();
                ChoiceControl combo2 = this.CreateChoiceControl();

                PopuplateBetweenControls(i, combo, combo2);
                return;
            }

            Button btn = CreateButton(i);

            string textBoxValue = string.Empty;
            // Insert mode reads defaults by position; otherwise the persisted pairs' display
            // values are used, and only when that row has at least one pair.
            if (mIsInsert)
            {
                ArrayList idefs = mPromptDefaultValues[i];
                if (idefs != null && idefs.Count > 0)
                {
                    for (int j = 0; j < idefs.Count; j++)
                    {
                        textBoxValue += idefs[j].ToString();
                        textBoxValue += "|";
                    }
                }
            }
            else if (mPersistedPrompt != null && i < mPersistedPrompt.Count && mPersistedPrompt[i] != null
                && mPersistedPrompt[i].PersistedPromptValuePairList.Count > 0)
            {
                for (int j = 0; j < mPersistedPrompt[i].PersistedPromptValuePairList.Count; j++)
                {
                    textBoxValue += mPersistedPrompt[i].PersistedPromptValuePairList[j].DisplayValue.ToString();
                    textBoxValue += "|";
                }
            }

            // The joined text and the Name are set the same way in both branches. Only the tag and
            // the Enabled state differ.
            if (editable)
            {
                this.mPromptUIControls[i] = SHUFFLEEDIT;
                TextBox textBox = CreateTextBox();
                textBox.Name = i.ToString();
                if (textBoxValue.Length > 0)
                {
                    // Dropping the last character removes the "|" appended after the final value,
                    // so splitting on "|" later gives back exactly the original values.
                    textBox.Text = textBoxValue.Substring(0, textBoxValue.Length - 1);
                }
                else
                {
                    textBox.Text = string.Empty;
                }

                promptTbl1.AddControl(textBox, i, 2, true, true);
            }
            else
            {
                this.mPromptUIControls[i] = SHUFFLENOTEDIT;
                TextBox textBox = CreateTextBox();
                textBox.Name = i.ToString();
                if (textBoxValue.Length > 0)
                {
                    textBox.Text = textBoxValue.Substring(0, textBoxValue.Length - 1);
                }
                else
                {
                    textBox.Text = string.Empty;
                }
                // A disabled box can only change through the "..." picker, whose result btn_Click
                // writes back into this box.
                textBox.Enabled = false;


                promptTbl1.AddControl(textBox, i, 2, true, true);
            }
            btn.Anchor = AnchorStyles.Left;
            // The button's Name is the row index, with no "_", so btn_Click writes the picker
            // result to column 2 of this row.
            promptTbl1.AddControl(btn, i, 4, false, false);
        }


        /// <summary>
        /// DateTimePicker.MinimumDateTime acts as the "no value" marker. Setting Value to Now
        /// inside this handler raises ValueChanged again, and that nested call takes the else
        /// branch and sets Short format. Because the Value assignment comes first, the Custom
        /// format with a single space set afterwards wins, and the picker shows blank. If the
        /// format lines came first, the nested call would overwrite them and the date would show.
        /// AddPromptvaluePair later recognizes exactly this Custom format with " " and emits an
        /// empty pair.
        /// </summary>
        private void Dtp_ValueChanged(object sender, EventArgs e)
        {

            DateTimePicker dtp = (DateTimePicker)sender;
            if (dtp.Value == DateTimePicker.MinimumDateTime)
            {
                // gather blank value
                dtp.Value = DateTime.Now;
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = " ";
            }
            else
            {
                // Any real date chosen later lands here and restores visible text.
                dtp.Format = DateTimePickerFormat.Short;
            }
        }

        /// <summary>
        /// Right-to-left layout follows the current UI culture. For an optional picker the handler
        /// is attached before Value is set to the minimum, so that assignment itself fires
        /// Dtp_ValueChanged and the picker starts blank. Reversing the two lines would leave the
        /// minimum date showing. A required picker keeps its default value and always shows a date.
        /// </summary>
        private void SetDateTimePicker(DateTimePicker dtp, Boolean required)
        {
            dtp.Format = DateTimePickerFormat.Short;

            // support for RTL/LTR as necessary
            dtp.RightToLeft = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
            dtp.RightToLeftLayout = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? true : false;

            if (!required)
            {
                // if not required - re-setup DateTimePicker to work with NULL values
                dtp.ValueChanged += Dtp_ValueChanged;
                dtp.Value = DateTimePicker.MinimumDateTime;
            }
        }

        /// <summary>
        /// Both pickers are always created, but the second is placed in column 3 only for BETWEEN.
        /// Names follow the "i" and "i_2" pattern used elsewhere. Dates are parsed with
        /// DateTime.Parse in the current culture, and any parse or index failure is swallowed,
        /// leaving the picker in its initial blank or current-date state.
        /// </summary>
        private void PopulateCalendar(int i, string promptOp, Boolean required)
        {
            this.mPromptUIControls[i] = CALENDAR;

            DateTimePicker dtp = new DateTimePicker();
            SetDateTimePicker(dtp, required);

            DateTimePicker dtpSecond = new DateTimePicker();
            SetDateTimePicker(dtpSecond, required);

            if (promptOp.Equals("BETWEEN"))
            {
                promptTbl1.AddControl(dtp, i, 2, true, false);
                promptTbl1.AddControl(dtpSecond, i, 3, true, false);
                dtp.Name = i.ToString();
                dtpSecond.Name = i.ToString() + "_2";
                if (mIsInsert)
                {
                    ArrayList idefs = mPromptDefaultValues[i];
                    if (idefs != null && idefs.Count > 0)
                    {
                        try
                        {
                            if (idefs[0] != null)
                            {
                                // Setting a parsed date on an optional picker fires
                                // Dtp_ValueChanged with a non-minimum value, which switches it
                                // back to a visible Short format.
                                DateTime firstDate = DateTime.Parse(idefs[0].ToString());
                                dtp.Value = firstDate;
                            }
                            if (idefs.Count > 1 && idefs[1] != null)
                            {
                                DateTime secondDate = DateTime.Parse(idefs[1].ToString());
                                dtpSecond.Value = secondDate;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (mPersistedPrompt != null && i < mPersistedPrompt.Count && mPersistedPrompt[i] != null
                    && mPersistedPrompt[i].PersistedPromptValuePairList.Count > 0)
                {
                    try
                    {
                        // Both dates are parsed before either is assigned, so a list with fewer
                        // than two pairs, or a bad second value, leaves both pickers untouched.
                        DateTime firstDate = DateTime.Parse(mPersistedPrompt[i].PersistedPromptValuePairList[0].DisplayValue);
                        DateTime secondDate = DateTime.Parse(mPersistedPrompt[i].PersistedPromptValuePairList[1].DisplayValue);
                        dtp.Value = firstDate;
                        dtpSecond.Value = secondDate;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                promptTbl1.AddControl(dtp, i, 2, true, true);
                dtp.Name = i.ToString();
                if (mIsInsert)
                {
                    ArrayList idefs = mPromptDefaultValues[i];
                    if (idefs != null && idefs.Count > 0)
                    {
                        try
                        {
                            if (idefs[0] != null)
                            {
                                DateTime firstDate = DateTime.Parse(idefs[0].ToString());
                                dtp.Value = firstDate;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (mPersistedPrompt != null && i < mPersistedPrompt.Count && mPersistedPrompt[i] != null)
                {
                    try
                    {
                        // No Count check here: an empty persisted list throws inside the try and
                        // is swallowed, leaving the picker as created.
                        DateTime firstDate = DateTime.Parse(mPersistedPrompt[i].PersistedPromptValuePairList[0].DisplayValue);
                        dtp.Value = firstDate;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Names the two controls "i" and "i_2" so the click handlers and HandleBetweenOperator can
        /// find the row and column. With a single default value, both ends get that value; for
        /// example defaults [10] fill both boxes with 10. The persisted branch reads the second
        /// pair directly, so it expects at least two pairs whenever any exist, which is what the
        /// BETWEEN readers produce.
        /// </summary>
        private void PopuplateBetweenControls(int i, System.Windows.Forms.Control combo, System.Windows.Forms.Control combo2)
        {
            combo.Name = i.ToString();
            combo2.Name = i.ToString() + "_2";
            promptTbl1.AddControl(combo, i, 2, true, false);
            promptTbl1.AddControl(combo2, i, 3, true, false);
            if (mIsInsert)
            {
                ArrayList idefs = mPromptDefaultValues[i];
                if (idefs != null && idefs.Count > 0)
                {
                    combo.Text = idefs[0].ToString();
                    combo2.Text = (idefs.Count > 1 ? idefs[1] : idefs[0]).ToString();
                }
            }
            else if (mPersistedPrompt != null && i < mPersistedPrompt.Count && mPersistedPrompt[i] != null
                && mPersistedPrompt[i].PersistedPromptValuePairList.Count > 0)
            {
                combo.Text = mPersistedPrompt[i].PersistedPromptValuePairList[0].DisplayValue;
                combo2.Text = mPersistedPrompt[i].PersistedPromptValuePairList[1].DisplayValue;
            }
        }

        /// <summary>
        /// The combo starts with no items; combo_Click fills it on each click. A non-editable row
        /// uses DropDownList so only listed values can be chosen. combo2 is created for every row
        /// but placed only for BETWEEN.
        /// </summary>
        private void PopulateDropDown(int i, string promptOp, bool editable)
        {
            this.mPromptUIControls[i] = DROPDOWN;

            ComboBox combo = new ComboBox();
            combo.BackColor = System.Drawing.SystemColors.Window;
            combo.Anchor = AnchorStyles.Top;
            combo.Dock = DockStyle.Fill;
            combo.Click += new System.EventHandler(combo_Click);
            if (!editable)
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            ComboBox combo2 = new ComboBox();
            combo2.Click += new System.EventHandler(combo_Click);
            if (!editable)
            {
                combo2.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            if (promptOp.Equals("BETWEEN"))
            {
                PopuplateBetweenControls(i, combo, combo2);
            }
            else
            {
                // The Name is the plain row index, which combo_Click parses to find the prompt.
                combo.Name = i.ToString();
                promptTbl1.AddControl(combo, i, 2, true, true);
                if (mIsInsert)
                {
                    ArrayList idefs = mPromptDefaultValues[i];
                    if (idefs != null && idefs.Count > 0)
                    {
                        combo.Text = idefs[0].ToString();
                    }
                }
                else if (mPersistedPrompt != null && i < mPersistedPrompt.Count && mPersistedPrompt[i] != null
                    && mPersistedPrompt[i].PersistedPromptValuePairList.Count > 0)
                {
                    combo.Text = mPersistedPrompt[i].PersistedPromptValuePairList[0].DisplayValue;
                }
            }
        }
        #endregion

        #region Create Control
        /// <summary>
        /// AutoSize is off and the label fills its cell, so long text is cut off. The tooltip set
        /// on it shows the full text on hover.
        /// </summary>
        private Label CreateLabel(int i, string text)
        {
            Label label1 = new Label();

            label1.Text = text;
            label1.Font = new Font(FontFamily.GenericSansSerif, 7.5f, FontStyle.Regular);

            label1.AutoSize = false;
            ToolTip ttip = new ToolTip();
            ttip.SetToolTip(label1, text);

            label1.TextAlign = ContentAlignment.MiddleLeft;
            label1.Anchor = AnchorStyles.Bottom;
            label1.Dock = DockStyle.Fill;
            return label1;
        }

        /// <summary>
        /// Create a label for a prompt.
        /// </summary>
        /// <returns></returns>
        private Label CreatePromptLabel(string text)
        {
            // Same as CreateLabel, with a larger font and left anchoring.
            Label label = new Label();

            label.Text = text;
            label.Font = new Font(FontFamily.GenericSansSerif, 8.5f, FontStyle.Regular);

            label.AutoSize = false;
            ToolTip ttip = new ToolTip();
            ttip.SetToolTip(label, text);

            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Anchor = AnchorStyles.Left;
            label.Dock = DockStyle.Fill;

            return label;
        }

        /// <summary>
        /// Shows the picker modally and returns its Selected collection once ShowDialog returns.
        /// This method does not look at the dialog result.
        /// </summary>
        private ListBox.ObjectCollection LaunchShuffle(ShuffleDialog f)
        {
            f.Focus();
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowDialog();
            return f.Selected;
        }

        /// <summary>
        /// A ListBox is used only as a holder for its ObjectCollection, which ShuffleDialog takes.
        /// A null list gives an empty collection.
        /// </summary>
        private static ListBox StringListToListBox(List<string> strings)
        {
            ListBox lb = new ListBox();
            if (strings != null)
            {
                foreach (object o in strings)
                {
                    lb.Items.Add(o);
                }
            }
            return lb;
        }

        /// <summary>
        /// Values already selected are left out of the available side, so each value appears on
        /// only one side of the picker. Contains uses object equality, so for strings the match is
        /// exact and case-sensitive.
        /// </summary>
        private ListBox.ObjectCollection LaunchShuffle(List<string> available, List<string> selected, bool bSingleChoice)
        {
            ListBox selectedLB = StringListToListBox(selected);
            ListBox availableLB = new ListBox();

            if (available != null)
            {
                foreach (object o in available)
                {
                    if (selectedLB.Items.Count < 0 || (!selectedLB.Items.Contains(o)))
                    {
                        availableLB.Items.Add(o);
                    }
                }
            }
            ShuffleDialog jbdialog = new ShuffleDialog(availableLB.Items, selectedLB.Items, false, bSingleChoice);


            return LaunchShuffle(jbdialog);
        }

        /// <summary>
        /// Only the selected side is built here; the available side comes page by page from the
        /// lazy source inside ShuffleDialog.
        /// </summary>
        private ListBox.ObjectCollection LaunchShuffle(ILazyDataSource lazyDB, List<string> selected, bool bSingleChoice)
        {
            ListBox selectedLB = StringListToListBox(selected);
            ShuffleDialog jbdialog = new ShuffleDialog(lazyDB, selectedLB.Items, false, bSingleChoice);

            return LaunchShuffle(jbdialog);
        }

        private TextBox CreateTextBox()
        {
            TextBox textbox = new TextBox();
            textbox.Text = string.Empty;
            textbox.Size = new Size(115, 22);
            textbox.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 7.5f, System.Drawing.FontStyle.Regular);
            textbox.AutoSize = true;

            return textbox;
        }

        private DateTimePicker CreateCalendar()
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Size = new Size(115, 22);
            dtp.MinDate = new DateTime(1900, 01, 01);
            dtp.Format = DateTimePickerFormat.Short;


            return dtp;
        }

        /// <summary>
        /// The Name carries the row index with no "_" suffix, which btn_Click reads as column 2 of
        /// that row.
        /// </summary>
        private Button CreateButton(int idx)
        {
            Button btn = new Button();
            btn.BackColor = Color.Transparent;
            btn.Size = new Size(28, 20);
            btn.Text = "...";
            btn.TextAlign = ContentAlignment.BottomCenter;
            btn.Click += new System.EventHandler(btn_Click);
            btn.Name = Convert.ToString(idx);
            btn.Anchor = AnchorStyles.Top;
            btn.Padding = new Padding(2);

            return btn;
        }
        #endregion

        /// <summary>
        /// Generate the results of the wizard, as it is being completed.  The results are generated in this "Summary"
        /// in case they are asked for, while the wizard is open.
        /// </summary>
        /// <returns></returns>
        private string GeneratePromptsSummaryResult()
        {
            StringBuilder resultStr = new StringBuilder();

            resultStr.Append(PELMELIO.Properties.Resources.STR_PELMELIO_PROMPTS);
            resultStr.AppendLine(":");

            for (int i = 0; i < mPrompt.Count; i++)
            {
                SVPrompt sp = mPrompt[i];

                // Rows with no tag have no input controls, so they add nothing, not even a line
                // break.
                if (mPromptUIControls[i] == null)
                {
                    continue;
                }

                if (mPromptUIControls[i].Equals(SHUFFLEEDIT) || mPromptUIControls[i].Equals(SHUFFLENOTEDIT))
                {
                    // Reads the box in column 2; the row adds a clause only when the box holds
                    // text.
                    TextBox textBox1 = (TextBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);

                    if (textBox1.Text != null && !textBox1.Text.Equals(string.Empty))
                    {
                        // The indent depends on the row index and not on whether a clause was
                        // already written, so when row 0 adds nothing, the next clause begins with
                        // " AND ".
                        if (i == 0)
                        {
                            resultStr.Append(tabSpace);
                        }
                        else
                        {
                            resultStr.Append(" AND ");
                        }
                        Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                        if (label.Text.StartsWith("*"))
                        {
                            // Changes the label on screen as well, so the marker stays removed
                            // after the summary has been shown once.
                            label.Text = label.Text.Substring(1);
                        }
                        resultStr.Append(label.Text);
                        resultStr.Append(" ");

                        string opDisplay = null;
                        // An operator the user picks appears as a combo in column 1; a fixed
                        // operator appears as a label. Casting the wrong type throws.
                        if (sp.PromptOpIsPrompted)
                        {
                            opDisplay = ((ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                        }
                        else
                        {
                            opDisplay = ((Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                        }

                        resultStr.Append(opDisplay);
                        resultStr.Append(" ");

                        resultStr.Append(textBox1.Text);
                    }
                }
                else if (mPromptUIControls[i].Equals(DROPDOWN))
                {
                    // BETWEEN rows always add a clause, even when both ends are empty; each end is
                    // appended only if it has text.
                    if (mPrompt[i].Defn.PromptOperator.Operator.Value.ToString().Equals("BETWEEN"))
                    {
                        ComboBox cb1 = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                        ComboBox cb2 = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(3, i);

                        if (i == 0)
                        {
                            resultStr.Append(tabSpace);
                        }
                        else
                        {
                            resultStr.Append(" AND ");
                        }
                        Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                        if (label.Text.StartsWith("*"))
                        {
                            label.Text = label.Text.Substring(1);
                        }
                        resultStr.Append(label.Text);
                        resultStr.Append(" ");
                        resultStr.Append(PELMELIO.Properties.Resources.STR_JBPS_IS_BETWEEN);
                        resultStr.Append(" ");

                        if (cb1 != null && !cb1.Text.Equals(string.Empty))
                        {
                            resultStr.Append(cb1.Text);
                        }
                        if (cb2 != null && !cb2.Text.Equals(string.Empty))
                        {
                            resultStr.Append(" ");
                            resultStr.Append("and");
                            resultStr.Append(" ");
                            resultStr.Append(cb2.Text);
                        }
                    }
                    else
                    {
                        ComboBox comboBox1 = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                        if (comboBox1 != null && !comboBox1.Text.Equals(string.Empty))
                        {
                            if (i == 0)
                            {
                                resultStr.Append(tabSpace);
                            }
                            else
                            {
                                resultStr.Append(" AND ");
                            }
                            Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                            if (label.Text.StartsWith("*"))
                            {
                                label.Text = label.Text.Substring(1);
                            }
                            resultStr.Append(label.Text);
                            resultStr.Append(" ");

                            string opDisplay = null;
                            if (sp.PromptOpIsPrompted)
                            {
                                opDisplay = ((ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                            }
                            else
                            {
                                opDisplay = ((Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                            }

                            resultStr.Append(opDisplay);
                            resultStr.Append(" ");

                            resultStr.Append(comboBox1.Text);
                        }
                    }
                }
                else if (mPromptUIControls[i].Equals(CALENDAR))
                {
                    // Calendar rows always add a clause. DateTime values are appended through
                    // their default ToString in the current culture, so a blank optional picker
                    // still adds its hidden underlying value.
                    if (mPrompt[i].Defn.PromptOperator.Operator.Value.ToString().Equals("BETWEEN"))
                    {
                        DateTimePicker dtp1 =
                            (DateTimePicker)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                        DateTimePicker dtp2 = (DateTimePicker)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(3, i);

                        if (i == 0)
                        {
                            resultStr.Append(tabSpace);
                        }
                        else
                        {
                            resultStr.Append(" AND ");
                        }
                        Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                        if (label.Text.StartsWith("*"))
                        {
                            label.Text = label.Text.Substring(1);
                        }
                        resultStr.Append(label.Text);
                        resultStr.Append(" ");
                        resultStr.Append(PELMELIO.Properties.Resources.STR_JBPS_IS_BETWEEN);
                        resultStr.Append(" ");

                        resultStr.Append(dtp1.Value);
                        resultStr.Append(" ");
                        resultStr.Append("and");
                        resultStr.Append(" ");
                        resultStr.Append(dtp2.Value);
                    }
                    else
                    {
                        DateTimePicker dtp = (DateTimePicker)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                        if (i == 0)
                        {
                            resultStr.Append(tabSpace);
                        }
                        else
                        {
                            resultStr.Append(" AND ");
                        }
                        Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                        if (label.Text.StartsWith("*"))
                        {
                            label.Text = label.Text.Substring(1);
                        }
                        resultStr.Append(label.Text);
                        resultStr.Append(" ");

                        string opDisplay = null;
                        if (sp.PromptOpIsPrompted)
                        {
                            opDisplay = ((ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                        }
                        else
                        {
                            opDisplay = ((Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                        }

                        resultStr.Append(opDisplay);
                        resultStr.Append(" ");

                        resultStr.Append(dtp.Value);
                    }
                }
                else if (mPromptUIControls[i].Equals(TEXTBOX))
                {
                    if (mPrompt[i].Defn.PromptOperator.Operator.Value.ToString().Equals("BETWEEN"))
                    {
                        TextBox tb1 = (TextBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                        TextBox tb2 = (TextBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(3, i);

                        if (i == 0)
                        {
                            resultStr.Append(tabSpace);
                        }
                        else
                        {
                            resultStr.Append(" AND ");
                        }
                        Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                        if (label.Text.StartsWith("*"))
                        {
                            label.Text = label.Text.Substring(1);
                        }
                        resultStr.Append(label.Text);
                        resultStr.Append(" ");
                        resultStr.Append(PELMELIO.Properties.Resources.STR_JBPS_IS_BETWEEN);
                        resultStr.Append(" ");

                        if (tb1 != null && !tb1.Text.Equals(string.Empty))
                        {
                            resultStr.Append(tb1.Text);
                        }
                        if (tb2 != null && !tb2.Text.Equals(string.Empty))
                        {
                            resultStr.Append(" ");
                            resultStr.Append("and");
                            resultStr.Append(" ");
                            resultStr.Append(tb2.Text);
                        }
                    }
                    else
                    {
                        TextBox tb = (TextBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                        if (tb.Text != null && !tb.Text.Equals(string.Empty))
                        {
                            if (i == 0)
                            {
                                resultStr.Append(tabSpace);
                            }
                            else
                            {
                                resultStr.Append(" AND ");
                            }
                            Label label = (Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(0, i);
                            if (label.Text.StartsWith("*"))
                            {
                                label.Text = label.Text.Substring(1);
                            }
                            resultStr.Append(label.Text);
                            resultStr.Append(" ");

                            string opDisplay = null;
                            if (sp.PromptOpIsPrompted)
                            {
                                opDisplay = ((ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                            }
                            else
                            {
                                opDisplay = ((Label)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i)).Text;
                            }

                            resultStr.Append(opDisplay);
                            resultStr.Append(" ");
                            resultStr.Append(tb.Text);
                        }
                    }
                }
                // The operator code is compared in lower case. For a prompted operator, the code
                // comes from the text of the column 1 combo, which throws if that text is not in
                // the display table.
                if (sp.Defn.PromptOperator.Operator.Value.ToString().ToLower().Equals("prompted"))
                {
                    ComboBox comboOp = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i);

                    sp.PersistedOperator = GetOperatorCode(comboOp.Text);
                }
                else
                {
                    sp.PersistedOperator = sp.Defn.PromptOperator.Operator.Value.ToString();
                }

                // A line break is added for every tagged row, even when the row added no clause.
                resultStr.AppendLine();
            }
            return resultStr.ToString();
        }

        /// <summary>
        /// Reads every row and enforces required prompts; this is the overload the OK button uses.
        /// </summary>
        private List<SVPrompt> GeneratePromptSelectionResult()
        {
            return GeneratePromptSelectionResult(null, null, true, true);
        }

        /// <summary>
        /// Insert the selected values to SVPrompt.
        /// </summary>
        /// <param name="selectionarr"></param>
        /// <param name="i"></param>
        private void InsertSelectedValuesToSVPrompt(string[] selectionarr, int i)
        {
            SVPrompt svp = mPrompt[i];
            ILazyDataSource dB = PopulateLOVPairList(i);
            List<SVPrompt.PromptValuePair> lovPairList;

            // Pairs are added one at a time to the prompt. An empty string maps to a null code
            // through getCodeValue and is still added with an empty display value.
            if (dB is PreDefinedPromptValueDB)
            {
                lovPairList = svp.Values;
                for (int j = 0; j < selectionarr.Length; j++)
                {
                    svp.AddPromptvaluePair(getCodeValue(lovPairList, selectionarr[j].ToString(), svp.Defn.PromptOperator.Operator.Value, svp.IsCodeUse, svp.PersistedDataType), selectionarr[j].ToString());
                }
            }
            else if (SHUFFLEEDIT == mPromptUIControls[i] || SHUFFLENOTEDIT == mPromptUIControls[i])
            {
                List<SVPrompt.PromptValuePair> allPairs = new List<SVPrompt.PromptValuePair>();
                foreach (string s in selectionarr)
                {
                    // An empty string becomes an empty pair only for BETWEEN, so both ends keep
                    // their positions 0 and 1; for other operators it is dropped. For example
                    // "A||B" splits into A, an empty string and B, which gives two pairs.
                    if (string.IsNullOrEmpty(s))
                    {
                        if (svp.Defn.PromptOperator.Operator.HasValue && PromptOperatorDefn__Operator.BETWEEN == svp.Defn.PromptOperator.Operator.Value)
                        {
                            allPairs.Add(new SVPrompt.PromptValuePair(String.Empty, String.Empty));
                        }
                    }
                    else if (svp.Defn.PromptOperator.Operator.HasValue && (svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.IN ||
                        svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.CONTAINS_ANY ||
                        svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.CONTAINS_ALL ||
                        svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.ISNULL ||
                        svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.ISNOTNULL ||
                        svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.ISLIKE ||
                        svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.ISNOTLIKE))
                    {
                        // For these operators the typed text is used as both code and display,
                        // without any lookup.
                        SVPrompt.PromptValuePair pair = new SVPrompt.PromptValuePair(s, s);
                        allPairs.Add(pair);
                    }
                    else if (svp.Defn.PromptOperator.Operator.HasValue && svp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.PROMPTED)
                    {
                        ComboBox comOperator = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i);
                        GetOperatorCode(comOperator.Text);
                        SVPrompt.PromptValuePair pair = new SVPrompt.PromptValuePair(s, s);
                        allPairs.Add(pair);
                    }
                    else
                    {
                        //special case
                        if (AllColumnValuesPair.DisplayValue == s)
                        {
                            allPairs.Add(AllColumnValuesPair);
                        }
                        else
                        {
                            // The search expression and options are built before the type checks
                            // below, but only the server lookup uses them.
                            ListExpression expr = PELMELIOServiceManager.CreateSearchExpression(ListExpression__Operator.IN, new string[] { s });

                            DataModelSvsOpts dmOpts = new DataModelSvsOpts();
                            dmOpts.BatchSize = -1;

                            if (DataType.DATE == svp.PersistedDataType || DataType.DATETIME == svp.PersistedDataType)
                            {
                                // Convert.ToDateTime parses in the current culture and throws
                                // FormatException on bad text. Only BISvsException is caught
                                // below, so the error reaches btnOK_Click, which shows it and
                                // keeps the dialog open.
                                DateTime dt = Convert.ToDateTime(s);
                                allPairs.Add(new SVPrompt.PromptValuePair(GetDateCodeValue(dt), s));
                            }
                            else if (DataType.BIT == svp.PersistedDataType)
                            {
                                allPairs.Add(new SVPrompt.PromptValuePair(s, s));
                            }
                            else
                            {
                                ColumnFilterPromptDefn cfpd = (ColumnFilterPromptDefn)svp.Defn;

                                //handle expression from sql
                                if (cfpd.Formula.Expr is SQLExpression)
                                {
                                    // A formula backed by an SQL expression is not looked up; the
                                    // text is used as both code and display.
                                    allPairs.Add(new SVPrompt.PromptValuePair(s, s));
                                }
                                else
                                {
                                    try
                                    {
                                        DataModelList dml = mPELMELIOServericeMgr.DataModelSvs.getReportPromptValues(svp.PromptDM.RuntimeData, expr, 0, dmOpts);
                                        PromptListDataModel pldm = null;

                                        // Takes the first prompt-list model in the reply; other
                                        // model kinds are skipped.
                                        foreach (IDataModel idm in dml.DmList)
                                        {
                                            if (idm is PromptListDataModel)
                                            {
                                                pldm = (PromptListDataModel)idm;
                                                break;
                                            }
                                        }

                                        // No match on the server is reported as an error naming
                                        // both the value and the prompt label. It is thrown as a
                                        // plain Exception, so the BISvsException catch below does
                                        // not swallow it.
                                        if (pldm.Items.Count == 0)
                                        {
                                            String promptLabel = cfpd.Label.DisplayName;
                                            throw new Exception(String.Format(PELMELIO.Properties.Resources.STR_PELMELIO_INVALID_LOV_WARN, s, promptLabel));
                                        }
                                        allPairs.AddRange(SVPrompt.GetValuePairFromDMList(pldm, svp.AllChoicesIncluded, s));
                                    }
                                    catch (BISvsException)
                                    {
                                        // A service failure falls back to using the text as both
                                        // code and display, so OK still succeeds when the lookup
                                        // cannot run.
                                        allPairs.Add(new SVPrompt.PromptValuePair(s, s));
                                    }
                                }
                            }
                        }
                    }
                }
                // Replaces any pairs added earlier for this prompt with the pairs built in this
                // loop.
                svp.PersistedPromptValuePairList = allPairs;
            }
            else
            {
                // Only the first page is mapped. A value beyond that page gets its code from
                // getCodeValue's fallback: -1 when codes are in use, otherwise the text itself or
                // a reformatted date.
                ArrayList pairs = dB.GetNextAvailable();
                lovPairList = new List<SVPrompt.PromptValuePair>();

                foreach (SVPrompt.PromptValuePair pair in pairs)
                {
                    lovPairList.Add(pair);
                }

                for (int j = 0; j < selectionarr.Length; j++)
                {
                    svp.AddPromptvaluePair(getCodeValue(lovPairList, selectionarr[j].ToString(), svp.Defn.PromptOperator.Operator.Value, svp.IsCodeUse, svp.PersistedDataType), selectionarr[j].ToString());
                }
            }
        }

        /// <summary>
        /// Year, month and day joined with "-" and without zero padding, so month 3 and day 5 give
        /// year-3-5 rather than year-03-05. The same format is built inline in the BIReportPrompt
        /// overload.
        /// </summary>
        internal static string GetDateCodeValue(DateTime value)
        {
            return value.Year.ToString() + "-" + value.Month.ToString() + "-" + value.Day.ToString();
        }

        /// <summary>
        /// Reads columns 2 and 3 as plain Controls, so this works for text boxes, combos and choice
        /// controls alike. When checking is on and the prompt is required, an empty end throws with
        /// the prompt's formula appended to the message. Otherwise both texts are returned as they
        /// are, empty ones included, and InsertSelectedValuesToSVPrompt keeps them as empty pairs.
        /// </summary>
        private string[] HandleBetweenOperator(bool checkReqdFlag, SVPrompt svPrompt, int i)
        {
            Control combo = promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
            Control combo2 = promptTbl1.GetTableLayoutPNL().GetControlFromPosition(3, i);

            if (checkReqdFlag)
            {
                if (svPrompt.PersistedIsRequired)
                {
                    if (combo.Text.Equals(string.Empty) || combo2.Text.Equals(string.Empty))
                    {
                        throw new Exception(PELMELIO.Properties.Resources.STR_PELMELIO_PROMPT_REQUIRED + svPrompt.PersistedFormula);
                    }
                }
            }
            string[] selectionarr = new string[] { combo.Text, combo2.Text };
            return selectionarr;
        }

        private static void AddPromptvaluePair(SVPrompt svPrompt, DateTimePicker dtp)
        {
            // Recognizes the blank state exactly as Dtp_ValueChanged sets it: Custom format with a
            // single space. Any other Custom format is treated as a real date.
            if (dtp.Format == DateTimePickerFormat.Custom && dtp.CustomFormat == " ")
            {
                svPrompt.AddPromptvaluePair("", "");
            }
            else
            {
                // Stores the code as year-month-day without padding and the display value as the
                // short date in the current culture.
                svPrompt.AddPromptvaluePair(GetDateCodeValue(dtp.Value), dtp.Value.ToShortDateString());
            }
        }

        /// <summary>
        /// Reads values from the table controls into the prompts. When getAllPrompts is false and
        /// both subjectArea and promptColumnFormula are non-null, only rows whose persisted formula
        /// and subject area both match are read; if either is null, every row is read.
        /// checkReqdFlag defaults to false, which lets PopulateLOVPairList read partly filled rows
        /// without required-prompt errors. Results are the same SVPrompt instances held in mPrompt.
        /// </summary>
        private List<SVPrompt> GeneratePromptSelectionResult(string subjectArea, string promptColumnFormula,
            bool getAllPrompts, bool checkReqdFlag = false)
        {
            List<SVPrompt> results = new List<SVPrompt>();

            for (int i = 0; i < mPrompt.Count; i++)
            {
                SVPrompt svp = mPrompt[i];

                if (!getAllPrompts && promptColumnFormula != null && subjectArea != null
                    && (!promptColumnFormula.Equals(svp.PersistedFormula)
                    || !subjectArea.Equals(svp.PersistedSubjectArea)))
                {
                    continue;
                }
                // The pair list is reset before the tag check, so even an untagged row that passes
                // the filter loses its earlier pairs. Without this reset, pairs from repeated
                // calls would pile up.
                svp.PersistedPromptValuePairList = new List<SVPrompt.PromptValuePair>();

                if (mPromptUIControls[i] != null)
                {
                    PromptOperatorDefn__Operator op = svp.Defn.PromptOperator.Operator.Value;

                    string[] selectionarr;
                    switch (mPromptUIControls[i])
                    {
                        case SHUFFLEEDIT:
                        case SHUFFLENOTEDIT:
                            selectionarr = null;
                            if (PromptOperatorDefn__Operator.BETWEEN == op)
                            {
                                selectionarr = HandleBetweenOperator(checkReqdFlag, svp, i);
                            }
                            else
                            {
                                string query =
                                    ((TextBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i)).Text;
                                if (checkReqdFlag && svp.PersistedIsRequired && query.Equals(string.Empty))
                                {
                                    throw new Exception(PELMELIO.Properties.Resources.STR_PELMELIO_PROMPT_REQUIRED + svp.PersistedFormula);
                                }

                                // Splitting reverses the "|" join used when filling the box: "A|B"
                                // gives A and B. An empty box gives one empty string, which the
                                // shuffle path drops for non-BETWEEN operators.
                                selectionarr = query.Split('|');
                            }
                            InsertSelectedValuesToSVPrompt(selectionarr, i);
                            break;
                        case TEXTBOX:
                        case DROPDOWN:
                            selectionarr = null;
                            if (PromptOperatorDefn__Operator.BETWEEN == op)
                            {
                                selectionarr = HandleBetweenOperator(checkReqdFlag, svp, i);
                            }
                            else
                            {
                                Control cont2 = promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);

                                selectionarr = new string[] { cont2.Text };
                                if (checkReqdFlag && svp.PersistedIsRequired && cont2.Text.Equals(string.Empty))
                                {
                                    throw new Exception(PELMELIO.Properties.Resources.STR_PELMELIO_PROMPT_REQUIRED + svp.PersistedFormula);
                                }
                            }
                            InsertSelectedValuesToSVPrompt(selectionarr, i);
                            break;
                        case CALENDAR:
                            // Each picker adds exactly one pair, so BETWEEN always yields two
                            // pairs. PopulateLOVPairList relies on this when it reads indexes 0
                            // and 1.
                            if (op == PromptOperatorDefn__Operator.BETWEEN)
                            {
                                DateTimePicker dtp1 = (DateTimePicker)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                                DateTimePicker dtp2 = (DateTimePicker)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(3, i);
                                AddPromptvaluePair(svp, dtp1);
                                AddPromptvaluePair(svp, dtp2);
                            }
                            else
                            {
                                DateTimePicker dtp = (DateTimePicker)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(2, i);
                                AddPromptvaluePair(svp, dtp);
                            }
                            break;
                    }

                    // A prompted operator is read from the column 1 combo and turned into a code.
                    // An empty or unknown choice throws here, after the values have already been
                    // written.
                    if (PromptOperatorDefn__Operator.PROMPTED == op)
                    {
                        ComboBox cb = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i);
                        svp.PersistedOperator = GetOperatorCode(cb.Text);
                    }
                    else
                    {
                        svp.PersistedOperator = svp.Defn.PromptOperator.Operator.Value.ToString();
                    }
                    // Only tagged rows are returned; the caller gets the same objects that were
                    // just updated.
                    results.Add(svp);
                }
            }
            return results;
        }

        /// <summary>
        /// Builds selections from values supplied by the caller instead of from the controls.
        /// arrPrmptVals is indexed in parallel with mPrompt and needs at least mPrompt.Count
        /// entries. Required prompts are always checked here. Unlike the control-reading overload,
        /// every prompt is added to the results, including untagged ones, and the operator is
        /// always taken from the definition, so a prompted operator is stored under its enum name.
        /// </summary>
        public List<SVPrompt> GeneratePromptSelectionResult(BIReportPrompt[] arrPrmptVals)
        {
            List<SVPrompt> results = new List<SVPrompt>();

            // set the report prompts for the report
            for (int j = 0; j < mPrompt.Count; j++)
            {
                SVPrompt svp = mPrompt[j];
                svp.PersistedPromptValuePairList = new List<SVPrompt.PromptValuePair>();

                PromptOperatorDefn__Operator op = svp.Defn.PromptOperator.Operator.Value;

                string[] selectionarr = arrPrmptVals[j].values;

                if (svp.PersistedIsRequired)
                {
                    // The Length test comes first so an empty array is rejected before index 0 is
                    // read. BETWEEN also needs a non-empty second value.
                    if (selectionarr.Length == 0
                        || selectionarr[0].Length == 0)
                    {
                        throw new Exception(PELMELIO.Properties.Resources.STR_PELMELIO_PROMPT_REQUIRED + svp.PersistedFormula);
                    }
                    else if (PromptOperatorDefn__Operator.BETWEEN == op)
                    {
                        if (selectionarr.Length < 2
                            || selectionarr[1].Length == 0)
                        {
                            throw new Exception(PELMELIO.Properties.Resources.STR_PELMELIO_PROMPT_REQUIRED + svp.PersistedFormula);
                        }
                    }
                }

                switch (mPromptUIControls[j])
                {
                    case SHUFFLEEDIT:
                    case SHUFFLENOTEDIT:
                    case TEXTBOX:
                    case DROPDOWN:
                        InsertSelectedValuesToSVPrompt(selectionarr, j);
                        break;
                    case CALENDAR:
                        DateTime prmptVal1;
                        // A missing or empty first value becomes an empty pair, keeping position 0
                        // filled so a BETWEEN second value stays at index 1.
                        if (selectionarr.Length > 0 && !string.IsNullOrEmpty(selectionarr[0]))
                        {
                            prmptVal1 = Convert.ToDateTime(selectionarr[0]);
                            svp.AddPromptvaluePair(prmptVal1.Year.ToString() + "-" + prmptVal1.Month.ToString() + "-" + prmptVal1.Day.ToString(), prmptVal1.ToShortDateString());
                        }
                        else
                        {
                            svp.AddPromptvaluePair("", "");
                        }
                        if (PromptOperatorDefn__Operator.BETWEEN == op)
                        {
                            if (selectionarr.Length > 1 && !string.IsNullOrEmpty(selectionarr[1]))
                            {
                                prmptVal1 = Convert.ToDateTime(selectionarr[1]);
                                svp.AddPromptvaluePair(prmptVal1.Year.ToString() + "-" + prmptVal1.Month.ToString() + "-" + prmptVal1.Day.ToString(), prmptVal1.ToShortDateString());
                            }
                            else
                            {
                                svp.AddPromptvaluePair("", "");
                            }
                        }
                        break;
                }
                svp.PersistedOperator = svp.Defn.PromptOperator.Operator.Value.ToString();
                results.Add(svp);
            }
            return results;
        }

        #region Util
        /// <summary>
        /// Finds the code for one display value. Empty or null input returns null. For CONTAINS_ANY
        /// and CONTAINS_ALL the match is a case-insensitive substring and the loop does not stop,
        /// so the last match wins: with pairs Map→1 and Happy→2, the input "ap" returns 2. Any
        /// other operator takes the first exact, case-sensitive match. If nothing matches,
        /// code-based prompts get the boxed integer -1, and text prompts get the input back, with
        /// dates reformatted.
        /// </summary>
        private object getCodeValue(List<SVPrompt.PromptValuePair> pairs, string displayValue, PromptOperatorDefn__Operator op, bool isCodeUse, DataType dataType)
        {
            if (displayValue == null || displayValue.Equals(string.Empty))
            {
                return null;
            }
            object codeValue = null;

            if (pairs != null)
            {
                if (PromptOperatorDefn__Operator.CONTAINS_ANY == op ||
                    PromptOperatorDefn__Operator.CONTAINS_ALL == op)
                {
                    foreach (SVPrompt.PromptValuePair pair in pairs)
                    {
                        if (pair.DisplayValue.ToUpperInvariant().Contains(displayValue.ToUpperInvariant()))
                        {
                            codeValue = pair.CodeValue;
                        }
                    }
                }
                else
                {
                    foreach (SVPrompt.PromptValuePair pair in pairs)
                    {
                        if (pair.DisplayValue.Equals(displayValue))
                        {
                            codeValue = pair.CodeValue;
                            break;
                        }
                    }
                }
            }

            if (codeValue == null)
            {
                if (isCodeUse)
                {
                    return -1;
                }
                else
                {
                    switch (dataType)
                    {
                        // format date
                        case DataType.DATE:
                            {
                                // A date is reparsed in the current culture and rebuilt as
                                // year-month-day without padding; text that fails to parse is
                                // returned unchanged.
                                string input = (string)displayValue;
                                try
                                {
                                    //Convert the value from string to date time;
                                    DateTime dtval = Convert.ToDateTime(input);
                                    IFormatProvider culture = Thread.CurrentThread.CurrentCulture;
                                    DateTime date = DateTime.Parse(input, culture, DateTimeStyles.AssumeLocal);

                                    return date.Year + "-" + date.Month + "-" + date.Day;
                                }
                                catch (Exception)
                                {
                                    return displayValue;
                                }
                            }
                        case DataType.DATETIME:
                        case DataType.TIME:
                            {
                                // Date-times and times add "T" and hour:minute:second, also
                                // without padding, so 14:05:09 becomes T14:5:9. A pure time string
                                // parses onto today's date, so the date part is today's.
                                string input = (string)displayValue;
                                try
                                {
                                    DateTime dtval = Convert.ToDateTime(input);
                                    IFormatProvider culture = Thread.CurrentThread.CurrentCulture;
                                    DateTime date = DateTime.Parse(input, culture, DateTimeStyles.AssumeLocal);
                                    return date.Year + "-" + date.Month + "-" + date.Day + "T" + date.Hour + ":" + date.Minute + ":" + date.Second;
                                }
                                catch (Exception)
                                {
                                    return displayValue;
                                }
                            }
                        default:
                            {
                                return displayValue;
                            }
                    }
                }
            }
            return codeValue;
        }

        private string getDisplayValue(ArrayList pairs, string codeValue)
        {
            string displayValue = null;
            foreach (SVPrompt.PromptValuePair pair in pairs)
            {
                if (pair.DisplayValue.Equals(codeValue))
                {
                    displayValue = pair.DisplayValue;
                }
            }
            return displayValue;
        }


        private List<string> GetDisplayNameList(List<SVPrompt.PromptValuePair> lovPairList)
        {
            List<string> displayNameList = new List<string>();

            foreach (SVPrompt.PromptValuePair pair in lovPairList)
            {
                displayNameList.Add(pair.DisplayValue.ToString());
            }
            return displayNameList;
        }
        #endregion

        #region Action

        /// <summary>
        /// This event handler is for the button click event of a shuffle control.
        /// 
        /// The ... button to the right of a shuffle control pops up the shuffle dialog
        /// and writes the selected values back into the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, System.EventArgs e)
        {
            try
            {
                Control otn = (Control)sender;
                otn.Visible = true;
                int idx = -1;
                int controlColIdx = 2;

                // determine if "between" operator button is being clicked
                if (otn.Name.Contains("_"))
                {
                    idx = Convert.ToInt32(otn.Name.Split('_')[0]);
                    controlColIdx = 3;
                }
                else
                {
                    idx = Convert.ToInt32(otn.Name);
                }
                // The data source is fetched before the tag check, so a limited prompt may query
                // the server on every click.
                ILazyDataSource lazyDB = PopulateLOVPairList(idx);
                Boolean bSingleChoice = false;

                ChoiceListPromptUIControlDefn ctrlDefn = mPrompt[idx].Defn.PromptUIControl as ChoiceListPromptUIControlDefn;
                if (ctrlDefn != null)
                {
                    int maxChoices = ctrlDefn.MaxChoices;
                    bSingleChoice = (1 == maxChoices);
                }

                if (mPromptUIControls[idx].Equals(SHUFFLENOTEDIT) || mPromptUIControls[idx].Equals(SHUFFLEEDIT))
                {
                    List<string> existings = new List<string>();
                    Control cont = promptTbl1.GetTableLayoutPNL().GetControlFromPosition(controlColIdx, idx);

                    if (cont.Text != null && !cont.Text.Equals(string.Empty))
                    {
                        string[] existingArr = cont.Text.Split('|');
                        for (int k = 0; k < existingArr.Length; k++)
                        {
                            existings.Add(existingArr[k]);
                        }
                    }
                    string textbox = string.Empty;
                    SVPrompt sp = mPrompt[idx];

                    if (mPromptUIControls[idx].Equals(SHUFFLENOTEDIT) || mPromptUIControls[idx].Equals(SHUFFLEEDIT))
                    {
                        ListBox.ObjectCollection resultShuffle = null;
                        // With no prompt source the picker starts with an empty available list, so
                        // the user can only work with values already in the cell.
                        if (sp.Defn.PromptSource.Type == PromptSourceDefn__Type.NONE)
                        {
                            resultShuffle = LaunchShuffle(new List<string>(), existings, bSingleChoice);
                        }
                        else
                        {
                            resultShuffle = LaunchShuffle(lazyDB, existings, bSingleChoice);
                        }

                        // The pairs are cleared because the cell text now holds the selection;
                        // GeneratePromptSelectionResult rebuilds the pairs from that text at OK
                        // time.
                        mPrompt[idx].PersistedPromptValuePairList = new List<SVPrompt.PromptValuePair>();
                        if (resultShuffle != null)
                        {
                            for (int j = 0; j < resultShuffle.Count; j++)
                            {
                                textbox += resultShuffle[j].ToString();
                                textbox += "|";
                            }
                        }
                        else
                        {
                            textbox = string.Empty;
                        }

                        Control jsonTxtbox = promptTbl1.GetTableLayoutPNL().GetControlFromPosition(controlColIdx, idx);
                        if (textbox.Length > 0)
                        {
                            // The trailing "|" is dropped so the text splits back into exactly the
                            // chosen values. The tooltip shows the full joined text even when the
                            // cell is too narrow.
                            jsonTxtbox.Text = textbox.Substring(0, textbox.Length - 1);
                            
                            ToolTip ttip = new ToolTip();
                            ttip.SetToolTip(jsonTxtbox, jsonTxtbox.Text);

                        }
                        else
                        {
                            jsonTxtbox.Text = string.Empty;
                        }
                    }
                }
            }
            catch (PELMELIOException jbe)
            {
                CommonUtils.MessageBoxCultured.Show(jbe.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// Wraps a prompt data model in the service manager's paged source, passing along whether
        /// an all-choices entry is included.
        /// </summary>
        private ILazyDataSource GetPromptDMLOV(PromptListDataModel pldmFirst, bool AllChoicesIncluded)
        {
            return new PELMELIOServiceManager.PromptValidValueDB(pldmFirst, mPELMELIOServericeMgr, AllChoicesIncluded);
        }

        private ILazyDataSource GetPromptLOV(SVPrompt svPrompt)
        {
            return GetPromptDMLOV(svPrompt.PromptDM, svPrompt.AllChoicesIncluded);
        }

        /// <summary>
        /// Add list item for prompt field.
        /// </summary>
        /// <param name="idx"></param>
        private ILazyDataSource PopulateLOVPairList(int idx)
        {
            ILazyDataSource lovdb = null;

            SVPrompt svPrompt = mPrompt[idx];
            PromptUIControlDefn ctrlDefn = svPrompt.Defn.PromptUIControl;

            if (svPrompt.PersistedIsLimited)
            {
                List<string> limitedBys = svPrompt.PersistedLimitedByList;

                // With no explicit list, every other prompt limits this one; the prompt's own
                // index is skipped so it does not narrow itself.
                if (limitedBys == null || limitedBys.Count == 0)
                {
                    limitedBys = new List<string>();

                    for (int i = 0; i < mPrompt.Count; i++)
                    {
                        if (idx == i)
                        {
                            continue;
                        }
                        limitedBys.Add(mPrompt[i].PersistedFormula);
                    }
                }
                ArrayList sps = new ArrayList();

                for (int i = 0; i < mPrompt.Count; i++)
                {
                    SVPrompt sp = mPrompt[i];

                    foreach (string limitedBy in limitedBys)
                    {
                        // The break stops after the first match, so each prompt is collected at
                        // most once, even if its formula is listed twice.
                        if (sp.PersistedFormula.Equals(limitedBy))
                        {
                            sps.Add(sp);

                            if (sp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.PROMPTED)
                            {
                                // The prompted operator chosen on screen is copied into the prompt
                                // before SetPromptOperator reads it below.
                                ComboBox comboOp = (ComboBox)promptTbl1.GetTableLayoutPNL().GetControlFromPosition(1, i);
                                sp.PersistedOperator = GetOperatorCode(comboOp.Text);
                            }
                            break;
                        }
                    }
                }
                GFPSelections selections = new GFPSelections();
                selections.PromptValueMap = new Dictionary<GFPSelections__PromptId, GFPSelections__PromptValue>();

                foreach (SVPrompt sp in sps)
                {
                    ColumnFormula limitedByForm = sp.Defn.Formula;
                    GFPSelections__ColumnPromptId limitedById = new GFPSelections__ColumnPromptId();
                    limitedById.Id = limitedByForm;

                    GFPSelections__PromptValue limitedByVal = new GFPSelections__PromptValue();
                    limitedByVal.Operator = sp.Defn.PromptOperator.Operator.Value;

                    if (limitedByVal.Operator == PromptOperatorDefn__Operator.PROMPTED)
                    {
                        PELMELIOServiceManager.SetPromptOperator(sp, limitedByVal);
                    }

                    limitedByVal.KeyValues = new List<object>();

                    string subjectArea = null;
                    string limitedByFormula = null;

                    subjectArea = ((PromptDefn)sp.Defn).SubjectArea;

                    if (sp.IsRegularColumn)
                    {
                        // A regular column uses its SQL text directly. Otherwise the SQL of the
                        // last PROMPT_HELPER formula in the list is used, and if there is none the
                        // value stays null.
                        limitedByFormula = ((SQLExpression)sp.Defn.Formula.Expr).Sql;
                    }
                    else
                    {
                        foreach (ColumnFormula cf in ((ColumnExpression)sp.Defn.Formula.Expr).ColumnFormulaList)
                        {
                            if (cf.FormulaUse.Value == ColumnFormula__FormulaUse.PROMPT_HELPER)
                            {
                                limitedByFormula = ((SQLExpression)cf.Expr).Sql;
                            }
                        }
                    }

                    // Reads only the row whose persisted formula and subject area match, without
                    // required checks. If either argument is null the filter does not apply and
                    // every row is read, so results[0] is then the first tagged row.
                    List<SVPrompt> results = GeneratePromptSelectionResult(subjectArea, limitedByFormula, false);

                    if (results != null && results.Count != 0)
                    {
                        sp.PersistedPromptValuePairList = results[0].PersistedPromptValuePairList;

                        if (sp.PersistedFormulaUse == ColumnFormula__FormulaUse.PROMPT)
                        {
                            limitedById.DataType = sp.PersistedFormulauseCodeType;
                        }

                        // BETWEEN expects two pairs: a non-empty first code goes into KeyValues
                        // and a non-empty second code into SecKeyValue, and an empty end is left
                        // out. Other operators send every code, empty ones included.
                        if ((sp.Defn != null && sp.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.BETWEEN)
                            || (sp.PersistedOperator != null && sp.PersistedOperator.Equals("BETWEEN")))
                        {
                            if (sp.PersistedPromptValuePairList[0].CodeValue != null && sp.PersistedPromptValuePairList[0].CodeValue.ToString() != string.Empty)
                            {
                                ((List<object>)limitedByVal.KeyValues).Add(sp.PersistedPromptValuePairList[0].CodeValue);
                            }

                            if (sp.PersistedPromptValuePairList[1].CodeValue != null && sp.PersistedPromptValuePairList[1].CodeValue.ToString() != string.Empty)
                            {
                                limitedByVal.SecKeyValue = sp.PersistedPromptValuePairList[1].CodeValue;
                            }
                        }
                        else
                        {
                            foreach (SVPrompt.PromptValuePair pair in sp.PersistedPromptValuePairList)
                            {
                                ((List<object>)limitedByVal.KeyValues).Add(pair.CodeValue);
                            }
                        }
                        selections.PromptValueMap.Add(limitedById, limitedByVal);
                    }
                }
                IDataModel idm = mPELMELIOServericeMgr.GetFilteredReportPromptDataModelList(mReportRef, selections).DmList[idx];

                if (idm is PromptListDataModel)
                {
                    PromptListDataModel pldm = (PromptListDataModel)idm;
                    lovdb = GetPromptDMLOV(pldm, svPrompt.AllChoicesIncluded);
                }
            }
            else
            {
                if (svPrompt.HasSpecficValue)
                {
                    return new PreDefinedPromptValueDB(svPrompt.Values);
                }
                else if (ctrlDefn is MultiSelectPromptUIControlDefn
                    || ctrlDefn is EditBoxPromptUIControlDefn
                    || ctrlDefn is DropDownPromptUIControlDefn
                    || ctrlDefn is MultiSelectPromptUIControlDefn
                    || ctrlDefn is BrowsePromptUIControlDefn)
                {
                    lovdb = GetPromptLOV(svPrompt);
                }
                else
                {
                    return new PreDefinedPromptValueDB(svPrompt.Values);
                }
            }
            return lovdb;
        }

        /// <summary>
        /// This event handler is for ComboBox click event of a combobox or dropdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combo_Click(object sender, System.EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.Items.Count > 0)
                {
                    cb.Items.Clear();
                }
                int idx = -1;
                if (cb.Name.Contains("_"))
                {
                    idx = Convert.ToInt32(cb.Name.Split('_')[0]);
                }
                else
                {
                    idx = Convert.ToInt32(cb.Name);
                }
                List<SVPrompt.PromptValuePair> lovPairList = mPrompt[idx].Values;
                if (lovPairList == null || lovPairList.Count == 0)
                {
                    lovPairList = new List<SVPrompt.PromptValuePair>();
                    ILazyDataSource db = PopulateLOVPairList(idx);
                    if (db.MoreDataAvailable() && MAX_COMBO_COUNT > lovPairList.Count)
                    {
                        ArrayList pairs = db.GetNextAvailable();

                        foreach (SVPrompt.PromptValuePair pair in pairs)
                        {
                            lovPairList.Add(pair);
                        }
                    }
                }
                if (lovPairList != null)
                {
                    // Display values are listed as strings; InsertSelectedValuesToSVPrompt maps
                    // the chosen text back to a code at OK time.
                    if (mPrompt[idx].Defn.PromptSource.Type != PromptSourceDefn__Type.NONE)
                    {
                        foreach (SVPrompt.PromptValuePair pair in lovPairList)
                        {
                            cb.Items.Add(pair.DisplayValue.ToString());
                        }
                    }
                }
            }
            catch (PELMELIOException jbe)
            {
                CommonUtils.MessageBoxCultured.Show(jbe.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Null until OK succeeds; then it holds the prompts returned by
        /// GeneratePromptSelectionResult.
        /// </summary>
        public List<SVPrompt> PromptSelections
        {
            get
            {
                return this.mPromptSelectionResult;
            }
            set
            {
                this.mPromptSelectionResult = value;
            }
        }

        #region ButtonClick

        /// <summary>
        /// Handler for "Show/Hide Filters"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showfilterLBL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.splitContainer2.Panel2Collapsed = !this.splitContainer2.Panel2Collapsed;
            // toggle link text, depending on whether the filter panel is shown
            if (showfilterLBL.Text.Equals(PELMELIO.Properties.Resources.STR_PELMELIO_SHOW_FILTERS))
            {
                showfilterLBL.Text = PELMELIO.Properties.Resources.STR_PELMELIO_HIDE_FILTERS;
                textBox1.Text = GeneratePromptsSummaryResult();
            }
            else
            {
                showfilterLBL.Text = PELMELIO.Properties.Resources.STR_PELMELIO_SHOW_FILTERS;
            }
        }

        /// <summary>
        /// Any failure while reading the rows, such as a missing required value or a value the
        /// server does not know, is traced through the connector, shown to the user, and leaves the
        /// dialog open. When the result is empty, DialogResult stays None so the modal form does
        /// not close; only a non-empty result sets OK and closes it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                mPromptSelectionResult = GeneratePromptSelectionResult();
            }
            catch (Exception ex)
            {
                ISVConnector connector = new SVConnectorClass();
                connector.Trace(ex.Message, Oracle.SmartView.Interop.SVRC.TraceLevel.TRACE_ERROR);
                CommonUtils.MessageBoxCultured.Show(ex.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (mPromptSelectionResult != null && mPromptSelectionResult.Count > 0)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton, so Esc leads here as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private PromptTbl promptTbl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.LinkLabel showfilterLBL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Disposes designer components only when called from Dispose; the base form then releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The summary panel (splitContainer2.Panel2) starts collapsed, which matches the link's
        /// first text of "show filters" set in UpdateUI; showfilterLBL_LinkClicked toggles both
        /// together. The prompt table fills Panel1, and the buttons and link sit in the lower
        /// split. btnOK is the AcceptButton, so Enter runs btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptDialog));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.promptTbl1 = new PromptTbl();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.showfilterLBL = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.promptTbl1);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.textBox1);
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.TabStop = false;
            // 
            // promptTbl1
            // 
            resources.ApplyResources(this.promptTbl1, "promptTbl1");
            this.promptTbl1.BackColor = System.Drawing.SystemColors.Window;
            this.promptTbl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.promptTbl1.Name = "promptTbl1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.showfilterLBL);
            this.splitContainer1.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // showfilterLBL
            // 
            resources.ApplyResources(this.showfilterLBL, "showfilterLBL");
            this.showfilterLBL.Name = "showfilterLBL";
            this.showfilterLBL.TabStop = true;
            this.showfilterLBL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showfilterLBL_LinkClicked);
            // 
            // PromptDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AccessibleName = PELMELIO.Properties.Resources.STR_JBPS_DLG_PROMPT;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromptDialog";
            this.ShowIcon = false;
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
