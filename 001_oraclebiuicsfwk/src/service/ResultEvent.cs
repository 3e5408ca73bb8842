/*
 * A call event that carries a public result and prints it after "Result: ".
 */
namespace oracle.bi.ui.cs.fwk.service
{
	public class ResultEvent : CallEvent
	{
		public object result;

		public override string ToString()
		{
			return "Result: " + result;
		}
	}
}
