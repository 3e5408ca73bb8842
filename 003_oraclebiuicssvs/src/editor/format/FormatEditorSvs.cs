/*
 * Forwards every format-editor operation through BIController.GetInstance().Invoke. Each call
 * passes the same fixed target name string, the method's own name, the five context strings held
 * by the instance, and then that method's arguments. The returned object is cast to the declared
 * return type. The instance keeps no other state, so each call is independent, and any required
 * order, such as saving before shutdown, is up to whatever Invoke reaches. Renaming a method or
 * reordering its parameters has no effect unless the matching string and argument order in the
 * Invoke call change too.
 */
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;

using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata;

namespace oracle.bi.ui.cs.svs.editor.format
{
    public class FormatEditorSvs : EditorSvs
    {
        #region Class Constants

        #endregion

        #region Class Data Members

        /// <summary>
        /// These five fields are the context prefix of every Invoke call, always in the order
        /// version, connId, pageId, parentClsName, accMethodName. Being private, they are assigned
        /// only by the constructors.
        /// </summary>
        private string version;
        private string connId;
        private string pageId;
        private string parentClsName;
        private string accMethodName;

        #endregion

        #region Class Methods

        #region Constructors

        /// <summary>
        /// Leaves all five context fields null, so every later call forwards five nulls ahead of
        /// its own arguments.
        /// </summary>
        public FormatEditorSvs()
            : base()
        {
        }

        /// <summary>
        /// Stores the values unchecked, so null or empty strings are forwarded unchanged on every
        /// call.
        /// </summary>
        public FormatEditorSvs( string version,  string connId,  string pageId,  string parentClsName,  string accMethodName)
            : base()
        {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }

        #endregion

        #region Public Methods

        public List<string> isValidForSave()
        {
            // A null result stays null. A result of any other runtime type throws
            // InvalidCastException at this cast.
            return (List<string>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "isValidForSave", version, connId, pageId, parentClsName, accMethodName);
        }
        public bool addColumnConditionalFormat( string ccName,  double? value1,  double? value2,  string lowColor,  string medColor,  string highColor)
        {
            // The argument array has eleven entries: the five context values, then ccName, value1,
            // value2 and the three colors. For example, ("c", 10.0, null, "r", "y", "g") sends
            // value2 as null, because the nullable doubles are boxed as-is. Unboxing to bool
            // throws NullReferenceException if Invoke returns null.
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "addColumnConditionalFormat", version, connId, pageId, parentClsName, accMethodName, ccName, value1, value2, lowColor, medColor, highColor);
        }
        public bool changeColumnConditionalFormat( string ccName,  double? value1,  double? value2,  string lowColor,  string medColor,  string highColor)
        {
            // Same eleven-entry layout as the add call, with only the method name string
            // different, so parameter changes must be mirrored in both.
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "changeColumnConditionalFormat", version, connId, pageId, parentClsName, accMethodName, ccName, value1, value2, lowColor, medColor, highColor);
        }
        public bool removeColumnConditionalFormat( string ccName,  bool changeVisTypeIfNeeded)
        {
            // changeVisTypeIfNeeded goes last, boxed, after ccName.
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "removeColumnConditionalFormat", version, connId, pageId, parentClsName, accMethodName, ccName, changeVisTypeIfNeeded);
        }
        public List<FormatEditorModel__FormatModel> getColumnConditionalFormatModel()
        {
            // The list is returned as Invoke produced it, with no copy or filtering here.
            return (List<FormatEditorModel__FormatModel>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getColumnConditionalFormatModel", version, connId, pageId, parentClsName, accMethodName);
        }
        public List<IColumn> getConditionalFormattableColumns( bool restrictByAttributeRefKeyMinToMax)
        {
            // The flag is the sixth argument, right after the context values.
            return (List<IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getConditionalFormattableColumns", version, connId, pageId, parentClsName, accMethodName, restrictByAttributeRefKeyMinToMax);
        }
        public MiscFormatProp__Visibility? getVisibility( DisplayFormat colFmt)
        {
            // Casting to a nullable enum turns a null result into null instead of throwing, unlike
            // the bool-returning calls.
            return (MiscFormatProp__Visibility?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getVisibility", version, connId, pageId, parentClsName, accMethodName, colFmt);
        }
        public void setVisibility( DisplayFormat colFmt,  MiscFormatProp__Visibility? visibility)
        {
            // A null visibility is forwarded as null. Because the method is void, any result from
            // Invoke is discarded.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "setVisibility", version, connId, pageId, parentClsName, accMethodName, colFmt, visibility);
        }
        public List<MiscFormatProp__Interaction> getInteractionTypes()
        {
            // The result is cast directly to the list type, so any other runtime type throws
            // InvalidCastException.
            return (List<MiscFormatProp__Interaction>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getInteractionTypes", version, connId, pageId, parentClsName, accMethodName);
        }
        public MiscFormatProp__Interaction? getInteraction( DisplayFormat colFmt)
        {
            // Like getVisibility, a null result becomes null here.
            return (MiscFormatProp__Interaction?)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getInteraction", version, connId, pageId, parentClsName, accMethodName, colFmt);
        }
        public void setInteraction( DisplayFormat colFmt,  MiscFormatProp__Interaction? interaction)
        {
            // Mirrors setVisibility. Only the method name string and the value's type differ.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "setInteraction", version, connId, pageId, parentClsName, accMethodName, colFmt, interaction);
        }
        public bool addADFContextualEventActionLink( DisplayFormat colFmt,  string title,  string url)
        {
            // Arguments follow the context in the order colFmt, title, url. Swapping title and url
            // would compile but send them in the wrong slots.
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "addADFContextualEventActionLink", version, connId, pageId, parentClsName, accMethodName, colFmt, title, url);
        }
        public bool isSaved()
        {
            // Reads the flag that setSaved writes through the same context values.
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "isSaved", version, connId, pageId, parentClsName, accMethodName);
        }
        public void setSaved( bool flag)
        {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "setSaved", version, connId, pageId, parentClsName, accMethodName, flag);
        }
        public object getEditingState()
        {
            // Returned uncast, so callers receive whatever object Invoke yields. This is the value
            // restoreEditingState expects to get back.
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getEditingState", version, connId, pageId, parentClsName, accMethodName);
        }
        public void restoreEditingState( object serializedState)
        {
            // The state object is passed through untouched as the sixth argument.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "restoreEditingState", version, connId, pageId, parentClsName, accMethodName, serializedState);
        }
        public bool shutdown()
        {
            // A null result throws on the bool unbox, as with every bool-returning method here.
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
        }
        public void disable( string reason)
        {
            // The reason string is forwarded as given, null included.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "disable", version, connId, pageId, parentClsName, accMethodName, reason);
        }
        public bool supportsAsyncExec()
        {
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
        }
        public bool isAvailable()
        {
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
        }
        public string getServiceName()
        {
            // A null result stays null after the string cast.
            return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
        }
        public object getFlattenedConfigProperty( string key)
        {
            // Both config getters differ only in the method name string. The key and the uncast
            // result pass through unchanged.
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, key);
        }
        public object getConfigProperty( string key)
        {
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.format.FormatEditorSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, key);
        }

        #endregion

        #endregion
    }
}
