using System.Collections.Generic;

namespace oracle.bi.ui.cs.fwk.service
{
    /// <summary>
    /// Outcome of an asynchronous server call: its errors and status.
    /// </summary>
    public interface IAsyncInvocResult
    {
        List<InvocError> Errors { get; }

        AsyncInvocResultStatus? Status { get; }
    }
}
