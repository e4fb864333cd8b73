using SmartStim.Client.Common;
using System;	
using System.Collections;
using System.Security.Cryptography;
using Microsoft.DirectX.DirectPlay;
using System.Windows.Forms;

namespace SmartStim.Client.Modules.UserToUserConnections {
	/// <summary>
	/// Summary description for InternalServer.
	/// </summary>
	public class InternalServer {
		private UserToUserConnectionModule m_Parent=null;
		private Server m_InternalServer = null;
		private bool m_InternalServerStarted = false;
		private int m_maxUsers = 1000;
		private string m_ServerPassword;
		private ArrayList m_Connections = new ArrayList();
		private ArrayList ApprovedConnectionTypes = new ArrayList();
		
		private StimConnectionServer m_StimConnectionServer=null;
		public StimConnectionServer StimConnectionServer {
			get {
				return m_StimConnectionServer;
			}
		}

		public string ServerPassword{
			get{
				return m_ServerPassword;
			}
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public InternalServer(UserToUserConnectionModule Parent) {
			m_Parent = Parent;
			// This gives ServerPassword a value before any start. StartInternalServer regenerates
			// it, so a password handed out before the start no longer matches.
			GenerateNewPassword();
		}

		/// <summary>
		/// This function generates a new password for the server.
		/// </summary>
		private void GenerateNewPassword() {
			m_ServerPassword = "";
			byte[] RandomBytes = new byte[20];
			RandomNumberGenerator RNG = new RNGCryptoServiceProvider();
			RNG.GetBytes(RandomBytes);
			// Each of the 20 random bytes becomes one char, so the password is always 20 chars
			// long.
			for (int loop = 0; loop < 20; loop++) m_ServerPassword +=Convert.ToChar(RandomBytes[loop] % 255).ToString();
		}

		/// <summary>
		/// This function sets up the internal server.
		/// </summary>
		/// <returns>Returns true if the server was successfully set up - false otherwise eg server is already running.</returns>
		public bool StartInternalServer() {
			// A second start is refused rather than hosting twice.
			if(m_InternalServerStarted) return false;
			//Generate a new server password for this instance of the server.
			GenerateNewPassword();
			
			//setup the server paramiters.
			ApplicationDescription dp = new ApplicationDescription();
			dp.GuidApplication = SmartStimShared.applicationGuid;
			dp.MaxPlayers = m_maxUsers;
			dp.SessionName = "SmartStimServerSession";
			dp.Flags = SessionFlags.ClientServer|SessionFlags.NoDpnServer;

			Address DAddress = new Address();
			//Protocol for the communication.
			DAddress.ServiceProvider = Address.ServiceProviderTcpIp;
			//Port for the server to listen on. [0]=server addres-set to null so it works on all addresses that it can.
			DAddress.AddComponent(Address.KeyPort,SmartStimShared.DefaultInternalServerPort);

			
			//Create the internal server.
			m_InternalServer = new Microsoft.DirectX.DirectPlay.Server();
			// The Stim handler exists before the events are hooked and Host is called, so
			// DataReceivedMsg always finds it while started.
			m_StimConnectionServer = new StimConnectionServer(this, m_InternalServer);

			//Callbacks so we are notified.
			m_InternalServer.PlayerDestroyed += new PlayerDestroyedEventHandler(DestroyPlayerMsg);
			m_InternalServer.PlayerCreated += new PlayerCreatedEventHandler(PlayerCreated);
            // Handlers are attached before Host so that no early player creation or message is
            // missed.
            m_InternalServer.Receive +=new ReceiveEventHandler(DataReceivedMsg);
			
			//Start the server.
			m_InternalServer.Host(dp, DAddress);
			m_InternalServerStarted = true;
			return true;
		}

		/// <summary>
		/// Disposes of the server Cleanly.
		/// </summary>
		/// <returns>Returns true if the server was running and it has been succcesfully closed, false otherwise - ie when the server was not running.</returns>
		public bool StopInternalServer() {
			if(!m_InternalServerStarted) return false;
			m_InternalServer.Dispose();
			// From here StimConnectionServer returns null until the next start.
			m_StimConnectionServer = null;
			m_InternalServer = null;
			System.GC.Collect();
			
			m_InternalServerStarted = false;
			return true;
		}

		public void SendToAllByType(SharedInternal.ConnectionType CT, NetworkPacket Packet) {
			// Only connections whose type was set on approval match. New players stay nil and
			// receive nothing.
			foreach(ServerConnection SC in m_Connections) {
				if(SC.Connection_Type == CT) {
					m_InternalServer.SendTo(SC.ServerPortID, Packet, 0, SendFlags.None);
				}
			}
		}		

		#region server->client functions


		/// <summary>
		/// Generates a default Packet
		/// </summary>
		/// <returns></returns>
		protected NetworkPacket GeneratePacket() {
			NetworkPacket np = new NetworkPacket();
			// The module type goes first because DataReceivedMsg reads it first to route the
			// packet.
			np.Write(SmartStimShared.ModuleType.User_To_User_Connection_Module);
			return np;
		}
		#endregion

		#region server<-client comm functions

		/// <summary>
		/// Packets are ignored while the server is stopped. Any module type other than this one, or
		/// any exception while handling, ends with the sender destroyed and a General_Error packet
		/// carrying the exception text.
		/// </summary>
		private void DataReceivedMsg(object sender, ReceiveEventArgs e){
			if(!m_InternalServerStarted) return;
			SmartStimShared.ModuleType MType=0;
			NetworkPacket ERRMsg;
            try {
				MType = (SmartStimShared.ModuleType)e.Message.ReceiveData.Read(typeof(SmartStimShared.ModuleType));
				switch(MType) {
					case (SmartStimShared.ModuleType.User_To_User_Connection_Module):
						ProccessUserToUserMessage(e.Message);
						break;
					default:
						throw new Exception("InvalidModule");
				}
			}
			catch (Exception exc) {
				// The server may have been stopped during handling. A failing DestroyClient is
				// swallowed because the client may already be gone.
				if(m_InternalServerStarted) {
					ERRMsg = new NetworkPacket();
					ERRMsg.Write(SmartStimShared.ModuleType.General_Error);
					ERRMsg.Write(exc.Message);
					try {
						m_InternalServer.DestroyClient(e.Message.SenderID, ERRMsg);
					}
					catch (Exception) {}
				}
			}
		}

		/// <summary>
		/// The module type has already been read, so the next field is the connection type. Only
		/// Stim is handled; anything else ends with the sender destroyed and an "Error - " message.
		/// </summary>
		public void ProccessUserToUserMessage(ReceiveMessage Message) {
			#region Get Conn type
			try {
				SharedInternal.ConnectionType CT = (SharedInternal.ConnectionType)Message.ReceiveData.Read(typeof(SharedInternal.ConnectionType));
				switch(CT) {
					case (SharedInternal.ConnectionType.Stim):
						m_StimConnectionServer.ProccessMessage(Message);
						break;
					default:
						throw new Exception("Not Implemented");
				}
			}
			catch (Exception exc) {
				NetworkPacket sn = GeneratePacket();
				sn.Write("Error - " + exc.Message);
				m_InternalServer.DestroyClient(Message.SenderID, sn);//Destroy this client because they are not approved yet are sending messages?
				return;
			}
			#endregion
		}

		private void DestroyPlayerMsg(object sender, PlayerDestroyedEventArgs e){
			ServerConnection sc = GetConnection (e.Message.PlayerID);
			// Players that are not in the list are ignored.
			if(sc!=null) {
				m_Connections.Remove(sc);
			}
		}

		private void PlayerCreated(object sender, PlayerCreatedEventArgs e) {
			// Every new player starts with id 0, no username and type nil, keyed by its DirectPlay
			// player id, until HandleApprove fills it in.
			m_Connections.Add(new ServerConnection(0, string.Empty , string.Empty, SharedInternal.ConnectionType.nil, e.Message.PlayerID));
		}
		#endregion

		/// <summary>
		/// Approve a certain type of connection EG test this client is allowed to connect with.
		/// </summary>
		/// <param name="CT">The type of connection to approve.</param>
		/// <returns>if successfull retuns true. otherwise returns false eg the type was already approved.</returns>
		public bool ApproveConnectionType(SharedInternal.ConnectionType CT) {
			// Duplicates are never added, so RefuteConnectionType's single Remove clears the type
			// completely.
			if(ApprovedConnectionTypes.IndexOf(CT) == -1) {
				ApprovedConnectionTypes.Add(CT);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Refute a certain type of connection so no clients can connect.
		/// </summary>
		/// <param name="CT">The type of connection to refute.</param>
		/// <returns>if successfull retuns true. otherwise returns false eg the type was already refuted.</returns>
		public bool RefuteConnectionType(SharedInternal.ConnectionType CT) {
			if(ApprovedConnectionTypes.IndexOf(CT) != -1) {
				ApprovedConnectionTypes.Remove(CT);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks if a connection type is approved.
		/// </summary>
		/// <param name="CT"></param>
		/// <returns>Returns true if valid and it has been approved. False otherwise.</returns>
		public bool IsApprovedConnectionType(SharedInternal.ConnectionType CT) {
			if(ApprovedConnectionTypes.IndexOf(CT) == -1)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Check the password for a connection type.
		/// </summary>
		/// <param name="CT">The conneciton type to check.</param>
		/// <param name="Password">the password of that conneciton type.</param>
		/// <returns>yes if correct/not set. no otherwise.</returns>
		public bool CheckConnectionTypePassword(SharedInternal.ConnectionType CT, string Password) {
			// Database and Stim pass with any password. Every other type, nil included, fails.
			switch(CT){
				case (SharedInternal.ConnectionType.Database):
					return true;
				case (SharedInternal.ConnectionType.Stim):
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The lookup is linear by DirectPlay player id. It returns null for a player never created
		/// or already destroyed.
		/// </summary>
		public ServerConnection GetConnection(int ServerPortID) {
			foreach(ServerConnection SC in m_Connections) {
				if(SC.ServerPortID == ServerPortID)
					return SC;
			}
			return null;
		}

		public class ServerConnection : SharedInternal.Connection {
			private int m_ServerPortID = 0; 
			public ServerConnection(int ConnectionID, string Username, string Password, SharedInternal.ConnectionType connectiontype, int ConnectionServerPortID) : base(ConnectionID, Username) {
				m_ConnectionType = connectiontype;
				m_ServerPortID = ConnectionServerPortID;
			}
			public int ServerPortID {
				get { return m_ServerPortID; }
			}

			/// <summary>
			/// Only HandleApprove sets this.
			/// </summary>
			private bool m_Approved = false;
			public bool Approved {
				get { return m_Approved;}
				set { m_Approved = value;}
			}
		}
	}
}
