/*
 * Handles login and registration on the client. Login and Register store the user name and send a
 * request through the parent's DirectPlay client. ProccessMessage turns the server's answer into a
 * LoginResult event and updates the logged-in flag. SetUserStatus sends a status change only while
 * the parent reports a connection.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectPlay;
using static SmartStim.Client.Common.SmartStimShared;

namespace SmartStim.Client.Modules
{
	using Client = Microsoft.DirectX.DirectPlay.Client;
	
	/// <summary>
	/// UserManagerModule allows you to create user accounts,
	/// login using user name/password, 
	/// </summary>
	public class UserManagerModule
	{
		///<summary>All message which could appear while during connect/disconnect</summary>
		public enum Messages
		{
			/// <summary>
			/// Each member's position is its wire value, written by GeneratePacket and read by
			/// ProccessMessage, so the order must match the server's.
			/// </summary>
			Login,
			CreateNewAccount,
			LoginSuccess,
			InvalidPassword,
			InvalidUser,
			UserAlreadyExists,
			LogonOtherLocation,
			SetStatus,
			ServerKick,
			MessageUnknown
		}
		///<summary>Current user status</summary>
		public enum UserStatus
		{
			/// <summary>
			/// Written by SetUserStatus and also read from chat-room packets in ChatRoomsModule, so
			/// its member order fixes the numbers both ends use.
			/// </summary>
			StimServ,
			StimUser,
			Chatting,
            None
		}
		public enum LoginResult
		{
			LoginSuccess,
			InvalidPassword,
			InvalidUser,
			UserAlreadyExists,
			LogonOtherLocation
		}
		public delegate void LoginEvent(UserManagerModule Sender, LoginResult Result, string Info);
		private LoginEvent m_LoginHandler;
		private SmartStimClient m_Parent;
		/// <summary>
		/// Changed only by ProccessMessage: true after LoginSuccess and false after each failure
		/// result it handles.
		/// </summary>
		private bool m_Loggedin=false;
		private string m_Username=string.Empty;

		protected virtual void OnLoginResult(UserManagerModule Sender, LoginResult Result,string Info)
		{
			if (this.m_LoginHandler != null)
				this.m_LoginHandler(Sender, Result, Info);
		}
		
		public event LoginEvent OnLoginEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_LoginHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_LoginHandler-=value;}
		}


		public bool Loggedin
		{
			get { return m_Loggedin; }
		}
		public static NetworkPacket GeneratePacket(Messages message)
		{
			NetworkPacket pckt = new NetworkPacket();
			pckt.Write(ModuleType.User_Manager_Module);
			pckt.Write(message);
			return pckt;
		}
		public void ProccessMessage(Client client,ReceiveMessage Message)
		{
			try
			{				
				// Only login answers are handled here. SetStatus, ServerKick and any other kind
				// reach default and are answered with a MessageUnknown packet.
				Messages message = (Messages)Message.ReceiveData.Read(typeof(Messages));
				switch(message)
				{
					case Messages.LoginSuccess:
						m_Loggedin = true;
						OnLoginResult(this, LoginResult.LoginSuccess, string.Empty);
						break;
					case Messages.InvalidPassword:
						m_Loggedin = false;
						OnLoginResult(this, LoginResult.InvalidPassword, string.Empty);
						break;
					case Messages.InvalidUser:
						m_Loggedin = false;
						OnLoginResult(this, LoginResult.InvalidUser, string.Empty);
						break;
					case Messages.UserAlreadyExists:
						m_Loggedin = false;
						OnLoginResult(this, LoginResult.UserAlreadyExists, string.Empty);
						break;
					case Messages.LogonOtherLocation:
						m_Loggedin = false;
						// Only this result carries a trailing string, which handlers receive as
						// Info; the other results pass an empty string.
						OnLoginResult(this, LoginResult.LogonOtherLocation, Message.ReceiveData.ReadString());
						break;
					default :
						throw new Exception("Invalid User Manager Message");					
				}
			}
			catch(Exception e)
			{
				NetworkPacket reply = UserManagerModule.GeneratePacket(Messages.MessageUnknown);
				reply.Write(e.Message);
				client.Send(reply,0,SendFlags.None);
			}

		}
		public UserManagerModule(SmartStimClient Parent)
		{
			m_Parent = Parent;
		}

		public void SetUserStatus(UserStatus US)
		{
			// When not connected, the status change is dropped, not queued.
			if(!m_Parent.IsConnected)
				return;
			NetworkPacket pckt = UserManagerModule.GeneratePacket(Messages.SetStatus);
			pckt.Write(US);
			m_Parent.client.Send(pckt,0,SendFlags.None);
		}
		public string Username
		{
			get{return m_Username;}

		}
		public void Login(string Username, string Password)
		{
			// The name is stored before any answer arrives, so Username holds the last attempted
			// name even if that login or registration fails.
			m_Username = Username;
			NetworkPacket pckt = UserManagerModule.GeneratePacket(Messages.Login);			
			pckt.Write(Username);
			pckt.Write(Password);
			m_Parent.client.Send(pckt,0,SendFlags.None);
		}
		public void Register(string Username, string Password)
		{
			m_Username = Username;
			NetworkPacket pckt = UserManagerModule.GeneratePacket(Messages.CreateNewAccount);			
			pckt.Write(Username);
			pckt.Write(Password);
			m_Parent.client.Send(pckt,0,SendFlags.None);
		}
	}
}
