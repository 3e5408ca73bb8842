/*
 * Describes a table view: its edges and measures, nested views, display formats, green-bar
 * settings, paging and scrolling options, size and client event settings, and moves all of it
 * through the AMF stream. ReadExternal and WriteExternal handle fifteen fields in one fixed order,
 * alphabetical by field name, and then pass the stream to ViewDefn. Objects, lists and nullable
 * enums go through CSSerializer, while the int and bool fields use raw ReadInt, WriteInt,
 * ReadBoolean and WriteBoolean. The nested view list is the only field tied to a client version,
 * 1.2. The static constructor registers aliases for this class and for the element types of its
 * lists.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata.format; 

namespace oracle.bi.ui.cs.svs.metadata.table{
    public class TableViewDefn : ViewDefn, oracle.bi.ui.cs.svs.metadata.table.ITableView, oracle.bi.ui.cs.svs.metadata.IView, oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn,oracle.bi.ui.cs.svs.model.tree.ITreeNode, oracle.bi.ui.cs.fwk.service.IAsyncInvocResult, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        private string clientEventChannels;
        
        /// <summary>
        /// Value-type flags and sizes like this one are written with WriteBoolean or WriteInt, so
        /// they are never null and default to false or 0.
        /// </summary>
        private bool clientEventEnabled;
        
        /// <summary>
        /// Elements are typed by the IEdgeBase interface; the static constructor maps the EdgeBase
        /// name to it.
        /// </summary>
        private List<oracle.bi.ui.cs.svs.metadata.table.IEdgeBase> edges;
        
        private TableViewDefn__EmbeddedChart embeddedChart;
        
        private oracle.bi.ui.cs.svs.metadata.format.GreenBarFormat greenBarFormat;
        
        private TableViewDefn__HeadingDisplay? headingDisplay;
        
        private int height;
        
        private List<oracle.bi.ui.cs.svs.metadata.table.MeasureDefn> measures;
        
        /// <summary>
        /// ClientVersion marks this field with 1.2, the same number passed to CSSerializer when the
        /// list is read and written.
        /// </summary>
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] {
                    1.2D})]
        private List<oracle.bi.ui.cs.svs.metadata.INestedView> nestedViewList;
        
        /// <summary>
        /// Null means no position is set, unlike the int fields, which always carry a value.
        /// </summary>
        private TableViewDefn__DeckPosition? pos;
        
        /// <summary>
        /// Stored and sent as a raw int with no range check; a new instance holds 0.
        /// </summary>
        private int rowPerPage;
        
        private bool scrollingEnabled;
        
        private oracle.bi.ui.cs.svs.metadata.format.DisplayFormat sectionContent;
        
        private List<oracle.bi.ui.cs.svs.metadata.format.DisplayFormat> tableViewFormats;
        
        private int width;

        public string ClientEventChannels {
            get {
                return this.clientEventChannels;
            }
            set {
                this.clientEventChannels = value;
            }
        }

        public bool ClientEventEnabled {
            get {
                return this.clientEventEnabled;
            }
            set {
                this.clientEventEnabled = value;
            }
        }

        public List<oracle.bi.ui.cs.svs.metadata.table.IEdgeBase> Edges {
            get {
                return this.edges;
            }
            set {
                this.edges = value;
            }
        }

        public TableViewDefn__EmbeddedChart EmbeddedChart {
            get {
                return this.embeddedChart;
            }
            set {
                this.embeddedChart = value;
            }
        }

        public oracle.bi.ui.cs.svs.metadata.format.GreenBarFormat GreenBarFormat {
            get {
                return this.greenBarFormat;
            }
            set {
                this.greenBarFormat = value;
            }
        }

        public TableViewDefn__HeadingDisplay? HeadingDisplay {
            get {
                return this.headingDisplay;
            }
            set {
                this.headingDisplay = value;
            }
        }

        public int Height {
            get {
                return this.height;
            }
            set {
                this.height = value;
            }
        }

        public List<oracle.bi.ui.cs.svs.metadata.table.MeasureDefn> Measures {
            get {
                return this.measures;
            }
            set {
                this.measures = value;
            }
        }

        public List<INestedView> NestedViewList {
            get {
                return this.nestedViewList;
            }
            set {
                this.nestedViewList = value;
            }
        }

        public TableViewDefn__DeckPosition? Pos {
            get {
                return this.pos;
            }
            set {
                this.pos = value;
            }
        }

        public int RowPerPage {
            get {
                return this.rowPerPage;
            }
            set {
                this.rowPerPage = value;
            }
        }

        public bool ScrollingEnabled {
            get {
                return this.scrollingEnabled;
            }
            set {
                this.scrollingEnabled = value;
            }
        }

        public oracle.bi.ui.cs.svs.metadata.format.DisplayFormat SectionContent {
            get {
                return this.sectionContent;
            }
            set {
                this.sectionContent = value;
            }
        }

        public List<oracle.bi.ui.cs.svs.metadata.format.DisplayFormat> TableViewFormats {
            get {
                return this.tableViewFormats;
            }
            set {
                this.tableViewFormats = value;
            }
        }

        public int Width {
            get {
                return this.width;
            }
            set {
                this.width = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // ReadObject and ReadGenericObject take no field name, so each value is tied to its
            // field only by position. This sequence must stay identical to WriteExternal,
            // including where the raw ReadBoolean and ReadInt calls fall.
            this.clientEventChannels = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.clientEventEnabled = input.ReadBoolean();
            // ReadGenericObject is given the full List<IEdgeBase> type so the result can be cast
            // to it; a null list stays null.
            this.edges = ((List<oracle.bi.ui.cs.svs.metadata.table.IEdgeBase>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(List<oracle.bi.ui.cs.svs.metadata.table.IEdgeBase>))));
            this.embeddedChart = ((TableViewDefn__EmbeddedChart)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.greenBarFormat = ((oracle.bi.ui.cs.svs.metadata.format.GreenBarFormat)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.headingDisplay = ((TableViewDefn__HeadingDisplay?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.height = input.ReadInt();
            this.measures = ((List<MeasureDefn>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(List<oracle.bi.ui.cs.svs.metadata.table.MeasureDefn>))));
            // The 1.2 argument matches both the version passed in WriteExternal and the field's
            // ClientVersion attribute; keep all three equal.
            this.nestedViewList = ((List<oracle.bi.ui.cs.svs.metadata.INestedView>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(List<INestedView>), 1.2D)));
            this.pos = ((TableViewDefn__DeckPosition?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.rowPerPage = input.ReadInt();
            this.scrollingEnabled = input.ReadBoolean();
            this.sectionContent = ((oracle.bi.ui.cs.svs.metadata.format.DisplayFormat)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.tableViewFormats = ((List<oracle.bi.ui.cs.svs.metadata.format.DisplayFormat>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(List<oracle.bi.ui.cs.svs.metadata.format.DisplayFormat>))));
            this.width = input.ReadInt();
            // ViewDefn reads its data after all fifteen table fields.
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.clientEventChannels);
            output.WriteBoolean(this.clientEventEnabled);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.edges);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.embeddedChart);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.greenBarFormat);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.headingDisplay);
            output.WriteInt(this.height);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.measures);
            // This is the only write that carries a version argument; it pairs with the 1.2 given
            // to ReadGenericObject.
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.nestedViewList, 1.2D);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.pos);
            output.WriteInt(this.rowPerPage);
            output.WriteBoolean(this.scrollingEnabled);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.sectionContent);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.tableViewFormats);
            output.WriteInt(this.width);
            // ViewDefn data comes last, mirroring ReadExternal.
            base.WriteExternal(output);
        }
        
        /// <summary>
        /// Runs once, before TableViewDefn is first used, so these aliases, including those for the
        /// list element types, exist only after the class has been touched.
        /// </summary>
        static TableViewDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.TableViewDefn", "oracle.bi.ui.cs.svs.metadata.table.TableViewDefn");
            // The EdgeBase and NestedView names map to the interfaces IEdgeBase and INestedView
            // rather than to concrete classes.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.EdgeBase", "oracle.bi.ui.cs.svs.metadata.table.IEdgeBase");
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.MeasureDefn", "oracle.bi.ui.cs.svs.metadata.table.MeasureDefn");
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.NestedView", "oracle.bi.ui.cs.svs.metadata.INestedView");
            // DisplayFormat is registered because it is both the type of sectionContent and the
            // element type of tableViewFormats.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.DisplayFormat", "oracle.bi.ui.cs.svs.metadata.format.DisplayFormat");
        }
        
        public TableViewDefn() {
        }
    }
}
