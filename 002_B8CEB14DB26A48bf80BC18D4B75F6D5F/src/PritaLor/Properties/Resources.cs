/*
 * Exposes the dialogs' and controls' images as typed Bitmap properties over one ResourceManager
 * bound to the "PritaLor.Properties.Resources" resources of this assembly. The manager is created
 * on the first property read and kept for the rest of the process. Each image property then asks
 * it for its entry by name on every read.
 */
using System.Drawing;

namespace PritaLor.Properties
{
    /// <summary>
    /// Images of the dialogs and controls (blank placeholders in Resources.resx).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; nothing else assigns it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource's manifest name. A mismatch shows
                // up only at the first lookup, as a MissingManifestResourceException from
                // GetObject, not here.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("PritaLor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Every image property follows this pattern: GetObject with the exact resource name, then
        /// a cast to Bitmap. A name with no entry gives null, and an entry of another type throws
        /// InvalidCastException. Renaming an entry without changing its string therefore compiles
        /// but returns null at run time.
        /// </summary>
        internal static Bitmap FRCS_IMG_ATTACH_16 { get { return (Bitmap)ResourceManager.GetObject("FRCS_IMG_ATTACH_16"); } }
        internal static Bitmap FRCS_IMG_ATTACH_32 { get { return (Bitmap)ResourceManager.GetObject("FRCS_IMG_ATTACH_32"); } }
        internal static Bitmap FRCS_IMG_DM_discloseexpanded_ena { get { return (Bitmap)ResourceManager.GetObject("FRCS_IMG_DM_discloseexpanded_ena"); } }
        internal static Bitmap GridPOV { get { return (Bitmap)ResourceManager.GetObject("GridPOV"); } }
        internal static Bitmap GridSS { get { return (Bitmap)ResourceManager.GetObject("GridSS"); } }
        internal static Bitmap add_cell_32 { get { return (Bitmap)ResourceManager.GetObject("add_cell_32"); } }
        internal static Bitmap br_looku { get { return (Bitmap)ResourceManager.GetObject("br_looku"); } }
        internal static Bitmap cell_edit_32 { get { return (Bitmap)ResourceManager.GetObject("cell_edit_32"); } }
        internal static Bitmap copy { get { return (Bitmap)ResourceManager.GetObject("copy"); } }
        internal static Bitmap document_link { get { return (Bitmap)ResourceManager.GetObject("document_link"); } }
        internal static Bitmap document_link_32 { get { return (Bitmap)ResourceManager.GetObject("document_link_32"); } }
        internal static Bitmap download_16x16 { get { return (Bitmap)ResourceManager.GetObject("download_16x16"); } }
        internal static Bitmap download_24 { get { return (Bitmap)ResourceManager.GetObject("download_24"); } }
        internal static Bitmap func_delete_32 { get { return (Bitmap)ResourceManager.GetObject("func_delete_32"); } }
        internal static Bitmap install_32 { get { return (Bitmap)ResourceManager.GetObject("install_32"); } }
        internal static Bitmap member_selection { get { return (Bitmap)ResourceManager.GetObject("member_selection"); } }
        internal static Bitmap save32 { get { return (Bitmap)ResourceManager.GetObject("save32"); } }
        internal static Bitmap shuttleleft_ena { get { return (Bitmap)ResourceManager.GetObject("shuttleleft_ena"); } }
        internal static Bitmap shuttleleftall_ena { get { return (Bitmap)ResourceManager.GetObject("shuttleleftall_ena"); } }
        internal static Bitmap shuttleright_ena { get { return (Bitmap)ResourceManager.GetObject("shuttleright_ena"); } }
        internal static Bitmap shuttlerightall_ena { get { return (Bitmap)ResourceManager.GetObject("shuttlerightall_ena"); } }
        internal static Bitmap trash_24 { get { return (Bitmap)ResourceManager.GetObject("trash_24"); } }
    }
}
