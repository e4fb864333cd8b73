// Stand-in for the SmartStim server, which can't be had here: accounts, logins and chat rooms are kept in
// memory, and it speaks exactly the messages the client's modules send and read (UserManagerModule,
// ChatRoomsModule, UserToUserConnectionModule), over the DirectPlay stand-in. Own code, written from the
// client. Every packet to a client starts with the ModuleType, then the module's Messages value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.DirectX.DirectPlay;
using static SmartStim.Client.Common.SmartStimShared;
using UserMessages = SmartStim.Client.Modules.UserManagerModule.Messages;
using UserStatus = SmartStim.Client.Modules.UserManagerModule.UserStatus;
using ChatMessages = SmartStim.Client.Modules.ChatRoomsModule.Messages;
using MessageType = SmartStim.Client.Modules.ChatRoomsModule.MessageType;
using LinkMessages = SmartStim.Client.Modules.UserToUserConnections.UserToUserConnectionModule.Messages;
using RequestResult = SmartStim.Client.Modules.UserToUserConnections.UserToUserConnectionModule.RequestResult;
using ConnectionType = SmartStim.Client.Modules.UserToUserConnections.SharedInternal.ConnectionType;

namespace SmartStimServer
{
	public class ChatServer : IDisposable
	{
		class Session
		{
			public int Id;
			public string User;	// null until logged in
			public UserStatus Status = UserStatus.Chatting;
		}

		class Room
		{
			public int Id;
			public string Name;
			public string Password;	// encoded, null for an open room
			public List<Session> Members = new List<Session>();
		}

		// One lock for everything: packets are handled, and answered, one at a time.
		readonly object sync = new object();
		readonly Dictionary<string, string> accounts = new Dictionary<string, string>();	// user -> encoded password
		readonly Dictionary<int, Session> sessions = new Dictionary<int, Session>();
		readonly Dictionary<string, Session> online = new Dictionary<string, Session>();
		readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
		int lastRoomId;
		Server server;

		/// <summary>Where to write what happens; null for silence.</summary>
		public TextWriter Log { get; set; }
		public bool IsLoggedIn(string user) { lock (sync) return online.ContainsKey(user); }

		/// <summary>Listens on the port (all addresses); throws if it can't.</summary>
		public void Start(int port)
		{
			lock (sync)
			{
				if (server != null) throw new InvalidOperationException("The server is already running.");
				Server s = new Server();
				s.PlayerCreated += PlayerCreated;
				s.PlayerDestroyed += PlayerDestroyed;
				s.Receive += Receive;
				ApplicationDescription app = new ApplicationDescription();
				app.GuidApplication = applicationGuid;
				app.SessionName = ApplicationName;
				app.Flags = SessionFlags.ClientServer | SessionFlags.NoDpnServer;
				Address address = new Address();
				address.ServiceProvider = Address.ServiceProviderTcpIp;
				address.AddComponent(Address.KeyPort, port);
				try
				{
					s.Host(app, address);
				}
				catch
				{
					s.Dispose();
					throw;
				}
				server = s;
				Write("listening on port " + port);
			}
		}

		/// <summary>Closes every connection and forgets logins and rooms; accounts are kept.</summary>
		public void Stop()
		{
			lock (sync)
			{
				if (server == null) return;
				server.Dispose();
				server = null;
				sessions.Clear();
				online.Clear();
				rooms.Clear();
				Write("stopped");
			}
		}

		public void Dispose() { Stop(); }

		#region connections
		void PlayerCreated(object sender, PlayerCreatedEventArgs e)
		{
			lock (sync)
			{
				if (sender != server) return;
				sessions[e.Message.PlayerID] = new Session { Id = e.Message.PlayerID };
				Write("player " + e.Message.PlayerID + " connected");
			}
		}

		void PlayerDestroyed(object sender, PlayerDestroyedEventArgs e)
		{
			lock (sync)
			{
				Session s;
				if (sender != server || !sessions.TryGetValue(e.Message.PlayerID, out s)) return;
				sessions.Remove(s.Id);
				LogOut(s, false);
				Write("player " + s.Id + " disconnected");
			}
		}

		void Receive(object sender, ReceiveEventArgs e)
		{
			lock (sync)
			{
				Session s;
				if (sender != server || !sessions.TryGetValue(e.Message.SenderID, out s)) return;
				NetworkPacket p = e.Message.ReceiveData;
				try
				{
					switch ((ModuleType)p.Read(typeof(ModuleType)))
					{
						case ModuleType.User_Manager_Module: UserManager(s, p); break;
						case ModuleType.Chat_Rooms_Module: ChatRooms(s, p); break;
						case ModuleType.User_To_User_Connection_Module: UserToUser(s, p); break;
						// Anything else is ignored.
					}
				}
				catch (Exception ex)
				{
					Write("ignored a bad packet from player " + s.Id + ": " + ex.Message);
				}
			}
		}
		#endregion

