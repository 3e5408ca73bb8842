/*
 * Gives a COM-visible base for ribbon handlers. A subclass supplies the layout, click handling and
 * labels through the three abstract members, and inherits a default for every other
 * ISVRibbonHandler2 callback. By default a control is visible, enabled, large and not set, with
 * its label and image shown, no tips or key tip, no list items, and empty composite controls, so a
 * subclass overrides only the callbacks its elements need. Two helpers turn a System.Drawing
 * image, given directly or loaded from a file, into the IPictureDisp the image callbacks return.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using stdole;

using Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use this handler
    /// by reference instead of a serialized copy, and ComVisible exposes it to COM clients.
    /// </summary>
    [ComVisible(true)]
    public abstract class DefaultRibbonHandlerImpl : MarshalByRefObject, ISVRibbonHandler2
    {
        /// <summary>
        /// Subclasses must assign both out arrays, because the base class gives no default layout.
        /// </summary>
        public abstract void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items);
        public abstract void OnClick(string id, bool fIsSet);

        public abstract string GetLabel(string id);
        public virtual bool IsVisible(string id)
        {
            return true;
        }

        public virtual bool IsEnabled(string id)
        {
            return true;
        }

        public virtual bool IsLarge(string id)
        {
            return true;
        }

        /// <summary>
        /// Returns false, so any item with an on/off state starts unset unless a subclass tracks
        /// that state.
        /// </summary>
        public virtual bool IsSet(string id)
        {
            return false;
        }

        public virtual bool GetShowLabel(string id)
        {
            return true;
        }

        public virtual bool GetShowImage(string id)
        {
            return true;
        }

        public virtual string GetKeyTip(string id)
        {
            return string.Empty;
        }

        public virtual string GetScreenTip(string id)
        {
            return string.Empty;
        }

        public virtual string GetSuperTip(string id)
        {
            return string.Empty;
        }

        public virtual void TextChanged(string ID, ref string text)
        {
        }

        public virtual void SelectionChanged(string ID, ref string selectedID, int selectedIndex)
        {
        }

        public virtual string GetEditBoxText(string ID)
        {
            return string.Empty;
        }

        /// <summary>
        /// Out parameters must be assigned before returning, so the default gives an empty-ID
        /// drop-down and a null item array rather than leaving them unset.
        /// </summary>
        public virtual void GetComboBox(string id,
            out RibbonDropDown cb,
            out RibbonDropDownItem[] items)
        {
            cb = new RibbonDropDown();
            cb.ID = string.Empty;
            items = null;
        }

        public virtual void GetDropDown(string id,
            out RibbonDropDown cb,
            out RibbonDropDownItem[] items)
        {
            cb = new RibbonDropDown();
            cb.ID = string.Empty;
            items = null;
        }

        /// <summary>
        /// Same pattern as the drop-down defaults: an element with an empty ID and no menu items.
        /// </summary>
        public virtual void GetSplitButton(string id,
            out RibbonElement sb,
            out RibbonMenuItem[] items)
        {
            sb = new RibbonElement();
            sb.ID = string.Empty;
            items = null;
        }


        /// <summary>
        /// Both out elements get an empty ID, and no item array is involved here.
        /// </summary>
        public virtual void GetGroupButton(string id,
            out RibbonGroupButton groupbutton,
            out RibbonElement button)
        {
            groupbutton = new RibbonGroupButton();
            groupbutton.ID = string.Empty;
            button = new RibbonElement();
            button.ID = string.Empty;
        }

        public virtual IPictureDisp GetImage(string id)
        {
            return (IPictureDisp)null;
        }

        /// <summary>
        /// Zero items by default, so no index is valid for the GetItem callbacks below, which
        /// return null or zero anyway.
        /// </summary>
        public virtual int GetItemCount(string ID)
        {
            return 0;
        }

        public virtual string GetItemLabel(string ID, int item)
        {
            return null;
        }

        public virtual string GetItemScreentip(string ID, int item)
        {
            return null;
        }

        public virtual string GetItemSupertip(string ID, int item)
        {
            return null;
        }

        public virtual IPictureDisp GetItemImage(string ID, int item)
        {
            return (IPictureDisp)null;
        }

        public virtual int GetItemWidth(string ID)
        {
            return 0;
        }

        public virtual int GetItemHeight(string ID)
        {
            return 0;
        }

        /// <summary>
        /// Returns an empty array, not null as the other composite defaults do.
        /// </summary>
        public virtual void GetSubContent(string id, out RibbonMenuItem[] items)
        {
            items = new RibbonMenuItem[] { }; //No sub contents
        }

        /// <summary>
        /// Also clears Label, which the other composite defaults leave alone.
        /// </summary>
        public virtual void GetMenuButton(string id, 
            out RibbonElement mb,
            out RibbonMenuItem[] items)
        {
            mb = new RibbonElement();
            mb.ID = String.Empty;
            mb.Label = String.Empty;
            items = null;
        }

        public virtual void OnItemClick(string id, int index)
        {
        }

        /// <summary>
        /// Converts an image, for example one from resources, and lets any exception from the
        /// conversion reach the caller, unlike the file-based helper below.
        /// </summary>
        public IPictureDisp GetPictureFromResx(System.Drawing.Image image)
        {
            return Native.ImageToPictureDisp(image);
        }

        /// <summary>
        /// Any exception from loading or converting the file, such as a missing path or an
        /// unreadable image, is swallowed and null is returned, as the default GetImage returns.
        /// </summary>
        public IPictureDisp GetPictureDispFromFile(string filename)
        {
            try
            {
                return Native.ImageToPictureDisp(System.Drawing.Image.FromFile(filename));
            }
            catch (Exception)
            {
            }
            return null;
        }
    }

}
