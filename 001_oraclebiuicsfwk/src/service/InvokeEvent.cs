/*
 * A CallEvent subtype that adds nothing beyond a parameterless constructor.
 */
namespace oracle.bi.ui.cs.fwk.service
{
	public class InvokeEvent : CallEvent
	{
		public InvokeEvent()
		{
		}
	}
}