		#region user manager
		void UserManager(Session s, NetworkPacket p)
		{
			switch ((UserMessages)p.Read(typeof(UserMessages)))
			{
				case UserMessages.Login:
				{
					string user = p.ReadString(), password = p.ReadString();
					string stored;
					Session other;
					if (!accounts.TryGetValue(user, out stored))
						Send(s, UserMessages.InvalidUser);
					else if (stored != EncodePassword(password))
						Send(s, UserMessages.InvalidPassword);
					else if (online.TryGetValue(user, out other) && other != s)
						Send(s, UserMessages.LogonOtherLocation, user + " is already logged in at another location.");
					else
						LogIn(s, user);
					break;
				}
				case UserMessages.CreateNewAccount:
				{
					string user = p.ReadString(), password = p.ReadString();
					if (user.Trim().Length == 0)
						Send(s, UserMessages.InvalidUser);
					else if (accounts.ContainsKey(user))
						Send(s, UserMessages.UserAlreadyExists);
					else
					{
						accounts.Add(user, EncodePassword(password));
						Write("account " + user + " created");
						LogIn(s, user);
					}
					break;
				}
				case UserMessages.SetStatus:
				{
					s.Status = (UserStatus)p.Read(typeof(UserStatus));
					if (s.User == null) break;
					foreach (Room r in RoomsOf(s))
						SendAll(r.Members, Chat(ChatMessages.AnotherUserStatusChanged, r.Name, s.User, s.Status));
					break;
				}
			}
		}

		void LogIn(Session s, string user)
		{
			if (s.User != user) LogOut(s, true);
			s.User = user;
			online[user] = s;
			Send(s, UserMessages.LoginSuccess);
			NetworkPacket list = Chat(ChatMessages.ChatRoomsList, rooms.Count);
			foreach (Room r in rooms.Values.OrderBy(r => r.Id))
			{
				list.Write(r.Id);
				list.Write(r.Name);
				list.Write(r.Password != null);
				list.Write(r.Members.Count);
			}
			Send(s, list);
			Write(user + " logged in (player " + s.Id + ")");
		}

		// Leaves every room; tellLeaver is false when the connection is gone.
		void LogOut(Session s, bool tellLeaver)
		{
			if (s.User == null) return;
			foreach (Room r in RoomsOf(s).ToList())
				Leave(s, r, tellLeaver);
			online.Remove(s.User);
			Write(s.User + " logged out");
			s.User = null;
		}
		#endregion

		#region chat rooms
		void ChatRooms(Session s, NetworkPacket p)
		{
			ChatMessages message = (ChatMessages)p.Read(typeof(ChatMessages));
			switch (message)
			{
				case ChatMessages.CreateChatRoom:
				case ChatMessages.EnterChatRoom:
				case ChatMessages.LeaveChatRoom:
				case ChatMessages.SendMessage:
				case ChatMessages.SendPrivateMessage:
					break;
				default:
					return;
			}
			string name = p.ReadString();
			if (s.User == null)
			{
				Send(s, Chat(ChatMessages.Error, "You need to log in first."));
				return;
			}
			Room room;
			rooms.TryGetValue(name, out room);
			switch (message)
			{
				case ChatMessages.CreateChatRoom:
				{
					string password = p.ReadString();
					if (name.Trim().Length == 0)
						Send(s, Chat(ChatMessages.Error, "A chat room needs a name."));
					else if (room != null)
						Send(s, Chat(ChatMessages.Error, "There already is a chat room called " + name + "."));
					else
					{
						room = new Room { Id = ++lastRoomId, Name = name, Password = password.Length == 0 ? null : EncodePassword(password) };
						rooms.Add(name, room);
						SendAll(online.Values, Chat(ChatMessages.ChatRoomAdded, room.Id, room.Name, room.Password != null, 0));
						Write(s.User + " created chat room " + name);
					}
					break;
				}
				case ChatMessages.EnterChatRoom:
				{
					string password = p.ReadString();
					if (room == null)
						Send(s, Chat(ChatMessages.Error, "There is no chat room called " + name + "."));
					else if (room.Password != null && room.Password != EncodePassword(password))
						Send(s, Chat(ChatMessages.Error, "Wrong password for chat room " + name + "."));
					else if (room.Members.Contains(s))
						Send(s, Chat(ChatMessages.Error, "You are already in chat room " + name + "."));
					else
					{
						SendAll(room.Members, Chat(ChatMessages.AnotherUserEnteredChatRoom, name, s.User, s.Status));
						room.Members.Add(s);
						Send(s, Chat(ChatMessages.EnteredChatRoom, room.Id, name));
						foreach (Session m in room.Members)
							Send(s, Chat(ChatMessages.AnotherUserEnteredChatRoom, name, m.User, m.Status));
						Write(s.User + " entered chat room " + name);
					}
					break;
				}
				case ChatMessages.LeaveChatRoom:
					if (room == null || !room.Members.Contains(s))
						Send(s, Chat(ChatMessages.Error, "You are not in chat room " + name + "."));
					else
						Leave(s, room, true);
					break;
				case ChatMessages.SendMessage:
				{
					int argb = (int)p.Read(typeof(int));
					string text = p.ReadString();
					if (room == null || !room.Members.Contains(s))
						Send(s, Chat(ChatMessages.Error, "You are not in chat room " + name + "."));
					else
						SendAll(room.Members, Chat(ChatMessages.Message, MessageType.Public, room.Id, s.User, argb, text));
					break;
				}
				case ChatMessages.SendPrivateMessage:
				{
					string to = p.ReadString();
					int argb = (int)p.Read(typeof(int));
					string text = p.ReadString();
					Session target = room == null ? null : room.Members.FirstOrDefault(m => m.User == to);
					if (room == null || !room.Members.Contains(s))
						Send(s, Chat(ChatMessages.Error, "You are not in chat room " + name + "."));
					else if (target == null)
						Send(s, Chat(ChatMessages.Error, to + " is not in chat room " + name + "."));
					else
					{
						NetworkPacket packet = Chat(ChatMessages.Message, MessageType.Private, room.Id, s.User, argb, text);
						Send(target, packet);
						if (target != s) Send(s, packet);
					}
					break;
				}
			}
		}

