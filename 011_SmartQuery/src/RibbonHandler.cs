/*
 * Supplies the add-in's ribbon tab to the SmartView ribbon interop. GetRibbonDescriptor declares
 * one tab with five groups and their items. The host then calls back with each item id to ask for
 * visibility, enabled and checked state, labels, tips, images and menu contents, and calls OnClick
 * when an item is used. Clicks are forwarded to Extension.Processor and its CurrentQuery, and
 * changes that alter the grid end with a TriggerRefreshOperation call. One lazily created instance
 * holds the visible and ad hoc flags and the cached alias table names; the static Activate,
 * HideRibbon and RefreshState methods change that state and call InvalidateControls so the host
 * asks for fresh values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using Oracle.SmartView.Interop.SVRC;
using stdole;

namespace SmartQuery
{
    /// <summary>
    /// Exposed to COM so the host can reach the overridden DefaultRibbonHandlerImpl callbacks.
    /// Every callback below is keyed only by the short id strings declared in the constants, so
    /// those ids must stay distinct across groups, items and menu items.
    /// </summary>
    [ComVisible(true)]
    public class RibbonHandler : DefaultRibbonHandlerImpl
    {
        /// <summary>
        /// Parameterless callback type, used to defer tab activation until the host next asks
        /// whether the tab is visible; see IsVisible and Activate.
        /// </summary>
        delegate void PostponedOperation();

        /// <summary>
        /// The tab id is the one IsVisible answers from _fVisible. Groups G1 to G3 show outside ad
        /// hoc mode, and the ad hoc and data groups (G4, G5) show only inside it.
        /// </summary>
        private const string ID_TAB_1 = "T1";
        private const string ID_GROUP_1 = "G1";
        private const string ID_GROUP_2 = "G2";
        private const string ID_GROUP_3 = "G3";
        private const string ID_GROUP_ADHOC = "G4";
        private const string ID_GROUP_DATA = "G5";

        /// <summary>
        /// Button ids are used in three places: the descriptor, every state callback, and the
        /// arrays passed to InvalidateControls. Renaming one means updating all three.
        /// </summary>
        private const string ID_BTN_AUTO_REFRESH_ON = "B1";
        private const string ID_BTN_MANUAL_REFRESH = "B2";
        private const string ID_BTN_COPY_QUERY = "B3";
        private const string ID_BTN_START_ADHOC = "B4";
        private const string ID_BTN_PASTE_QUERY = "B5";
        private const string ID_BTN_EXPORT = "B6";
        private const string ID_BTN_IMPORT = "B7";
        private const string ID_BTN_SHOW_SIDEPANEL = "B8";
        private const string ID_BTN_ADHOC_PIVOT = "B9";
        private const string ID_BTN_ADHOC_ZOOMIN = "B10";
        private const string ID_BTN_ADHOC_ZOOMOUT = "B11";
        private const string ID_BTN_ADHOC_KEEP_ONLY = "B12";
        private const string ID_BTN_ADHOC_REMOVE_ONLY = "B13";
        private const string ID_BTN_ADHOC_MEMBER_SEL = "B14";

        private const string ID_BTN_DATA_POV = "B15";
        private const string ID_BTN_DATA_SUBMIT = "B16";
        private const string ID_BTN_DATA_REFRESH = "B17";

        private const string ID_MENU_ALIAS_TABLE = "M1";
        private const string ID_LABEL_ALIAS_TABLE = "L1";
        /// <summary>
        /// ID_ALIAS_TABLE_MORE names the dynamic submenu and is also a prefix. Each submenu entry
        /// gets this string followed by its index in _saAliasTables, for example ALSTBLMORE2 for
        /// the third name, and OnClick parses that index back.
        /// </summary>
        private const string ID_ALIAS_TABLE_NONE = "ALSTBLNONE";
        private const string ID_ALIAS_TABLE_MORE = "ALSTBLMORE";

        /// <summary>
        /// Checkbox ids that map one to one onto display options of CurrentQuery. Clicking one sets
        /// the option and then requests a refresh.
        /// </summary>
        private const string ID_CHECKBOX_INDENTATION = "CBIND";
        private const string ID_CHECKBOX_UNIQ_NAMES = "CBUNIQ";
        private const string ID_CHECKBOX_SPPRESS_ROWS_NO_DATA = "SUPPRNODATA";

        /// <summary>
        /// _fVisible drives the tab's visibility, and _fIsAdhoc chooses which set of groups is
        /// shown. Both start false, and they change only through the static Activate and HideRibbon
        /// methods.
        /// </summary>
        private bool _fVisible;
        private bool _fIsAdhoc;
        /// <summary>
        /// Alias table names cached for the current connection. The list is filled the first time
        /// the submenu is opened and cleared by RefreshState once the processor is not editable.
        /// Its order must not change while a menu is open, because menu ids carry indexes into it.
        /// </summary>
        private StringCollection _saAliasTables;

        /// <summary>
        /// _instance is created by Instance; when it does not exist, Activate and HideRibbon fall
        /// back to SmartQueryMenu. _activateTab holds a pending ActivateTab call that Activate
        /// leaves for IsVisible.
        /// </summary>
        private static RibbonHandler _instance;
        private static PostponedOperation _activateTab;

        public RibbonHandler()
        {
            _saAliasTables = new StringCollection();
            _fVisible = _fIsAdhoc = false;
            // _activateTab is static, so constructing a handler also drops any pending tab
            // activation.
            _activateTab = null;
        }

        /// <summary>
        /// Builds the fixed layout the host reads: five groups on a single tab, plus every item,
        /// each placed by its groupID. Separators get literal ids that are not in the constants, so
        /// the callbacks treat them as unknown ids: GetLabel returns an empty string and IsEnabled
        /// returns true.
        /// </summary>
        public override void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items)
        {
            RibbonGroup g1 = new RibbonGroup();
            g1.groupID = ID_GROUP_1;
            g1.tabID = ID_TAB_1;
            RibbonGroup g2 = new RibbonGroup();
            g2.groupID = ID_GROUP_2;
            g2.tabID = ID_TAB_1;
            RibbonGroup g3 = new RibbonGroup();
            g3.groupID = ID_GROUP_3;
            g3.tabID = ID_TAB_1;
            RibbonGroup g4 = new RibbonGroup();
            g4.groupID = ID_GROUP_ADHOC;
            g4.tabID = ID_TAB_1;
            RibbonGroup g5 = new RibbonGroup();
            g5.groupID = ID_GROUP_DATA;
            g5.tabID = ID_TAB_1;

            // Toggle button whose pressed state comes from IsSet and means that manual refresh is
            // on.
            RibbonItem b1 = new RibbonItem();
            b1.groupID = ID_GROUP_3;
            b1.ID = ID_BTN_AUTO_REFRESH_ON;
            b1.type = RIBBON_ITEM_TYPE.ITEM_TYPE_TOGGLE_BUTTON;

            RibbonItem b2 = new RibbonItem();
            b2.groupID = ID_GROUP_3;
            b2.ID = ID_BTN_MANUAL_REFRESH;
            b2.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem b3 = new RibbonItem();
            b3.groupID = ID_GROUP_2;
            b3.ID = ID_BTN_COPY_QUERY;
            b3.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem b2_5 = new RibbonItem();
            b2_5.groupID = ID_GROUP_2;
            b2_5.ID = ID_BTN_PASTE_QUERY;
            b2_5.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem b4 = new RibbonItem();
            b4.groupID = ID_GROUP_2;
            b4.ID = ID_BTN_EXPORT;
            b4.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem b5 = new RibbonItem();
            b5.groupID = ID_GROUP_2;
            b5.ID = ID_BTN_IMPORT;
            b5.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem sep1 = new RibbonItem();
            sep1.groupID = ID_GROUP_2;
            sep1.ID = "SEP1";
            sep1.type = RIBBON_ITEM_TYPE.ITEM_TYPE_SEPARATOR;

            RibbonItem b7 = new RibbonItem();
            b7.groupID = ID_GROUP_1;
            b7.ID = ID_BTN_START_ADHOC;
            b7.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem sep2 = new RibbonItem();
            sep2.groupID = ID_GROUP_3;
            sep2.ID = "SEP2";
            sep2.type = RIBBON_ITEM_TYPE.ITEM_TYPE_SEPARATOR;

            // Menu button; its fixed entries come from GetMenuButton and its dynamic submenu from
            // GetSubContent.
            RibbonItem mB3 = new RibbonItem();
            mB3.groupID = ID_GROUP_3;
            mB3.ID = ID_MENU_ALIAS_TABLE;
            mB3.type = RIBBON_ITEM_TYPE.ITEM_TYPE_MENU_BUTTON;

            // Label that shows the current alias table through AliasTableName. It is invalidated
            // whenever an alias table is chosen, so the host asks for the text again.
            RibbonItem lbl = new RibbonItem();
            lbl.groupID = ID_GROUP_3;
            lbl.ID = ID_LABEL_ALIAS_TABLE;
            lbl.type = RIBBON_ITEM_TYPE.ITEM_TYPE_LABEL;

            RibbonItem chkB1 = new RibbonItem();
            chkB1.groupID = ID_GROUP_3;
            chkB1.ID = ID_CHECKBOX_INDENTATION;
            chkB1.type = RIBBON_ITEM_TYPE.ITEM_TYPE_CHECKBOX;

            RibbonItem chkB2 = new RibbonItem();
            chkB2.groupID = ID_GROUP_3;
            chkB2.ID = ID_CHECKBOX_UNIQ_NAMES;
            chkB2.type = RIBBON_ITEM_TYPE.ITEM_TYPE_CHECKBOX;

            RibbonItem chkB3 = new RibbonItem();
            chkB3.groupID = ID_GROUP_3;
            chkB3.ID = ID_CHECKBOX_SPPRESS_ROWS_NO_DATA;
            chkB3.type = RIBBON_ITEM_TYPE.ITEM_TYPE_CHECKBOX;

            RibbonItem b9 = new RibbonItem();
            b9.groupID = ID_GROUP_2;
            b9.ID = ID_BTN_SHOW_SIDEPANEL;
            b9.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem sep_17 = new RibbonItem();
            sep_17.groupID = ID_GROUP_3;
            sep_17.ID = "SEP17";
            sep_17.type = RIBBON_ITEM_TYPE.ITEM_TYPE_SEPARATOR;

            RibbonItem sep_18 = new RibbonItem();
            sep_18.groupID = ID_GROUP_2;
            sep_18.ID = "SEP18";
            sep_18.type = RIBBON_ITEM_TYPE.ITEM_TYPE_SEPARATOR;

            // The ad hoc items belong to group G4, which IsVisible shows only while _fIsAdhoc is
            // true.
            RibbonItem is1 = new RibbonItem();
            is1.groupID = ID_GROUP_ADHOC;
            is1.ID = ID_BTN_ADHOC_PIVOT;
            is1.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem is2 = new RibbonItem();
            is2.groupID = ID_GROUP_ADHOC;
            is2.ID = ID_BTN_ADHOC_ZOOMIN;
            is2.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem is3 = new RibbonItem();
            is3.groupID = ID_GROUP_ADHOC;
            is3.ID = ID_BTN_ADHOC_ZOOMOUT;
            is3.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem is4 = new RibbonItem();
            is4.groupID = ID_GROUP_ADHOC;
            is4.ID = ID_BTN_ADHOC_KEEP_ONLY;
            is4.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;
            
            RibbonItem is5 = new RibbonItem();
            is5.groupID = ID_GROUP_ADHOC;
            is5.ID = ID_BTN_ADHOC_REMOVE_ONLY;
            is5.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem is6 = new RibbonItem();
            is6.groupID = ID_GROUP_ADHOC;
            is6.ID = ID_BTN_ADHOC_MEMBER_SEL;
            is6.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            // Data group items for POV, refresh and submit, separated by two separators; the group
            // shows only in ad hoc mode.
            RibbonItem is7 = new RibbonItem();
            is7.groupID = ID_GROUP_DATA;
            is7.ID = ID_BTN_DATA_POV;
            is7.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem sep_20 = new RibbonItem();
            sep_20.groupID = ID_GROUP_DATA;
            sep_20.ID = "SEP20";
            sep_20.type = RIBBON_ITEM_TYPE.ITEM_TYPE_SEPARATOR;

            RibbonItem is8 = new RibbonItem();
            is8.groupID = ID_GROUP_DATA;
            is8.ID = ID_BTN_DATA_REFRESH;
            is8.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            RibbonItem sep_21 = new RibbonItem();
            sep_21.groupID = ID_GROUP_DATA;
            sep_21.ID = "SEP21";
            sep_21.type = RIBBON_ITEM_TYPE.ITEM_TYPE_SEPARATOR;

            RibbonItem is9 = new RibbonItem();
            is9.groupID = ID_GROUP_DATA;
            is9.ID = ID_BTN_DATA_SUBMIT;
            is9.type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON;

            // The array is laid out group by group, and the variable names do not follow it. b7
            // (start ad hoc) comes first, then G2 with the side panel, copy, paste, save and open,
            // then G3 with the refresh buttons, alias menu and checkboxes, then the ad hoc and
            // data groups.
            items = new RibbonItem[] {  b7,
                                        b9,
                                        sep_18,
                                        b3,
                                        b2_5,
                                        sep1,
                                        b4,
                                        b5,
                                        b2,
                                        b1,
                                        sep2,
                                        mB3,
                                        lbl,
                                        sep_17,
                                        chkB1,
                                        chkB2,
                                        chkB3,
                                        is1,
                                        is2,
                                        is3,
                                        is4,
                                        is5,
                                        is6,
                                        is7,
                                        sep_20,
                                        is8,
                                        sep_21,
                                        is9 };
            groups = new RibbonGroup[] { g1, g2, g3, g4, g5 };
        }

        /// <summary>
        /// Dispatches a click by item id; fIsSet carries the new state of a toggle button or
        /// checkbox. Each case either acts at once or sets retTriggerRefreshOperation, and a single
        /// TriggerRefreshOperation(true, fRefreshCurrent) follows the switch. Example: with auto
        /// refresh on, ticking Indentation sets the option and calls TriggerRefreshOperation(true,
        /// true). With manual refresh on, the same click calls TriggerRefreshOperation(true,
        /// false).
        /// </summary>
        public override void OnClick(string id, bool fIsSet)
        {
            // Read before the switch. Display-option changes refresh the current query only when
            // auto refresh is on (ManualRefresh false). The data refresh button overrides this
            // below. A sheet without a query yet (Open, Paste) counts as auto refresh.
            bool fRefreshCurrent = Extension.Processor.CurrentQuery == null || !Extension.Processor.CurrentQuery.ManualRefresh;
            // Set by the cases that change query options or the grid. The ad hoc operations pass
            // on the processor's own boolean result, so when that result is false no refresh
            // follows.
            bool retTriggerRefreshOperation = false;

            switch (id)
            {
                // A new SVConnOffice COM object is created for each click. Paste and Copy are
                // reached only through ISVConnOffice4, so when the cast yields null the click does
                // nothing.
                case ID_BTN_PASTE_QUERY:
                    SVConnOffice svConnOfficePaste = new SVConnOfficeClass();
                    ISVConnOffice4 svConnOffice4Paste = svConnOfficePaste as ISVConnOffice4;
                    if (svConnOffice4Paste != null)
                        svConnOffice4Paste.Paste();
                    break;

                // Same pattern as paste: a fresh COM object per click, and nothing happens if
                // ISVConnOffice4 is not supported.
                case ID_BTN_COPY_QUERY:
                    SVConnOffice svConnOfficeCopy = new SVConnOfficeClass();
                    ISVConnOffice4 svConnOffice4Copy = svConnOfficeCopy as ISVConnOffice4;
                    if (svConnOffice4Copy != null)
                        svConnOffice4Copy.Copy();
                    break;

                case ID_BTN_EXPORT:
                    // Exports the current query. IsEnabled keeps this button disabled unless the
                    // processor is editable.
                    Extension.Processor.CurrentQuery.Export();
                    break;

                case ID_BTN_IMPORT:
                    // Import is static on Query and does not use the current query; IsEnabled
                    // leaves this button enabled in every state.
                    Query.Import();
                    break;

                case ID_BTN_START_ADHOC:
                    // Starts ad hoc analysis on a new sheet, seeded from the current query.
                    Extension.Processor.StartAdhocOnNewSheet(Extension.Processor.CurrentQuery);
                    break;

                case ID_BTN_MANUAL_REFRESH:
                    // Refreshes directly rather than through the flag. The second argument is
                    // fixed at true, the position that fRefreshCurrent fills below, so the
                    // ManualRefresh setting does not affect this button; the first argument is
                    // false, unlike the option-change refreshes.
                    Extension.Processor.TriggerRefreshOperation(false, true);
                    break;

                case ID_BTN_AUTO_REFRESH_ON:
                    {
                        // change to ManualRefresh, but logic is inverted
                        // IsSet has been toggled by SmartView
                        Extension.Processor.CurrentQuery.ManualRefresh = fIsSet;
                        // The new mode is saved to the model at once. The button is then
                        // invalidated so that IsSet and GetLabel report the new pressed state and
                        // the manual or auto label.
                        Extension.Processor.Model.Save();
                        Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_BTN_AUTO_REFRESH_ON });
                    }
                    break;

                case ID_ALIAS_TABLE_NONE:
                    // An empty string clears the alias table; AliasTableName then shows
                    // STR_NO_ALIAS on the label.
                    Extension.Processor.SetAliasTable(string.Empty);
                    Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_LABEL_ALIAS_TABLE });
                    break;

                case ID_CHECKBOX_INDENTATION:
                    // Each display checkbox writes its option straight to the current query and
                    // asks for a refresh after the switch.
                    Extension.Processor.CurrentQuery.Indentation = fIsSet;
                    retTriggerRefreshOperation = true;
                    break;

                case ID_CHECKBOX_UNIQ_NAMES:
                    Extension.Processor.CurrentQuery.MemberUniqueNames = fIsSet;
                    retTriggerRefreshOperation = true;
                    break;

                case ID_CHECKBOX_SPPRESS_ROWS_NO_DATA:
                    Extension.Processor.CurrentQuery.SuppressRowsWithNoData = fIsSet;
                    retTriggerRefreshOperation = true;
                    break;

                case ID_BTN_SHOW_SIDEPANEL:
                    Extension.Processor.SmartViewOffice.ShowPanelEx(true, Extension.MainPanelDescriptor);
                    break;

                case ID_BTN_ADHOC_KEEP_ONLY:
                    // Ad hoc operations act on the processor's current selection and decide for
                    // themselves whether a refresh is needed.
                    retTriggerRefreshOperation = Extension.Processor.KeepOnly();
                    break;

                case ID_BTN_ADHOC_REMOVE_ONLY:
                    retTriggerRefreshOperation = Extension.Processor.RemoveOnly();
                    break;
                
                case ID_BTN_ADHOC_ZOOMIN:
                    retTriggerRefreshOperation = Extension.Processor.ZoomIn();
                    break;

                case ID_BTN_ADHOC_ZOOMOUT:
                    retTriggerRefreshOperation = Extension.Processor.ZoomOut();
                    break;

                case ID_BTN_ADHOC_PIVOT:
                    retTriggerRefreshOperation = Extension.Processor.Pivot();
                    break;

                case ID_BTN_DATA_POV:
                    // Toggles the POV; the refresh depends on TogglePov's result, as with the ad
                    // hoc operations.
                    retTriggerRefreshOperation = Extension.Processor.TogglePov();
                    break;

                case ID_BTN_DATA_REFRESH:
                    // Forces fRefreshCurrent to true, so the data refresh button reloads the
                    // current query even when manual refresh is on.
                    fRefreshCurrent = true;
                    retTriggerRefreshOperation = true;
                    break;

                default:
                    // Submenu entries arrive as the prefix followed by an index. Replace strips
                    // the prefix and the rest is parsed, so ALSTBLMORE1 selects the second cached
                    // name. A bare prefix, a non-numeric suffix or an index outside the cache
                    // throws; the empty catch swallows it and the click does nothing.
                    if (id.StartsWith(ID_ALIAS_TABLE_MORE))
                    {
                        try
                        {
                            Extension.Processor.SetAliasTable(_saAliasTables[Int32.Parse(id.Replace(ID_ALIAS_TABLE_MORE, string.Empty))]);
                            // The label is invalidated only after SetAliasTable returns without
                            // throwing.
                            Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_LABEL_ALIAS_TABLE });
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
            }

            // Exactly one refresh runs per click, after the option or grid change has been
            // applied.
            if (retTriggerRefreshOperation)
                Extension.Processor.TriggerRefreshOperation(true, fRefreshCurrent);
        }

        /// <summary>
        /// The tab's visibility follows _fVisible. After Activate makes the tab visible it leaves
        /// ActivateTab in _activateTab; the invalidation then makes the host call this method
        /// again. That call queues the activation through BeginInvoke instead of running it inside
        /// this callback, and clears it so it runs only once.
        /// </summary>
        public override bool IsVisible(string id)
        {
            switch (id)
            {
                case ID_TAB_1:
                    if (_fVisible && _activateTab != null)
                    {
                        _activateTab.BeginInvoke(null, null);
                        _activateTab = null;
                    }
                    return _fVisible;

                // Groups G1 to G3 are hidden in ad hoc mode, and G4 and G5 are shown only in that
                // mode; Activate invalidates all five groups when the mode flips.
                case ID_GROUP_1:
                case ID_GROUP_2:
                case ID_GROUP_3:
                    return !_fIsAdhoc;

                case ID_GROUP_ADHOC:
                case ID_GROUP_DATA:
                    return _fIsAdhoc;
            }

            return base.IsVisible(id);
        }

        /// <summary>
        /// Checked states read CurrentQuery only while the processor is editable. Otherwise the
        /// toggle and checkboxes report unchecked, and the query is not read at all.
        /// </summary>
        public override bool IsSet(string id)
        {
            switch (id)
            {
                case ID_BTN_AUTO_REFRESH_ON:
                    return Extension.Processor.IsEditable && Extension.Processor.CurrentQuery.ManualRefresh;

                case ID_CHECKBOX_INDENTATION:
                    return Extension.Processor.IsEditable && Extension.Processor.CurrentQuery.Indentation;

                case ID_CHECKBOX_UNIQ_NAMES:
                    return Extension.Processor.IsEditable && Extension.Processor.CurrentQuery.MemberUniqueNames;

                case ID_CHECKBOX_SPPRESS_ROWS_NO_DATA:
                    return Extension.Processor.IsEditable && Extension.Processor.CurrentQuery.SuppressRowsWithNoData;
            }

            return base.IsSet(id);
        }

        /// <summary>
        /// These items are drawn small; every other id is left to the base implementation.
        /// </summary>
        public override bool IsLarge(string ID)
        {
            switch (ID)
            {
                case ID_BTN_ADHOC_PIVOT:
                case ID_BTN_ADHOC_ZOOMIN:
                case ID_BTN_ADHOC_ZOOMOUT:
                case ID_BTN_ADHOC_KEEP_ONLY:
                case ID_BTN_ADHOC_REMOVE_ONLY:
                case ID_BTN_ADHOC_MEMBER_SEL:
                case ID_BTN_EXPORT:
                case ID_BTN_IMPORT:
                case ID_MENU_ALIAS_TABLE:
                    return false;
            }

            return base.IsLarge(ID);
        }

        /// <summary>
        /// Unknown ids, including the separators, get an empty string rather than the base result.
        /// G3 and the data group share the STR_DATA label.
        /// </summary>
        public override string GetLabel(string id)
        {
            switch (id)
            {
                case ID_GROUP_1:
                    return Properties.Resources.STR_ADHOC;

                case ID_GROUP_2:
                    return Properties.Resources.STR_QUERY;

                case ID_GROUP_3:
                    return Properties.Resources.STR_DATA;

                case ID_GROUP_ADHOC:
                    return Properties.Resources.STR_ANALYSIS;

                case ID_GROUP_DATA:
                    return Properties.Resources.STR_DATA;

                case ID_TAB_1:
                    // The same literal that ActivateTab passes to ActivateRibbonTab, so the two
                    // must stay in step.
                    return "Smart Query";

                case ID_BTN_PASTE_QUERY:
                    return Properties.Resources.STR_PASTE;

                case ID_BTN_COPY_QUERY:
                    return Properties.Resources.STR_COPY;

                case ID_BTN_START_ADHOC:
                    return Properties.Resources.STR_ANALYZE;

                case ID_BTN_MANUAL_REFRESH:
                    return Properties.Resources.STR_REFRESH;

                case ID_BTN_AUTO_REFRESH_ON:
                    // The label follows the mode: the manual text only when editable with
                    // ManualRefresh set, and the auto text in every other case, including when
                    // nothing is editable.
                    if (Extension.Processor.IsEditable && Extension.Processor.CurrentQuery.ManualRefresh)
                    {
                        return Properties.Resources.STR_REFRESH_MANUAL;
                    }
                    return Properties.Resources.STR_REFRESH_AUTO;

                case ID_BTN_EXPORT:
                    return Properties.Resources.STR_SAVE; 

                case ID_BTN_IMPORT:
                    return Properties.Resources.STR_OPEN;

                case ID_BTN_ADHOC_PIVOT:
                    return Properties.Resources.STR_PIVOT;

                case ID_BTN_ADHOC_ZOOMIN:
                    return Properties.Resources.STR_ZOOM_IN;

                case ID_BTN_ADHOC_ZOOMOUT:
                    return Properties.Resources.STR_ZOOM_OUT;

                case ID_BTN_ADHOC_KEEP_ONLY:
                    return Properties.Resources.STR_KEEP_ONLY;

                case ID_BTN_ADHOC_REMOVE_ONLY:
                    return Properties.Resources.STR_REMOVE_ONLY;

                case ID_BTN_ADHOC_MEMBER_SEL:
                    return Properties.Resources.STR_MEMBER_SELECTION;

                case ID_BTN_DATA_POV:
                    return Properties.Resources.STR_POV2;

                case ID_BTN_DATA_SUBMIT:
                    return Properties.Resources.STR_SUBMIT;

                case ID_BTN_DATA_REFRESH:
                    return Properties.Resources.STR_REFRESH;

                case ID_LABEL_ALIAS_TABLE:
                    return AliasTableName;

                case ID_CHECKBOX_INDENTATION:
                    return Properties.Resources.STR_INDENT;

                case ID_CHECKBOX_UNIQ_NAMES:
                    return Properties.Resources.STR_SHOW_UNIQ_NAMES;

                case ID_CHECKBOX_SPPRESS_ROWS_NO_DATA:
                    return Properties.Resources.STR_SUPPRESS_ROWS_NO_DATA;

                case ID_BTN_SHOW_SIDEPANEL:
                    return Properties.Resources.STR_SHOW_SIDEPANEL;

                case ID_MENU_ALIAS_TABLE:
                    return Properties.Resources.STR_ALIAS_TABLE;

                case ID_ALIAS_TABLE_NONE:
                    return Properties.Resources.STR_NONE;

                case ID_ALIAS_TABLE_MORE:
                    return Properties.Resources.STR_MORE_ALIAS_TABLES;
            }

            return string.Empty;
        }


        /// <summary>
        /// Text for the alias table label. It is the query's alias table name when the processor is
        /// editable and the name is non-empty. Otherwise it is STR_NO_ALIAS, so "no alias table
        /// chosen" and "not editable" look the same.
        /// </summary>
        private string AliasTableName
        {
            get
            {
                if (Extension.Processor.IsEditable)
                {
                    if (string.IsNullOrEmpty(Extension.Processor.CurrentQuery.AliasTable))
                    {
                        return Properties.Resources.STR_NO_ALIAS;
                    }
                    return Extension.Processor.CurrentQuery.AliasTable;
                }
                return Properties.Resources.STR_NO_ALIAS;
            }
        }

        /// <summary>
        /// Tooltips for the main query controls; all other ids, including the ad hoc and data
        /// buttons, fall back to the base implementation.
        /// </summary>
        public override string GetSuperTip(string id)
        {
            switch (id)
            {
                case ID_BTN_START_ADHOC:
                    return Properties.Resources.STR_ANALYZE_TT;

                case ID_BTN_COPY_QUERY:
                    return Properties.Resources.STR_COPY_TT;

                case ID_BTN_PASTE_QUERY:
                    return Properties.Resources.STR_PASTE_TT;

                case ID_BTN_EXPORT:
                    return Properties.Resources.STR_SAVE_TT;

                case ID_BTN_IMPORT:
                    return Properties.Resources.STR_OPEN_TT;

                case ID_BTN_MANUAL_REFRESH:
                    return Properties.Resources.STR_REFRESH_TT;

                case ID_BTN_AUTO_REFRESH_ON:
                    return Properties.Resources.STR_AUTO_REFRESH_TT;

                case ID_MENU_ALIAS_TABLE:
                    return Properties.Resources.STR_ALIASTBL_TT;

                case ID_CHECKBOX_INDENTATION:
                    return Properties.Resources.STR_INDENT_TT;

                case ID_CHECKBOX_UNIQ_NAMES:
                    return Properties.Resources.STR_SHOW_UNIQ_NAMES_TT;

                case ID_CHECKBOX_SPPRESS_ROWS_NO_DATA:
                    return Properties.Resources.STR_SUPPRESS_ROWS_NO_DATA_TT;

                case ID_BTN_SHOW_SIDEPANEL:
                    return Properties.Resources.STR_SHOW_SIDEPANEL_TT;
            }

            return base.GetSuperTip(id);
        }

        /// <summary>
        /// Query-dependent controls are enabled only while the processor is editable. Auto refresh
        /// also needs IsAnalyticViewProvider to be false, and the side panel depends only on that
        /// flag. Every other id, including paste, import and the ad hoc and data buttons, is always
        /// enabled.
        /// </summary>
        public override bool IsEnabled(string id)
        {
            switch (id)
            {
                case ID_BTN_MANUAL_REFRESH:
                case ID_BTN_COPY_QUERY:
                case ID_BTN_EXPORT:
                case ID_BTN_START_ADHOC:
                case ID_MENU_ALIAS_TABLE:
                case ID_LABEL_ALIAS_TABLE:
                case ID_CHECKBOX_INDENTATION:
                case ID_CHECKBOX_UNIQ_NAMES:
                case ID_CHECKBOX_SPPRESS_ROWS_NO_DATA:
                    return Extension.Processor.IsEditable;

                case ID_BTN_AUTO_REFRESH_ON:
                    return Extension.Processor.IsEditable && !Extension.Processor.IsAnalyticViewProvider;

                case ID_BTN_SHOW_SIDEPANEL:
                    return !Extension.Processor.IsAnalyticViewProvider;
            }
            return true;
        }

        /// <summary>
        /// The alias table menu has a fixed None button and a dynamic submenu, ALSTBLMORE, whose
        /// entries the host asks for separately through GetSubContent. Other ids go to the base
        /// implementation.
        /// </summary>
        public override void GetMenuButton(string id, out RibbonElement mb, out RibbonMenuItem[] items)
        {
            if (ID_MENU_ALIAS_TABLE == id)
            {
                mb = new RibbonElement();
                mb.ID = ID_MENU_ALIAS_TABLE;
                mb.Label = Properties.Resources.STR_ALIAS_TABLE;

                RibbonMenuItem i1 = new RibbonMenuItem();
                i1.parentID = string.Empty;
                i1.ID = ID_ALIAS_TABLE_NONE;
                i1.Label = Properties.Resources.STR_NONE;
                i1.nMenuItemType = MenuItemType.MenuElement_Button;

                RibbonMenuItem i2 = new RibbonMenuItem();
                i2.parentID = string.Empty;
                i2.ID = ID_ALIAS_TABLE_MORE;
                i2.Label = Properties.Resources.STR_MORE_ALIAS_TABLES;
                // Declared as a dynamic submenu, so its contents are built on demand by
                // InitializeAliasTableNames rather than here.
                i2.nMenuItemType = MenuItemType.MenuItem_DynamicSubMenu;

                items = new RibbonMenuItem[] { i1, i2 };
                return;
            }

            base.GetMenuButton(id, out mb, out items);
        }

        /// <summary>
        /// Fills the cache only while it is empty, and only when the current query's connection
        /// reports it is connected. Any exception leaves the cache empty and produces an empty
        /// submenu, and the fetch is tried again the next time the submenu opens. Once filled, the
        /// names are reused until RefreshState clears them.
        /// </summary>
        void InitializeAliasTableNames(out RibbonMenuItem[] items)
        {
            if (_saAliasTables.Count == 0)
            {
                try
                {
                    ISVConnection2 svConn = Extension.Processor.CurrentQuery.Conn;
                    if (svConn.IsConnected())
                    {
                        _saAliasTables.AddRange(DataProviderEss.GetAliasTables(svConn));
                    }
                }
                catch (Exception)
                {
                }
            }

            List<RibbonMenuItem> rmis = new List<RibbonMenuItem>();

            // Each entry id is the prefix plus its position, which OnClick's default case parses
            // back into an index into the same list.
            for (int tncount = 0; tncount < _saAliasTables.Count; tncount++)
            {
                RibbonMenuItem i3 = new RibbonMenuItem();
                i3.parentID = string.Empty;
                i3.ID = ID_ALIAS_TABLE_MORE + tncount.ToString();
                i3.Label = _saAliasTables[tncount];
                i3.nMenuItemType = MenuItemType.MenuElement_Button;
                rmis.Add(i3);
            }

            // The host receives a plain array; when nothing was fetched it has zero length.
            items = new RibbonMenuItem[rmis.Count];
            rmis.CopyTo(items);
        }

        /// <summary>
        /// Only the alias submenu is dynamic; any other id is left to the base implementation.
        /// </summary>
        public override void GetSubContent(string id, out RibbonMenuItem[] items)
        {
            if (ID_ALIAS_TABLE_MORE == id)
            {
                InitializeAliasTableNames(out items);
                return;
            }

            base.GetSubContent(id, out items);
        }

        /// <summary>
        /// Creates the single handler on first access. IsInitialized reports whether that has
        /// happened without creating it, and the static methods below check _instance directly for
        /// the same reason.
        /// </summary>
        internal static ISVRibbonHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RibbonHandler();
                }

                return _instance;
            }
        }

        internal static bool IsInitialized()
        {
            return _instance != null;
        }

        /// <summary>
        /// Shows the tab and selects the query or ad hoc group set. A mode change invalidates all
        /// five groups so that IsVisible is asked again. If the tab was hidden, it is marked
        /// visible and activation is deferred through _activateTab until the host queries the tab.
        /// If it was already visible, it is activated at once. With no instance yet, only the
        /// fallback menu is updated.
        /// </summary>
        internal static void Activate(bool fAdhoc)
        {
            if (_instance != null)
            {
                if (_instance._fIsAdhoc != fAdhoc)
                {
                    _instance._fIsAdhoc = fAdhoc;
                    Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_GROUP_1, ID_GROUP_2, ID_GROUP_3, ID_GROUP_ADHOC, ID_GROUP_DATA });

                }
                if (!_instance._fVisible)
                {
                    _instance._fVisible = true;
                    _activateTab = ActivateTab;
                    Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_TAB_1 });
                }
                else
                {
                    ActivateTab();
                }
            }
            else
            {
                SmartQueryMenu.Instance.UpdateState();
            }
        }

        /// <summary>
        /// ActivateRibbonTab is reached through ISVConnOffice2, and the tab is addressed by its
        /// label text, the same text GetLabel returns for ID_TAB_1.
        /// </summary>
        internal static void ActivateTab()
        {
            ((ISVConnOffice2)Extension.Processor.SmartViewOffice).ActivateRibbonTab("Smart Query");
        }

        /// <summary>
        /// Hides the tab only when it is visible, so a repeat call sends no invalidation. With no
        /// instance, the fallback menu is hidden instead.
        /// </summary>
        internal static void HideRibbon()
        {
            if (_instance == null)
            {
                SmartQueryMenu.Instance.Hide();
            }
            else if (_instance._fVisible)
            {
                _instance._fVisible = false;
                Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_TAB_1 });
            }
        }

        /// <summary>
        /// Clears the cached alias names once the processor is not editable, so the next connection
        /// fetches its own list. Then it invalidates the query-dependent controls so the host asks
        /// for their enabled, checked and label states again. The ad hoc and data buttons are not
        /// part of this list.
        /// </summary>
        internal static void RefreshState()
        {
            if (_instance != null)
            {
                if (!Extension.Processor.IsEditable)
                {
                    // clear alias tables on disconnect
                    _instance._saAliasTables.Clear();
                }

                Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_BTN_AUTO_REFRESH_ON,
                                                                            ID_BTN_COPY_QUERY,
                                                                            ID_BTN_MANUAL_REFRESH,
                                                                            ID_BTN_PASTE_QUERY,
                                                                            ID_BTN_START_ADHOC,
                                                                            ID_BTN_EXPORT,
                                                                            ID_BTN_IMPORT,
                                                                            ID_MENU_ALIAS_TABLE,
                                                                            ID_LABEL_ALIAS_TABLE,
                                                                            ID_CHECKBOX_INDENTATION,
                                                                            ID_CHECKBOX_UNIQ_NAMES,
                                                                            ID_CHECKBOX_SPPRESS_ROWS_NO_DATA });
            }
        }

        /// <summary>
        /// Invalidates only the paste button, and does nothing before the handler exists.
        /// </summary>
        internal static void RefreshStateWithClipboard()
        {
            if (_instance != null)
            {
                Extension.Processor.SmartViewOffice.InvalidateControls(new string[] { ID_BTN_PASTE_QUERY });
            }
        }

        /// <summary>
        /// Loads the image through DrawingHelper into the field passed by ref, then converts it to
        /// the IPictureDisp the host expects. Each button passes its own field.
        /// </summary>
        public static IPictureDisp GetImage(ref Bitmap bmp, string filename)
        {
            DrawingHelper.GetBitmapFromFile(ref bmp, filename);
            return Native.ImageToPictureDisp(bmp);
        }

        /// <summary>
        /// Image names are manifest resource names; some carry a Resources segment and some do not.
        /// The refresh and data refresh buttons load the same file into separate fields, and so do
        /// auto refresh and submit.
        /// </summary>
        public override IPictureDisp GetImage(string id)
        {
            switch (id)
            {
                case ID_BTN_MANUAL_REFRESH:
                    return GetImage(ref _bmpRefresh, "SmartQuery.refresh_32.PNG");

                case ID_BTN_AUTO_REFRESH_ON:
                    return GetImage(ref _bmpAutoRefresh, "SmartQuery.submit_32.png");

                case ID_BTN_COPY_QUERY:
                    return GetImage(ref _bmpCopy, "SmartQuery.copy_data_32.png");

                case ID_BTN_PASTE_QUERY:
                    return GetImage(ref _bmpPaste, "SmartQuery.paste_data_32.png");

                case ID_BTN_START_ADHOC:
                    return GetImage(ref _bmpAdhoc, "SmartQuery.ad_hoc_32.png");

                case ID_BTN_EXPORT:
                    return GetImage(ref _bmpSave, "SmartQuery.save.png");

                case ID_BTN_IMPORT:
                    return GetImage(ref _bmpImport, "SmartQuery.import.png");

                case ID_MENU_ALIAS_TABLE:
                    return GetImage(ref _bmpAliasTable, "SmartQuery.alias_table.png");

                case ID_BTN_SHOW_SIDEPANEL:
                    return GetImage(ref _bmpSidePanel, "SmartQuery.query-designer.png");

                case ID_BTN_ADHOC_ZOOMIN:
                    return GetImage(ref _bmpZoomIn, "SmartQuery.Resources.zoom_in.png");

                case ID_BTN_ADHOC_ZOOMOUT:
                    return GetImage(ref _bmpZoomOut, "SmartQuery.Resources.zoom_out.png");

                case ID_BTN_ADHOC_KEEP_ONLY:
                    return GetImage(ref _bmpKeepOnly, "SmartQuery.Resources.keep_only.png");

                case ID_BTN_ADHOC_REMOVE_ONLY:
                    return GetImage(ref _bmpRemoveOnly, "SmartQuery.Resources.remove_only.png");

                case ID_BTN_ADHOC_MEMBER_SEL:
                    return GetImage(ref _bmpMemberSel, "SmartQuery.Resources.member_selection.png");

                case ID_BTN_ADHOC_PIVOT:
                    return GetImage(ref _bmpPivot, "SmartQuery.Resources.pivot to pov_16.png");

                case ID_BTN_DATA_POV:
                    return GetImage(ref _bmpPov, "SmartQuery.Resources.pov_32.png");

                case ID_BTN_DATA_REFRESH:
                    return GetImage(ref _bmpRefresh2, "SmartQuery.refresh_32.PNG");

                case ID_BTN_DATA_SUBMIT:
                    return GetImage(ref _bmpSubmit, "SmartQuery.submit_32.png");
            }

            return base.GetImage(id);
        }

        /// <summary>
        /// One bitmap field per button image, filled through GetImage and held by the instance.
        /// </summary>
        private Bitmap _bmpRefresh;
        private Bitmap _bmpAutoRefresh;
        private Bitmap _bmpCopy;
        private Bitmap _bmpPaste;
        private Bitmap _bmpAdhoc;
        private Bitmap _bmpSave;
        private Bitmap _bmpImport;
        private Bitmap _bmpAliasTable;
        private Bitmap _bmpSidePanel;

        private Bitmap _bmpZoomIn;
        private Bitmap _bmpZoomOut;
        private Bitmap _bmpKeepOnly;
        private Bitmap _bmpRemoveOnly;
        private Bitmap _bmpPivot;
        private Bitmap _bmpMemberSel;

        private Bitmap _bmpPov;
        private Bitmap _bmpRefresh2;
        private Bitmap _bmpSubmit;
    }
}
