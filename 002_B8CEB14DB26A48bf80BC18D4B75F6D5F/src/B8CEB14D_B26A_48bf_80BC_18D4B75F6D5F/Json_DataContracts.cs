/*
 * Defines the shapes that JSON documents are mapped onto. Each DataMember name gives the JSON key,
 * while the C# property name can differ from it. Most list types follow one pattern: an items
 * array, a links array of rel/href pairs, and count and hasMore values. Prompt and POV entries
 * carry member lists, either flat or as a recursive hierarchy. The last group pairs report grids
 * with data source details and with Smart View interop connection objects.
 */
using Newtonsoft.Json.Linq;
using Oracle.SmartView.Interop.SVRC;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web.ModelBinding;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
  /// <summary>
  /// Descriptive fields of a single report; every value, dates included, is kept as a string, so
  /// any date parsing happens wherever these are read.
  /// </summary>
  [DataContract]
  public class ReportProperties
  {
    [DataMember(Name = "reportId")]
    public string reportID { get; set; }

    [DataMember(Name = "name")]
    public string name { get; set; }

    [DataMember(Name = "description")]
    public string description { get; set; }

    [DataMember(Name = "path")]
    public string path { get; set; }

    [DataMember(Name = "createdBy")]
    public string createdBy { get; set; }

    [DataMember(Name = "creationDate")]
    public string creationDate { get; set; }

    [DataMember(Name = "modifiedDate")]
    public string modifiedDate { get; set; }

    [DataMember(Name = "lastAccessed")]
    public string lastAccessed { get; set; }
  }

  /// <summary>
  /// One link entry, with rel naming its role and href its target; every type here that has a
  /// "links" key reuses it.
  /// </summary>
  [DataContract]
  public class Links
  {
    [DataMember(Name = "rel")]
    public string _relation { get; set; }

    [DataMember(Name = "href")]
    public string _href { get; set; }
  }

  /// <summary>
  /// One entry in a report listing; besides the report fields it carries artifact, type and
  /// resource identifiers, all kept as strings.
  /// </summary>
  [DataContract]
  class Items
  {
    [DataMember(Name = "reportId")]
    public string _reportID { get; set; }

    [DataMember(Name = "name")]
    public string _name { get; set; }

    [DataMember(Name = "description")]
    public string _description { get; set; }

    [DataMember(Name = "path")]
    public string path { get; set; }

    [DataMember(Name = "objectType")]
    public string objectType { get; set; }

    [DataMember(Name = "created")]
    public string created { get; set; }

    [DataMember(Name = "modified")]
    public string modified { get; set; }

    [DataMember(Name = "modifiedBy")]
    public string ModifiedBy { get; set; }

    /// <summary>
    /// Links of this item, separate from the list-level links on ReportsJSON.
    /// </summary>
    [DataMember(Name = "links")]
    public List<Links> _itemLinks { get; set; }

    [DataMember(Name = "artifactId")]
    public string artifactId { get; set; }

    [DataMember(Name = "typeLabel")]
    public string  typeLabel { get; set; }

    [DataMember(Name = "typeID")]
    public string typeID { get; set; }

    [DataMember(Name = "resourceId")]
    public string resourceId { get; set; }
}

  /// <summary>
  /// Wrapper for a report listing; count and hasMore are taken as they come from the JSON, and
  /// nothing here checks count against the size of items.
  /// </summary>
  [DataContract]
  class ReportsJSON
  {
    [DataMember(Name = "items")]
    public List<Items> _items { get; set; }

    [DataMember(Name = "links")]
    public List<Links> _links { get; set; }

    [DataMember(Name = "count")]
    public int _iCount { get; set; }

    [DataMember(Name = "hasMore")]
    public bool _hasMore { get; set; }
  }


  /// <summary>
  /// Report entry of a second listing shape; unlike ReportProperties and Items, its identifier
  /// comes from the JSON key "id" rather than "reportId", and it adds parent and display fields.
  /// </summary>
  [DataContract]
  class ReportItem
  {
    [DataMember(Name = "id")]
    public string reportID { get; set; }

    [DataMember(Name = "name")]
    public string name { get; set; }

    [DataMember(Name = "description")]
    public string description { get; set; }

    [DataMember(Name = "path")]
    public string path { get; set; }

    [DataMember(Name = "created")]
    public string created { get; set; }

    [DataMember(Name = "modified")]
    public string modified { get; set; }

    [DataMember(Name = "modifiedBy")]
    public string modifiedBy { get; set; }

    [DataMember(Name = "parentId")]
    public string parentId { get; set; }

    [DataMember(Name = "displayName")]
    public string displayName { get; set; }

    [DataMember(Name = "displayPath")]
    public string displayPath { get; set; }

    [DataMember(Name = "objectType")]
    public string objectType { get; set; }
}

 /// <summary>
 /// Wraps ReportItem entries; this shape maps no count or hasMore keys, so paging values cannot be
 /// read from it.
 /// </summary>
 [DataContract]
  class ReportsJSONPlanning
  {
    [DataMember(Name = "items")]
    public List<ReportItem> _items { get; set; }

    [DataMember(Name = "links")]
    public List<Links> _links { get; set; }
  }

  /// <summary>
  /// One grid of a report, with the name of its data source and its own links.
  /// </summary>
  [DataContract]
  class GridItems
  {
    [DataMember(Name = "gridId")]
    public string _gridID { get; set; }

    [DataMember(Name = "name")]
    public string _name { get; set; }

    [DataMember(Name = "datasourceName")]
    public string _datasourceName { get; set; }

    [DataMember(Name = "links")]
    public List<Links> _itemLinks { get; set; }
  }

  [DataContract]
  class ReportGridListJSON
  {
    [DataMember(Name = "items")]
    public List<GridItems> _items { get; set; }

    [DataMember(Name = "links")]
    public List<Links> _links { get; set; }

    [DataMember(Name = "count")]
    public int _iCount { get; set; }

    [DataMember(Name = "hasMore")]
    public bool _hasMore { get; set; }
  }

  /// <summary>
  /// List of POV dimensions, with the same count and hasMore keys as the other list wrappers.
  /// </summary>
  [DataContract]
   public class ReportPOVsListJSON
   {
     [DataMember(Name = "items")]
     public List<POVDimensionItems> _items { get; set; }

     [DataMember(Name = "links")]
     public List<Links> _links { get; set; }

     [DataMember(Name = "count")]
     public int _iCount { get; set; }

     [DataMember(Name = "hasMore")]
     public bool _hasMore { get; set; }
   }

   /// <summary>
   /// One POV dimension; its boolean flags read false when the JSON omits the key.
   /// </summary>
   [DataContract]
  public class POVDimensionItems
  {
    [DataMember(Name = "name")]
    public string name { get; set; }

    [DataMember(Name = "allowFullMemberSelection")]
    public bool allowFullMemberSelection { get; set; }

    [DataMember(Name = "printAllMembers")]
    public bool printAllMembers { get; set; }

    [DataMember(Name = "hidden")]
    public bool hidden { get; set; }

    /// <summary>
    /// Flat list of members suggested for this dimension.
    /// </summary>
    [DataMember(Name = "suggestedMembers")]
    public List<MemberList> _suggestedMembers { get; set; }
  }

  [DataContract]
  class ReportPromptsListJSON
  {
    [DataMember(Name = "items")]
    public List<DimensionItems> _items { get; set; }

    [DataMember(Name = "links")]
    public List<Links> _links { get; set; }

    [DataMember(Name = "count")]
    public int _iCount { get; set; }

    [DataMember(Name = "hasMore")]
    public bool _hasMore { get; set; }
  }

  /// <summary>
  /// One prompt: the dimension it targets, whether several members may be chosen, and how its
  /// choices are offered.
  /// </summary>
  [DataContract]
  public class DimensionItems
  {
    [DataMember(Name = "promptId")]
    public string _promptId { get; set; }

    [DataMember(Name = "label")]
    public string _label { get; set; }

    [DataMember(Name = "dimensionName")]
    public string _dimensionName { get; set; }

    [DataMember(Name = "allowMultipleSelections")]
    public bool _allowMultipleSelections { get; set; }

    [DataMember(Name = "showChoiceListAsHierarchy")]
    public bool showChoiceListAsHierarchy { get; set; }

    [DataMember(Name = "sourceType")]
    public string _sourceType { get; set; }

    [DataMember(Name = "sourceElement")]
    public string sourceElement { get; set; }

    /// <summary>
    /// suggestedMembers and defaultSelection are flat lists, while suggestedMembersAsHierarchy
    /// nests members through MemberHierarchyList.children.
    /// </summary>
    [DataMember(Name = "suggestedMembers")]
    public List<MemberList> _suggestedMembers { get; set; }

    [DataMember(Name = "defaultSelection")]
    public List<MemberList> _defaultSelection { get; set; }

    [DataMember(Name = "suggestedMembersAsHierarchy")]
    public List<MemberHierarchyList> suggestedMembersAsHierarchy { get; set; }
  }

  /// <summary>
  /// One dimension member; the JSON key "alias" fills displayName, so the property name and key
  /// differ.
  /// </summary>
  [DataContract]
  public class MemberList
  {
    [DataMember(Name = "memberId")]
    public string _memberId { get; set; }

    [DataMember(Name = "name")]
    public string _name { get; set; }

    [DataMember(Name = "alias")]
    public string displayName { get; set; }

    /// <summary>
    /// Returns the alias, so anything that renders the object as text, such as a list control,
    /// shows the alias; if displayName was never set, this returns null.
    /// </summary>
    public override string ToString()
    {
        return displayName;
    }

    /// <summary>
    /// Starts as an empty string rather than null when the object is created with new.
    /// </summary>
    [DataMember(Name = "uniqueName")]
    public string uniqueName { get; set; } = "";

  }

  /// <summary>
  /// Tree node of members; children holds the next level down with the same type, so the tree can
  /// nest to any depth, and it stays null when the JSON has no "children" key.
  /// </summary>
  [DataContract]
  public class MemberHierarchyList
  {
    [DataMember(Name = "memberId")]
    public string _memberId { get; set; }

    [DataMember(Name = "name")]
    public string _name { get; set; }

    [DataMember(Name = "alias")]
    public string displayName { get; set; }

    [DataMember(Name = "children")]
    public List<MemberHierarchyList> children { get; set; }

    [DataMember(Name = "uniqueName")]
    public string uniqueName { get; set; } = "";

  }

  /// <summary>
  /// Error body; status is kept as a string, not a number, and title and type start as empty
  /// strings when the object is created with new.
  /// </summary>
  [DataContract]
  public class MRException
  {
    [DataMember(Name = "instance")]
    public string instance { get; set; }

    [DataMember(Name = "status")]
    public string status { get; set; }

    [DataMember(Name = "title")]
    public string title { get; set; } = "";

    [DataMember(Name = "type")]
    public string type { get; set; } = "";

  }


   /// <summary>
   /// Holds a default value, a current value and a useDefault flag; nothing in this type chooses
   /// between the values.
   /// </summary>
   [DataContract]
