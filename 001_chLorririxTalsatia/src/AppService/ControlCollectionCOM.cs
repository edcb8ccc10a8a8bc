using System;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	public partial class ControlCollectionCOM
	{
		#region private methods
		/// <summary>
		/// Copies the controls of the initialised native collection. Controls are appended, so
		/// loading the same instance twice yields duplicates. An empty result is reported as false.
		/// </summary>
		private bool FillCollection(Session session)
		{
			int count = comControlCollection.Count;
			for(int i=0;i < count;i++)
			{
				UpControl comControl = (UpControl)comControlCollection.get_Control(i);
				controls.Add(new ControlCOM(comControl));
			}
			return ((comControlCollection != null) && (controls.Count > 0));
		}
		#endregion
	}
}
