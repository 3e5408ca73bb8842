/*
 * Receives callbacks through event interfaces and passes each one to a delegate held in a public
 * field, or drops it when that field is null. Every helper class carries a public integer that
 * starts at zero and is never changed here, so code outside these classes must set and read it.
 * Four of the helpers have no event methods at all. CELL_TYPE is a three-value enum with a fixed
 * GUID.
 */
#pragma warning disable 1591, 0108, 0114, 0162
namespace SpreadingLib
{
	/// <summary>
	/// ClassInterfaceType.None gives COM no class interface, so callers reach the object only
	/// through the event interface it implements. FHidden keeps the type out of type-library
	/// browsers.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _ITPCtrlEvents_SinkHelper : _ITPCtrlEvents
	{
		public int m_dwCookie;
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create a helper.
		/// </summary>
		internal _ITPCtrlEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _IDataSourceManagerCtrlEvents_SinkHelper : _IDataSourceManagerCtrlEvents
	{
		public int m_dwCookie;
		internal _IDataSourceManagerCtrlEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _ISliderContainerEvents_SinkHelper : _ISliderContainerEvents
	{
		public int m_dwCookie;
		internal _ISliderContainerEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _ISliderATLEvents_SinkHelper : _ISliderATLEvents
	{
		/// <summary>
		/// Both delegates are null after construction, and whoever wires up the events assigns
		/// them. Each event method reads only its own field.
		/// </summary>
		public _ISliderATLEvents_ScrollEventHandler m_ScrollDelegate;
		public _ISliderATLEvents_ChangeEventHandler m_ChangeDelegate;
		public int m_dwCookie;
		/// <summary>
		/// When no delegate is set, the event is ignored instead of throwing a
		/// NullReferenceException.
		/// </summary>
		public void Scroll(object a, int b)
		{
			if (this.m_ScrollDelegate != null)
			{
				this.m_ScrollDelegate(a, b);
				return;
			}
			else
			{
				return;
			}
		}
		public void Change(object a, int b)
		{
			if (this.m_ChangeDelegate != null)
			{
				this.m_ChangeDelegate(a, b);
				return;
			}
			else
			{
				return;
			}
		}
		internal _ISliderATLEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ScrollDelegate = null;
			this.m_ChangeDelegate = null;
		}
	}
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _ISVSpreadSheetCtlEvents_SinkHelper : _ISVSpreadSheetCtlEvents
	{
		public _ISVSpreadSheetCtlEvents_ClickInEventHandler m_ClickInDelegate;
		public _ISVSpreadSheetCtlEvents_ClickOutEventHandler m_ClickOutDelegate;
		public int m_dwCookie;
		/// <summary>
		/// Follows the same forwarding rule as Scroll, passing both integers on unchanged.
		/// </summary>
		public void ClickIn(int a, int b)
		{
			if (this.m_ClickInDelegate != null)
			{
				this.m_ClickInDelegate(a, b);
				return;
			}
			else
			{
				return;
			}
		}
		public void ClickOut(int a, int b)
		{
			if (this.m_ClickOutDelegate != null)
			{
				this.m_ClickOutDelegate(a, b);
				return;
			}
			else
			{
				return;
			}
		}
		internal _ISVSpreadSheetCtlEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ClickInDelegate = null;
			this.m_ClickOutDelegate = null;
		}
	}
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _ISVEmbeddedBrowserCtlEvents_SinkHelper : _ISVEmbeddedBrowserCtlEvents
	{
		public int m_dwCookie;
		internal _ISVEmbeddedBrowserCtlEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}

	/// <summary>
	/// The fixed GUID lets the enum keep the same identity when it is exported to a type library.
	/// </summary>
	[System.Runtime.InteropServices.Guid("84080459-5A46-4C70-A327-32721E058CDE")]
	public enum CELL_TYPE
	{
		/// <summary>
		/// The values are explicit, 0 through 2, so stored or marshalled numbers keep their meaning
		/// even if the members are reordered.
		/// </summary>
		CT_POUNDMISSING = 0x0,
		CT_MEMBERNAME = 0x1,
		CT_DATA = 0x2,
	}

}
#pragma warning restore 1591, 0108, 0114, 0162
