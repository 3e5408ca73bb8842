/*
 * Relays the seven comment notifications of _ISVConnOfficeEvents6 to one delegate per event:
 * thread added, thread and comment deletion, comment added, modified and locked, and popup opened.
 * Each method checks only its own delegate, invokes it with the received arguments, and otherwise
 * returns without effect. Handlers can therefore be attached to some events and left off others.
 */
using System.Runtime.InteropServices;

namespace Oracle.SmartView.Interop.SVRC
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _ISVConnOfficeEvents6_SinkHelper : _ISVConnOfficeEvents6
	{
		/// <summary>
		/// Starts with a zero cookie and all seven delegates null, so every notification does
		/// nothing until a handler is assigned.
		/// </summary>
		internal _ISVConnOfficeEvents6_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_AfterCommentThreadAddedDelegate = null;
			this.m_BeforeCommentThreadDeletedDelegate = null;
			this.m_AfterCommentAddedDelegate = null;
			this.m_AfterCommentModifiedDelegate = null;
			this.m_BeforeCommentDeletedDelegate = null;
			this.m_AfterCommentLockedDelegate = null;
			this.m_CommentPopupOpenedDelegate = null;
		}

		public void AfterCommentThreadAdded(SVCommentThread thread)
		{
			if (m_AfterCommentThreadAddedDelegate != null)
			{
				m_AfterCommentThreadAddedDelegate(thread);
				return;
			}
		}

		public void BeforeCommentThreadDeleted(SVCommentThread thread)
		{
			if (m_BeforeCommentThreadDeletedDelegate != null)
			{
				m_BeforeCommentThreadDeletedDelegate(thread);
				return;
			}
		}

		public void AfterCommentAdded(SVComment comment)
		{
			if (m_AfterCommentAddedDelegate != null)
			{
				m_AfterCommentAddedDelegate(comment);
				return;
			}
		}

		public void AfterCommentModified(SVComment comment)
		{
			if (m_AfterCommentModifiedDelegate != null)
			{
				m_AfterCommentModifiedDelegate(comment);
				return;
			}
		}

		public void BeforeCommentDeleted(SVComment comment)
		{
			if (m_BeforeCommentDeletedDelegate != null)
			{
				m_BeforeCommentDeletedDelegate(comment);
				return;
			}
		}

		public void AfterCommentLocked(SVComment comment)
		{
			if (m_AfterCommentLockedDelegate != null)
			{
				m_AfterCommentLockedDelegate(comment);
				return;
			}
		}

		/// <summary>
		/// Both the thread and the flag are passed through as received; this class does not read
		/// the flag.
		/// </summary>
		public void CommentPopupOpened(SVCommentThread thread, bool flag)
		{
			if (m_CommentPopupOpenedDelegate != null)
			{
				m_CommentPopupOpenedDelegate(thread, flag);
				return;
			}
		}
	}
}
