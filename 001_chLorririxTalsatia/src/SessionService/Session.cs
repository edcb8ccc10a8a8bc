/*
 * Wraps a native session connection created in the constructor. Connecting by credentials or by
 * session id and ticket is forwarded to it, and the ticket variant also stores both values.
 * Disconnecting clears the matching value before forwarding, and other classes pass NativeObject
 * to native Init calls.
 */
namespace ch.Lorririx.Talsatia.SessionService
{
	public class Session
	{
		private UpSessConn comSessConn;

		protected string sessionId;
		protected string ticket;

		public Session ()
		{
			comSessConn = new UpSessConnClass();
			sessionId = "";
		}
		
		public int Connect (string company, object auth, string password, bool encrypted)
		{
			return comSessConn.Connect (company, auth, password, encrypted);
		}

		public string ConnectTicket (string sessionId, string ticket)
		{
			this.sessionId = sessionId;
			this.ticket = ticket;
			return comSessConn.ConnectTicket (sessionId, ticket);
		}

		public bool Disconnect ()
		{
			sessionId = "";
			comSessConn.Disconnect ();

			return true;
		}

		public bool DisconnectTicket ()
		{
			ticket = "";
			comSessConn.DisconnectTicket ();
			return true;
		}
		
		public UpSessConn NativeObject
		{
			get
			{
				return comSessConn;
			}
		}

		public string SessionId
		{
			get
			{
				return sessionId;
			}
		}

	}

}
