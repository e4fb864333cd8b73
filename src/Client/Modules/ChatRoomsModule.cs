/*
 * Runs the client side of the chat-room protocol. Request methods build a packet that starts with
 * the module tag and a Messages value, append their fields, and send it through the DirectPlay
 * client. ProccessMessage reads the Messages value of an incoming packet and passes the rest to
 * one Handle method, which reads fields in a fixed order and raises an event through its On
 * method. The packets have no field names and are read in sequence, so each read order must match
 * the layout the other end writes. A packet that fails to parse, or has an unhandled kind, is
 * answered with a MessageUnknown packet carrying the exception text.
 */
using System;

using Microsoft.DirectX;
using Microsoft.DirectX.DirectPlay;
using System.Drawing;
using static SmartStim.Client.Common.SmartStimShared;

namespace SmartStim.Client.Modules
{
	using Client = Microsoft.DirectX.DirectPlay.Client;

	/// <summary>
	/// ChatRoomsModule allows you to create/enter/leave chat rooms
	/// </summary>
	public class ChatRoomsModule
	{
		///<summary>All messages which could appear wile conneting to ChatRoomsModule</summary>
		public enum Messages
		{
			/// <summary>
			/// Each member's position sets its numeric value, and that value is what GeneratePacket
			/// writes and ProccessMessage reads, so inserting or reordering members changes how
			/// every packet is understood by both ends.
			/// </summary>
			CreateChatRoom,
			EnterChatRoom,
			LeaveChatRoom,
			KickUser,
			SendMessage,
			SendPrivateMessage,
			AnotherUserStatusChanged,
        
			/// <summary>
			/// ProccessMessage dispatches on every member from here down, and on
			/// AnotherUserStatusChanged above; MessageUnknown and Error both go to HandleError.
			/// </summary>
			LeftChatRoom,
			EnteredChatRoom,
			Kicked,
			AnotherUserLeftChatRoom,
			AnotherUserEnteredChatRoom,
			AnotherUserKicked,
			Message,
			ChatRoomsList,
			ChatRoomAdded,
			ChatRoomRemoved,
			MessageUnknown,
			Error
		}

		///<summary>Single ChatRoom Info</summary>
		public class ChatRoomInfo
		{
			/// <summary>
			/// Read-only snapshot of one room. Handlers whose packet carries only an id and a name
			/// fill PasswordNeeded with false and UsersCount with 0.
			/// </summary>
			public ChatRoomInfo(int ID,string Name,bool PasswordNeeded,int UsersCount)
			{
				m_ID = ID;
				m_Name = Name;
				m_PasswordNeeded = PasswordNeeded;
				m_UsersCount = UsersCount;
			}
			private int m_ID;
			public int ID
			{
				get{return m_ID;}
			}
			private string m_Name;
			public string Name
			{
				get{return m_Name;}
			}
			private bool m_PasswordNeeded;
			public bool PasswordNeeded
			{
				get{return m_PasswordNeeded;}
			}
			private int m_UsersCount;
			public int UsersCount
			{
				get{return m_UsersCount;}
			}
        
			/// <summary>
			/// Returns the same fixed text as GetCRIID rather than the room name, so anything that
			/// displays these objects through ToString shows that text for every room.
			/// </summary>
			public override string ToString()
			{
				return "ChatRoomInfo";
			}
			public static string GetCRIID()
			{
				return "ChatRoomInfo";
			}
		}
		
		/// <summary>Type of the message</summary>
		public enum MessageType
		{
			///<summary>Public message type</summary>
			Public=0,
			///<summary>Private message type</summary>
			Private=1,
			///<summary>Server related message</summary>
			Server=2
		}

		/// <summary>Info structure for messages</summary>
		public class MessageInfo
		{
			/// <summary>
			/// Holds one chat line. Incoming packets fill every field, but the send methods put
			/// only color and Message on the wire.
			/// </summary>
			public MessageInfo(MessageType type,int roomid,string fromuser,System.Drawing.Color clr,string msg)
			{
				m_Type = type;
				m_RoomID = roomid;
				this.m_FromUser=fromuser;
				this.m_clr=clr;
				this.m_msg=msg;
			}

