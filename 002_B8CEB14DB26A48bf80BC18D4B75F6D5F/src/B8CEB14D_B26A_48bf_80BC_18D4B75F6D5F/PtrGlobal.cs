/*
 * Wraps an unmanaged pointer with the allocator that produced it, and frees it through the
 * matching Marshal call on Dispose or from the finalizer. The implicit conversion lets the wrapper
 * stand in wherever an IntPtr is expected.
 */
using System;
using System.Runtime.InteropServices;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    sealed class PtrGlobal : IDisposable
    {
        public enum AllocMethod { HGlobal, CoTaskMem };

        IntPtr m_ptr;
        AllocMethod m_method;

        internal PtrGlobal(IntPtr ptr, AllocMethod method)
        {
            m_method = method;
            m_ptr = ptr;
        }

        ~PtrGlobal()
        {
            Dispose(false);
        }

        /// <summary>
        /// After disposal this yields IntPtr.Zero.
        /// </summary>
        public static implicit operator IntPtr(PtrGlobal ptr)
        {
            return ptr.m_ptr;
        }

        void Dispose(bool disposing)
        {
            if (m_ptr != IntPtr.Zero)
            {
                if (m_method == AllocMethod.HGlobal)
                    Marshal.FreeHGlobal(m_ptr);
                else if (m_method == AllocMethod.CoTaskMem)
                    Marshal.FreeCoTaskMem(m_ptr);

                // Zeroing makes any later Dispose or finalizer run a no-op, so the memory is freed
                // once.
                m_ptr = IntPtr.Zero;
            }
            // Only an explicit Dispose skips finalization; the finalizer passes false.
            if (disposing)
                GC.SuppressFinalize(this);
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
