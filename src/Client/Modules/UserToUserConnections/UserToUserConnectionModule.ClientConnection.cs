using SmartStim.Client.Common;
using System;
using Microsoft.DirectX.DirectPlay;

namespace SmartStim.Client.Modules.UserToUserConnections {
	using Client = Microsoft.DirectX.DirectPlay.Client;

	/// <summary>
	/// A connection from this user to another user's internal server (port 17151). It is made
	/// once the server has passed on that user's address and password (InternalClients), and it
	/// asks to be approved as soon as it is connected.
	/// </summary>
	public class ClientConnection : SharedInternal.Connection {
		public delegate void ClientEvent(SharedInternal.Connection Sender);
		public delegate void ApprovedDisapproved_Delegates(SharedInternal.Connection Sender);

		public event ClientEvent OnConnectingEvent;
		public event ClientEvent OnConnectedEvent;
		public event ClientEvent OnDisconnectedEvent;
		public event ApprovedDisapproved_Delegates OnApprovedEvent;
		public event ApprovedDisapproved_Delegates OnDisapprovedEvent;

		protected InternalClients m_Parent;
		private string m_ServerIP;
		private string m_Password;
		private Client m_Client = null;
		private bool m_Connected = false;

		public ClientConnection(InternalClients Parent, string ServerIP, int ConnectionID, string Username) : base(ConnectionID, Username) {
			m_Parent = Parent;
			m_ServerIP = ServerIP;
		}

		public bool Connected {
			get { return m_Connected; }
		}

		public void SetServerIP(string ServerIP) {
			m_ServerIP = ServerIP;
		}

		/// <summary>
		/// Connects asynchronously; the password is sent with the approval request once connected.
		/// </summary>
		public void Connect(string Password) {
			m_Password = Password;
			m_Client = new Client();
			Address device = new Address();
			Address host = new Address();
			device.ServiceProvider = Address.ServiceProviderTcpIp;
			host.ServiceProvider = Address.ServiceProviderTcpIp;
			host.AddComponent(Address.KeyHostname, m_ServerIP);
			host.AddComponent(Address.KeyPort, SmartStimShared.DefaultInternalServerPort);
			m_Client.ConnectComplete += new ConnectCompleteEventHandler(ConnectComplete);
			m_Client.Receive += new ReceiveEventHandler(DataReceived);
			m_Client.SessionTerminated += new SessionTerminatedEventHandler(SessionLost);

			ApplicationDescription appDesc = new ApplicationDescription();
			appDesc.GuidApplication = SmartStimShared.applicationGuid;
			if(OnConnectingEvent != null) OnConnectingEvent(this);
			m_Client.Connect(appDesc, host, device, null, ConnectFlags.None);
		}

		private void ConnectComplete(object sender, ConnectCompleteEventArgs e) {
			if(e.Message.ResultCode != ResultCode.Success) {
				if(OnDisconnectedEvent != null) OnDisconnectedEvent(this);
				return;
			}
			m_Connected = true;
			if(OnConnectedEvent != null) OnConnectedEvent(this);
			// The fields in the order StimConnectionServer.HandleApprove reads them.
			NetworkPacket np = new NetworkPacket();
			np.Write(SmartStimShared.ModuleType.User_To_User_Connection_Module);
			np.Write(m_ConnectionType);
			np.Write(StimConnectionServer.Messages.Approve);
			np.Write(m_Password);
			np.Write(m_Parent.Username);
			np.Write(m_ConnectionID);
			m_Client.Send(np, 0, SendFlags.None);
		}

		private void DataReceived(object sender, ReceiveEventArgs e) {
			ProccessMessage(e.Message);
		}

		private void SessionLost(object sender, SessionTerminatedEventArgs e) {
			m_Connected = false;
			if(OnDisconnectedEvent != null) OnDisconnectedEvent(this);
		}

		protected virtual void ProccessMessage(ReceiveMessage Message) {
		}

		protected void OnApproved() {
			if(OnApprovedEvent != null) OnApprovedEvent(this);
		}

		protected void OnDisapproved() {
			if(OnDisapprovedEvent != null) OnDisapprovedEvent(this);
		}

		/// <summary>
		/// Closes the connection quietly.
		/// </summary>
		public void Dispose() {
			if(m_Client != null) {
				m_Client.Dispose();
				m_Client = null;
			}
			m_Connected = false;
		}
	}

	/// <summary>
	/// A connection for the Database connection type; the other side's internal server does not
	/// serve it yet.
	/// </summary>
	public class DatabaseConnection : ClientConnection {
		public DatabaseConnection(InternalClients Parent, string ServerIP, int ConnectionID, string Username) : base(Parent, ServerIP, ConnectionID, Username) {
			m_ConnectionType = SharedInternal.ConnectionType.Database;
		}
	}
}
