namespace PELMELIO.Properties;

using System.Drawing;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode]
internal class Resources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal Resources()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				ResourceManager resourceManager = new ResourceManager("PELMELIO.Properties.Resources", typeof(Resources).Assembly);
				resourceMan = resourceManager;
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static Bitmap _100_pct_stacked_area_graph
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("_100_pct_stacked_area_graph", resourceCulture);
		}
	}

	internal static Bitmap _100_pct_stacked_bar_graph
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("_100_pct_stacked_bar_graph", resourceCulture);
		}
	}

	internal static Bitmap AddColumn
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddColumn", resourceCulture);
		}
	}

	internal static Bitmap AddFilter
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddFilter", resourceCulture);
		}
	}

	internal static Bitmap AddMeasure
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddMeasure", resourceCulture);
		}
	}

	internal static Bitmap AddPage
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddPage", resourceCulture);
		}
	}

	internal static Bitmap AddRows
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddRows", resourceCulture);
		}
	}

	internal static Bitmap AddSection
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddSection", resourceCulture);
		}
	}

	internal static Bitmap AddXAxis
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddXAxis", resourceCulture);
		}
	}

	internal static Bitmap AddYAxis
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("AddYAxis", resourceCulture);
		}
	}

	internal static Bitmap bulbgauge_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("bulbgauge_ena", resourceCulture);
		}
	}

	internal static Bitmap Column
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Column", resourceCulture);
		}
	}

	internal static Bitmap connection
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("connection", resourceCulture);
		}
	}

	internal static Bitmap Document
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Document", resourceCulture);
		}
	}

	internal static Bitmap Down
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Down", resourceCulture);
		}
	}

	internal static string ERR_LOGIN
	{
		get
		{
			return ResourceManager.GetString("ERR_LOGIN", resourceCulture);
		}
	}

	internal static string ERR_LOGIN_OFFICE_PRIV
	{
		get
		{
			return ResourceManager.GetString("ERR_LOGIN_OFFICE_PRIV", resourceCulture);
		}
	}

	internal static string ERR_LOGIN_TOO_MANY_ATTEMPTS
	{
		get
		{
			return ResourceManager.GetString("ERR_LOGIN_TOO_MANY_ATTEMPTS", resourceCulture);
		}
	}

	internal static Bitmap Exclude
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Exclude", resourceCulture);
		}
	}

	internal static Bitmap find_member
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("find_member", resourceCulture);
		}
	}

	internal static Bitmap folderclosed
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("folderclosed", resourceCulture);
		}
	}

	internal static Bitmap folderclosed_lg
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("folderclosed_lg", resourceCulture);
		}
	}

	internal static Bitmap help
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("help", resourceCulture);
		}
	}

	internal static Bitmap horizontal_100_pct_stacked_bar_graph
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("horizontal_100_pct_stacked_bar_graph", resourceCulture);
		}
	}

	internal static Bitmap horizontalbargauge_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("horizontalbargauge_ena", resourceCulture);
		}
	}

	internal static Bitmap HPColumn
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("HPColumn", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addchart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addchart", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addchart_image
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addchart_image", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addcompound
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addcompound", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addpivottable
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addpivottable", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addpivottable_excel
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addpivottable_excel", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addtable
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addtable", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_addtitleview
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_addtitleview", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_copyview_16
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_copyview_16", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_deleteview_16
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_deleteview_16", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_editprompts_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_editprompts_32", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_lock
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_lock", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_modify_16x16
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_modify_16x16", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_pasteview_16
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_pasteview_16", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_pov_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_pov_32", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_publish_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_publish_32", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_refresh_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_refresh_32", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_view_designer_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_view_designer_32", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_viewDesignerSm
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_viewDesignerSm", resourceCulture);
		}
	}

	internal static Icon pelmelio_viewDesignerSm1
	{
		get
		{
			return (Icon)ResourceManager.GetObject("pelmelio_viewDesignerSm1", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_viewproperties_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_viewproperties_ena", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_zoom_in_16
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_zoom_in_16", resourceCulture);
		}
	}

	internal static Bitmap pelmelio_zoom_in_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("pelmelio_zoom_in_32", resourceCulture);
		}
	}

	internal static Bitmap jbps_addtable_excel
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("jbps_addtable_excel", resourceCulture);
		}
	}

	internal static Bitmap laststageonlyfunnel_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("laststageonlyfunnel_ena", resourceCulture);
		}
	}

	internal static Bitmap Measure
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Measure", resourceCulture);
		}
	}

	internal static Bitmap MoveDown
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("MoveDown", resourceCulture);
		}
	}

	internal static Bitmap MoveUp
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("MoveUp", resourceCulture);
		}
	}

	internal static Bitmap nonstandardfunnel_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("nonstandardfunnel_ena", resourceCulture);
		}
	}

	internal static Bitmap NoSum
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("NoSum", resourceCulture);
		}
	}

	internal static Bitmap Page
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Page", resourceCulture);
		}
	}

	internal static Bitmap PColumn
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("PColumn", resourceCulture);
		}
	}

	internal static Bitmap PColumnLevel
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("PColumnLevel", resourceCulture);
		}
	}

	internal static Bitmap progress_fail
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("progress_fail", resourceCulture);
		}
	}

	internal static Bitmap progress_success
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("progress_success", resourceCulture);
		}
	}

	internal static Icon publish
	{
		get
		{
			return (Icon)ResourceManager.GetObject("publish", resourceCulture);
		}
	}

	internal static Bitmap refresh_16
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("refresh_16", resourceCulture);
		}
	}

	internal static Bitmap refresh_all_presentation
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("refresh_all_presentation", resourceCulture);
		}
	}

	internal static Bitmap refresh_all_workbooks
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("refresh_all_workbooks", resourceCulture);
		}
	}

	internal static Bitmap RemoveField
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("RemoveField", resourceCulture);
		}
	}

	internal static Bitmap Rename
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Rename", resourceCulture);
		}
	}

	internal static Icon Report
	{
		get
		{
			return (Icon)ResourceManager.GetObject("Report", resourceCulture);
		}
	}

	internal static Bitmap ReportLarge
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("ReportLarge", resourceCulture);
		}
	}

	internal static string Resources_ar
	{
		get
		{
			return ResourceManager.GetString("Resources_ar", resourceCulture);
		}
	}

	internal static string Resources_da
	{
		get
		{
			return ResourceManager.GetString("Resources_da", resourceCulture);
		}
	}

	internal static string Resources_de
	{
		get
		{
			return ResourceManager.GetString("Resources_de", resourceCulture);
		}
	}

	internal static string Resources_es
	{
		get
		{
			return ResourceManager.GetString("Resources_es", resourceCulture);
		}
	}

	internal static string Resources_fi
	{
		get
		{
			return ResourceManager.GetString("Resources_fi", resourceCulture);
		}
	}

	internal static string Resources_fr
	{
		get
		{
			return ResourceManager.GetString("Resources_fr", resourceCulture);
		}
	}

	internal static string Resources_it
	{
		get
		{
			return ResourceManager.GetString("Resources_it", resourceCulture);
		}
	}

	internal static string Resources_ja
	{
		get
		{
			return ResourceManager.GetString("Resources_ja", resourceCulture);
		}
	}

	internal static string Resources_ko
	{
		get
		{
			return ResourceManager.GetString("Resources_ko", resourceCulture);
		}
	}

	internal static string Resources_nl
	{
		get
		{
			return ResourceManager.GetString("Resources_nl", resourceCulture);
		}
	}

	internal static string Resources_no
	{
		get
		{
			return ResourceManager.GetString("Resources_no", resourceCulture);
		}
	}

	internal static string Resources_pl
	{
		get
		{
			return ResourceManager.GetString("Resources_pl", resourceCulture);
		}
	}

	internal static string Resources_pt_BR
	{
		get
		{
			return ResourceManager.GetString("Resources_pt_BR", resourceCulture);
		}
	}

	internal static string Resources_ru
	{
		get
		{
			return ResourceManager.GetString("Resources_ru", resourceCulture);
		}
	}

	internal static string Resources_sv
	{
		get
		{
			return ResourceManager.GetString("Resources_sv", resourceCulture);
		}
	}

	internal static string Resources_tr
	{
		get
		{
			return ResourceManager.GetString("Resources_tr", resourceCulture);
		}
	}

	internal static string Resources_zh_CN
	{
		get
		{
			return ResourceManager.GetString("Resources_zh_CN", resourceCulture);
		}
	}

	internal static string Resources_zh_TW
	{
		get
		{
			return ResourceManager.GetString("Resources_zh_TW", resourceCulture);
		}
	}

	internal static Bitmap Row1
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Row1", resourceCulture);
		}
	}

	internal static Bitmap Section
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Section", resourceCulture);
		}
	}

	internal static Bitmap secure_content
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("secure_content", resourceCulture);
		}
	}

	internal static Bitmap secured_excel_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("secured_excel_32", resourceCulture);
		}
	}

	internal static Bitmap secured_excel_all_worksheets_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("secured_excel_all_worksheets_32", resourceCulture);
		}
	}

	internal static Bitmap secured_powerpoint_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("secured_powerpoint_32", resourceCulture);
		}
	}

	internal static Bitmap secured_powerpoint_all_slides_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("secured_powerpoint_all_slides_32", resourceCulture);
		}
	}

	internal static Bitmap secured_word_32
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("secured_word_32", resourceCulture);
		}
	}

	internal static Bitmap Select
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Select", resourceCulture);
		}
	}

	internal static Bitmap shuttleleft_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("shuttleleft_ena", resourceCulture);
		}
	}

	internal static Bitmap shuttleleftall_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("shuttleleftall_ena", resourceCulture);
		}
	}

	internal static Bitmap shuttleright_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("shuttleright_ena", resourceCulture);
		}
	}

	internal static Bitmap shuttlerightall_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("shuttlerightall_ena", resourceCulture);
		}
	}

	internal static Bitmap stackedlinebarchart_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("stackedlinebarchart_ena", resourceCulture);
		}
	}

	internal static string STR_ADHOC_EDIT_DOES_NOT_SUPPORT
	{
		get
		{
			return ResourceManager.GetString("STR_ADHOC_EDIT_DOES_NOT_SUPPORT", resourceCulture);
		}
	}

	internal static string STR_AND_BETWEEN_CONNECTOR
	{
		get
		{
			return ResourceManager.GetString("STR_AND_BETWEEN_CONNECTOR", resourceCulture);
		}
	}

	internal static string STR_CMPD_VW_INSERT_OPT_NEWSHEET
	{
		get
		{
			return ResourceManager.GetString("STR_CMPD_VW_INSERT_OPT_NEWSHEET", resourceCulture);
		}
	}

	internal static string STR_CMPD_VW_INSERT_OPT_NEWSHEET_DETAIL
	{
		get
		{
			return ResourceManager.GetString("STR_CMPD_VW_INSERT_OPT_NEWSHEET_DETAIL", resourceCulture);
		}
	}

	internal static string STR_CMPD_VW_INSERT_OPT_ONESHEET
	{
		get
		{
			return ResourceManager.GetString("STR_CMPD_VW_INSERT_OPT_ONESHEET", resourceCulture);
		}
	}

	internal static string STR_CMPD_VW_INSERT_OPT_SAMESHEET_DETAIL
	{
		get
		{
			return ResourceManager.GetString("STR_CMPD_VW_INSERT_OPT_SAMESHEET_DETAIL", resourceCulture);
		}
	}

	internal static string STR_CMPD_VW_INSERT_OPTION_QUESTION_STMT
	{
		get
		{
			return ResourceManager.GetString("STR_CMPD_VW_INSERT_OPTION_QUESTION_STMT", resourceCulture);
		}
	}

	internal static string STR_DESIGN_FILTER
	{
		get
		{
			return ResourceManager.GetString("STR_DESIGN_FILTER", resourceCulture);
		}
	}

	internal static string STR_DESIGN_LAYOUT
	{
		get
		{
			return ResourceManager.GetString("STR_DESIGN_LAYOUT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_ANALYSIS_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_ANALYSIS_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_EDIT_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_EDIT_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_EDITANALYSIS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_EDITANALYSIS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_FOLDER_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_FOLDER_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERT_CHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERT_CHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERT_PIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERT_PIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERT_TABLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERT_TABLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERTALL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERTALL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERTIMAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERTIMAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERTLIST
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERTLIST", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERTTITLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERTTITLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_INSERTXLPIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_INSERTXLPIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_CAPTION_VIEW_DESIGNER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_CAPTION_VIEW_DESIGNER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_ANALYSIS_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_ANALYSIS_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_EDIT_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_EDIT_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_EDITANALYSIS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_EDITANALYSIS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_FOLDER_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_FOLDER_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_INSERT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_INSERT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_INSERTALL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_INSERTALL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_INSERTIMAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_INSERTIMAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_INSERTLIST
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_INSERTLIST", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ACT_TOOLTIP_VIEW_DESIGNER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ACT_TOOLTIP_VIEW_DESIGNER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ANALYSIS_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ANALYSIS_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CANCEL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CANCEL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CONFIG
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CONFIG", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CONTAINS_ALL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CONTAINS_ALL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CONTAINS_ANY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CONTAINS_ANY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CREATED_BY_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CREATED_BY_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CREATED_TIME_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CREATED_TIME_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_CUBE_WALKER_IS_NULL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_CUBE_WALKER_IS_NULL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DEFAULT_PAGE_PROMPTS_DEFINED
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DEFAULT_PAGE_PROMPTS_DEFINED", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DELETE_ARE_YOU_SURE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DELETE_ARE_YOU_SURE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DESN_INVALID_VW_DEFN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DESN_INVALID_VW_DEFN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DOES_NOT_SUPPORT_PAGE_CHARTIMAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DOES_NOT_SUPPORT_PAGE_CHARTIMAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DOES_NOT_SUPPORT_PROMPT_CHARTIMAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DOES_NOT_SUPPORT_PROMPT_CHARTIMAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DOES_NOT_SUPPORT_SECTION_CHARTIMAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DOES_NOT_SUPPORT_SECTION_CHARTIMAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_AREAS_X
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_AREAS_X", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_AREAS_Y
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_AREAS_Y", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_BAR_X
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_BAR_X", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_BAR_Y
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_BAR_Y", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_BUBBLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_BUBBLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_COL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_COL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_COL_X
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_COL_X", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_COL_Y
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_COL_Y", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_FILTER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_FILTER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_GROUP_BY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_GROUP_BY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_LINE_X
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_LINE_X", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_LINE_Y
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_LINE_Y", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_MSR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_MSR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_PAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_PAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_PIE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_PIE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_ROW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_ROW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_SECTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_SECTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_SLICE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_SLICE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_SLICE_SIZE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_SLICE_SIZE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ADD_TO_VARY_BY_COLOR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ADD_TO_VARY_BY_COLOR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_COL_GRTOTAL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_COL_GRTOTAL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_COLS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_COLS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DEFAULT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DEFAULT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DEFINE_FILTERS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DEFINE_FILTERS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DESIGN_LAYOUT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DESIGN_LAYOUT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DESIGN_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DESIGN_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DIM_COLUMN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DIM_COLUMN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DIM_MEASURES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DIM_MEASURES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DIM_PAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DIM_PAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DIM_ROW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DIM_ROW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DIM_SECTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DIM_SECTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_IMAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_IMAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_PIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_PIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_STYLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_STYLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_TABLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_TABLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_XLCHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_XLCHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_XLPIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_XLPIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DISPLAY_XLTABLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DISPLAY_XLTABLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_DOWN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_DOWN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_FILTER_CLICK_SUMMARY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_FILTER_CLICK_SUMMARY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_FILTER_EXPR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_FILTER_EXPR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_FILTER_SUMMARY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_FILTER_SUMMARY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_MSRS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_MSRS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_PAGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_PAGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_REMOVE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_REMOVE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_RENAME
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_RENAME", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ROW_GRTOTAL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ROW_GRTOTAL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_ROWS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_ROWS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_SECTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_SECTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_SELECT_VW_STYLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_SELECT_VW_STYLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_SUBJECTAREASROOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_SUBJECTAREASROOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_SUBTOTAL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_SUBTOTAL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_UP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_UP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VW_TYPE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VW_TYPE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_AREACHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_AREACHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_BARCHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_BARCHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_COLUMNCHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_COLUMNCHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_LINECHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_LINECHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_PIECHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_PIECHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_PIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_PIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_SCATTERCHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_SCATTERCHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_STACKEDCOLUMNCHART
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_STACKEDCOLUMNCHART", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_DSGN_VWTYPE_TABLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_DSGN_VWTYPE_TABLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERR_UNSUPPORTED_RENDERFORMAT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERR_UNSUPPORTED_RENDERFORMAT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_CAPTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_CAPTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_CHARTIMAGE_NOPAGEPROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_CHARTIMAGE_NOPAGEPROMPTS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_CHARTIMAGE_NOPROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_CHARTIMAGE_NOPROMPTS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_DELETING_VW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_DELETING_VW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_EMPTY_CLIPBOARD
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_EMPTY_CLIPBOARD", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_EXCELPIVOT_NOPROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_EXCELPIVOT_NOPROMPTS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_EXCELTABLE_NOPROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_EXCELTABLE_NOPROMPTS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_INVALID_CLIPBOARD
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_INVALID_CLIPBOARD", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_INVALID_PIVOT_TABLE_TYPE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_INVALID_PIVOT_TABLE_TYPE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_MULTIPLE_SELECT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_MULTIPLE_SELECT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_NOPAGE_EXCELPIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_NOPAGE_EXCELPIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_NOPAGE_EXCELTABLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_NOPAGE_EXCELTABLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_NOPROMPT_EXCELPIVOT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_NOPROMPT_EXCELPIVOT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_NOPROMPT_EXCELTABLE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_NOPROMPT_EXCELTABLE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_ERROR_NOPROMPT_SPLITTING
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_ERROR_NOPROMPT_SPLITTING", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_FILTER_MUST_SELECT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_FILTER_MUST_SELECT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_FOLDER_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_FOLDER_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_HIDE_FILTERS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_HIDE_FILTERS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_INFORMATION_CAPTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_INFORMATION_CAPTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_INVALID_LOV_WARN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_INVALID_LOV_WARN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_INVALID_ONCLICK_ARG
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_INVALID_ONCLICK_ARG", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_LASTACCESSED_TIME_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_LASTACCESSED_TIME_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_LASTMOD_TIME_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_LASTMOD_TIME_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_LASTMODIFIED_BY_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_LASTMODIFIED_BY_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_LOGICAL_AND
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_LOGICAL_AND", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_LOGICAL_OR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_LOGICAL_OR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_MEASURES_MUST_IN_MEASURE_EDGE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_MEASURES_MUST_IN_MEASURE_EDGE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_NO_PROMPTS_DEFINED
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_NO_PROMPTS_DEFINED", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_NO_SUPPORT_MULTI_CONN_MIX
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_NO_SUPPORT_MULTI_CONN_MIX", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_NOT_CONTAINS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_NOT_CONTAINS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_NOTHING_TO_DELETE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_NOTHING_TO_DELETE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_OK
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_OK", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_OWNER_PROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_OWNER_PROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROMPT_ON_HIER_COL_NOT_SUPPROTED
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROMPT_ON_HIER_COL_NOT_SUPPROTED", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROMPT_REQUIRED
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROMPT_REQUIRED", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROMPTS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_ACCESS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_ACCESS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_DESCR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_DESCR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_FILTERSVIEW_SECTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_FILTERSVIEW_SECTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_FILTERSVIEWPROP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_FILTERSVIEWPROP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_GENERAL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_GENERAL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_LOCATION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_LOCATION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROPERTIES_NAME
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROPERTIES_NAME", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PROVIDER_CAPTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PROVIDER_CAPTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PUBLISH_CANNOTEDIT_NONADHOC
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PUBLISH_CANNOTEDIT_NONADHOC", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PUBLISH_CANNOTSAVE_NONADHOC
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PUBLISH_CANNOTSAVE_NONADHOC", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PUBLISH_ENTERNAME
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PUBLISH_ENTERNAME", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PUBLISH_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PUBLISH_ERROR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_PUBLISH_SAVED
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_PUBLISH_SAVED", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_REFRESH_VIEW_CHANGED_NOT_SUPPROT_AS_NATIVE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_REFRESH_VIEW_CHANGED_NOT_SUPPROT_AS_NATIVE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_ANALYSIS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_ANALYSIS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_COPY_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_COPY_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_COPY_VIEW_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_COPY_VIEW_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_DELETE_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_DELETE_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_DELETE_VIEW_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_DELETE_VIEW_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_DESIGN_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_DESIGN_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_DESIGN_VIEW_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_DESIGN_VIEW_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_EDIT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_EDIT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_EDIT_PROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_EDIT_PROMPTS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_EDIT_PROMPTS_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_EDIT_PROMPTS_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_DOCUMENT_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_DOCUMENT_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_PRESENTATION_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_PRESENTATION_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_PRESENTATION_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_PRESENTATION_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_SLIDE_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_SLIDE_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_SPLIT_BUTTON
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_SPLIT_BUTTON", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_WORKBOOK_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_WORKBOOK_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_WORKBOOK_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_WORKBOOK_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_MASK_WORKSHEET_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_MASK_WORKSHEET_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_NAME_TAG
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_NAME_TAG", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_NAME_TAG_SUPER_TIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_NAME_TAG_SUPER_TIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_PASTE_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_PASTE_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_PASTE_VIEW_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_PASTE_VIEW_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_POV
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_POV", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_POV_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_POV_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_PUBLISH_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_PUBLISH_VIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_PUBLISH_VIEW_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_PUBLISH_VIEW_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH_PRESENTATION_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH_PRESENTATION_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH_PRESENTATION_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH_PRESENTATION_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH_SPLIT_BUTTON
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH_SPLIT_BUTTON", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH_WORKBOOK_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH_WORKBOOK_DATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_REFRESH_WORKBOOK_DATA_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_REFRESH_WORKBOOK_DATA_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_ZOOMIN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_ZOOMIN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_RIBBON_ZOOMIN_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_RIBBON_ZOOMIN_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_SECTION_INDEX_MISSING
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_SECTION_INDEX_MISSING", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_SELECT_OPR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_SELECT_OPR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_SERVER_URL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_SERVER_URL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_SHOW_FILTERS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_SHOW_FILTERS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_SUCCES_CAPTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_SUCCES_CAPTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_COPY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_COPY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_DELETE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_DELETE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_MASK
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_MASK", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_MASKSHEET
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_MASKSHEET", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_PASTE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_PASTE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_REFRESH
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_REFRESH", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_CAPTION_SELECT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_CAPTION_SELECT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_COPY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_COPY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_DELETE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_DELETE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_MASK
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_MASK", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_MODIFY_VIEW_CONN
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_MODIFY_VIEW_CONN", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_PASTE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_PASTE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_REFRESH
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_REFRESH", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_ACTION_TOOLTIP_SELECT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_ACTION_TOOLTIP_SELECT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_CONNECTION_HIER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_CONNECTION_HIER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_DOC_HIER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_DOC_HIER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_ANALYTICSURL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_ANALYTICSURL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_CATALOGPATH
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_CATALOGPATH", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_NOREFRESH
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_NOREFRESH", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_NOREFRESH_DESCR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_NOREFRESH_DESCR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_PAGESELECTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_PAGESELECTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_PIE_ID
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_PIE_ID", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_PROMPT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_PROMPT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_PROMPTSELECTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_PROMPTSELECTION", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_REFRESHDATA
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_REFRESHDATA", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_REFRESHDATA_DESCR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_REFRESHDATA_DESCR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_REFRESHOPTIONS
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_REFRESHOPTIONS", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_REFRESHPROPERTY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_REFRESHPROPERTY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_REPLACE_DESCR
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_REPLACE_DESCR", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_REPLACEVIEW
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_REPLACEVIEW", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_SECTION_ID
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_SECTION_ID", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VAL
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VAL", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VIEWNAME
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VIEWNAME", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VIEWSOURCE
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VIEWSOURCE", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VIEWSOURCE_ADHOC
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VIEWSOURCE_ADHOC", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VIEWSOURCE_CAT
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VIEWSOURCE_CAT", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VIEWSOURCE_DASHBAORD
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VIEWSOURCE_DASHBAORD", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROP_VWPROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROP_VWPROPERTIES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_PROPERTY
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_PROPERTY", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_TOOLTIP_CONNECTION_HIER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_TOOLTIP_CONNECTION_HIER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_TOOLTIP_DOC_HIER
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_TOOLTIP_DOC_HIER", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TOC_VW_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TOC_VW_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_TYPE_FIND
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_TYPE_FIND", resourceCulture);
		}
	}

	internal static string STR_PELMELIO_WARNING_CAPTION
	{
		get
		{
			return ResourceManager.GetString("STR_PELMELIO_WARNING_CAPTION", resourceCulture);
		}
	}

	internal static string STR_JBPS_BEGINS_WITH
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_BEGINS_WITH", resourceCulture);
		}
	}

	internal static string STR_JBPS_CONTAINS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_CONTAINS", resourceCulture);
		}
	}

	internal static string STR_JBPS_DLG_PAGE
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_DLG_PAGE", resourceCulture);
		}
	}

	internal static string STR_JBPS_DLG_PROMPT
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_DLG_PROMPT", resourceCulture);
		}
	}

	internal static string STR_JBPS_DLG_VALUE
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_DLG_VALUE", resourceCulture);
		}
	}

	internal static string STR_JBPS_EDIT_FAILED_NOREFRESHDATA
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_EDIT_FAILED_NOREFRESHDATA", resourceCulture);
		}
	}

	internal static string STR_JBPS_EMPTY_AVAIL_LIST
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_EMPTY_AVAIL_LIST", resourceCulture);
		}
	}

	internal static string STR_JBPS_EMPTY_RESULT
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_EMPTY_RESULT", resourceCulture);
		}
	}

	internal static string STR_JBPS_ENDS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ENDS", resourceCulture);
		}
	}

	internal static string STR_JBPS_ENDS_WITH
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ENDS_WITH", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_ANALYSIS_NOT_EXISTS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_ANALYSIS_NOT_EXISTS", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CATALOG_OBJ_ACCESS_DENIED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CATALOG_OBJ_ACCESS_DENIED", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CATALOG_OBJ_ALREADY_EXISTS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CATALOG_OBJ_ALREADY_EXISTS", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CATALOG_OBJ_INVALID_PATH
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CATALOG_OBJ_INVALID_PATH", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CATALOG_OBJ_INVALID_TYPE
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CATALOG_OBJ_INVALID_TYPE", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CATALOG_OBJ_INVALID_XML
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CATALOG_OBJ_INVALID_XML", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CATALOG_OBJ_MISSING
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CATALOG_OBJ_MISSING", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CONN_FAILED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CONN_FAILED", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CONN_TIMEOUT
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CONN_TIMEOUT", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_CONNECTION_AUTO_RECONNECT_FAILED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_CONNECTION_AUTO_RECONNECT_FAILED", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_DATAMODEL_SOURCE_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_DATAMODEL_SOURCE_ERROR", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_DATAMODEL_VIEW_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_DATAMODEL_VIEW_ERROR", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_DATAMODEL_VIEW_ID_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_DATAMODEL_VIEW_ID_ERROR", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_LOGIN_FAILED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_LOGIN_FAILED", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_ODBC_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_ODBC_ERROR", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_SERVICE_FAILED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_SERVICE_FAILED", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_SLIDE_DOES_NOT_EXIST
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_SLIDE_DOES_NOT_EXIST", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_TREE_NODE_UNKNOWN_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_TREE_NODE_UNKNOWN_ERROR", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_UNKNOWN
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_UNKNOWN", resourceCulture);
		}
	}

	internal static string STR_JBPS_ERROR_VIEW_NOT_EXISTS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_ERROR_VIEW_NOT_EXISTS", resourceCulture);
		}
	}

	internal static string STR_JBPS_FOLDER_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_FOLDER_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_JBPS_GRAND_TOTAL
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_GRAND_TOTAL", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_BETWEEN
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_BETWEEN", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_EQUAL_TO
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_EQUAL_TO", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_GREATER_THAN
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_GREATER_THAN", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_IN
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_IN", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_IN_BOTTOM
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_IN_BOTTOM", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_IN_TOP
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_IN_TOP", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_LESS_THAN
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_LESS_THAN", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_LIKE
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_LIKE", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_NOT_EQUAL_TO
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_NOT_EQUAL_TO", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_NOT_IN
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_NOT_IN", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_NOT_LIKE
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_NOT_LIKE", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_NOT_NULL
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_NOT_NULL", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_NULL
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_NULL", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_RANKED_FIRST
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_RANKED_FIRST", resourceCulture);
		}
	}

	internal static string STR_JBPS_IS_RANKED_LAST
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_IS_RANKED_LAST", resourceCulture);
		}
	}

	internal static string STR_JBPS_LINK_MORE
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_LINK_MORE", resourceCulture);
		}
	}

	internal static string STR_JBPS_LOAD
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_LOAD", resourceCulture);
		}
	}

	internal static string STR_JBPS_NAME
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_NAME", resourceCulture);
		}
	}

	internal static string STR_JBPS_NO_ACTIVE_CONNECTION
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_NO_ACTIVE_CONNECTION", resourceCulture);
		}
	}

	internal static string STR_JBPS_NO_RESULTS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_NO_RESULTS", resourceCulture);
		}
	}

	internal static string STR_JBPS_NON_COLUMN_PROMPT_NOT_SUPPORTED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_NON_COLUMN_PROMPT_NOT_SUPPORTED", resourceCulture);
		}
	}

	internal static string STR_JBPS_PROMPT_DEFN_CHANGED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_PROMPT_DEFN_CHANGED", resourceCulture);
		}
	}

	internal static string STR_JBPS_PROMPT_DEFN_REMOVED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_PROMPT_DEFN_REMOVED", resourceCulture);
		}
	}

	internal static string STR_JBPS_PROMPT_PAGE_BREAK_NOT_SUPPORTED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_PROMPT_PAGE_BREAK_NOT_SUPPORTED", resourceCulture);
		}
	}

	internal static string STR_JBPS_PROMPTS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_PROMPTS", resourceCulture);
		}
	}

	internal static string STR_JBPS_REFRESH_FAILED_NOREFRESH
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_REFRESH_FAILED_NOREFRESH", resourceCulture);
		}
	}

	internal static string STR_JBPS_SEARCH
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_SEARCH", resourceCulture);
		}
	}

	internal static string STR_JBPS_STARTS
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_STARTS", resourceCulture);
		}
	}

	internal static string STR_JBPS_TOTAL
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_TOTAL", resourceCulture);
		}
	}

	internal static string STR_JBPS_VIEW_DEFN_CHANGED
	{
		get
		{
			return ResourceManager.GetString("STR_JBPS_VIEW_DEFN_CHANGED", resourceCulture);
		}
	}

	internal static string STR_LAST_REFRESH
	{
		get
		{
			return ResourceManager.GetString("STR_LAST_REFRESH", resourceCulture);
		}
	}

	internal static string STR_MSG_DELETE_EMPTY_VIEW
	{
		get
		{
			return ResourceManager.GetString("STR_MSG_DELETE_EMPTY_VIEW", resourceCulture);
		}
	}

	internal static string STR_PUBLISH_UP_OVERWRITE_WARNING
	{
		get
		{
			return ResourceManager.GetString("STR_PUBLISH_UP_OVERWRITE_WARNING", resourceCulture);
		}
	}

	internal static string STR_PUBLISH_UP_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_PUBLISH_UP_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_REFRESH_COMPLETE
	{
		get
		{
			return ResourceManager.GetString("STR_REFRESH_COMPLETE", resourceCulture);
		}
	}

	internal static string STR_REFRESH_SUMMARY_DIALOG_TITLE
	{
		get
		{
			return ResourceManager.GetString("STR_REFRESH_SUMMARY_DIALOG_TITLE", resourceCulture);
		}
	}

	internal static string STR_SHUFFLE_ADD_ALL_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_SHUFFLE_ADD_ALL_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_SHUFFLE_ADD_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_SHUFFLE_ADD_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_SHUFFLE_MORE_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_SHUFFLE_MORE_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_SHUFFLE_REMOVE_ALL_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_SHUFFLE_REMOVE_ALL_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_SHUFFLE_REMOVE_TOOLTIP
	{
		get
		{
			return ResourceManager.GetString("STR_SHUFFLE_REMOVE_TOOLTIP", resourceCulture);
		}
	}

	internal static string STR_VIEW_ERROR_DETAILS_LINK
	{
		get
		{
			return ResourceManager.GetString("STR_VIEW_ERROR_DETAILS_LINK", resourceCulture);
		}
	}

	internal static string STR_VIEW_PROPERTIES
	{
		get
		{
			return ResourceManager.GetString("STR_VIEW_PROPERTIES", resourceCulture);
		}
	}

	internal static string STR_VIEW_PROPERTIES_TIP
	{
		get
		{
			return ResourceManager.GetString("STR_VIEW_PROPERTIES_TIP", resourceCulture);
		}
	}

	internal static string STR_VIEW_PROPERTIES_WARN
	{
		get
		{
			return ResourceManager.GetString("STR_VIEW_PROPERTIES_WARN", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_AREA_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_AREA_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_BARS_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_BARS_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_COLUMNS_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_COLUMNS_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_DATA
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_DATA", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_DATA_AREAS_Y
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_DATA_AREAS_Y", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_DATA_BARS_Y
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_DATA_BARS_Y", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_DATA_COLUMNS_Y
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_DATA_COLUMNS_Y", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_DATA_LINES_Y
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_DATA_LINES_Y", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_DATA_POINTS_XY
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_DATA_POINTS_XY", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERR_FILTER_NO_SUPPORT
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERR_FILTER_NO_SUPPORT", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_MSR
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_MSR", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_ROW
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_ROW", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERR_NO_EDIT_FILTER
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERR_NO_EDIT_FILTER", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERR_NUMERIC_MSR
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERR_NUMERIC_MSR", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERR_VIEW_TYPE_NOT_SUPPORT
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERR_VIEW_TYPE_NOT_SUPPORT", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERROR
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERROR", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERROR_REPORT_NOT_SUPPORT
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERROR_REPORT_NOT_SUPPORT", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_ERROR_VIEW_TYPE_NOT_SUPPORT
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_ERROR_VIEW_TYPE_NOT_SUPPORT", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_GRP_BY_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_GRP_BY_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_AT_LEAST_THREE
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_AT_LEAST_THREE", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_AT_LEAST_TWO
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_AT_LEAST_TWO", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_ON_BUBBLE_SIZE
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_ON_BUBBLE_SIZE", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_ON_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_ON_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_ON_Y
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_ON_Y", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_LAYOUT_NO_RESULT
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_LAYOUT_NO_RESULT", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_LEAF_MEMBER_NO_SUBTOTAL
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_LEAF_MEMBER_NO_SUBTOTAL", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_LINES_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_LINES_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_MEASURE_LABEL
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_MEASURE_LABEL", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_PIES
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_PIES", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_POINTS
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_POINTS", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_PUBLISH
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_PUBLISH", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_PUBLISH_ANALYSISNAME
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_PUBLISH_ANALYSISNAME", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_PUBLISH_CANCEL
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_PUBLISH_CANCEL", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_PUBLISH_CATALOGPATH
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_PUBLISH_CATALOGPATH", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_PUBLISH_SAVE
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_PUBLISH_SAVE", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_SAVE_REPORT
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_SAVE_REPORT", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_SLICE_SIZE
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_SLICE_SIZE", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_SLICES
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_SLICES", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_VARY_BY_COLOR
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_VARY_BY_COLOR", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_VARY_COLOR_BY_X
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_VARY_COLOR_BY_X", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_WARN_COL_MSR_MOVEDTO_ROW
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_WARN_COL_MSR_MOVEDTO_ROW", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_WARN_NO_SUPPORT_ANSWER_SERVER
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_WARN_NO_SUPPORT_ANSWER_SERVER", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_WARN_PAGE_MOVED_TO_FILTER
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_WARN_PAGE_MOVED_TO_FILTER", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_WARN_PAGE_MOVED_TO_ROW
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_WARN_PAGE_MOVED_TO_ROW", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_WARN_SECTION_MOVED_TO_FILTER
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_WARN_SECTION_MOVED_TO_FILTER", resourceCulture);
		}
	}

	internal static string STR_VW_DESIGNER_WARN_SECTION_MOVED_TO_ROW
	{
		get
		{
			return ResourceManager.GetString("STR_VW_DESIGNER_WARN_SECTION_MOVED_TO_ROW", resourceCulture);
		}
	}

	internal static Bitmap subjectarea
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("subjectarea", resourceCulture);
		}
	}

	internal static Bitmap SubTotal
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("SubTotal", resourceCulture);
		}
	}

	internal static Bitmap Sum
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Sum", resourceCulture);
		}
	}

	internal static Bitmap TreeAnalysis
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeAnalysis", resourceCulture);
		}
	}

	internal static Bitmap TreeAreaChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeAreaChart", resourceCulture);
		}
	}

	internal static Bitmap TreeBarChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeBarChart", resourceCulture);
		}
	}

	internal static Bitmap TreeBubbleChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeBubbleChart", resourceCulture);
		}
	}

	internal static Bitmap TreeChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeChart", resourceCulture);
		}
	}

	internal static Bitmap TreeComboChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeComboChart", resourceCulture);
		}
	}

	internal static Bitmap TreeCrosstab
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeCrosstab", resourceCulture);
		}
	}

	internal static Bitmap TreeDualYChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeDualYChart", resourceCulture);
		}
	}

	internal static Bitmap TreeDualYComboChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeDualYComboChart", resourceCulture);
		}
	}

	internal static Bitmap TreeFiltersView
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeFiltersView", resourceCulture);
		}
	}

	internal static Bitmap TreeFlat
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeFlat", resourceCulture);
		}
	}

	internal static Bitmap TreeFolder
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeFolder", resourceCulture);
		}
	}

	internal static Bitmap TreeFunnelChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeFunnelChart", resourceCulture);
		}
	}

	internal static Bitmap TreeGuageChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeGuageChart", resourceCulture);
		}
	}

	internal static Bitmap TreeHBarChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeHBarChart", resourceCulture);
		}
	}

	internal static Bitmap TreeLineChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeLineChart", resourceCulture);
		}
	}

	internal static Bitmap TreeParetoChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeParetoChart", resourceCulture);
		}
	}

	internal static Bitmap TreePieChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreePieChart", resourceCulture);
		}
	}

	internal static Bitmap TreePieChart3D
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreePieChart3D", resourceCulture);
		}
	}

	internal static Bitmap TreeQuadrantChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeQuadrantChart", resourceCulture);
		}
	}

	internal static Bitmap TreeRadarChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeRadarChart", resourceCulture);
		}
	}

	internal static Bitmap TreeReport
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeReport", resourceCulture);
		}
	}

	internal static Bitmap TreeScatterChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeScatterChart", resourceCulture);
		}
	}

	internal static Bitmap TreeStackedHBarChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeStackedHBarChart", resourceCulture);
		}
	}

	internal static Bitmap TreeStackedVBarChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeStackedVBarChart", resourceCulture);
		}
	}

	internal static Bitmap TreeStockChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeStockChart", resourceCulture);
		}
	}

	internal static Bitmap TreeTable
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeTable", resourceCulture);
		}
	}

	internal static Bitmap TreeTitleView
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeTitleView", resourceCulture);
		}
	}

	internal static Bitmap TreeWaterfallChart
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("TreeWaterfallChart", resourceCulture);
		}
	}

	internal static Bitmap Up
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Up", resourceCulture);
		}
	}

	internal static Bitmap uponefolder_qualifier
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("uponefolder_qualifier", resourceCulture);
		}
	}

	internal static Bitmap verticalbargauge_ena
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("verticalbargauge_ena", resourceCulture);
		}
	}

	internal static Icon ViewDesigner
	{
		get
		{
			return (Icon)ResourceManager.GetObject("ViewDesigner", resourceCulture);
		}
	}

	internal static Bitmap waterfall_graph
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("waterfall_graph", resourceCulture);
		}
	}

	internal static Bitmap Workspace
	{
		get
		{
			return (Bitmap)ResourceManager.GetObject("Workspace", resourceCulture);
		}
	}
}
