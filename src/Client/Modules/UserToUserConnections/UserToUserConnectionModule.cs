/*
 * Handles the user-to-user handshake messages that travel over the parent client's connection, and
 * creates the InternalClients and InternalServer pair. A side that wants to connect sends
 * RequestUserInfo. The receiver checks that it is the named user, that the connection type is
 * approved on its internal server, and that the type's password passes, and then answers with
 * ApproveUserInfo, which carries its server password, or with RequestDenied and a reason. Incoming
 * RequestDenied and UserInfo messages are decoded and raised as events that InternalClients
 * handles. Every packet starts with the module type and then a Messages code.
 */
using SmartStim.Client.Common;
using System;
using Microsoft.DirectX.DirectPlay;
using System.Windows.Forms;

namespace SmartStim.Client.Modules.UserToUserConnections {
	using Client = Microsoft.DirectX.DirectPlay.Client;

	/// <summary>
	/// Summary description for UserToUserConnectionModule.
	/// </summary>
	public class UserToUserConnectionModule {
		
		public InternalClients m_InternalClients;
		public InternalServer m_InternalServer;

		/// <summary>
		/// Written after the module type in every packet, so the order of the members fixes the
		/// values on the wire.
		/// </summary>
		public enum Messages {
			RequestUserInfo,
			RequestDenied,
			ApproveUserInfo,
			UserInfo,
			Error,
			MessageUnknown
		}



		public enum RequestResult {
			Denied_AllreadyConnected,
			Denied_Server_Is_Closed,
			Denied_Invalid_Password,
			Denied_Invalid_Username
		}

		private SmartStimClient m_Parent=null;
		public event RequestDeniedEventHandler OnRequestDeniedEvent;
		public delegate void RequestDeniedEventHandler(UserToUserConnectionModule Sender, string DenyingUsername, RequestResult ReqRes, int ConnectionID);
		
		public event UserInfoEventHandler OnUserInfoEvent;
		public delegate void UserInfoEventHandler(UserToUserConnectionModule Sender, string FromUsername, string Fromip, int ConnectionID, string Password);

		protected virtual void OnRequestDenied(UserToUserConnectionModule Sender, string DenyingUsername, RequestResult ReqRes, int ConnectionID) {
			if(OnRequestDeniedEvent != null) OnRequestDeniedEvent(Sender, DenyingUsername, ReqRes, ConnectionID);
		}
		protected virtual void OnUserInfo(UserToUserConnectionModule Sender, string FromUsername, string Fromip, int ConnectionID, string Password) {
			if(OnUserInfoEvent != null) OnUserInfoEvent(Sender, FromUsername, Fromip, ConnectionID, Password);
		}

		public string Username {
			get { return m_Parent.Username; }
		}

		/// <summary>
		/// InternalClients subscribes to this module's events in its constructor, so this module
		/// must exist before it is built.
		/// </summary>
		public UserToUserConnectionModule(SmartStimClient Parent) {
			m_Parent = Parent;
			//init the internal server.
			m_InternalClients= new InternalClients(this);
			m_InternalServer = new InternalServer(this);
		}

		/// <summary>
		/// Layout is the requester's name, this user's name, the reason and the ID, the same order
		/// HandleRequestDenied reads.
		/// </summary>
		private void DenyUserInfo(Client client, string DeniedUsername, int ConnectionID, RequestResult ReqRes) {
			NetworkPacket np = GeneratePacket(Messages.RequestDenied);
			np.Write(DeniedUsername);
			np.Write(m_Parent.Username);
			np.Write(ReqRes);
			np.Write(ConnectionID);
			client.Send(np, 0, SendFlags.None);
		}

		/// <summary>
		/// Carries this side's current server password, which HandleApprove on the internal server
		/// later compares.
		/// </summary>
		private void ApproveUserInfo(Client client, string ApprovedUsername, int ConnectionID) {
			NetworkPacket np = GeneratePacket(Messages.ApproveUserInfo);
			np.Write(ApprovedUsername);
			np.Write(m_Parent.Username);
			np.Write(m_InternalServer.ServerPassword);
			np.Write(ConnectionID);
			client.Send(np, 0, SendFlags.None);
		}

