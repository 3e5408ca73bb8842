/*
 * An empty class with only a parameterless constructor.
 */
namespace oracle.bi.ui.cs.fwk.service
{
	public class RemoteObject
	{
		public RemoteObject()
		{
		}
	}
}
