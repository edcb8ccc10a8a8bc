// Stand-in for the CRM application server's debug helper (ch.Lorririx.Talsatia.Helpers): Trace writes to
// standard error.
using System;

namespace ch.Lorririx.Talsatia.Helpers
{
	public interface UpDebugHelper
	{
		void Trace(string text);
	}

	public class UpDebugHelperClass : UpDebugHelper
	{
		public void Trace(string text)
		{
			Console.Error.Write(text);
		}
	}
}
