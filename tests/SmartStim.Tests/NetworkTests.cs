/*
 * Runs real client objects against a ChatServer hosted in the test process and checks accounts,
 * chat rooms and user-to-user requests through the events each client raises. xUnit builds the
 * class anew for each test, so every test starts its own server. Dispose stops each client's
 * internal server, disposes the clients, and only then stops the server. Most tests get clients
 * through Connect, which frees the fixed internal-server port held by earlier clients before
 * connecting; Registered and InLounge build on Connect. Events records every raised event as one
 * text line under a lock, and WaitFor blocks on that list until a line with the wanted prefix
 * appears or the time limit passes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.DirectX.DirectPlay;
using SmartStim.Client;
using SmartStim.Client.Common;
using SmartStim.Client.Modules;
using SmartStim.Client.Modules.UserToUserConnections;
using SmartStimServer;
using Xunit;

namespace SmartStim.Tests
{
	/// <summary>
	/// The program's own client (SmartStimClient and its modules) against the stand-in server, started
	/// in-process on the fixed SmartStim port. Each client also holds the fixed internal-server port
	/// while connected, so only the newest client keeps it.
	/// </summary>
	[Collection("Network")]
	public class NetworkTests : IDisposable
	{
		/// <summary>
		/// Upper bound in milliseconds for every wait in this class: event waits, spin-waits,
		/// thread joins and reset events all use it.
		/// </summary>
		const int Wait = 5000;
		readonly ChatServer server = new ChatServer();
		/// <summary>
		/// Every client a test makes is added here, including clients whose connect failed, so
		/// Dispose can release it.
		/// </summary>
		readonly List<SmartStimClient> clients = new List<SmartStimClient>();

		public NetworkTests()
		{
			// Runs once per test, because xUnit constructs the class for each test.
			server.Start(SmartStimShared.DefaultPort);
		}

		public void Dispose()
		{
			foreach (SmartStimClient c in clients)
			{
				// The null-conditional skips clients without a UserToUserConnection. The internal
				// server is stopped before Dispose so that its port is released.
				c.UserToUserConnection?.m_InternalServer.StopInternalServer();
				c.Dispose();
			}
			// The server stops last, after every client has let go.
			server.Stop();
		}

		/// <summary>Every event a client raises, as text, in order.</summary>
		class Events
		{
			/// <summary>
			/// Guarded by locking the list itself, so the test thread can read it while event
			/// handlers add to it.
			/// </summary>
			readonly List<string> seen = new List<string>();

			public Events(SmartStimClient c)
			{
				c.OnErrorEvent += (s, m) => Add("error " + m);
				// Trim drops the trailing space when info is empty, so a plain result reads, for
				// example, "login LoginSuccess".
				c.UserManager.OnLoginEvent += (s, r, info) => Add(("login " + r + " " + info).Trim());
				ChatRoomsModule rooms = c.ChatRooms;
				rooms.OnErrorEvent += (s, m) => Add("chat error " + m);
				rooms.OnChatRoomAddedEvent += (s, r) => Add("added " + r.Name + " " + r.PasswordNeeded + " " + r.UsersCount);
				rooms.OnChatRoomRemovedEvent += (s, r) => Add("removed " + r.Name);
				rooms.OnChatRoomEnterEvent += (s, r) => Add("entered " + r.Name);
				rooms.OnChatRoomLeaveEvent += (s, r) => Add("left " + r.Name);
				rooms.OnAnotherUserEnteredChatRoomEvent += (s, room, user, st) => Add("user entered " + room + " " + user + " " + st);
				rooms.OnAnotherUserLeftChatRoomEvent += (s, room, user, st) => Add("user left " + room + " " + user);
				rooms.OnAnotherUserChangedStatusEvent += (s, room, user, st) => Add("status " + room + " " + user + " " + st);
				// The colour is written as eight hex digits of ARGB, so Color.FromArgb(0x80, 0x10,
				// 0x20, 0x30) shows as 80102030.
				rooms.OnMessageEvent += (s, m) => Add("message " + m.Type + " " + m.RoomID + " " + m.FromUser + " " + m.color.ToArgb().ToString("X8") + " " + m.Message);
			}

			void Add(string e)
			{
				// PulseAll wakes any WaitFor blocked on the list, so it rescans after each new
				// event.
				lock (seen) { seen.Add(e); Monitor.PulseAll(seen); }
			}

			/// <summary>
			/// Copied under the lock, so callers can enumerate the copy while events keep arriving.
			/// </summary>
			public string[] All { get { lock (seen) return seen.ToArray(); } }

			/// <summary>Waits until an event starting with the text has been seen, and returns it.</summary>
			public string WaitFor(string start)
			{
				// The deadline is fixed once, so wake-ups caused by unrelated events do not
				// stretch the total wait past Wait.
				DateTime end = DateTime.Now.AddMilliseconds(Wait);
				lock (seen)
				{
					while (true)
					{
						// Searches the whole history, not only events that arrive after the call,
						// so an event raised earlier is still found. The first match in arrival
						// order wins.
						string e = seen.FirstOrDefault(x => x.StartsWith(start));
						if (e != null) return e;
						int left = (int)(end - DateTime.Now).TotalMilliseconds;
						// Monitor.Wait releases the lock while blocked and returns false on
						// timeout. Either way, the failure message lists every event seen so far.
						if (left <= 0 || !Monitor.Wait(seen, left))
							throw new Xunit.Sdk.XunitException("No '" + start + "' event; seen: " + string.Join(" | ", seen));
					}
				}
			}
		}

		/// <summary>A new client and its events; connects, and logs in when a user is given.</summary>
		(SmartStimClient, Events) Connect(string user = "", string password = "")
		{
			// Each connected client holds the fixed internal-server port, so earlier clients must
			// release it before a new client can take it.
			foreach (SmartStimClient c in clients)
				c.UserToUserConnection?.m_InternalServer.StopInternalServer();
			// A taken internal-server port would leave the client without its internal server, so fail instead.
			TcpListener probe = new TcpListener(IPAddress.Any, SmartStimShared.DefaultInternalServerPort);
			// Start throws if the port is still bound, which fails the test here.
			probe.Start();
			probe.Stop();

			SmartStimClient client = new SmartStimClient();
			client.Server_Hostname = "127.0.0.1";
			// Added before connecting, so Dispose cleans the client up even if the assertion below
			// fails.
			clients.Add(client);
			// Subscribed before Connect, so a login result raised during the connect is captured.
			Events events = new Events(client);
			client.Connect(user, password);
			Assert.True(client.IsConnected);
			return (client, events);
		}

		(SmartStimClient, Events) Registered(string user, string password = "pw")
		{
			var (c, e) = Connect();
			// Registration answers through the login event, so a LoginSuccess line confirms the
			// new account.
			c.UserManager.Register(user, password);
			Assert.Equal("login LoginSuccess", e.WaitFor("login"));
			return (c, e);
		}

		void Enter(SmartStimClient c, Events e, string room, string password = "")
		{
			// Waits for the client's own entered event, so the next step runs only once the room
			// has been joined.
			c.ChatRooms.EnterChatRoom(c.client, room, password);
			e.WaitFor("entered " + room);
		}

		/// <summary>ann and bob, both in the room "lounge" that ann created.</summary>
		(SmartStimClient, Events, SmartStimClient, Events) InLounge()
		{
			var (ann, annEvents) = Registered("ann");
			var (bob, bobEvents) = Registered("bob");
			// There is no wait after creation: the enter that follows goes out on the same
			// connection after the create.
			ann.ChatRooms.CreateChatRoom(ann.client, "lounge", "");
			Enter(ann, annEvents, "lounge");
			Enter(bob, bobEvents, "lounge");
			return (ann, annEvents, bob, bobEvents);
		}

		static ChatRoomsModule.MessageInfo Text(Color color, string text)
		{
			// Room id 0 and the empty sender are not what receivers see: the tests expect room id
			// 1 and the sender's name on arrival.
			return new ChatRoomsModule.MessageInfo(ChatRoomsModule.MessageType.Public, 0, "", color, text);
		}

		#region accounts
		[Fact]
		public void RegisteredUserLogsInAgainFromANewConnection()
		{
			var (first, _) = Registered("ann", "secret");
			first.Disconnect();
			// Waits until the server has dropped ann, because a login while ann is still logged in
			// is refused as LogonOtherLocation.
			Assert.True(SpinWait.SpinUntil(() => !server.IsLoggedIn("ann"), Wait));

			var (second, events) = Connect("ann", "secret");
			Assert.Equal("login LoginSuccess", events.WaitFor("login"));
			Assert.True(second.UserManager.Loggedin);
		}

		[Fact]
		public void WrongPasswordIsReported()
		{
			Registered("ann", "secret");
			var (c, events) = Connect("ann", "wrong");
			Assert.Equal("login InvalidPassword", events.WaitFor("login"));
			Assert.False(c.UserManager.Loggedin);
		}

		[Fact]
		public void UnknownUserIsReported()
		{
			var (_, events) = Connect("nobody", "pw");
			Assert.Equal("login InvalidUser", events.WaitFor("login"));
		}

		[Fact]
		public void RegisteringATakenNameIsReported()
		{
			Registered("ann");
			var (c, events) = Connect();
			c.UserManager.Register("ann", "other");
			Assert.Equal("login UserAlreadyExists", events.WaitFor("login"));
		}

		[Fact]
		public void SecondLoginOfALoggedInUserIsRefused()
		{
			Registered("ann", "secret");
			var (_, events) = Connect("ann", "secret");
			// StartsWith is used because further info may follow the name.
			Assert.StartsWith("login LogonOtherLocation ann", events.WaitFor("login"));
		}

		[Fact]
		public void ConnectReturnsWhenTheInternalServerPortIsTaken()
		{
			// The port is bound first so the client cannot start its internal server. Connect must
			// still return.
			TcpListener taken = new TcpListener(IPAddress.Any, SmartStimShared.DefaultInternalServerPort);
			taken.Start();
			try
			{
				SmartStimClient c = new SmartStimClient();
				c.Server_Hostname = "127.0.0.1";
				clients.Add(c);
				// Runs on a background thread, so a hang fails the Join instead of blocking the
				// test run.
				Thread connect = new Thread(() => c.Connect("", "")) { IsBackground = true };
				connect.Start();
				Assert.True(connect.Join(Wait), "Connect never returned");
			}
			finally { taken.Stop(); }
		}

		[Fact]
		public void UnreadableChatPacketIsAnsweredThroughTheChatModule()
		{
			// A bare server in the stand-in's place sends the client a chat packet it can't read.
			server.Stop();
			Server raw = new Server();
			NetworkPacket reply = null;
			int player = 0;
			ManualResetEvent joined = new ManualResetEvent(false), answered = new ManualResetEvent(false);
			// Keeps the player id of the connecting client for SendTo.
			raw.PlayerCreated += (s, e) => { player = e.Message.PlayerID; joined.Set(); };
			raw.Receive += (s, e) => { reply = e.Message.ReceiveData; answered.Set(); };
			Address address = new Address();
			address.AddComponent(Address.KeyPort, SmartStimShared.DefaultPort);
			raw.Host(new ApplicationDescription(), address);
			try
			{
				Connect();
				Assert.True(joined.WaitOne(Wait));
				NetworkPacket bad = new NetworkPacket();
				// Only the module type is written, with no chat message after it.
				bad.Write(SmartStimShared.ModuleType.Chat_Rooms_Module);
				raw.SendTo(player, bad, 0, SendFlags.None);
				Assert.True(answered.WaitOne(Wait));
				// The reply is read in order: first the module type, then the chat module's
				// MessageUnknown.
				Assert.Equal(SmartStimShared.ModuleType.Chat_Rooms_Module, reply.Read(typeof(SmartStimShared.ModuleType)));
				Assert.Equal(ChatRoomsModule.Messages.MessageUnknown, reply.Read(typeof(ChatRoomsModule.Messages)));
			}
			finally { raw.Dispose(); }
		}

		[Fact]
		public void UnreachableServerIsReportedAsAnError()
		{
			server.Stop();
			var c = new SmartStimClient();
			c.Server_Hostname = "127.0.0.1";
			clients.Add(c);
			Events events = new Events(c);
			c.Connect("ann", "pw");
			// With no server listening, Connect reports through OnErrorEvent and the client stays
			// disconnected.
			Assert.Equal("error The server does not exist, or is unavailable.", events.WaitFor("error"));
			Assert.False(c.IsConnected);
		}
		#endregion

		#region chat rooms
		[Fact]
		public void LoginBringsTheRoomList()
		{
			var (ann, annEvents) = Registered("ann");
			ann.ChatRooms.CreateChatRoom(ann.client, "open", "");
			ann.ChatRooms.CreateChatRoom(ann.client, "locked", "key");
			Enter(ann, annEvents, "open");

			var (_, bob) = Registered("bob");
			// Counts are the members at bob's login: open holds ann, and locked holds nobody.
			// PasswordNeeded is True for the room created with a non-empty password.
			Assert.Equal("added open False 1", bob.WaitFor("added open"));
			Assert.Equal("added locked True 0", bob.WaitFor("added locked"));
		}

		[Fact]
		public void CreatedRoomIsAnnouncedToEveryoneAndNamesAreUnique()
		{
			var (ann, annEvents) = Registered("ann");
			var (_, bob) = Registered("bob");
			ann.ChatRooms.CreateChatRoom(ann.client, "lounge", "");
			// The count is 0 because creating a room does not enter it.
			Assert.Equal("added lounge False 0", annEvents.WaitFor("added lounge"));
			Assert.Equal("added lounge False 0", bob.WaitFor("added lounge"));

			ann.ChatRooms.CreateChatRoom(ann.client, "lounge", "");
			// Creating a second room with the same name answers the creator with a chat error.
			annEvents.WaitFor("chat error");
		}

		[Fact]
		public void EnteringShowsTheMembersAndTellsTheOthers()
		{
			var (ann, annEvents, bob, bobEvents) = InLounge();

			// Bob sees ann, who was already present, and himself. Ann sees only bob, the newcomer.
			bobEvents.WaitFor("user entered lounge ann Chatting");
			bobEvents.WaitFor("user entered lounge bob Chatting");
			annEvents.WaitFor("user entered lounge bob Chatting");
		}

		[Fact]
		public void LockedRoomNeedsItsPassword()
		{
			var (ann, annEvents) = Registered("ann");
			ann.ChatRooms.CreateChatRoom(ann.client, "vault", "key");
			annEvents.WaitFor("added vault True");

			ann.ChatRooms.EnterChatRoom(ann.client, "vault", "nope");
			annEvents.WaitFor("chat error");
			// Checked after the error arrives, so an entered event sent before the error would
			// already be in the list.
			Assert.DoesNotContain(annEvents.All, e => e.StartsWith("entered"));

			Enter(ann, annEvents, "vault", "key");
		}

		[Fact]
		public void MessageReachesTheRoomWithItsColour()
		{
			var (ann, annEvents, bob, bobEvents) = InLounge();

			ann.ChatRooms.SendMessage(ann.client, "lounge", Text(Color.FromArgb(0x80, 0x10, 0x20, 0x30), "hello"));
			Assert.Equal("message Public 1 ann 80102030 hello", bobEvents.WaitFor("message"));
			// The sender also receives its own message.
			Assert.Equal("message Public 1 ann 80102030 hello", annEvents.WaitFor("message"));
		}

		[Fact]
		public void PrivateMessageReachesOnlyItsUser()
		{
			var (ann, annEvents, bob, bobEvents) = InLounge();
			var (cid, cidEvents) = Registered("cid");
			Enter(cid, cidEvents, "lounge");

			ann.ChatRooms.SendPrivateMessage(ann.client, "bob", "lounge", Text(Color.Red, "psst"));
			ann.ChatRooms.SendMessage(ann.client, "lounge", Text(Color.Blue, "all"));
			// Red shows as FFFF0000 in the ARGB text.
			Assert.Equal("message Private 1 ann FFFF0000 psst", bobEvents.WaitFor("message"));
			Assert.Equal("message Private 1 ann FFFF0000 psst", annEvents.WaitFor("message"));
			// Messages arrive in order, so once cid has the public one it would have had the private one.
			Assert.Equal("message Public 1 ann FF0000FF all", cidEvents.WaitFor("message"));
			Assert.DoesNotContain(cidEvents.All, e => e.StartsWith("message Private"));
		}

		[Fact]
		public void LeavingTellsTheOthersAndTheLastOneRemovesTheRoom()
		{
			var (ann, annEvents, bob, bobEvents) = InLounge();

			bob.ChatRooms.LeaveChatRoom(bob.client, "lounge");
			bobEvents.WaitFor("left lounge");
			annEvents.WaitFor("user left lounge bob");
			// Ann is still in the room, so it is not removed.
			Assert.DoesNotContain(annEvents.All, e => e.StartsWith("removed"));

			ann.ChatRooms.LeaveChatRoom(ann.client, "lounge");
			annEvents.WaitFor("left lounge");
			// The last member leaving removes the room for every client, including bob, who left
			// earlier.
			annEvents.WaitFor("removed lounge");
			bobEvents.WaitFor("removed lounge");
		}

		[Fact]
		public void DisconnectingLeavesTheRooms()
		{
			var (ann, annEvents, bob, bobEvents) = InLounge();

			bob.Disconnect();
			// Dropping the connection is enough for the others to see bob leave.
			annEvents.WaitFor("user left lounge bob");
		}

		[Fact]
		public void StatusChangeIsShownInTheRooms()
		{
			var (ann, annEvents, bob, bobEvents) = InLounge();

			bob.UserManager.SetUserStatus(UserManagerModule.UserStatus.StimServ);
			annEvents.WaitFor("status lounge bob StimServ");
		}
		#endregion

		#region user to user connections
		/// <summary>
		/// Subscribes to both possible answers and returns whichever comes first, as text. The 7
		/// passed to RequestUserInfo comes back as the id in the answer.
		/// </summary>
		static string Request(SmartStimClient from, string to)
		{
			string answer = null;
			ManualResetEvent done = new ManualResetEvent(false);
			from.UserToUserConnection.OnRequestDeniedEvent += (s, user, result, id) => { answer = "denied " + user + " " + result + " " + id; done.Set(); };
			from.UserToUserConnection.OnUserInfoEvent += (s, user, ip, id, password) => { answer = "info " + user + " " + ip + " " + id + " " + password; done.Set(); };
			from.UserToUserConnection.RequestUserInfo(to, 7, SharedInternal.ConnectionType.Stim, "None");
			Assert.True(done.WaitOne(Wait), "no answer to the request");
			return answer;
		}

		[Fact]
		public void RequestForAUserWhoIsNotLoggedInIsDenied()
		{
			var (ann, _) = Registered("ann");
			Assert.Equal("denied ghost Denied_Invalid_Username 7", Request(ann, "ghost"));
		}
		#endregion
	}

	/// <summary>
	/// Defines the Network collection used by both network test classes. DisableParallelization
	/// keeps its tests from running alongside any other tests, since they share fixed ports.
	/// </summary>
	[CollectionDefinition("Network", DisableParallelization = true)]
	public class NetworkCollection { }
}
