/*
 * Defines metadata classes for column selectors, view containers, criteria, custom groups and
 * several dashboard views, each moving its state over an AMF stream through ReadExternal and
 * WriteExternal. Every WriteExternal writes the class's own fields first and then calls the base
 * class, and every ReadExternal reads them in the same order before calling the base, so a stream
 * carries the most-derived fields first and the root class's fields last. Plain bool fields use
 * the stream's raw boolean calls, while strings, nullable values, nested objects and lists go
 * through CSSerializer, which can carry null. Each static constructor registers aliases from
 * server-side class names to these client names; a nested server type written with '$' maps to a
 * client name joined with '__'.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.actions;
using oracle.bi.ui.cs.svs.metadata.dashboard;
using oracle.bi.ui.cs.svs.metadata.filter;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.metadata
{
    /// <summary>
    /// Column selector view: a go-button flag, an optional label position and the list of
    /// selectable columns, written ahead of the ViewDefn fields.
    /// </summary>
    public class ColumnSelectorViewDefn : ViewDefn, IExternalizable 
    {
        private bool goButton;
        private System.Nullable<ViewDefn__LabelPosition> labelPosition;
        private List<ColumnSelectorViewDefn__ColumnSelectorDefn> selectorList;

        public bool GoButton
        {
            get { return goButton; }
            set { this.goButton = value; }

        }

        public System.Nullable<ViewDefn__LabelPosition> LabelPosition
        {
            get { return labelPosition; }
            set { this.labelPosition = value; }

        }

        public List<ColumnSelectorViewDefn__ColumnSelectorDefn> SelectorList
        {
            get { return selectorList; }
            set { this.selectorList = value; }

        }


        /// <summary>
        /// Reads goButton, labelPosition and selectorList in exactly the order WriteExternal writes
        /// them; reordering either method alone shifts every later value onto the wrong field.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            goButton = input.ReadBoolean();
            // A null object from the stream casts to a null LabelPosition, while a boxed value of
            // any other type throws InvalidCastException.
            labelPosition = (System.Nullable<ViewDefn__LabelPosition>)CSSerializer.ReadObject(input);
            // ReadGenericObject is given the closed list type, so the list comes back typed for
            // ColumnSelectorViewDefn__ColumnSelectorDefn elements; a null list stays null.
            selectorList = (List<ColumnSelectorViewDefn__ColumnSelectorDefn>)CSSerializer.ReadGenericObject(input, typeof(List<ColumnSelectorViewDefn__ColumnSelectorDefn>));
            // The base read comes last because the ViewDefn fields follow this class's three
            // fields in the stream.
            base.ReadExternal(input);
        }

        /// <summary>
        /// Mirror of ReadExternal; goButton goes out as a raw boolean, so unlike labelPosition it
        /// can never be null.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(goButton);
            CSSerializer.WriteObject(output, labelPosition);
            CSSerializer.WriteObject(output, selectorList);
            base.WriteExternal(output);
        }

        /// <summary>
        /// The nested entry type's alias is registered here as well as in its own static
        /// constructor, so the alias already exists once this class is first used, even if
        /// ColumnSelectorDefn has not yet been touched when selectorList is read.
        /// </summary>
        static ColumnSelectorViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnSelectorViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.ColumnSelectorViewDefn");

            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnSelectorViewDefn$ColumnSelectorDefn",
                                          "oracle.bi.ui.cs.svs.metadata.ColumnSelectorViewDefn__ColumnSelectorDefn");
        
        }


        /// <summary>
        /// Leaves goButton false and every other field null until ReadExternal or the setters fill
        /// them.
        /// </summary>
        public ColumnSelectorViewDefn()
        {
        }

    }

    /// <summary>
    /// One entry of a column selector's list: the column's ID, its caption format and a prompt
    /// flag, written before the AbstractXMLizable fields.
    /// </summary>
    public class ColumnSelectorViewDefn__ColumnSelectorDefn : AbstractXMLizable, IExternalizable 
    {
        private string columnID;
        private CaptionDisplayFormat label;
        private bool prompt;

        public string ColumnID
        {
            get { return columnID; }
            set { this.columnID = value; }

        }

        public CaptionDisplayFormat Label
        {
            get { return label; }
            set { this.label = value; }

        }

        public bool Prompt
        {
            get { return prompt; }
            set { this.prompt = value; }

        }


        /// <summary>
        /// Stream order is columnID, label, then the raw prompt boolean, then the base fields;
        /// WriteExternal must keep the same sequence.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // A non-string object at this position throws InvalidCastException from the cast.
            columnID = (string)CSSerializer.ReadObject(input);
            label = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
            prompt = input.ReadBoolean();
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, columnID);
            CSSerializer.WriteObject(output, label);
            output.WriteBoolean(prompt);
            base.WriteExternal(output);
        }

        /// <summary>
        /// Same alias pair as the outer class registers, so whichever type is touched first makes
        /// the nested name resolvable.
        /// </summary>
        static ColumnSelectorViewDefn__ColumnSelectorDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnSelectorViewDefn$ColumnSelectorDefn",
                                          "oracle.bi.ui.cs.svs.metadata.ColumnSelectorViewDefn__ColumnSelectorDefn");
        
        }


        public ColumnSelectorViewDefn__ColumnSelectorDefn()
        {
        }

    }

    /// <summary>
    /// View that holds child views, with a divided flag, an optional layout and page properties;
    /// its four fields precede the ViewDefn fields in the stream.
    /// </summary>
    public class ViewContainerDefn : ViewDefn, IViewContainer, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable 
    {
        private List<IView> children;
        private bool divided;
        private System.Nullable<ViewContainerDefn__Layout> layout;
        private ViewContainerDefn__PageProps pageProps;

        public List<IView> Children
        {
            get { return children; }
            set { this.children = value; }

        }

        public bool Divided
        {
            get { return divided; }
            set { this.divided = value; }

        }

        public System.Nullable<ViewContainerDefn__Layout> Layout
        {
            get { return layout; }
            set { this.layout = value; }

        }

        public ViewContainerDefn__PageProps PageProps
        {
            get { return pageProps; }
            set { this.pageProps = value; }

        }


        /// <summary>
        /// Reads children, divided, layout and pageProps in that order, then the base fields; the
        /// same order appears in WriteExternal.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // Children are read as List<IView>, so an element may be any view type whose server
            // name has an alias registered.
            children = (List<IView>)CSSerializer.ReadGenericObject(input, typeof(List<IView>));
            divided = input.ReadBoolean();
            // A null object leaves layout without a value rather than a default enum member.
            layout = (System.Nullable<ViewContainerDefn__Layout>)CSSerializer.ReadObject(input);
            pageProps = (ViewContainerDefn__PageProps)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Children are written first, so a subclass such as CompoundViewDefn still places this
            // list ahead of the ViewDefn fields.
            CSSerializer.WriteObject(output, children);
            output.WriteBoolean(divided);
            CSSerializer.WriteObject(output, layout);
            CSSerializer.WriteObject(output, pageProps);
            base.WriteExternal(output);
        }

        static ViewContainerDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewContainerDefn",
                                          "oracle.bi.ui.cs.svs.metadata.ViewContainerDefn");

            // Maps the server name View to the client interface IView, the declared element type
            // of children.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.View",
                                          "oracle.bi.ui.cs.svs.metadata.IView");
        
        }


        public ViewContainerDefn()
        {
        }

    }

    /// <summary>
    /// Adds no fields: both overrides only delegate, so its stream layout is identical to
    /// ViewContainerDefn's, and the alias below is what makes server CompoundViewDefn objects
    /// arrive as this type instead of the base container.
    /// </summary>
    public class CompoundViewDefn : ViewContainerDefn, ICompoundView, IViewContainer, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable 
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        static CompoundViewDefn()
        {
            // Without this alias the server name would have no client type, even though the data
            // it carries matches the base container exactly.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.CompoundViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.CompoundViewDefn");
        
        }


        public CompoundViewDefn()
        {
        }

    }

    /// <summary>
    /// Query criteria: a filter, a subject area name and an optional within-hierarchy flag, written
    /// ahead of the AbstractXMLizable fields; CustomizedSQLCriteriaDefn reuses this layout
    /// unchanged.
    /// </summary>
    public class CriteriaDefn : AbstractXMLizable, ICriteria, IExternalizable 
    {
        private IFilter filter;
        private string subjectArea;
        /// <summary>
        /// Nullable, so three states travel over the stream: true, false, or null for unset.
        /// </summary>
        private System.Nullable<bool> withinHierarchy;

        public IFilter Filter
        {
            get { return filter; }
            set { this.filter = value; }

        }

        public string SubjectArea
        {
            get { return subjectArea; }
            set { this.subjectArea = value; }

        }

        public System.Nullable<bool> WithinHierarchy
        {
            get { return withinHierarchy; }
            set { this.withinHierarchy = value; }

        }


        /// <summary>
        /// Stream order is filter, subjectArea, withinHierarchy, then the base fields;
        /// WriteExternal keeps the same sequence.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // Any deserialized object implementing IFilter is accepted; one that does not throws
            // InvalidCastException.
            filter = (IFilter)CSSerializer.ReadObject(input);
            subjectArea = (string)CSSerializer.ReadObject(input);
            // A null object yields a null withinHierarchy, distinct from false.
            withinHierarchy = (System.Nullable<bool>)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, filter);
            CSSerializer.WriteObject(output, subjectArea);
            CSSerializer.WriteObject(output, withinHierarchy);
            base.WriteExternal(output);
        }

        static CriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.CriteriaDefn",
                                          "oracle.bi.ui.cs.svs.metadata.CriteriaDefn");
        
        }


        public CriteriaDefn()
        {
        }

    }

    /// <summary>
    /// Custom group definition tagged with client version 4; its WriteExternal sends its seven
    /// fields only to servers that support that version.
    /// </summary>
    [ClientVersion(new Double[]{4})]
    public class CustomGroupDef : AbstractXMLizable, IExternalizable 
    {
        private bool addToAllViews;
        private Caption caption;
        private string columnFormula;
        private string customGroupID;
        private DisplayFormat displayFormat;
        private SelectionStep selectionStep;
        private string subjectArea;

        public bool AddToAllViews
        {
            get { return addToAllViews; }
            set { this.addToAllViews = value; }

        }

        public Caption Caption
        {
            get { return caption; }
            set { this.caption = value; }

        }

        public string ColumnFormula
        {
            get { return columnFormula; }
            set { this.columnFormula = value; }

        }

        public string CustomGroupID
        {
            get { return customGroupID; }
            set { this.customGroupID = value; }

        }

        public DisplayFormat DisplayFormat
        {
            get { return displayFormat; }
            set { this.displayFormat = value; }

        }

        public SelectionStep SelectionStep
        {
            get { return selectionStep; }
            set { this.selectionStep = value; }

        }

        public string SubjectArea
        {
            get { return subjectArea; }
            set { this.subjectArea = value; }

        }


        // Always reads all seven fields in order, addToAllViews as a raw boolean and the rest
        // through CSSerializer, then the base fields; it has no version check of its own.
        public override void ReadExternal(AMFObjectInput input)
        {
            addToAllViews = input.ReadBoolean();
            caption = (Caption)CSSerializer.ReadObject(input);
            columnFormula = (string)CSSerializer.ReadObject(input);
            customGroupID = (string)CSSerializer.ReadObject(input);
            displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
            selectionStep = (SelectionStep)CSSerializer.ReadObject(input);
            subjectArea = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        // The version check picks between two stream layouts depending on the server the output
        // targets.
        public override void WriteExternal(AMFObjectOutput output)
        {
            // When the target server does not support version 4, none of the seven fields are
            // written and only the AbstractXMLizable fields go out, so that server sees the same
            // layout as a bare base object.
            if (!VersionUtil.isSupportedByServer(output.TargetVersion, 4))
            {
                base.WriteExternal(output);
                return;
            }

            // Full layout: addToAllViews, caption, columnFormula, customGroupID, displayFormat,
            // selectionStep, subjectArea, then the base fields, matching ReadExternal position by
            // position.
            output.WriteBoolean(addToAllViews);
            CSSerializer.WriteObject(output, caption);
            CSSerializer.WriteObject(output, columnFormula);
            CSSerializer.WriteObject(output, customGroupID);
            CSSerializer.WriteObject(output, displayFormat);
            CSSerializer.WriteObject(output, selectionStep);
            CSSerializer.WriteObject(output, subjectArea);
            base.WriteExternal(output);
        }
    
        static CustomGroupDef()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.CustomGroupDef",
                                          "oracle.bi.ui.cs.svs.metadata.CustomGroupDef");
        
        }


        // Leaves addToAllViews false and every other field null.
        public CustomGroupDef()
        {
        }

    }

    /// <summary>
    /// Adds no fields: both overrides only delegate to CriteriaDefn, so its stream layout is
    /// identical, and only the alias tells the two types apart on arrival.
    /// </summary>
    public class CustomizedSQLCriteriaDefn : CriteriaDefn, IExternalizable 
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        static CustomizedSQLCriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.CustomizedSQLCriteriaDefn",
                                          "oracle.bi.ui.cs.svs.metadata.CustomizedSQLCriteriaDefn");
        
        }


        public CustomizedSQLCriteriaDefn()
        {
        }

    }

}
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    /// <summary>
    /// Base for the dashboard view types here, adding one stale flag; because subclasses write
    /// their own fields before calling this class, stale sits between a subclass's fields and the
    /// ViewDefn fields.
    /// </summary>
    public class DashboardViewDefn : ViewDefn, IDashboardView, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable 
    {
        private bool stale;

        public bool Stale
        {
            get { return stale; }
            set { this.stale = value; }

        }


        /// <summary>
        /// Reads the raw stale boolean, then the ViewDefn fields, matching WriteExternal.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            stale = input.ReadBoolean();
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(stale);
            base.WriteExternal(output);
        }

        static DashboardViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardViewDefn");
        
        }


        public DashboardViewDefn()
        {
        }

    }

    /// <summary>
    /// Dashboard view that shows one action link with its caption. Worked order for a full write:
    /// actionLink, linkCaption, then stale from DashboardViewDefn, then the ViewDefn fields.
    /// </summary>
    public class DashboardActionLinkViewDefn : DashboardViewDefn, IExternalizable 
    {
        private DashboardActionLinkViewDefn__DashboardActionLink actionLink;
        private CaptionDisplayFormat linkCaption;

        public DashboardActionLinkViewDefn__DashboardActionLink ActionLink
        {
            get { return actionLink; }
            set { this.actionLink = value; }

        }

        public CaptionDisplayFormat LinkCaption
        {
            get { return linkCaption; }
            set { this.linkCaption = value; }

        }


        /// <summary>
        /// Reads actionLink then linkCaption, both through CSSerializer, so either can be null; the
        /// base then reads stale and onward.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            actionLink = (DashboardActionLinkViewDefn__DashboardActionLink)CSSerializer.ReadObject(input);
            linkCaption = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, actionLink);
            CSSerializer.WriteObject(output, linkCaption);
            base.WriteExternal(output);
        }

        /// <summary>
        /// This alias is also registered by DashboardActionLinkMenuViewDefn's static constructor,
        /// so it exists when either class is used first.
        /// </summary>
        static DashboardActionLinkViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardActionLinkViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardActionLinkViewDefn");
        
        }


        public DashboardActionLinkViewDefn()
        {
        }

    }

    /// <summary>
    /// Nested action-link data: a brief book flag, a condition path and an optional target, written
    /// ahead of the ActionLink fields.
    /// </summary>
    public class DashboardActionLinkViewDefn__DashboardActionLink : ActionLink, IExternalizable 
    {
        private bool briefBookLink;
        private string conditionPath;
        /// <summary>
        /// Nullable enum; a null target stays distinct from every enum member.
        /// </summary>
        private System.Nullable<DashboardActionLinkViewDefn__TargetAttrType> target;

        public bool BriefBookLink
        {
            get { return briefBookLink; }
            set { this.briefBookLink = value; }

        }

        public string ConditionPath
        {
            get { return conditionPath; }
            set { this.conditionPath = value; }

        }

        public System.Nullable<DashboardActionLinkViewDefn__TargetAttrType> Target
        {
            get { return target; }
            set { this.target = value; }

        }


        /// <summary>
        /// Stream order is the raw briefBookLink boolean, conditionPath, target, then the
        /// ActionLink fields; WriteExternal keeps the same sequence.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            briefBookLink = input.ReadBoolean();
            conditionPath = (string)CSSerializer.ReadObject(input);
            // A boxed value of a different enum type at this position throws InvalidCastException.
            target = (System.Nullable<DashboardActionLinkViewDefn__TargetAttrType>)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(briefBookLink);
            CSSerializer.WriteObject(output, conditionPath);
            CSSerializer.WriteObject(output, target);
            base.WriteExternal(output);
        }

        static DashboardActionLinkViewDefn__DashboardActionLink()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardActionLinkViewDefn$DashboardActionLink",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardActionLinkViewDefn__DashboardActionLink");
        
        }


        public DashboardActionLinkViewDefn__DashboardActionLink()
        {
        }

    }

    /// <summary>
    /// Dashboard menu of action links: a list of action-link views plus menu caption and text, all
    /// written through CSSerializer ahead of the DashboardViewDefn fields.
    /// </summary>
    public class DashboardActionLinkMenuViewDefn : DashboardViewDefn, IExternalizable 
    {
        private List<DashboardActionLinkViewDefn> actionLinkViews;
        private CaptionDisplayFormat menuCaption;
        private CaptionDisplayFormat menuText;

        public List<DashboardActionLinkViewDefn> ActionLinkViews
        {
            get { return actionLinkViews; }
            set { this.actionLinkViews = value; }

        }

        public CaptionDisplayFormat MenuCaption
        {
            get { return menuCaption; }
            set { this.menuCaption = value; }

        }

        public CaptionDisplayFormat MenuText
        {
            get { return menuText; }
            set { this.menuText = value; }

        }


        /// <summary>
        /// Order is actionLinkViews, menuCaption, menuText, then the base fields, matching
        /// WriteExternal.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // Read as a list of the concrete DashboardActionLinkViewDefn type, so every element
            // arrives with its own action link, caption and stale flag.
            actionLinkViews = (List<DashboardActionLinkViewDefn>)CSSerializer.ReadGenericObject(input, typeof(List<DashboardActionLinkViewDefn>));
            menuCaption = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
            menuText = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, actionLinkViews);
            CSSerializer.WriteObject(output, menuCaption);
            CSSerializer.WriteObject(output, menuText);
            base.WriteExternal(output);
        }

        static DashboardActionLinkMenuViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardActionLinkMenuViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardActionLinkMenuViewDefn");

            // Registers the element type's alias here too, so list elements resolve even if
            // DashboardActionLinkViewDefn's own static constructor has not yet run.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardActionLinkViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardActionLinkViewDefn");
        
        }


        public DashboardActionLinkMenuViewDefn()
        {
        }

    }

    /// <summary>
    /// Dashboard view that embeds the item at bipPath, with display mode, size and version options,
    /// written ahead of the DashboardViewDefn fields.
    /// </summary>
    public class DashboardBIPViewDefn : DashboardViewDefn, IExternalizable 
    {
        private string bipPath;
        private System.Nullable<DashboardViewDefn__Display> display;
        /// <summary>
        /// Height and width are carried as strings and never parsed here; whatever text arrives is
        /// passed back out unchanged.
        /// </summary>
        private string height;
        /// <summary>
        /// The two version options are nullable, so unset stays distinct from false.
        /// </summary>
        private System.Nullable<bool> showVersions;
        private System.Nullable<bool> viewLatestVersion;
        private string width;

        public string BipPath
        {
            get { return bipPath; }
            set { this.bipPath = value; }

        }

        public System.Nullable<DashboardViewDefn__Display> Display
        {
            get { return display; }
            set { this.display = value; }

        }

        public string Height
        {
            get { return height; }
            set { this.height = value; }

        }

        public System.Nullable<bool> ShowVersions
        {
            get { return showVersions; }
            set { this.showVersions = value; }

        }

        public System.Nullable<bool> ViewLatestVersion
        {
            get { return viewLatestVersion; }
            set { this.viewLatestVersion = value; }

        }

        public string Width
        {
            get { return width; }
            set { this.width = value; }

        }


        /// <summary>
        /// All six fields go through CSSerializer in the order bipPath, display, height,
        /// showVersions, viewLatestVersion, width, so any of them can round-trip as null; the base
        /// fields follow.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            bipPath = (string)CSSerializer.ReadObject(input);
            display = (System.Nullable<DashboardViewDefn__Display>)CSSerializer.ReadObject(input);
            height = (string)CSSerializer.ReadObject(input);
            showVersions = (System.Nullable<bool>)CSSerializer.ReadObject(input);
            viewLatestVersion = (System.Nullable<bool>)CSSerializer.ReadObject(input);
            width = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// Must stay in step with ReadExternal: inserting a field here without adding it at the
        /// same position there shifts width and every base field.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, bipPath);
            CSSerializer.WriteObject(output, display);
            CSSerializer.WriteObject(output, height);
            CSSerializer.WriteObject(output, showVersions);
            CSSerializer.WriteObject(output, viewLatestVersion);
            CSSerializer.WriteObject(output, width);
            base.WriteExternal(output);
        }

        static DashboardBIPViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardBIPViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardBIPViewDefn");
        
        }


        public DashboardBIPViewDefn()
        {
        }

    }

    /// <summary>
    /// Dashboard made of pages; the page list is written ahead of the ViewDefn fields.
    /// </summary>
    public class DashboardDefn : ViewDefn, IDashboard, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable 
    {
        private List<IDashboardPage> pages;

        public List<IDashboardPage> Pages
        {
            get { return pages; }
            set { this.pages = value; }

        }


        public override void ReadExternal(AMFObjectInput input)
        {
            // Pages are read as List<IDashboardPage>, so each element can be any type with a
            // registered alias that implements that interface.
            pages = (List<IDashboardPage>)CSSerializer.ReadGenericObject(input, typeof(List<IDashboardPage>));
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, pages);
            base.WriteExternal(output);
        }

        static DashboardDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardDefn");

            // Maps the server name DashboardPage to IDashboardPage, the declared element type of
            // pages.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardPage",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.IDashboardPage");
        
        }


        public DashboardDefn()
        {
        }

    }

    /// <summary>
    /// Dashboard view showing a folder at path, with expand and rss flags and an optional folder
    /// view type, written ahead of the DashboardViewDefn fields.
    /// </summary>
    public class DashboardFolderViewDefn : DashboardViewDefn, IExternalizable 
    {
        private bool expand;
        private System.Nullable<DashboardFolderViewDefn__FolderViewType> folderViewType;
        private string path;
        private bool rss;

        public bool Expand
        {
            get { return expand; }
            set { this.expand = value; }

        }

        public System.Nullable<DashboardFolderViewDefn__FolderViewType> FolderViewType
        {
            get { return folderViewType; }
            set { this.folderViewType = value; }

        }

        public string Path
        {
            get { return path; }
            set { this.path = value; }

        }

        public bool Rss
        {
            get { return rss; }
            set { this.rss = value; }

        }


        /// <summary>
        /// Mixes raw booleans and objects: expand raw, folderViewType and path as objects, rss raw,
        /// then the base fields; only folderViewType and path can be null.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            expand = input.ReadBoolean();
            folderViewType = (System.Nullable<DashboardFolderViewDefn__FolderViewType>)CSSerializer.ReadObject(input);
            path = (string)CSSerializer.ReadObject(input);
            rss = input.ReadBoolean();
            base.ReadExternal(input);
        }

        /// <summary>
        /// Mirrors ReadExternal; switching a raw boolean to WriteObject on one side only would
        /// change the stream layout and misread every later field.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(expand);
            CSSerializer.WriteObject(output, folderViewType);
            CSSerializer.WriteObject(output, path);
            output.WriteBoolean(rss);
            base.WriteExternal(output);
        }

        static DashboardFolderViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardFolderViewDefn",
                                          "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardFolderViewDefn");
        
        }


        /// <summary>
        /// Leaves expand and rss false and the other two fields null.
        /// </summary>
        public DashboardFolderViewDefn()
        {
        }

    }
}
