// Stand-in replacement, over TCP, for the Microsoft.DirectX.DirectPlay members SmartStim calls (the real
// Managed DirectX DirectPlay can't be had here). Own code, written from the callers.
// On the wire every packet is a frame: a 4-byte little-endian payload length, a 1-byte tag (data or
// termination) and the payload. Each connection has one reader thread that raises that connection's
// events one at a time and in order; an exception thrown by a handler is logged and the thread goes on.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Microsoft.DirectX.DirectPlay
{
	public enum ConnectFlags { None = 0 }
	public enum SendFlags { None = 0 }
	[Flags]
	public enum SessionFlags { None = 0, ClientServer = 1, NoDpnServer = 2 }
	public enum ResultCode { Success = 0, NoConnection, TimedOut, UserCancel }

	public delegate void ConnectCompleteEventHandler(object sender, ConnectCompleteEventArgs e);
	public delegate void ReceiveEventHandler(object sender, ReceiveEventArgs e);
	public delegate void SessionTerminatedEventHandler(object sender, SessionTerminatedEventArgs e);
	public delegate void PlayerCreatedEventHandler(object sender, PlayerCreatedEventArgs e);
	public delegate void PlayerDestroyedEventHandler(object sender, PlayerDestroyedEventArgs e);

	public class ConnectCompleteMessage
	{
		public ConnectCompleteMessage(ResultCode result) { ResultCode = result; }
		public ResultCode ResultCode { get; }
	}
	public class ReceiveMessage
	{
		public ReceiveMessage(NetworkPacket data, int senderId) { ReceiveData = data; SenderID = senderId; }
		public NetworkPacket ReceiveData { get; }
		public int SenderID { get; }
	}
	public class SessionTerminatedMessage
	{
		public SessionTerminatedMessage(NetworkPacket data) { TerminateData = data; }
		public NetworkPacket TerminateData { get; }
	}
	public class PlayerCreatedMessage
	{
		public PlayerCreatedMessage(int id) { PlayerID = id; }
		public int PlayerID { get; }
	}
	public class PlayerDestroyedMessage
	{
		public PlayerDestroyedMessage(int id) { PlayerID = id; }
		public int PlayerID { get; }
	}

	public class ConnectCompleteEventArgs : EventArgs
	{
		public ConnectCompleteEventArgs(ConnectCompleteMessage m) { Message = m; }
		public ConnectCompleteMessage Message { get; }
	}
	public class ReceiveEventArgs : EventArgs
	{
		public ReceiveEventArgs(ReceiveMessage m) { Message = m; }
		public ReceiveMessage Message { get; }
	}
	public class SessionTerminatedEventArgs : EventArgs
	{
		public SessionTerminatedEventArgs(SessionTerminatedMessage m) { Message = m; }
		public SessionTerminatedMessage Message { get; }
	}
	public class PlayerCreatedEventArgs : EventArgs
	{
		public PlayerCreatedEventArgs(PlayerCreatedMessage m) { Message = m; }
		public PlayerCreatedMessage Message { get; }
	}
	public class PlayerDestroyedEventArgs : EventArgs
	{
		public PlayerDestroyedEventArgs(PlayerDestroyedMessage m) { Message = m; }
		public PlayerDestroyedMessage Message { get; }
	}

	public class ApplicationDescription
	{
		public Guid GuidApplication { get; set; }
		public int MaxPlayers { get; set; }
		public string SessionName { get; set; }
		public SessionFlags Flags { get; set; }
	}

	/// <summary>A set of named components; only the host name and port mean anything here.</summary>
	public class Address
	{
		public static readonly Guid ServiceProviderTcpIp = new Guid("34433df0-750c-4cfa-a347-0de6ee6605ff");
		public const string KeyHostname = "hostname";
		public const string KeyPort = "port";
		readonly Dictionary<string, object> components = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public Guid ServiceProvider { get; set; }
		public void AddComponent(string key, string value) { components[key] = value; }
		public void AddComponent(string key, int value) { components[key] = value; }

		/// <summary>The component as text, or null when there is none.</summary>
		public string GetComponentString(string key)
		{
			object v;
			return components.TryGetValue(key, out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;
		}
		public int GetComponentInteger(string key)
		{
			object v;
			if (!components.TryGetValue(key, out v))
				throw new DirectXException("The address has no " + key + " component.");
			return Convert.ToInt32(v, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// A byte stream: Write puts a value at Position and moves past it, Read takes one from Position.
	/// Enums go as Int32, strings and arrays as an Int32 count and then the elements.
	/// </summary>
	public class NetworkPacket
	{
		readonly MemoryStream data = new MemoryStream();
		readonly BinaryWriter writer;
		readonly BinaryReader reader;

		public NetworkPacket()
		{
			writer = new BinaryWriter(data);
			reader = new BinaryReader(data);
		}
		public NetworkPacket(byte[] contents) : this()
		{
			data.Write(contents, 0, contents.Length);
			data.Position = 0;
		}

		public int Length { get { return (int)data.Length; } }
		public int Position
		{
			get { return (int)data.Position; }
			set
			{
				if (value < 0 || value > Length) throw new ArgumentOutOfRangeException("value");
				data.Position = value;
			}
		}
		/// <summary>The whole content, whatever the Position.</summary>
		public byte[] GetData() { return data.ToArray(); }

		public void Write(object value)
		{
			switch (value)
			{
				case null: throw new ArgumentNullException("value");
				case Enum e: writer.Write(Convert.ToInt32(e, CultureInfo.InvariantCulture)); break;
				case int i: writer.Write(i); break;
				case bool b: writer.Write(b); break;
				case double d: writer.Write(d); break;
				case string s:
					writer.Write(s.Length);
					foreach (char c in s) writer.Write((ushort)c);
					break;
				case double[] a:
					writer.Write(a.Length);
					foreach (double d in a) writer.Write(d);
					break;
				default: throw new ArgumentException("A NetworkPacket can't hold a " + value.GetType() + ".");
			}
		}

		public object Read(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			try
			{
				if (type.IsEnum) return Enum.ToObject(type, reader.ReadInt32());
				if (type == typeof(int)) return reader.ReadInt32();
				if (type == typeof(bool)) return reader.ReadBoolean();
				if (type == typeof(double)) return reader.ReadDouble();
				if (type == typeof(string)) return ReadString();
				if (type == typeof(double[]))
				{
					double[] a = new double[ReadCount(8)];
					for (int i = 0; i < a.Length; i++) a[i] = reader.ReadDouble();
					return a;
				}
			}
			catch (EndOfStreamException)
			{
				throw new DirectXException("Read past the end of the packet.");
			}
			throw new ArgumentException("A NetworkPacket can't hold a " + type + ".");
		}

		public string ReadString()
		{
			try
			{
				char[] c = new char[ReadCount(2)];
				for (int i = 0; i < c.Length; i++) c[i] = (char)reader.ReadUInt16();
				return new string(c);
			}
			catch (EndOfStreamException)
			{
				throw new DirectXException("Read past the end of the packet.");
			}
		}

		// Reads an element count and checks that that many elements of the given size are left.
		int ReadCount(int size)
		{
			int n = reader.ReadInt32();
			if (n < 0 || (long)n * size > Length - Position) throw new EndOfStreamException();
			return n;
		}
	}

	/// <summary>One TCP connection carrying frames.</summary>
	class Link
	{
		public const byte Data = 0, Terminate = 1;
		const int MaxFrame = 64 << 20;
		readonly Socket socket;
		readonly NetworkStream stream;
		readonly object writeLock = new object();
		int closed;

		public Link(Socket s)
		{
			socket = s;
			socket.NoDelay = true;
			stream = new NetworkStream(s, true);
			IPEndPoint remote = (IPEndPoint)s.RemoteEndPoint;
			RemoteIp = remote.Address.ToString();
			RemotePort = remote.Port;
		}
		public string RemoteIp { get; }
		public int RemotePort { get; }

		public void Send(byte tag, NetworkPacket packet)
		{
			byte[] body = packet == null ? new byte[0] : packet.GetData();
			byte[] frame = new byte[5 + body.Length];
			for (int i = 0; i < 4; i++) frame[i] = (byte)(body.Length >> (8 * i));
			frame[4] = tag;
			Buffer.BlockCopy(body, 0, frame, 5, body.Length);
			lock (writeLock)
			{
				if (closed != 0) throw new DirectXException("The connection is closed.");
				try
				{
					stream.Write(frame, 0, frame.Length);
				}
				catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
				{
					Close();
					throw new DirectXException("The connection was lost.", ex);
				}
			}
		}

		/// <summary>Reads the next frame; false at the end of the stream or when the connection breaks.</summary>
		public bool Receive(out byte tag, out NetworkPacket packet)
		{
			tag = 0;
			packet = null;
			byte[] head = ReadExactly(5);
			if (head == null) return false;
			int length = head[0] | head[1] << 8 | head[2] << 16 | head[3] << 24;
			if (length < 0 || length > MaxFrame) return false;
			byte[] body = ReadExactly(length);
			if (body == null) return false;
			tag = head[4];
			packet = new NetworkPacket(body);
			return true;
		}

		byte[] ReadExactly(int count)
		{
			byte[] buffer = new byte[count];
			int done = 0;
			try
			{
				while (done < count)
				{
					int n = stream.Read(buffer, done, count - done);
					if (n <= 0) return null;
					done += n;
				}
			}
			catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
			{
				return null;
			}
			return buffer;
		}

		/// <summary>Sends no more but goes on reading, so what was sent last still arrives.</summary>
		public void EndSending()
		{
			try { socket.Shutdown(SocketShutdown.Send); } catch (Exception) { }
		}

		public void Close()
		{
			if (Interlocked.Exchange(ref closed, 1) != 0) return;
			try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
			socket.Close();
		}

		/// <summary>Runs an event handler; what it throws is logged so the calling thread goes on.</summary>
		public static void Raise(Action call)
		{
			try
			{
				call();
			}
			catch (Exception ex)
			{
				Debug.WriteLine("DirectPlay stand-in: an event handler threw: " + ex);
				Console.Error.WriteLine("DirectPlay stand-in: an event handler threw: " + ex);
			}
		}
	}

	public class Client : IDisposable
	{
		const int ConnectTimeout = 10000;
		readonly object sync = new object();
		volatile Link link;
		volatile bool started, disposed;

		public event ConnectCompleteEventHandler ConnectComplete;
		public event ReceiveEventHandler Receive;
		public event SessionTerminatedEventHandler SessionTerminated;

		/// <summary>Returns at once; ConnectComplete is raised later on the client's own thread, whatever the outcome.</summary>
		public void Connect(ApplicationDescription app, Address host, Address device, object userContext, ConnectFlags flags)
		{
			if (disposed) throw new ObjectDisposedException("Client");
			if (started) throw new DirectXException("This client has already connected.");
			string hostName = host.GetComponentString(Address.KeyHostname);
			if (string.IsNullOrEmpty(hostName)) throw new DirectXException("The host address has no host name.");
			int port = host.GetComponentInteger(Address.KeyPort);
			started = true;
			new Thread(() => Run(hostName, port)) { IsBackground = true, Name = "DirectPlay client" }.Start();
		}

		public void Send(NetworkPacket packet, int timeout, SendFlags flags)
		{
			Link l = link;
			if (l == null || disposed) throw new DirectXException("The client is not connected.");
			l.Send(Link.Data, packet);
		}

		/// <summary>Closes the connection without raising SessionTerminated.</summary>
		public void Dispose()
		{
			lock (sync) disposed = true;
			link?.Close();
		}

		void Run(string hostName, int port)
		{
			ResultCode result;
			Socket socket = Open(hostName, port, out result);
			Link l = null;
			if (socket != null)
			{
				lock (sync)
				{
					try
					{
						if (disposed) result = ResultCode.UserCancel;
						else link = l = new Link(socket);
					}
					catch (Exception)
					{
						result = ResultCode.NoConnection;	// the connection broke at once
					}
				}
				if (l == null) socket.Close();
			}
			Link.Raise(() => ConnectComplete?.Invoke(this, new ConnectCompleteEventArgs(new ConnectCompleteMessage(result))));
			if (l == null) return;

			byte tag;
			NetworkPacket packet;
			NetworkPacket terminateData = new NetworkPacket();
			while (l.Receive(out tag, out packet))
			{
				if (tag == Link.Terminate)
				{
					terminateData = packet;
					break;
				}
				if (!disposed)
					Link.Raise(() => Receive?.Invoke(this, new ReceiveEventArgs(new ReceiveMessage(packet, 0))));
			}
			l.Close();
			if (!disposed)
				Link.Raise(() => SessionTerminated?.Invoke(this, new SessionTerminatedEventArgs(new SessionTerminatedMessage(terminateData))));
		}

		// Tries the host's addresses, IPv4 first (the servers listen on IPv4); null when none answers.
		static Socket Open(string hostName, int port, out ResultCode result)
		{
			result = ResultCode.NoConnection;
			IPAddress[] addresses;
			try
			{
				addresses = Dns.GetHostAddresses(hostName);
			}
			catch (Exception)
			{
				return null;
			}
			foreach (IPAddress a in addresses.OrderBy(a => a.AddressFamily == AddressFamily.InterNetwork ? 0 : 1))
			{
				Socket s = null;
				try
				{
					s = new Socket(a.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					IAsyncResult ar = s.BeginConnect(a, port, null, null);
					if (ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
					{
						s.EndConnect(ar);
						result = ResultCode.Success;
						return s;
					}
					result = ResultCode.TimedOut;
				}
				catch (Exception)
				{
				}
				s?.Close();
			}
			return null;
		}
	}

	public class Server : IDisposable
	{
		class Player
		{
			public int Id;
			public Link Link;
			public volatile bool Destroyed;
			public Timer CutOff;
		}

		readonly object sync = new object();
		readonly Dictionary<int, Player> players = new Dictionary<int, Player>();
		Socket listener;
		int lastId, maxPlayers;
		volatile bool disposed;

		public event PlayerCreatedEventHandler PlayerCreated;
		public event PlayerDestroyedEventHandler PlayerDestroyed;
		public event ReceiveEventHandler Receive;

		/// <summary>Listens on all IPv4 addresses on the device address's port; throws if it can't.</summary>
		public void Host(ApplicationDescription app, Address deviceAddress)
		{
			if (disposed) throw new ObjectDisposedException("Server");
			if (listener != null) throw new DirectXException("The server is already hosting.");
			int port = deviceAddress.GetComponentInteger(Address.KeyPort);
			Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				s.Bind(new IPEndPoint(IPAddress.Any, port));
				s.Listen(32);
			}
			catch (Exception ex)
			{
				s.Close();
				throw new DirectXException("Can't host on port " + port + ": " + ex.Message, ex);
			}
			maxPlayers = app.MaxPlayers;
			listener = s;
			new Thread(AcceptLoop) { IsBackground = true, Name = "DirectPlay server" }.Start();
		}

		public void SendTo(int playerId, NetworkPacket packet, int timeout, SendFlags flags)
		{
			Find(playerId).Link.Send(Link.Data, packet);
		}

		/// <summary>
		/// Sends the termination data (raising SessionTerminated on that client) and closes the
		/// connection; PlayerDestroyed follows once the client has closed its end.
		/// </summary>
		public void DestroyClient(int playerId, NetworkPacket terminateData)
		{
			Player p;
			lock (sync)
			{
				p = Find(playerId);
				p.Destroyed = true;
				// a client that doesn't close its end is cut off after a while
				p.CutOff = new Timer(_ => p.Link.Close(), null, 5000, Timeout.Infinite);
			}
			try { p.Link.Send(Link.Terminate, terminateData); } catch (DirectXException) { }
			p.Link.EndSending();
		}

		/// <summary>The client's address as this server sees it: its IP as host name, and its port.</summary>
		public Address GetClientAddress(int playerId)
		{
			Link l = Find(playerId).Link;
			Address a = new Address { ServiceProvider = Address.ServiceProviderTcpIp };
			a.AddComponent(Address.KeyHostname, l.RemoteIp);
			a.AddComponent(Address.KeyPort, l.RemotePort);
			return a;
		}

		/// <summary>Stops listening and closes every connection, without raising events.</summary>
		public void Dispose()
		{
			Player[] all;
			lock (sync)
			{
				if (disposed) return;
				disposed = true;
				all = players.Values.ToArray();
				players.Clear();
			}
			listener?.Close();
			foreach (Player p in all) p.Link.Close();
		}

		Player Find(int playerId)
		{
			lock (sync)
			{
				Player p;
				if (!players.TryGetValue(playerId, out p) || p.Destroyed)
					throw new DirectXException("There is no player " + playerId + ".");
				return p;
			}
		}

		void AcceptLoop()
		{
			while (!disposed)
			{
				Socket s;
				try
				{
					s = listener.Accept();
				}
				catch (Exception)
				{
					if (disposed) return;
					Thread.Sleep(50);
					continue;
				}
				Player p = null;
				lock (sync)
				{
					try
					{
						if (!disposed && (maxPlayers <= 0 || players.Count < maxPlayers))
						{
							p = new Player { Id = lastId + 1, Link = new Link(s) };
							players.Add(++lastId, p);
						}
					}
					catch (Exception)
					{
						// the peer went away before it could be taken on
					}
				}
				if (p == null)
				{
					s.Close();
					continue;
				}
				new Thread(() => ReadLoop(p)) { IsBackground = true, Name = "DirectPlay player " + p.Id }.Start();
			}
		}

		void ReadLoop(Player p)
		{
			Link.Raise(() => PlayerCreated?.Invoke(this, new PlayerCreatedEventArgs(new PlayerCreatedMessage(p.Id))));
			byte tag;
			NetworkPacket packet;
			while (p.Link.Receive(out tag, out packet))
			{
				if (tag == Link.Data && !p.Destroyed && !disposed)
					Link.Raise(() => Receive?.Invoke(this, new ReceiveEventArgs(new ReceiveMessage(packet, p.Id))));
			}
			p.Link.Close();
			lock (sync) players.Remove(p.Id);
			if (!disposed)
				Link.Raise(() => PlayerDestroyed?.Invoke(this, new PlayerDestroyedEventArgs(new PlayerDestroyedMessage(p.Id))));
		}
	}
}
