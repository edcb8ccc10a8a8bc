/*
 * Bit flags that are combined with bitwise OR. For example, CompanyDataOnly | MailBlock gives
 * 0x0005; test a single flag with AND.
 */
using System.Xml.Serialization;

namespace ch.Lorririx.Talsatia.Common
{
	/// <summary>
	/// Zusammenfassung für CRMOptions.
	/// </summary>
	public static class CRMOptions
	{
		#region public consts
		public const int CompanyDataOnly= 0x0001;
		public const int MainContactOnly = 0x0002;
		public const int MailBlock = 0x0004;
		#endregion
	}
}
