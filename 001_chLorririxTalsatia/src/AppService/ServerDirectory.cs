using System;

namespace ch.Lorririx.Talsatia.AppService
{
	/// <summary>
	/// Zusammenfassung für ServerDirectory.
	/// </summary>
	public class ServerDirectory
	{
		public ServerDirectory()
		{
		}

		/// <summary>
		/// An empty path returns folder unchanged. Example: "C:\data" and "x" give "C:\data\x". A
		/// null path throws.
		/// </summary>
		public static string ConcatPath(string path, string folder)
		{
			if(path.Length == 0)
			{
				return folder;
			}
			string newPath = path;
			// Make sure there is a path delimiter between the directories
			if(!newPath.EndsWith("\\"))
			{
				newPath += "\\";
			}
			return newPath + folder;
		}
	}
}