			private int m_RoomID;
			public MessageType Type
			{
				get{return m_Type;}
			}
			private MessageType m_Type;
			public int RoomID
			{
				get{return m_RoomID;}
			}
			private string m_FromUser;
			public string FromUser
			{
				get { return m_FromUser; }
			}
			private Color m_clr;
			public Color color
			{
				get { return m_clr; }
			}
			private string m_msg;
			public string Message
			{
				get { return m_msg; }
			}
		}
		/// <summary>
		/// Callback signatures for the events below; every On method passes this module instance as
		/// sender.
		/// </summary>
		public delegate void MessageDelegate(ChatRoomsModule sender,MessageInfo MI);
		public delegate void ErrorDelegate(ChatRoomsModule sender,string ErrorMessage);
		public delegate void AnotherUserActionDelegate(ChatRoomsModule sender,string RoomName,string UserName,UserManagerModule.UserStatus US);
		public delegate void ChatRoomDelegate(ChatRoomsModule sender, ChatRoomInfo CRI);
		/// <summary>
		/// Backing fields for the custom event accessors. Each stays null until a handler is added,
		/// and its On method skips the call while it is null.
		/// </summary>
		private MessageDelegate m_MessageHandler;
		private ErrorDelegate m_ErrorHandler;
		private AnotherUserActionDelegate m_AnotherUserLeftHandler;
		private AnotherUserActionDelegate m_AnotherUserEnteredHandler;
		private AnotherUserActionDelegate m_AnotherUserStatusHandler;
		private ChatRoomDelegate m_ChatRoomAddedHandler;
		private ChatRoomDelegate m_ChatRoomRemovedHandler;
		private ChatRoomDelegate m_ChatRoomEnterHandler;
		private ChatRoomDelegate m_ChatRoomLeaveHandler;
		
		/// <summary>
		/// Each On method invokes its handler on the calling thread. For received packets, that is
		/// whichever thread calls ProccessMessage.
		/// </summary>
		protected void OnChatRoomAdded(ChatRoomsModule sender, ChatRoomInfo CRI)
		{
			if(this.m_ChatRoomAddedHandler != null)
				this.m_ChatRoomAddedHandler(sender, CRI);
		}
		protected void OnChatRoomRemoved(ChatRoomsModule sender, ChatRoomInfo CRI)
		{
			if(this.m_ChatRoomRemovedHandler != null)
				this.m_ChatRoomRemovedHandler(sender, CRI);
		}
		protected void OnChatRoomEnter(ChatRoomsModule sender, ChatRoomInfo CRI)
		{
			if(this.m_ChatRoomEnterHandler != null)
				this.m_ChatRoomEnterHandler(sender, CRI);
		}
		protected void OnChatRoomLeave(ChatRoomsModule sender, ChatRoomInfo CRI)
		{
			if(this.m_ChatRoomLeaveHandler != null)
				this.m_ChatRoomLeaveHandler(sender, CRI);
		}		
		protected void OnError(ChatRoomsModule sender,string ErrorMessage)
		{
			if(this.m_ErrorHandler != null)
				this.m_ErrorHandler(sender,ErrorMessage);
		}
		protected void OnMessage(ChatRoomsModule sender,MessageInfo MI)
		{
			if(this.m_MessageHandler != null)
				this.m_MessageHandler(sender,MI);
		}
		protected void OnAnotherUserLeftChatRoom(ChatRoomsModule sender, string RoomName,string UserName, UserManagerModule.UserStatus US )
		{
			if(this.m_AnotherUserLeftHandler != null)
				this.m_AnotherUserLeftHandler(sender,RoomName,UserName,US);
		}
		protected void OnAnotherUserEnteredChatRoom(ChatRoomsModule sender, string RoomName,string UserName, UserManagerModule.UserStatus US)
		{
			if(this.m_AnotherUserEnteredHandler != null)
				this.m_AnotherUserEnteredHandler(sender,RoomName,UserName,US);
		}
		protected void OnAnotherUserChangedStatus(ChatRoomsModule sender, string RoomName,string UserName, UserManagerModule.UserStatus US)
		{
			if(this.m_AnotherUserStatusHandler != null)
				this.m_AnotherUserStatusHandler(sender,RoomName,UserName,US);
		}

