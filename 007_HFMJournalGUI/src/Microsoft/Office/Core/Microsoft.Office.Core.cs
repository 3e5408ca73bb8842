/*
 * Local declaration of the Office command-bar button Click delegate, matched to Office's own type
 * by its TypeIdentifier GUID and name.
 */
namespace Microsoft.Office.Core
{
	/// <summary>
	/// CancelDefault is passed by ref so a handler can set it to true and skip the button's
	/// built-in action.
	/// </summary>
	[TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler")]
	public delegate void _CommandBarButtonEvents_ClickEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CommandBarButton Ctrl, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Out] ref bool CancelDefault);
}