public class UserPreferenceBaseStructure
    {
        [DataMember(Name = "defaultValue")]
        public string defaultValue { get; set; }

        [DataMember(Name = "useDefault")]
        public bool useDefault { get; set; }

        [DataMember(Name = "value")]
        public string value { get; set; } = "";
    }

    /// <summary>
    /// Only the previewPov setting is mapped, so no other preference keys are read into this type.
    /// </summary>
    [DataContract]
    public class MRUserPreference
    {
        [DataMember(Name = "previewPov")]
        public UserPreferenceBaseStructure previewPov { get; set; }
    }


   /// <summary>
   /// A dimension given by id and name, with its POV text starting as an empty string.
   /// </summary>
   [DataContract]
   public class Dimension
   {
    [DataMember(Name = "id")]
    public string id { get; set; }

    [DataMember(Name = "name")]
    public string name { get; set; }

    [DataMember(Name = "pov")]
    public string pov { get; set; } = "";

   }

    /// <summary>
    /// Pairs a connection, typed as the ISVConnection2 interop interface rather than plain data,
    /// with the dimensions listed for it.
    /// </summary>
    [DataContract]
    public class DataSource
    {
        [DataMember(Name = "connection")]
        public ISVConnection2 conn { get; set; }

        [DataMember(Name = "dims")]
        public List<Dimension> dims { get; set; }

    }

    /// <summary>
    /// Data source details of a grid: type, server, URL, application and cube names, each starting
    /// as an empty string.
    /// </summary>
    public class DSInfo
    {
        [DataMember(Name = "dsType")]
        public string dsType { get; set; } = "";

        [DataMember(Name = "srvName")]
        public string srvName { get; set; } = "";

        [DataMember(Name = "url")]
        public string url { get; set; } = "";

        [DataMember(Name = "applicationName")]
        public string applicationName { get; set; } = "";

        [DataMember(Name = "cubeName")]
        public string cubeName { get; set; } = "";

    }

    public class GridDataSource
    {
        [DataMember(Name = "gridId")]
        public string gridId { get; set; } = "";

        [DataMember(Name = "datasourceInfo")]
        public DSInfo datasourceInfo { get; set; }

        /// <summary>
        /// Dimension names of the grid, as a plain string array.
        /// </summary>
        [DataMember(Name = "dims")]
        public string[] dims { get; set; }

        /// <summary>
        /// Public field with no DataMember attribute, holding the interop connection object kept
        /// with this grid.
        /// </summary>
        public ISVConnection2 conn;

    }

    /// <summary>
    /// Data sources of one report, given as a list of GridDataSource entries.
    /// </summary>
    public class ReportDataSources
    {
        [DataMember(Name = "reportId")]
        public string reportId { get; set; } = "";

        [DataMember(Name = "name")]
        public string name { get; set; } = "";

        [DataMember(Name = "datasource")]
        public List<GridDataSource> datasource { get; set; }

    }

}
