using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Each DataMember Name is the wire key the service reads. Renaming a C# property is harmless,
    /// but changing a Name string breaks the exchange. Every entry except Comment starts with a
    /// default style, so a style missing from the payload still has values.
    /// </summary>
    [DataContract]
    public class StylesInfo
    {
        /// <summary>
        /// Unlike the styles below, this has no initializer and is null unless the payload supplies
        /// it.
        /// </summary>
        [DataMember(Name = "Comment")]
        public Dictionary<string, string> Comment { get; set; }

        [DataMember(Name = "Attribute")]
        public Attribute Attribute { get; set; } = new Attribute("");

        [DataMember(Name = "Shared")]
        public Shared Shared { get; set; } = new Shared("");

        [DataMember(Name = "Parent")]
        public Parent Parent { get; set; } = new Parent("d6d6d6", "");

        [DataMember(Name = "Child")]
        public Child Child { get; set; } = new Child("d6d6d6", "");

        [DataMember(Name = "Member")]
        public Member Member { get; set; } = new Member("d6d6d6", "");

        /// <summary>
        /// This style and DimHeader and GridLabel pass "@" where the colour styles pass a hex
        /// colour string.
        /// </summary>
        [DataMember(Name = "DuplicateMember")]
        public DuplicateMember DuplicateMember { get; set; } = new DuplicateMember("@");

        [DataMember(Name = "MemberDrillThrough")]
        public MemberDrillThrough MemberDrillThrough { get; set; } = new MemberDrillThrough("d6d6d6");

        [DataMember(Name = "Formula")]
        public Formula Formula { get; set; } = new Formula("d6d6d6", "0");

        [DataMember(Name = "Dirty")]
        public Dirty Dirty { get; set; } = new Dirty("fcf1ae");

        /// <summary>
        /// The same colour and 1 repeat four times. Each pair is passed separately, so changing one
        /// style does not change the others.
        /// </summary>
        [DataMember(Name = "DrillThrough")]
        public DrillThrough DrillThrough { get; set; } = new DrillThrough("03832b", 1, "03832b", 1, "03832b", 1, "03832b", 1);

        [DataMember(Name = "Locked")]
        public Locked Locked { get; set; } = new Locked("ffcc99");

        [DataMember(Name = "CellText")]
        public CellText CellText { get; set; } = new CellText("4f6fd5", 1, "4f6fd5", 1, "4f6fd5", 1, "4f6fd5", 1);

        [DataMember(Name = "DocumentAttachment")]
        public DocumentAttachment DocumentAttachment { get; set; } = new DocumentAttachment("f46666", 1, "f46666", 1, "f46666", 1, "f46666", 1);

        [DataMember(Name = "HasDetails")]
        public HasDetails HasDetails { get; set; } = new HasDetails("d6d6d6");

        /// <summary>
        /// The property is named ReadOnly, but its type is ReadOnlyData. This differs from
        /// MetadataInfo.ReadOnly, which is a list of ReadOnlyProperty.
        /// </summary>
        [DataMember(Name = "ReadOnly")]
        public ReadOnlyData ReadOnly { get; set; } = new ReadOnlyData("d6d6d6");

        [DataMember(Name = "Data")]
        public Data Data { get; set; } = new Data("ffffdc");

        [DataMember(Name = "DimHeader")]
        public DimHeader DimHeader { get; set; } = new DimHeader("aeaeff", "@");

        [DataMember(Name = "GridLabel")]
        public GridLabel GridLabel { get; set; } = new GridLabel("ff7f00", "@");

        [DataMember(Name = "ExcelFormulaOnForm")]
        public ExcelFormulaOnForm ExcelFormulaOnForm { get; set; } = new ExcelFormulaOnForm("cbf7bf");
    }

    [DataContract]
    public class Preferences
    {
        /// <summary>
        /// Suppression flags are carried as the strings "0" and "1", not booleans. Send the same
        /// strings back, because a JSON true/false will not match this shape.
        /// </summary>
        [DataMember(Name = "rowSuppression")]
        public RowSuppression rowSuppression { get; set; } = new RowSuppression("0", "0", "0", "0", "0");

        /// <summary>
        /// The column defaults mirror the row defaults, all off, so a new grid suppresses nothing
        /// in either direction.
        /// </summary>
        [DataMember(Name = "colSuppression")]
        public ColSuppression colSuppression { get; set; } = new ColSuppression("0", "0", "0", "0", "0");

        [DataMember(Name = "includeSelection")]
        public IncludeSelection includeSelection { get; set; } = new IncludeSelection("1");

        [DataMember(Name = "repeatMemberLabels")]
        public RepeatMemberLabels repeatMemberLabels { get; set; } = new RepeatMemberLabels("1");

        [DataMember(Name = "missingLabelText")]
        public MissingLabelText missingLabelText { get; set; } = new MissingLabelText("#Missing");

        [DataMember(Name = "noAccessText")]
        public NoAccessText noAccessText { get; set; } = new NoAccessText("#NoAccess");

        [DataMember(Name = "meaninglessLabelText")]
        public MeaninglessLabelText meaninglessLabelText { get; set; } = new MeaninglessLabelText("#Meaningless");

        [DataMember(Name = "aliasTableName")]
        public AliasTableName aliasTableName { get; set; } = new AliasTableName("Default");

        /// <summary>
        /// Indentation is numeric here, while most other preferences are "0"/"1" strings.
        /// </summary>
        [DataMember(Name = "essIndent")]
        public EssIndent essIndent { get; set; } = new EssIndent(1);

        [DataMember(Name = "celltext")]
        public Celltext celltext { get; set; } = new Celltext("1");

        [DataMember(Name = "zoomin")]
        public Zoomin zoomin { get; set; } = new Zoomin("top", "children");

        [DataMember(Name = "navigate")]
        public Navigate navigate { get; set; } = new Navigate("0");

        [DataMember(Name = "withinSelectedGroup")]
        public WithinSelectedGroup withinSelectedGroup { get; set; } = new WithinSelectedGroup("0");

        /// <summary>
        /// The wire key is "block_suppression" while the property is BlockSuppression. Keep the
        /// Name string, not the property name, when matching the payload.
        /// </summary>
        [DataMember(Name = "block_suppression")]
        public BlockSuppression BlockSuppression { get; set; } = new BlockSuppression("0");

        /// <summary>
        /// This is the only preference built with no arguments, so its defaults come from that
        /// type's own constructor.
        /// </summary>
        [DataMember(Name = "includeDescriptionInLabel")]
        public IncludeDescriptionInLabel includeDescriptionInLabel { get; set; } = new IncludeDescriptionInLabel();

        [DataMember(Name = "pageMemberIndent")]
        public PageMemberIndent pageMemberIndent { get; set; } = new PageMemberIndent(0);

        [DataMember(Name = "formulaRetention")]
        public FormulaRetention formulaRetention { get; set; } = new FormulaRetention("1", "1", "1");

        [DataMember(Name = "useCellStyles")]
        public UseCellStyles useCellStyles { get; set; } = new UseCellStyles("1");

        [DataMember(Name = "adjustColumnWidth")]
        public AdjustColumnWidth adjustColumnWidth { get; set; } = new AdjustColumnWidth("1");
    }
    [DataContract]
    public class MetadataInfo
    {
        /// <summary>
        /// URL of the POV
        /// </summary>
        [DataMember(Name = "Url")]
        public string Url { get; set; }

        /// <summary>
        /// Metadata of the grid member in string format
        /// </summary>
        [DataMember(Name = "MetaData")]
        public string MetaData { get; set; }

        /// <summary>
        /// grid data
        /// </summary>
        [DataMember(Name = "Grid")]
        public string[][] Grid { get; set; }

        /// <summary>
        /// Unique ID Node
        /// </summary>
        [DataMember(Name = "NodeID", IsRequired = false)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NodeId NodeID { get; set; }

        /// <summary>
        /// Grid Metadata. For the columns, rows, suppress, indent etc. parameters
        /// </summary>
        [DataMember(Name = "metadata", IsRequired = false)]
        public Metadata metadata { get; set; }

        /// <summary>
        /// Lists the Dimensions in the grid
        /// </summary>
        [DataMember(Name = "Povs")]
        public DimensionInfo[] Povs { get; set; }

        /// <summary>
        /// Available operations on the grid
        /// </summary>
        [DataMember(Name = "AvailableServices")]
        public string[] AvailableServices { get; set; }

        /// <summary>
        /// For locked columns. An array ["A5", "A8"]
        /// </summary>
        [DataMember(Name = "lockedRanges")]
        public string[] lockedRanges { get; set; }

        /// <summary>
        /// List of items (Hsv Members + all dimensions) on the grid for which drill-through is applicable.
        /// </summary>
        [DataMember(Name = "drillThroughOrds")]
        public object DrillThroughOrds { get; set; }

        /// <summary>
        /// List of items (Hsv Members + all dimensions) on the grid for which details are applicable.
        /// </summary>
        [DataMember(Name = "hasDetails")]
        public object HasDetails { get; set; }

        /// <summary>
        /// Typed as object, like the ordinal lists above. Newtonsoft fills it with whatever JSON
        /// shape arrives, so callers must inspect the runtime type before using it.
        /// </summary>
        [DataMember(Name = "commentOrdinals")]
        public object CommentOrdinals { get; set; }

        /// <summary>
        /// Last action performed on the metadata. 
        /// </summary>
        [DataMember(Name = "ActionType")]
        public string ActionType { get; set; }

        /// <summary>
        /// Row Dimension info, for each Hsv member value combination in the rows.
        /// </summary>
        [DataMember(Name = "RowDims")]
        public GridDimensionInfo[] RowDims { get; set; }

        /// <summary>
        /// Column Dimension info, for each Hsv member value combination in the cols.
        /// </summary>
        [DataMember(Name = "ColDims")]
        public GridDimensionInfo[] ColDims { get; set; }

        /// <summary>
        /// Pov Dimension info, for each Hsv member value combination in the POV.
        /// </summary>
        [DataMember(Name = "PovDims")]
        public GridDimensionInfo[] PovDims { get; set; }

        /// <summary>
        /// List of Read Only grid cells, e.g. headers etc
        /// </summary>
        [DataMember(Name = "ReadOnly")]
        public List<ReadOnlyProperty> ReadOnly { get; set; }

        /// <summary>
        /// Maintains the state of the POV within Excel within the AdHoc Sheet
        /// </summary>
        [DataMember(Name = "localPOV")]
        public Dictionary<string, string[]> localPOV { get; set; }

        /// <summary>
        /// Newtonsoft calls the parameterless constructor, so a payload without "preferences" keeps
        /// the defaults below rather than null. DataContractSerializer skips constructors and
        /// initializers, so with it an absent member stays null.
        /// </summary>
        [DataMember(Name = "preferences")]
        public Preferences preferences { get; set; } = new Preferences();

        /// <summary>
        /// Defaults to "" rather than null, so an unset value is serialized as an empty string.
        /// Checks should test for empty, not only null.
        /// </summary>
        [DataMember(Name = "SV_PROVIDER_URL")]
        // Check to see if we are using the HTTP Provider
        public string SV_PROVIDER_URL { get; set; } = "";

        [DataMember(Name = "SV_TIME_DIALOG_ENABLED")]
        public string SV_TIME_DIALOG_ENABLED { get; set; } = "";

        [DataMember(Name = "SV_LOG_ENABLE")]
        public string SV_LOG_ENABLE { get; set; } = "";

        /// <summary>
        /// Held as a string, so no date parsing happens during deserialization and any format the
        /// service sends is kept unchanged.
        /// </summary>
        [DataMember(Name = "lastRetrieveTime")]
        public string lastRetrieveTime { get; set; } = "";
    }
}
