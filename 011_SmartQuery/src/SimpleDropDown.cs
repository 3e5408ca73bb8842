/*
 * Shows one lazily created ComboBox over a host control so the user can pick an object from a
 * possibly long array, and raises SelectionMade with the chosen object. The combo box, host, item
 * array and feed cursor are static, so every instance shares one dropdown, and only the instance
 * that last called Show receives SelectionMade. Callers set Items first, which fills the combo
 * box, then call Show, which places it on the host and opens it after the current message. Long
 * lists are loaded in batches as owner drawing reaches the end of the loaded items. The combo box
 * is discarded when it closes or loses focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SVUtilities;

namespace SmartQuery {
    internal class SimpleDropDown {

        #region Private Members
        /// <summary>
        /// Lists shorter than this get a full autocomplete source; longer ones get no autocomplete
        /// and rely on batch loading instead.
        /// </summary>
        const int MAX_NUM_OF_ITEMS_IN_REGULAR_AUTOCOMPLETE = 100;
        const int MAX_DROPDOWN_SIZE_IN_ITEMS = 10;
        /// <summary>
        /// Number of items placed in the combo box when Items is set, before any on-demand loading.
        /// </summary>
        const int MAX_NUM_OF_ITEMS_TO_FEED = 11;
        private static SimpleDropDown _thisInstance;
        private static Control _host = null;
        private static ComboBox _cb = null;
        private static String _text;
        private AutoCompleteStringCollection _autocompleteSource = null;
        private static object [] _items;
        /// <summary>
        /// Feed cursor: after a non-empty Items assignment the combo box holds this value plus two
        /// items, so the next item to load is _items[_nLastOwnerDrawnItemIndex + 2].
        /// </summary>
        private static int _nLastOwnerDrawnItemIndex;
        private delegate void PostponedOperation();
        private delegate void PostponedOperationEx(ComboBox cb);
        #endregion

        #region Public Events
        public event EventHandler SelectionMade = null;
        #endregion

        #region Constructors
        public SimpleDropDown()
        {
            _autocompleteSource = new AutoCompleteStringCollection();
        }
        #endregion

        #region Public Properties and Methods
        public void Show(Control newHost, Rectangle rect, object selectedItem)
        {
            // The static handlers raise SelectionMade through this reference, so the most recent
            // caller of Show receives selections.
            _thisInstance = this;
            ShowDropdown(newHost, rect, selectedItem);
        }

        public object [] Items
        {
            set 
            {
                // This creates a new combo box if Hide discarded the previous one. Because a new
                // combo box starts empty, Items must be set again after each close before Show has
                // anything to display.
                GetComboBox();
                _cb.Items.Clear();
                _autocompleteSource.Clear();
                _items = value;
                if (_items.Length > 0)
                {
                    // For 500 items, indices 0 to 10 are added and the cursor becomes 9. For 5
                    // items, all 5 are added and the cursor becomes 3, which equals Length - 2, so
                    // no further loading happens.
                    int numtofeed = Math.Min(MAX_NUM_OF_ITEMS_TO_FEED, _items.Length);
                    // setup initial items for the dropdown
                    for (int i = 0; i < numtofeed; i++)
                    {
                        _cb.Items.Add(_items[i]);
                    }
                    _nLastOwnerDrawnItemIndex = numtofeed - 2;
                    if (_items.Length < MAX_NUM_OF_ITEMS_IN_REGULAR_AUTOCOMPLETE)
                    {
                        //No need for dynamic feeding take it from the auto complete list
                        foreach (object dd in value)
                        {
                            // Autocomplete uses CaptionSimple for MemberEssb entries, while the
                            // list and the Enter-key match use ToString.
                            if (dd is MemberEssb)
                                _autocompleteSource.Add(((MemberEssb)dd).CaptionSimple);
                            else
                                _autocompleteSource.Add(dd.ToString());
                        }
                        _cb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        _cb.AutoCompleteCustomSource = _autocompleteSource;
                    }
                    else
                    {
                        //Start dynamic feeding
                        _cb.AutoCompleteSource = AutoCompleteSource.None;
                        _cb.AutoCompleteCustomSource = null;
                    }
                }
                
            }
        }
        #endregion

        #region Private Methods
        private static void Initialise(Control newHost)
        {
            // Ensure we have a dropdown to use to host the ComboBox.
            // Using a different ComboBox for each host control is required for the
            // multi-Sheet scenario as the DrawItem events must be assigned to 
            // the host's UI thread.
            GetComboBox();
            // After both checks, _host equals newHost in every case, including becoming null when
            // newHost is null.
            if (newHost != _host && _host != null)
            {
                // Host control has changed so switch to the new host.
                _host = null;
            }

            if (_host == null && newHost != null)
            {
                _host = newHost;
            }
        }


        private static void ShowDropdown(Control newHost, Rectangle rect, object selectedItem)
        {
            Initialise(newHost);
            // An empty combo box is never shown, but theme colours are still applied to the host
            // below.
            if (_cb.Items.Count > 0)
            {
                _cb.SelectedItem = selectedItem;
                _host.Controls.Add(_cb);
                _cb.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
                _cb.IntegralHeight = false;
                _cb.MaxDropDownItems = MAX_DROPDOWN_SIZE_IN_ITEMS;
                _cb.Show();
                // Opening is posted through the host's message queue, so it runs after the current
                // message is handled, once the combo box is on the host and shown.
                _host.BeginInvoke(new PostponedOperationEx(SetDropped), new Object[] { _cb });                
            }
            OfficeThemeUtil.ApplyThemeColors(newHost);
        }

        /// <summary>
        /// Method to delay the druop-down until the control is focussed
        /// Work line to avoid issues with BeginInvoke
        /// </summary>
        public static void SetDropped(ComboBox cb) 
        {
            if (cb != null)
            {
                // The control gets focus before its list is opened.
                cb.Select();
                cb.DroppedDown = true;            
            }
        }

        private static void Hide()
        {
            if (_cb != null)
            {
                // Clearing the Enter-key text keeps it from matching an entry on a later commit.
                _text = String.Empty;
                //Text has been accepted, Ok, dropdown can close now.
                try
                {
                    _cb.Hide();
                    _host.Controls.Remove(_cb);
                    _host.Invalidate();
                }
                catch (Exception)
                {
                    
                }
                // Dropping the reference makes the next GetComboBox build a fresh, empty combo
                // box, so items and handlers never carry over between showings.
                _cb = null;
            }
        }

        private static ComboBox GetComboBox()
        {
            if (_cb == null)
            {
                _cb = new ComboBox();
                _cb.Visible = false;
                _cb.MaxLength = 256;
                _cb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;  
                _cb.Leave += _cb_Leave;
                // Leave and LostFocus both route to Hide, so any loss of focus closes and discards
                // the dropdown.
                _cb.LostFocus += _cb_Leave;
                _cb.DropDownClosed += _cb_DropDownClosed;
                _cb.PreviewKeyDown += _cb_PreviewKeyDown;
                _cb.SelectionChangeCommitted += _cb_SelectionChangeCommitted;
                _cb.DropDownStyle = ComboBoxStyle.DropDown;
                StartUpDynamicFeed();
            }
            return _cb;
        }

        

        private static void StartUpDynamicFeed()
        {
            // Owner drawing makes DrawItem fire, and DrawItem is what triggers loading the next
            // batch.
            _cb.DrawMode = DrawMode.OwnerDrawFixed;
            _cb.DrawItem += _cb_DrawItem;
        }

        /// <summary>
        /// Adds more items to dropdown
        /// </summary>
        private static void AddMoreItemsToDropdown()
        {
            if (_cb != null)
            { 
                try 
                {
                    _cb.BeginUpdate();
                    
                    // Each pass adds up to 22 items and stops once the cursor reaches Length - 2,
                    // when the last item is in. Starting from cursor 9 with 500 items, one pass
                    // adds items 11 to 32 and leaves the cursor at 31.
                    for (int i = 0; i < 22 && _nLastOwnerDrawnItemIndex < _items.Length - 2; i ++)
                    {
                        _nLastOwnerDrawnItemIndex++;
                        _cb.Items.Add(_items[_nLastOwnerDrawnItemIndex + 1]);
                    }
                    
                    _cb.EndUpdate();
                }
                catch (Exception)
                {
                }
            }
        }

        private static void CheckItemUpdates(long index)
        {
            //avoid recursion; a load is queued only while items remain to be added
            if (index > _nLastOwnerDrawnItemIndex && _nLastOwnerDrawnItemIndex < _items.Length - 2)
            {
                try 
                {
                    // The load is posted through the combo box's queue, so items are not added
                    // while DrawItem is still painting.
                    _cb.BeginInvoke((PostponedOperation)delegate () { AddMoreItemsToDropdown(); });
                }
                catch (Exception) { }
                }
        }

        #endregion

        #region Private Event Handlers
        
        private static void _cb_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Painting an item past the cursor signals that the user has reached the end of the
            // loaded items.
            CheckItemUpdates(e.Index);
           
            //Avoid 'emtpy' index crashes
            try 
            {  
                e.DrawBackground();
                if (!OfficeThemeUtil.IsOfficeThemeDark()) 
                { 
                    e.Graphics.DrawString(_cb.Items[e.Index].ToString(), e.Font, SystemBrushes.WindowText, e.Bounds, StringFormat.GenericDefault);
                } else 
                {
                    //If color is Dark, we have to use a brush with the fore color of the theme
                    SolidBrush brush = new System.Drawing.SolidBrush(OfficeThemeUtil.getForeColor());
                    e.Graphics.DrawString(_cb.Items[e.Index].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
                }
                    
                e.DrawFocusRectangle();
            }
            catch (Exception) 
            { }
        }

        private static void _cb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                try 
                {
                    // The typed text is captured on Enter, so a commit with no selected item can
                    // still be matched to an entry.
                    _text = _cb.Text;
                }
                catch (Exception) 
                { 
                    _text = null;
                }
            }
        }

        private static void _cb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // No selected item means the text was typed. The first entry whose trimmed
                // ToString equals the captured text, ignoring case under invariant rules, is
                // chosen. Nothing fires when no entry matches.
                if (_cb.SelectedItem == null)
                {
                    if (!String.IsNullOrEmpty(_text))
                    {
                        foreach (object dd in _items)
                        {
                            //Find Matching Member
                            if (_text.Equals(dd.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                FireSelectionCommitted(dd);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    FireSelectionCommitted(_cb.SelectedItem);
                }
            }
            catch (Exception) { }
        }

        private static void FireSelectionCommitted(object selection)
        {
            if (_thisInstance != null && _thisInstance.SelectionMade != null)
            {
                // The selected object is passed as the sender, not the dropdown.
                _thisInstance.SelectionMade(selection, new EventArgs());
            }
        }

        private static void _cb_DropDownClosed(object sender, EventArgs e)
        {
            Hide();
        }

        private static void _cb_Leave(object sender, EventArgs e)
        {
            Hide();
        }
        #endregion
    }
}
