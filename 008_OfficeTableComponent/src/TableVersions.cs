/*
 * Declares the table component's small value types (cell content kinds, horizontal and vertical
 * alignment, shape edges and sizes), a double-click callback signature, a shape-sizing contract
 * and an int key comparison delegate. It then declares COM interop interfaces through which
 * managed code calls external objects and styles. The object interfaces form a chain of four
 * versions, each adding members at the next free DispId after restating every inherited member.
 * The style interfaces follow the same pattern in two steps. Because each version restates its
 * base members, a reference typed as a later version exposes the whole member set through one
 * interface.
 */
using System;
using System.Runtime.InteropServices;


namespace OfficeTableComponent
{
    /// <summary>
    /// Members carry explicit, non-contiguous values (1, 2, 3, 14, 25, 35), so renumbering one
    /// changes every value stored or compared as an int. Casting any other int still yields a
    /// DataTypes value, so a switch over one needs a default branch.
    /// </summary>
    public enum DataTypes
    {
        CA_CELL_CONTENT_TYPE_LONG = 1,
        CA_CELL_CONTENT_TYPE_DOUBLE = 2,
        CA_CELL_CONTENT_TYPE_TEXT = 3,
        CA_CELL_CONTENT_TYPE_ABSOLUTE_DATE_STRING = 14,
        CA_CELL_CONTENT_TYPE_DATE_STRING = 25,
        CA_CELL_CONTENT_TYPE_HYPERLINK = 35
    };
    /// <summary>
    /// Values are implicit: ALeft is 0, ACenter 1 and ARight 2. VAlign below uses the same 0 to 2
    /// scheme. Both enums may name a member ACenter because enum members are scoped to their own
    /// type.
    /// </summary>
    public enum HAlign
    {
        ALeft,
        ACenter,
        ARight,
    }
    /// <summary>
    /// Selects which of the four edges or sizes ITableShape reads or writes. Implicit values run
    /// from 0 (DIM_Left) to 3 (DIM_Height).
    /// </summary>
    public enum ShapeDimension
    {
        DIM_Left,
        DIM_Top,
        DIM_Width,
        DIM_Height,
    }
    public enum VAlign
    {
        ATop,
        ACenter,
        ABottom,
    }
    /// <summary>
    /// Signature for handlers that are told which table, by its string id, was double-clicked, and
    /// at which row and column.
    /// </summary>
    public delegate void OnTableDoubleClickEvent(string tableID, int row, int column);
    /// <summary>
    /// One getter and one setter keyed by ShapeDimension stand in for four separate properties, so
    /// implementers branch on the argument. An int cast outside 0 to 3 reaches them as well.
    /// </summary>
    interface ITableShape
    {
        void SetShapeDimension(ShapeDimension dim, int val);
        int GetShapeDimension(ShapeDimension dim);
    }
    /// <summary>
    /// Returns a yes or no answer for two int keys rather than an ordering, so it cannot stand in
    /// for Comparison&lt;int&gt;. Having no access modifier, it is internal to this assembly, as
    /// ITableShape is.
    /// </summary>
    delegate bool styleCompareFunc(int key1, int key2);
}

namespace Oracle.SmartView.Interop.SVRC
{

    /// <summary>
    /// ComImport ties this interface to the COM type by its Guid, so
    /// the Guid and member order must not change even if the namespace or assembly does.
    /// </summary>
    [ComImport]
    [Guid("51EB3B1E-8384-42E1-83A0-7C7262F0DB6E")]
    public interface ISVObject
    {
        /// <summary>
        /// shapes arrives as an IDispatch pointer and extID as a BSTR. InitBy below takes one
        /// IDispatch shape and no extID.
        /// </summary>
        [DispId(1)]
        void Init([In][MarshalAs(UnmanagedType.IDispatch)] object shapes, [In][MarshalAs(UnmanagedType.BStr)] string extID);

        [DispId(2)]
        void InitBy([In][MarshalAs(UnmanagedType.IDispatch)] object shape);

        /// <summary>
        /// LoadData passes data as a BSTR string, while LoadData2 passes an IDispatch object. Both
        /// carry the same Refresh flag, which has no MarshalAs, so the interop default for bool
        /// applies.
        /// </summary>
        [DispId(3)]
        void LoadData([In][MarshalAs(UnmanagedType.BStr)] string data, [In] bool Refresh);

        [DispId(4)]
        void LoadData2([In][MarshalAs(UnmanagedType.IDispatch)] object msxmlData, [In] bool Refresh);