		/// <summary>
		/// Fields are read in the order RequestUserInfo writes them. Checks run in order and the
		/// first failure decides the reason; for example, a type never passed to
		/// ApproveConnectionType yields Denied_Server_Is_Closed. Replies go through m_Parent.client
		/// rather than the client parameter.
		/// </summary>
		private void HandleRequestUserInfo(Client client, ReceiveMessage Message) {
			string CurrentUsername = Message.ReceiveData.ReadString();
			string RequestedUsername = Message.ReceiveData.ReadString();
			SharedInternal.ConnectionType CT = (SharedInternal.ConnectionType)Message.ReceiveData.Read(typeof(SharedInternal.ConnectionType));
			int ConnectionID = (int)Message.ReceiveData.Read(typeof(int));
			string Password = Message.ReceiveData.ReadString();

			//Now do checks against the current variables to make sure they are getting the correct info from the correct person.
			if(CurrentUsername != m_Parent.Username) {
				DenyUserInfo(m_Parent.client, RequestedUsername, ConnectionID, RequestResult.Denied_Invalid_Username);
				return;
			}
			if(!m_InternalServer.IsApprovedConnectionType(CT)) {
				DenyUserInfo(m_Parent.client, RequestedUsername, ConnectionID, RequestResult.Denied_Server_Is_Closed);
				return;
			}
			if(!m_InternalServer.CheckConnectionTypePassword(CT, Password)) {
				DenyUserInfo(m_Parent.client, RequestedUsername, ConnectionID, RequestResult.Denied_Invalid_Password);
				return;
			}
			ApproveUserInfo(m_Parent.client, RequestedUsername, ConnectionID);
		}

		private void HandleRequestDenied(Client client, ReceiveMessage Message) {
			// Read only to move the reader past it; the value is not used.
			string CurrentUsername = Message.ReceiveData.ReadString();
			string DeniedByUsername = Message.ReceiveData.ReadString();
			RequestResult RequestRes = (RequestResult)Message.ReceiveData.Read(typeof(RequestResult));
			int ConnectionID = (int)Message.ReceiveData.Read(typeof(int));
			// Raised with the denier's name, which InternalClients matches against the peer
			// username stored on its connections.
			OnRequestDenied(this, DeniedByUsername, RequestRes, ConnectionID);
		}

		/// <summary>
		/// Read order is current user, providing user, connection ID, IP, then password.
		/// </summary>
		private void HandleUserInfo(Client client, ReceiveMessage Message) {
			string CurrentUsername = Message.ReceiveData.ReadString();
			string UserProvidingUsername = Message.ReceiveData.ReadString();
			int ConnectionID = (int)Message.ReceiveData.Read(typeof(int));
			string IP = Message.ReceiveData.ReadString();
			string Password = Message.ReceiveData.ReadString();

			OnUserInfo(this, UserProvidingUsername, IP, ConnectionID, Password);
		}

		/// <summary>
		/// Accepted and dropped, so an error reply does not cause ProccessMessage to send another
		/// error reply.
		/// </summary>
		private void HandleMessageUnknown(Client client, ReceiveMessage Message) {
		}

		public void ProccessMessage(Client client, ReceiveMessage Message) {
			Messages UserMessage;
			NetworkPacket np;

			//Get the request code.
			try {
				// Reading starts at the Messages code, so the module type must already have been
				// read from the packet.
				UserMessage =(Messages)Message.ReceiveData.Read(typeof(Messages));
				switch(UserMessage) {
					case(Messages.RequestUserInfo):
						HandleRequestUserInfo(client, Message);
						break;
					case(Messages.RequestDenied):
						HandleRequestDenied(client, Message);
						break;
					case(Messages.UserInfo):
						HandleUserInfo(client, Message);
						break;
					case(Messages.MessageUnknown):
						HandleMessageUnknown(client, Message);
						break;
					default:
						// ApproveUserInfo and Error also end up here.
						throw new Exception("Invalid User To User Connection Message");
				}
			}
			catch(Exception exc) {
				// Any failure, including a read past the end of the packet, is answered with
				// MessageUnknown and the exception text through m_Parent.client.
				np = GeneratePacket(Messages.MessageUnknown);
				np.Write(exc.Message);
				m_Parent.client.Send(np, 0, SendFlags.None);
			}
		}
		

		#region request functions
		/// <summary>
		/// Username is the target user and comes first, the same order HandleRequestUserInfo reads.
		/// </summary>
		public void RequestUserInfo(string Username, int ConnectionID, SharedInternal.ConnectionType CT, string Password) {						
			NetworkPacket np = GeneratePacket(Messages.RequestUserInfo);
			np.Write(Username);
			np.Write(m_Parent.Username);
			np.Write(CT);
			np.Write(ConnectionID);
			np.Write(Password);
			m_Parent.client.Send(np,0,SendFlags.None);
		}
		#endregion

		#region generating packets
		/// <summary>
		/// Generates a default Packet
		/// </summary>
		/// <returns></returns>
		public static NetworkPacket GeneratePacket(Messages Type) {
			// Static, so the header can be built without an instance; the module type comes first
			// so the receiver can route the packet before reading the code.
			NetworkPacket np = new NetworkPacket();
			np.Write(SmartStimShared.ModuleType.User_To_User_Connection_Module);
			np.Write(Type);
			return np;
		}
		#endregion
	}
}