		void Leave(Session s, Room room, bool tellLeaver)
		{
			room.Members.Remove(s);
			if (tellLeaver) Send(s, Chat(ChatMessages.LeftChatRoom, room.Id, room.Name));
			SendAll(room.Members, Chat(ChatMessages.AnotherUserLeftChatRoom, room.Name, s.User));
			Write(s.User + " left chat room " + room.Name);
			if (room.Members.Count > 0) return;
			rooms.Remove(room.Name);
			SendAll(online.Values, Chat(ChatMessages.ChatRoomRemoved, room.Id, room.Name));
			Write("chat room " + room.Name + " removed");
		}

		IEnumerable<Room> RoomsOf(Session s)
		{
			return rooms.Values.Where(r => r.Members.Contains(s));
		}
		#endregion

		#region user to user connections
		// The names a client gives for itself must be its login, so no one can speak for someone else.
		void UserToUser(Session s, NetworkPacket p)
		{
			Session to;
			switch ((LinkMessages)p.Read(typeof(LinkMessages)))
			{
				case LinkMessages.RequestUserInfo:
				{
					string target = p.ReadString(), requester = p.ReadString();
					ConnectionType type = (ConnectionType)p.Read(typeof(ConnectionType));
					int cid = (int)p.Read(typeof(int));
					string password = p.ReadString();
					if (s.User == null || requester != s.User) return;
					if (online.TryGetValue(target, out to))
						Send(to, Packet(ModuleType.User_To_User_Connection_Module, LinkMessages.RequestUserInfo, target, requester, type, cid, password));
					else
						Send(s, Packet(ModuleType.User_To_User_Connection_Module, LinkMessages.RequestDenied, requester, target, RequestResult.Denied_Invalid_Username, cid));
					break;
				}
				case LinkMessages.ApproveUserInfo:
				{
					string requester = p.ReadString(), approver = p.ReadString(), password = p.ReadString();
					int cid = (int)p.Read(typeof(int));
					if (s.User == null || approver != s.User || !online.TryGetValue(requester, out to)) return;
					string ip = server.GetClientAddress(s.Id).GetComponentString(Address.KeyHostname);
					Send(to, Packet(ModuleType.User_To_User_Connection_Module, LinkMessages.UserInfo, requester, approver, cid, ip, password));
					break;
				}
				case LinkMessages.RequestDenied:
				{
					string requester = p.ReadString(), denier = p.ReadString();
					RequestResult result = (RequestResult)p.Read(typeof(RequestResult));
					int cid = (int)p.Read(typeof(int));
					if (s.User == null || denier != s.User || !online.TryGetValue(requester, out to)) return;
					Send(to, Packet(ModuleType.User_To_User_Connection_Module, LinkMessages.RequestDenied, requester, denier, result, cid));
					break;
				}
			}
		}
		#endregion

		#region sending
		static NetworkPacket Packet(ModuleType module, object message, params object[] fields)
		{
			NetworkPacket p = new NetworkPacket();
			p.Write(module);
			p.Write(message);
			foreach (object f in fields) p.Write(f);
			return p;
		}

		static NetworkPacket Chat(ChatMessages message, params object[] fields)
		{
			return Packet(ModuleType.Chat_Rooms_Module, message, fields);
		}

		void Send(Session to, UserMessages message, params object[] fields)
		{
			Send(to, Packet(ModuleType.User_Manager_Module, message, fields));
		}

		void Send(Session to, NetworkPacket p)
		{
			try
			{
				server.SendTo(to.Id, p, 0, SendFlags.None);
			}
			catch (Exception ex)
			{
				// the player has just gone; its PlayerDestroyed cleans up
				Write("could not send to player " + to.Id + ": " + ex.Message);
			}
		}

		void SendAll(IEnumerable<Session> to, NetworkPacket p)
		{
			foreach (Session s in to.ToList()) Send(s, p);
		}

		void Write(string line)
		{
			TextWriter log = Log;
			if (log != null) log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line);
		}
		#endregion
	}
}
