// Stand-in for the CRM application server's session and ticket objects (ch.Lorririx.Talsatia.SessionService).
// Sign-in is a plain stand-in: a ticket is built after the user and password are found in the company's users
// (kruser), and carries in numbered lines all that a session needs: 01 the session id, 02 the company, 03 the
// user, 04 the client's public key (left empty here).
using System;
using ch.Lorririx.Talsatia.Helpers;

namespace ch.Lorririx.Talsatia.SessionService
{
	public interface IUpCompany
	{
		string RootDirectory { get; }
		string UploadDirectory { get; }
	}

	internal class UpCompany : IUpCompany
	{
		private readonly CrmRow row;

		public UpCompany(CrmRow row)
		{
			this.row = row;
		}

		public string RootDirectory { get { return row.Text("strrootdir"); } }
		public string UploadDirectory { get { return row.Text("struploaddir"); } }
		public string AppRootDirectory { get { return row.Text("strapprootdir"); } }
		public string TemplateRootDirectory { get { return row.Text("strtemplrootdir"); } }
	}

	public interface IUpSessConn
	{
		int Connect(string company, object auth, string password, bool encrypted);
		string ConnectTicket(string sessionId, string ticket);
		void Disconnect();
		void DisconnectTicket();
		IUpCompany Company { get; }
		int LCID { get; }
		int User { get; }
	}

	public interface UpSessConn : IUpSessConn
	{
	}

	public class UpSessConnClass : UpSessConn
	{
		private UpCompany company;
		private int user;
		private int lcid;

		/// <summary>The user's row of that company; a wrong password (when one is given) is refused.</summary>
		internal static CrmRow SignIn(string company, string user, string password, bool checkPassword)
		{
			CrmRow row = CrmDatabase.Row(
				"SELECT kruser.lid, kruser.llcid, kruser.strpassword FROM kruser " +
				"INNER JOIN krcompprops ON krcompprops.strcompany=kruser.strcompany " +
				"WHERE kruser.strcompany=@p0 AND kruser.strname=@p1", company, user);
			if (row == null || (checkPassword && row.Text("strpassword") != password))
			{
				throw new UnauthorizedAccessException(string.Format("user {0} of company {1} refused", user, company));
			}
			return row;
		}

		private void Open(string company, CrmRow user)
		{
			this.company = new UpCompany(CrmDatabase.Load("company", "SELECT * FROM krcompprops WHERE strcompany=@p0", company));
			this.user = user.Int("lid");
			lcid = user.Int("llcid");
		}

		public int Connect(string company, object auth, string password, bool encrypted)
		{
			Open(company, SignIn(company, Convert.ToString(auth), password, true));
			return 0;
		}

		public string ConnectTicket(string sessionId, string ticket)
		{
			string[] lines = ticket.Split('\n');
			if (lines.Length < 4 || lines[0] != "01" + sessionId || !lines[1].StartsWith("02") || !lines[2].StartsWith("03"))
			{
				throw new UnauthorizedAccessException("ticket refused");
			}
			string company = lines[1].Substring(2);
			Open(company, SignIn(company, lines[2].Substring(2), null, false));
			return sessionId;
		}

		public void Disconnect()
		{
			company = null;
		}

		public void DisconnectTicket()
		{
			company = null;
		}

		public IUpCompany Company
		{
			get
			{
				if (company == null)
				{
					throw new InvalidOperationException("session not connected");
				}
				return company;
			}
		}

		public int LCID { get { return lcid; } }
		public int User { get { return user; } }

		/// <summary>The connected company of the session that a native object's Init is given.</summary>
		internal static UpCompany CompanyOf(object sessConn)
		{
			return (UpCompany)((UpSessConnClass)sessConn).Company;
		}
	}

	public interface IUpTicket
	{
		string Create(string sessionId, string company, object auth, string password, bool encrypted, int lcid, string clientPublicKey);
		void Destroy(string sessionId, string ticket);
		bool get_IsAcceptableVersion(int version);
	}

	public interface UpTicket : IUpTicket
	{
	}

	public class UpTicketClass : UpTicket
	{
		private const int Version = 600;

		public string Create(string sessionId, string company, object auth, string password, bool encrypted, int lcid, string clientPublicKey)
		{
			UpSessConnClass.SignIn(company, Convert.ToString(auth), password, true);
			return string.Format("01{0}\n02{1}\n03{2}\n04{3}\n", sessionId, company, auth, clientPublicKey);
		}

		/// <summary>Tickets carry all they need, so nothing is kept to end.</summary>
		public void Destroy(string sessionId, string ticket)
		{
		}

		public bool get_IsAcceptableVersion(int version)
		{
			return version <= Version;
		}
	}
}
