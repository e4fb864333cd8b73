/*
 * Tracks the outgoing connections this user opens to other users. AddClient creates a
 * StimConnection or DatabaseConnection with a new connection ID, stores it, and asks the parent
 * module to send RequestUserInfo for the peer. The parent's UserInfo event later supplies the
 * peer's IP and password so the matching connection can connect, while its RequestDenied event
 * disposes and drops that connection. Connections are matched on the peer username together with
 * the connection ID. A newly added Stim connection replaces the current one, which is disposed,
 * and OnNewStimClientConnectionEvent is raised.
 */
using SmartStim.Client.Common;
using System.Collections;
using Microsoft.DirectX.DirectPlay;
using System.Windows.Forms;

namespace SmartStim.Client.Modules.UserToUserConnections {
	/// <summary>
	/// Summary description for InternalClients.
	/// </summary>
	public class InternalClients {
		private UserToUserConnectionModule m_Parent=null;
		/// <summary>
		/// Holds both Stim and Database connections; GetConnection searches it in order, and
		/// entries leave it on denial or when a Stim connection is replaced.
		/// </summary>
		private ArrayList m_Client_Connections = new ArrayList();
		private int m_CID = 1;

		public event NewStimClientConnection_Delegate OnNewStimClientConnectionEvent;
		/// <summary>
		/// AddClient has already added the new connection to the list, so only the previous current
		/// Stim connection is disposed and removed here; subscribers are told after the new one is
		/// stored.
		/// </summary>
		protected void OnNewStimClientConnection(InternalClients sender, StimConnection NewStimClientConnection) {
			if(m_StimConnectionClient != null) {
				m_StimConnectionClient.Dispose();
				m_Client_Connections.Remove(m_StimConnectionClient);
				m_StimConnectionClient = null;
			}
			m_StimConnectionClient = NewStimClientConnection;
			if(OnNewStimClientConnectionEvent != null) {
				OnNewStimClientConnectionEvent(sender, NewStimClientConnection);
			}
		}
		private StimConnection m_StimConnectionClient=null;
		public StimConnection StimConnectionClient {
			get {
				return m_StimConnectionClient;
			}
		}

		/// <summary>
		/// This user's name, which a connection sends when it asks to be approved.
		/// </summary>
		public string Username {
			get {
				return m_Parent.Username;
			}
		}

		/// <summary>
		/// Each read returns the current value and then increments it, so reading the property uses
		/// up an ID: the first AddClient gets 1 and the next gets 2.
		/// </summary>
		protected int CID {
			get {
				return m_CID++;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public InternalClients(UserToUserConnectionModule Parent) {
			m_Parent = Parent;
			// Both handlers ignore events whose username and ID pair matches no stored connection.
			m_Parent.OnRequestDeniedEvent +=new UserToUserConnectionModule.RequestDeniedEventHandler(m_Parent_OnRequestDeniedEvent);
			m_Parent.OnUserInfoEvent +=new UserToUserConnectionModule.UserInfoEventHandler(m_Parent_OnUserInfoEvent);
		}

		/// <summary>
		/// Username is the peer being contacted, and ServicePassword is forwarded in the request;
		/// any type other than Stim or Database does nothing and uses up no ID.
		/// </summary>
		public void AddClient(SharedInternal.ConnectionType CT, string Username, string ServicePassword) {
			switch(CT) {
				case (SharedInternal.ConnectionType.Stim):
					// Built with an empty IP; the peer's IP is filled in later by
					// m_Parent_OnUserInfoEvent.
					StimConnection SC = new StimConnection(this, "" , CID, Username);
					m_Client_Connections.Add(SC);					
					OnNewStimClientConnection(this, SC);
					m_Parent.RequestUserInfo(SC.Username, SC.ConnectionID, SC.Connection_Type, ServicePassword);
					break;
				case (SharedInternal.ConnectionType.Database):
					DatabaseConnection DC = new DatabaseConnection(this, "" , CID, Username);
					m_Client_Connections.Add(DC);
					m_Parent.RequestUserInfo(DC.Username, DC.ConnectionID, DC.Connection_Type, ServicePassword);
					break;
			}
		}

		private void m_Parent_OnRequestDeniedEvent(UserToUserConnectionModule Sender, string DenyingUsername, UserToUserConnectionModule.RequestResult ReqRes, int ConnectionID) {
			ClientConnection CS = GetConnection(DenyingUsername, ConnectionID);
			if(CS == null) return;
			CS.Dispose();
			m_Client_Connections.Remove(CS);

		}

		/// <summary>
		/// The IP is updated on every user-info event, but Connect runs only while the connection
		/// is not yet connected.
		/// </summary>
		private void m_Parent_OnUserInfoEvent(UserToUserConnectionModule Sender, string FromUsername, string Fromip, int ConnectionID, string Password) {
			ClientConnection CC = GetConnection (FromUsername, ConnectionID);
			if(CC == null) return;
			CC.SetServerIP(Fromip);
			if(!CC.Connected)
				CC.Connect(Password);
		}

		private ClientConnection GetConnection(string Username, int ConnectionID) {
			foreach(ClientConnection CC in m_Client_Connections) {
				// Both must match, because IDs are only counted per instance: with connections to
				// bob holding IDs 1 and 3, an event for bob with ID 3 selects the second.
				if(CC.ConnectionID == ConnectionID && Username == CC.Username) return CC;
			}
			return null;
		}
		
		public delegate void NewStimClientConnection_Delegate(InternalClients sender, StimConnection NewStimClientConnection);
	}
}
