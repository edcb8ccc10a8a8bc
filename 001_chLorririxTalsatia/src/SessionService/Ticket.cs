/*
 * Wraps a native ticket object created in the constructor. Create forwards the credentials,
 * language id and client public key and keeps the returned ticket string. Destroy returns true
 * whenever the native call does not throw.
 */
namespace ch.Lorririx.Talsatia.SessionService
{
	public class Ticket
	{
		protected UpTicket comTicket;
		protected string ticket;

		public Ticket ()
		{
			comTicket = new UpTicketClass();
		}

		public string Create (string sessionId,
			string company,
			object auth,
			string password,
			bool encrypted,
			int lcid,
			string clientPublicKey)
		{
			ticket = comTicket.Create (sessionId, company, auth, password, encrypted, lcid, clientPublicKey);
			return ticket;
		}

		public bool Destroy (string sessionId, string ticket)
		{
			comTicket.Destroy (sessionId, ticket);
			return true;
		}

		public bool IsAcceptedVersion (int version)
		{
			return comTicket.get_IsAcceptableVersion(version);
		}

		public UpTicket NativeObject
		{
			get
			{
				return comTicket;
			}
		}
	}
}