        /// <summary>
        /// The getter and setter share DispId 5 with the property, because IDispatch tells a read
        /// from a write by its invoke flags, not by id. ID and extID below have getters only.
        /// </summary>
        [DispId(5)]
        string CustomData
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string ID
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        string extID
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

    }
    /// <summary>
    /// ISVObject2 and its successors restate every inherited member with new, in the same order and
    /// with the same DispIds. The runtime does not place base interface methods in a ComImport
    /// interface's vtable, so without the restatement the new members would occupy the base's
    /// slots.
    /// </summary>
    [ComImport]
    [Guid("D6BFCD85-407E-4806-8A28-E990D1F9DB8F")]
    public interface ISVObject2 : ISVObject
    {
        #region "ISVObject methods..."
        /// <summary>
        /// These restated members must keep the base's DispIds, 1 to 7, and its order. A changed id
        /// would send late-bound calls to a different member.
        /// </summary>
        [DispId(1)]
        new void Init([In][MarshalAs(UnmanagedType.IDispatch)] object shapes, [In][MarshalAs(UnmanagedType.BStr)] string extID);

        [DispId(2)]
        new void InitBy([In][MarshalAs(UnmanagedType.IDispatch)] object shape);

        [DispId(3)]
        new void LoadData([In][MarshalAs(UnmanagedType.BStr)] string data, [In] bool Refresh);

        [DispId(4)]
        new void LoadData2([In][MarshalAs(UnmanagedType.IDispatch)] object msxmlData, [In] bool Refresh);

        [DispId(5)]
        new string CustomData
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        new string ID
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        new string extID
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        #endregion

        /// <summary>
        /// Parameters come in top, left order, the reverse of x then y, while Resize takes Width
        /// then Height. The properties at DispIds 13 to 16 expose position and size one value at a
        /// time.
        /// </summary>
        [DispId(8)]
        void MoveTo([In] int top, [In] int left);

        [DispId(9)]
        void Resize([In] int Width, [In] int Height);

        [DispId(10)]
        void Delete();

        [DispId(11)]
        void Secure();

        /// <summary>
        /// options is marshaled as a VARIANT and passed by reference, so the callee may replace it
        /// and the caller sees the replacement after the call. The result comes back as a BSTR.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Serialize([In][MarshalAs(UnmanagedType.Struct)] ref object options);