		/// <summary>
		/// Synchronized on these accessors locks the module instance, so concurrent adds and
		/// removes on one event are serialized instead of racing on the delegate field.
		/// </summary>
		public event MessageDelegate OnMessageEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_MessageHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_MessageHandler-=value;}
		}
		public event ErrorDelegate OnErrorEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_ErrorHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_ErrorHandler-=value;}
		}
		public event AnotherUserActionDelegate OnAnotherUserLeftChatRoomEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_AnotherUserLeftHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_AnotherUserLeftHandler-=value;}
		}
		public event AnotherUserActionDelegate OnAnotherUserEnteredChatRoomEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_AnotherUserEnteredHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_AnotherUserEnteredHandler-=value;}
		}
		public event AnotherUserActionDelegate OnAnotherUserChangedStatusEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_AnotherUserStatusHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_AnotherUserStatusHandler-=value;}
		}
		public event ChatRoomDelegate OnChatRoomAddedEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_ChatRoomAddedHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_ChatRoomAddedHandler-=value;}
		}
		public event ChatRoomDelegate OnChatRoomRemovedEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_ChatRoomRemovedHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_ChatRoomRemovedHandler-=value;}
		}
		public event ChatRoomDelegate OnChatRoomEnterEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_ChatRoomEnterHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_ChatRoomEnterHandler-=value;}
		}
		public event ChatRoomDelegate OnChatRoomLeaveEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // C#
			add{m_ChatRoomLeaveHandler+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  // C#
			remove{m_ChatRoomLeaveHandler-=value;}
		}
		/// <summary>
		/// Every outgoing packet starts with the module tag and then the message kind, and the
		/// caller appends its fields after them. For example, LeaveChatRoom produces module tag,
		/// LeaveChatRoom, room name.
		/// </summary>
		public static NetworkPacket GeneratePacket(Messages Type)
		{
			NetworkPacket pckt = new NetworkPacket();
			pckt.Write(ModuleType.Chat_Rooms_Module);
			pckt.Write(Type);
			return pckt;
		}
		/// <summary>
		/// Writes the room name before the password. The outcome is not returned here; it arrives
		/// later as an incoming packet handled by ProccessMessage.
		/// </summary>
		public void CreateChatRoom(Client client,string RoomName,string Password)
		{
			NetworkPacket pckt = ChatRoomsModule.GeneratePacket(Messages.CreateChatRoom);	
			pckt.Write(RoomName);
			pckt.Write(Password);
			client.Send(pckt,0,SendFlags.None);
		}
		public void EnterChatRoom(Client client,string RoomName,string Password)
		{
			// Same layout as CreateChatRoom, room name then password, differing only in the
			// message kind.
			NetworkPacket pckt = ChatRoomsModule.GeneratePacket(Messages.EnterChatRoom);	
			pckt.Write(RoomName);
			pckt.Write(Password);
			client.Send(pckt,0,SendFlags.None);
		}
		public void LeaveChatRoom(Client client,string RoomName)
		{
			NetworkPacket pckt = ChatRoomsModule.GeneratePacket(Messages.LeaveChatRoom);	
			pckt.Write(RoomName);			
			client.Send(pckt,0,SendFlags.None);
		}
		public void SendMessage(Client client,string RoomName, MessageInfo MI)
		{
			// Only the room name, the color as a packed ARGB int, and the text are sent; MI's
			// Type, RoomID and FromUser stay local. Color.Red, for example, goes out as
			// 0xFFFF0000, which is the int -65536.
			NetworkPacket pckt = ChatRoomsModule.GeneratePacket(Messages.SendMessage);
			pckt.Write(RoomName);
			pckt.Write(MI.color.ToArgb());
			pckt.Write(MI.Message);
			client.Send(pckt,0,SendFlags.None);
		}
		public void SendPrivateMessage(Client client,string ToUsername,string RoomName, MessageInfo MI)
		{
			// The room name comes before the recipient's name, so the reading side must take them
			// in that order.
			NetworkPacket pckt = ChatRoomsModule.GeneratePacket(Messages.SendPrivateMessage);
			pckt.Write(RoomName);
			pckt.Write(ToUsername);
			pckt.Write(MI.color.ToArgb());
			pckt.Write(MI.Message);
			client.Send(pckt,0,SendFlags.None);
		}
		public ChatRoomsModule()
		{
			
		}
		/// <summary>
		/// Reads the message kind as the first value, so whatever routes the packet here must
		/// already have consumed any module tag ahead of it. Each handler then continues reading
		/// the same ReceiveData in sequence.
		/// </summary>
		public void ProccessMessage(Client client,ReceiveMessage Message)
		{
			try
			{
				Messages message = (Messages)Message.ReceiveData.Read(typeof(Messages));
				switch(message)
				{
					case Messages.LeftChatRoom:
						HandleLeftChatRoom(client, Message);
						break;
					case Messages.EnteredChatRoom:
						HandleEnteredChatRoom(client, Message);
						break;
					case Messages.Kicked:
						HandleKicked(client, Message);
						break;
					case Messages.AnotherUserLeftChatRoom:
						HandleAnotherUserLeftChatRoom(client, Message);
						break;
					case Messages.AnotherUserEnteredChatRoom:
						HandleAnotherUserEnteredChatRoom(client, Message);
						break;
					case Messages.AnotherUserKicked:
						HandleAnotherUserKicked(client, Message);
						break;
					case Messages.Message:
						HandleMessage(client, Message);
						break;
					case Messages.ChatRoomsList:
						HandleChatRoomsList(client, Message);
						break;
					case Messages.ChatRoomAdded:
						HandleChatRoomAdded(client, Message);
						break;
					case Messages.ChatRoomRemoved:
						HandleChatRoomRemoved(client, Message);
						break;
					case Messages.MessageUnknown:
						HandleError(client, Message);
						break;
					case Messages.Error:
						HandleError(client, Message);
						break;
					case Messages.AnotherUserStatusChanged:
						HandleAnotherUserStatusChanged(client, Message);
						break;

					// An unhandled kind, including request kinds such as KickUser, becomes an
					// exception so that it takes the same reply path as a parse failure.
					default:
						throw new Exception("Invalid Chat Rooms Message");
				}
			}
			catch(Exception e)
			{
				// The reply carries only the exception text. No local event is raised, so
				// subscribers to OnErrorEvent do not see these failures.
				NetworkPacket reply = ChatRoomsModule.GeneratePacket(Messages.MessageUnknown);
				reply.Write(e.Message);
				client.Send(reply,0,SendFlags.None);
			}
		}

		private void HandleAnotherUserStatusChanged(Client client, ReceiveMessage Message)
		{
			// Layout: room name, user name, then the status enum value.
			string roomname = Message.ReceiveData.ReadString();
			string username = Message.ReceiveData.ReadString();
			UserManagerModule.UserStatus US = (UserManagerModule.UserStatus)Message.ReceiveData.Read(typeof(UserManagerModule.UserStatus));
			OnAnotherUserChangedStatus(this, roomname, username, US);
		}

		private void HandleMessage(Client client, ReceiveMessage Message)
		{
			// Layout: kind, room id, sender name, packed color, text. FromArgb rebuilds the color
			// from the int produced by the sender's ToArgb, so -65536 becomes opaque red again.
			MessageType type = (MessageType)Message.ReceiveData.Read(typeof(MessageType));
			int roomid = (int)Message.ReceiveData.Read(typeof(int));
			string fromuser = Message.ReceiveData.ReadString();
			System.Drawing.Color clr = System.Drawing.Color.FromArgb((int)Message.ReceiveData.Read(typeof(int)));
			string msg=Message.ReceiveData.ReadString();
			this.OnMessage(this,new MessageInfo(type,roomid,fromuser,clr,msg));
		}

		private void HandleKicked(Client client, ReceiveMessage Message)
		{
		}

		private void HandleAnotherUserKicked(Client client, ReceiveMessage Message)
		{
		}

		private void HandleAnotherUserLeftChatRoom(Client client,ReceiveMessage Message)
		{
			// This packet has no status field, so the event always reports StimUser for the user
			// who left.
			string roomname = Message.ReceiveData.ReadString();
			string username = Message.ReceiveData.ReadString();
			this.OnAnotherUserLeftChatRoom(this,roomname,username, UserManagerModule.UserStatus.StimUser);
		}

		private void HandleAnotherUserEnteredChatRoom(Client client, ReceiveMessage Message)
		{
			string roomname = Message.ReceiveData.ReadString();
			string username = Message.ReceiveData.ReadString();
			UserManagerModule.UserStatus US = (UserManagerModule.UserStatus)Message.ReceiveData.Read(typeof(UserManagerModule.UserStatus));
			this.OnAnotherUserEnteredChatRoom(this, roomname,username, US);
		}

		private void HandleEnteredChatRoom(Client client,ReceiveMessage Message)
		{
			// Only the id and the name arrive, so the ChatRoomInfo passed to OnChatRoomEnterEvent
			// has false and 0 for the other two values.
			int roomid = (int)Message.ReceiveData.Read(typeof(int));
			string roomname = Message.ReceiveData.ReadString();
            this.OnChatRoomEnter(this, new ChatRoomInfo(roomid, roomname, false, 0));
		}

		private void HandleLeftChatRoom(Client client, ReceiveMessage Message)
		{
			// Same layout and the same fixed false and 0 as HandleEnteredChatRoom, reported
			// through OnChatRoomLeaveEvent instead.
			int roomid = (int)Message.ReceiveData.Read(typeof(int));
			string roomname = Message.ReceiveData.ReadString();
			this.OnChatRoomLeave(this, new ChatRoomInfo(roomid, roomname, false, 0));	
		}

		private void HandleChatRoomAdded(Client client, ReceiveMessage Message)
		{
			// Full room layout: id, name, password flag, user count. HandleChatRoomsList reads
			// each list entry in this same order.
			int roomid = (int)Message.ReceiveData.Read(typeof(int));
			string roomname = Message.ReceiveData.ReadString();
			bool passwordneeded= (bool)Message.ReceiveData.Read(typeof(bool));
			int userscount = (int)Message.ReceiveData.Read(typeof(int));
			
			this.OnChatRoomAdded(this, new ChatRoomInfo(roomid, roomname, passwordneeded, userscount));
		}

		private void HandleError(Client client, ReceiveMessage Message)
		{
			// MessageUnknown and Error packets share this layout, a single string, which is handed
			// unchanged to OnErrorEvent.
			string errormessage=Message.ReceiveData.ReadString();
            
			this.OnError(this,errormessage);
		}

		private void HandleChatRoomRemoved(Client client,ReceiveMessage Message)
		{
			// A removal carries only the id and the name, so subscribers get false and 0 for the
			// password flag and the user count.
			int roomid = (int)Message.ReceiveData.Read(typeof(int));		
			string roomname = Message.ReceiveData.ReadString();
			
			this.OnChatRoomRemoved(this, new ChatRoomInfo(roomid, roomname, false, 0));
		}

		private void HandleChatRoomsList(Client client,ReceiveMessage Message)
		{
			
			// A count comes before the entries, and each entry is reported through
			// OnChatRoomAdded, so subscribers cannot tell a listed room from a newly created one.
			// A count of 2 fires two callbacks in packet order; a count of zero or below fires
			// none.
			int roomscount = (int)Message.ReceiveData.Read(typeof(int));
			for (int i=0;i < roomscount; i++)
			{
				int roomid = (int)Message.ReceiveData.Read(typeof(int));
				string roomname = Message.ReceiveData.ReadString();
				bool passwordneeded= (bool)Message.ReceiveData.Read(typeof(bool));
				int userscount = (int)Message.ReceiveData.Read(typeof(int));
			
				this.OnChatRoomAdded(this, new ChatRoomInfo(roomid, roomname, passwordneeded, userscount));
			}

		}
	}

}