        /// <summary>
        /// The getter and setter share DispId 13. Like the other three position and size
        /// properties, it needs no MarshalAs because int has a fixed layout.
        /// </summary>
        [DispId(13)]
        int top
        {
            [DispId(13)]
            get;
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        int left
        {
            [DispId(14)]
            get;
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        int Width
        {
            [DispId(15)]
            get;
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        int Height
        {
            [DispId(16)]
            get;
            [DispId(16)]
            [param: In]
            set;
        }

    }
    /// <summary>
    /// Adds DispIds 17 to 19 after ISVObject2's last id of 16. Its first two regions restate
    /// ISVObject and ISVObject2 so that their slots come before the new ones.
    /// </summary>
    [ComImport]
    [Guid("EE70461E-5CD6-477B-9C4C-6C3584B2A8BF")]
    public interface ISVObject3 : ISVObject2
    {
        #region "ISVObject methods..."
        [DispId(1)]
        new void Init([In][MarshalAs(UnmanagedType.IDispatch)] object shapes, [In][MarshalAs(UnmanagedType.BStr)] string extID);

        [DispId(2)]
        new void InitBy([In][MarshalAs(UnmanagedType.IDispatch)] object shape);

        [DispId(3)]
        new void LoadData([In][MarshalAs(UnmanagedType.BStr)] string data, [In] bool Refresh);

        [DispId(4)]
        new void LoadData2([In][MarshalAs(UnmanagedType.IDispatch)] object msxmlData, [In] bool Refresh);

        [DispId(5)]
        new string CustomData
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        new string ID
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        new string extID
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        #endregion

        #region "ISVObject2 methods..."
        [DispId(8)]
        new void MoveTo([In] int top, [In] int left);

        [DispId(9)]
        new void Resize([In] int Width, [In] int Height);

        [DispId(10)]
        new void Delete();

        [DispId(11)]
        new void Secure();

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string Serialize([In][MarshalAs(UnmanagedType.Struct)] ref object options);

        [DispId(13)]
        new int top
        {
            [DispId(13)]
            get;
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        new int left
        {
            [DispId(14)]
            get;
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        new int Width
        {
            [DispId(15)]
            get;
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        new int Height
        {
            [DispId(16)]
            get;
            [DispId(16)]
            [param: In]
            set;
        }
        #endregion

        /// <summary>
        /// Mirrors LoadData and LoadData2 without the Refresh flag: one method takes a BSTR string,
        /// the other an IDispatch object.
        /// </summary>
        [DispId(17)]
        void RefreshData([In][MarshalAs(UnmanagedType.BStr)] string data);

        [DispId(18)]
        void RefreshData2([In][MarshalAs(UnmanagedType.IDispatch)] object msxmlData);

        [DispId(19)]
        void Select([In] bool AddToSelection);

    }

    /// <summary>
    /// Restates all nineteen members of the chain, DispIds 1 to 19, in three regions before adding
    /// SetId at DispId 20.
    /// </summary>
    [ComImport]
    [Guid("2AB362BF-B214-4AFA-B351-7D89E0DC63B6")]
    public interface ISVObject4 : ISVObject3
    {
        #region "ISVObject methods..."
        [DispId(1)]
        new void Init([In][MarshalAs(UnmanagedType.IDispatch)] object shapes, [In][MarshalAs(UnmanagedType.BStr)] string extID);

        [DispId(2)]
        new void InitBy([In][MarshalAs(UnmanagedType.IDispatch)] object shape);

        [DispId(3)]
        new void LoadData([In][MarshalAs(UnmanagedType.BStr)] string data, [In] bool Refresh);

        [DispId(4)]
        new void LoadData2([In][MarshalAs(UnmanagedType.IDispatch)] object msxmlData, [In] bool Refresh);

        [DispId(5)]
        new string CustomData
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        new string ID
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        new string extID
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        #endregion

        #region "ISVObject2 methods..."
        [DispId(8)]
        new void MoveTo([In] int top, [In] int left);

        [DispId(9)]
        new void Resize([In] int Width, [In] int Height);

        [DispId(10)]
        new void Delete();

        [DispId(11)]
        new void Secure();

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string Serialize([In][MarshalAs(UnmanagedType.Struct)] ref object options);

        [DispId(13)]
        new int top
        {
            [DispId(13)]
            get;
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        new int left
        {
            [DispId(14)]
            get;
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        new int Width
        {
            [DispId(15)]
            get;
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        new int Height
        {
            [DispId(16)]
            get;
            [DispId(16)]
            [param: In]
            set;
        }
        #endregion

        #region "ISVObject3 methods..."
        [DispId(17)]
        new void RefreshData([In][MarshalAs(UnmanagedType.BStr)] string data);

        [DispId(18)]
        new void RefreshData2([In][MarshalAs(UnmanagedType.IDispatch)] object msxmlData);

        [DispId(19)]
        new void Select([In] bool AddToSelection);
        #endregion

        /// <summary>
        /// The C# compiler writes the false default for bCopyCustomData into each call site.
        /// Changing it here therefore affects only callers compiled afterwards.
        /// </summary>
        [DispId(20)]
        void SetId([In][MarshalAs(UnmanagedType.BStr)] string ID, [In] bool bCopyCustomData = false);
    }

    /// <summary>
    /// Every member is a get-only int at DispIds 2 to 8, with nothing declared at 1, so ISVStyle2
    /// must keep these ids and this order when it restates them.
    /// </summary>
    [ComImport]
    [Guid("0032B065-902D-42F0-A74C-E10A87732D80")]
    public interface ISVStyle
    {
        [DispId(2)]
        int FontId
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int BackgroundId
        {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        int NumberFormatId
        {
            [DispId(4)]
            get;
        }

        [DispId(5)]
        int BordersId
        {
            [DispId(5)]
            get;
        }

        [DispId(6)]
        int AlignmentId
        {
            [DispId(6)]
            get;
        }

        [DispId(7)]
        int WhatsSet
        {
            [DispId(7)]
            get;
        }

        [DispId(8)]
        int QuotePrefix
        {
            [DispId(8)]
            get;
        }

    }

    /// <summary>
    /// Adds ReadOnly at DispId 9, after the base's last id of 8; the base members are
    /// redeclared here first, as in the ISVObject chain.
    /// </summary>
    [ComImport]
    [Guid("12436417-4917-4BE5-90C9-A64C7D44600D")]
    public interface ISVStyle2 : ISVStyle
    {
        #region "ISVStyle methods..."
        [DispId(2)]
        new int FontId
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        new int BackgroundId
        {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        new int NumberFormatId
        {
            [DispId(4)]
            get;
        }

        [DispId(5)]
        new int BordersId
        {
            [DispId(5)]
            get;
        }

        [DispId(6)]
        new int AlignmentId
        {
            [DispId(6)]
            get;
        }

        [DispId(7)]
        new int WhatsSet
        {
            [DispId(7)]
            get;
        }

        [DispId(8)]
        new int QuotePrefix
        {
            [DispId(8)]
            get;
        }
        #endregion

        /// <summary>
        /// The first non-int member in the style chain. It has no MarshalAs, so it uses the interop
        /// default for bool.
        /// </summary>
        [DispId(9)]
        bool ReadOnly
        {
            [DispId(9)]
            get;
        }

    }
}
