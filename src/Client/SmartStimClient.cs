/*
 * Connects a DirectPlay client to a server, sends each incoming message to one of three client
 * modules by the module type at its start, and reports connection changes and errors through four
 * events. Connect builds a new DirectPlay client and starts an asynchronous connect. It then pumps
 * the Windows message loop until ConnectComplete signals an AutoResetEvent, and on success asks
 * the user manager to log in. OnConnected and OnDisconnected keep the connected flag and the
 * user-to-user module's internal server in step with the session.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.DirectPlay;
using SmartStim.Client.Common;

namespace SmartStim.Client
{
    /// <summary>
    /// main class for client communication.
    /// </summary>
    
    public class SmartStimClient
    {
        /// <summary>
        /// Events raised by SmartStimClient; handlers run on whatever thread raises them, including
        /// DirectPlay callback threads for connect, receive and session loss.
        /// </summary>
        public delegate void ClientEvent(SmartStimClient Sender);
        public delegate void ClientErrorEvent(SmartStimClient Sender, string Message);
        /// <summary>
        /// Backing delegates for the explicit event accessors below; the On... methods invoke them
        /// directly, so each checks for null to allow raising with no subscribers.
        /// </summary>
        private ClientEvent onConnecting;
        private ClientEvent onConnected;
        private ClientEvent onDisconnected;
        private ClientErrorEvent onError;

        /// <summary>
        /// Created in the constructor; the user manager and user-to-user modules are given this
        /// client, while the chat rooms module is not.
        /// </summary>
        public SmartStim.Client.Modules.UserManagerModule UserManager;
        public SmartStim.Client.Modules.ChatRoomsModule ChatRooms;
        public SmartStim.Client.Modules.UserToUserConnections.UserToUserConnectionModule UserToUserConnection;

        public event ClientEvent OnConnectingEvent
        {
            add { onConnecting += value; }
            remove { onConnecting -= value; }
        }
        public event ClientEvent OnConnectedEvent
        {
            add { onConnected += value; }
            remove { onConnected -= value; }
        }
        public event ClientEvent OnDisconnectedEvent
        {
            add { onDisconnected += value; }
            remove { onDisconnected -= value; }
        }
        public event ClientErrorEvent OnErrorEvent
        {
            add { onError += value; }
            remove { onError -= value; }
        }

        protected virtual void OnConnecting(SmartStimClient Sender)
        {
            if (onConnecting != null)
                onConnecting(Sender);
        }
        /// <summary>
        /// The flag is set and the internal server started before subscribers run, so handlers
        /// already see IsConnected as true.
        /// </summary>
        protected virtual void OnConnected(SmartStimClient Sender)
        {
            m_IsConnected = true;
            UserToUserConnection.m_InternalServer.StartInternalServer();
            if (onConnected != null)
                onConnected(Sender);
        }
        /// <summary>
        /// Clears the flag and stops the internal server before subscribers run; both Disconnect
        /// and a lost session come through here.
        /// </summary>
        protected virtual void OnDisconnected(SmartStimClient Sender)
        {
            m_IsConnected = false;
            UserToUserConnection.m_InternalServer.StopInternalServer();
            if (onDisconnected != null)
                onDisconnected(Sender);
        }
        protected virtual void OnError(SmartStimClient Sender, string Message)
        {
            if (onError != null)
                onError(Sender, Message);
        }

        /// <summary>
        /// Read from the user manager rather than stored here, so it holds whatever that module
        /// last recorded.
        /// </summary>
        public string Username
        {
            get { return UserManager.Username;}
        }
        public bool IsConnected
        {
            get { return m_IsConnected; }
        }

        /// <summary>
        /// Connect always uses this host, so change it before calling Connect.
        /// </summary>
        public string Server_Hostname = "chatserver.example";        
        
        public delegate void Connect_Delegate(string Username, string Password);

        //network alots
        public Microsoft.DirectX.DirectPlay.Client client = null;
        private Microsoft.DirectX.DirectPlay.Address device = null;
        private Microsoft.DirectX.DirectPlay.Address host = null;
        //connection info
        private AutoResetEvent hConnect = null;
        /// <summary>
        /// Result of the last connect attempt, read by ConnectClient after the wait ends; unlike
        /// m_IsConnected it is not cleared on disconnect.
        /// </summary>
        private bool gConnected = false;
        private string gServer = string.Empty;

        //status info
        private bool m_IsConnected = false;
        #region ctor
        public SmartStimClient()
        {
            hConnect = new AutoResetEvent(false);

            UserManager = new SmartStim.Client.Modules.UserManagerModule(this);
            ChatRooms = new SmartStim.Client.Modules.ChatRoomsModule();
            UserToUserConnection = new SmartStim.Client.Modules.UserToUserConnections.UserToUserConnectionModule(this);
        }
        #endregion

        #region net stuff

        /// <summary>
        /// Runs on a DirectPlay callback thread once the asynchronous connect finishes, whether it
        /// succeeded or failed.
        /// </summary>
        private void ConnectComplete(object sender, ConnectCompleteEventArgs e)
        {
            try
            {
                if (e.Message.ResultCode != ResultCode.Success)
                {
                    gConnected = false;
                    OnError(this, "The server does not exist, or is unavailable.");
                }
                else
                {
                    gConnected = true;
                    this.OnConnected(this);
                }
            }
            finally
            {
                // Set in finally so the polling loop in ConnectClient ends even if an error or
                // connected handler throws.
                hConnect.Set();
            }
        }

        /// <summary>
        /// The first value of every message names its target module; the module handler reads the
        /// rest of the same data stream.
        /// </summary>
        public void ProccessMessage(ReceiveMessage Message)
        {
            try
            {
                SmartStimShared.ModuleType messageType = 0;

                //read the first value on the message to figure out what we want to do with it.
                messageType = (SmartStimShared.ModuleType)Message.ReceiveData.Read(typeof(SmartStimShared.ModuleType));
                switch (messageType)
                {
                    case SmartStimShared.ModuleType.User_Manager_Module:
                        UserManager.ProccessMessage(client,Message);
                        break;
                    case SmartStimShared.ModuleType.Chat_Rooms_Module:
                        ChatRooms.ProccessMessage(client, Message);
                        break;
                    case SmartStimShared.ModuleType.User_To_User_Connection_Module:
                        UserToUserConnection.ProccessMessage(client, Message);
                        break;
                    case SmartStimShared.ModuleType.General_Error:
                        OnError(this, Message.ReceiveData.ReadString());
                        break;
                    case SmartStimShared.ModuleType.Database_Module:
                        break;
                    default:
                        // Thrown only to reach the catch below, which turns it, and any module
                        // handler failure, into an OnError call.
                        throw new Exception("unknown Module Type.");
                }
            }
            catch (Exception ex)
            {
                OnError(this, ex.Message);
            }
            
        }

        private void DataReceived(object sender, ReceiveEventArgs e)
        {
            ProccessMessage(e.Message);
        }

        /// <summary>
        /// Termination data is optional; when present and of the General_Error type, its string is
        /// reported before the disconnect event. Other types are ignored.
        /// </summary>
        private void SessionLost(object sender, SessionTerminatedEventArgs e)
        {
            if (e.Message.TerminateData.Length != 0)
            {
                SmartStimShared.ModuleType mt = (SmartStimShared.ModuleType)e.Message.TerminateData.Read(typeof(SmartStimShared.ModuleType));
                switch (mt)
                {
                    case SmartStimShared.ModuleType.General_Error:
                        OnError(this, e.Message.TerminateData.ReadString());
                        break;
                }
            }
            this.OnDisconnected(this);
        }
        #endregion
        #region client stuff
        /// <summary>
        /// Blocks the caller until the connect completes, but keeps the UI responsive by pumping
        /// messages; there is no timeout.
        /// </summary>
        private void ConnectClient(string Server,string Username,string Password)
        {
            InitializeClient();

            // The hostname is added after InitializeClient because that method creates a new host
            // address holding only the port.
            host.AddComponent(Address.KeyHostname, Server);
            ApplicationDescription appDesc = new ApplicationDescription();
            appDesc.GuidApplication = SmartStimShared.applicationGuid;

            OnConnecting(this);

            try
            {
                this.client.Connect(appDesc, host, device, null, ConnectFlags.None);
                // Polls with a zero timeout and handles pending window messages between polls, so
                // the UI thread can wait for the callback without freezing.
                while (!hConnect.WaitOne(0, false))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                if (this.gConnected)
                {
                    this.gServer = Server;
                    // With an empty username the client connects without logging in.
                    if (Username != "")
                        this.UserManager.Login(Username, Password);
                }
            }
            catch 
            {
                // Reached when Connect itself throws; a failure reported later through
                // ConnectComplete goes to OnError there instead.
                OnError(this, "This server could not be contacted.  Please check the server name and try again.");
            }
        }

        /// <summary>
        /// Disposes any previous client, then creates a new one with TCP/IP addresses on the shared
        /// default port and wires the connect, receive and termination handlers to it.
        /// </summary>
        private void InitializeClient()
        {
            if (client != null)
                client.Dispose();

            client = new Microsoft.DirectX.DirectPlay.Client();
            device = new Address();
            host = new Address();
            device.ServiceProvider = Address.ServiceProviderTcpIp;
            host.ServiceProvider = Address.ServiceProviderTcpIp;
            host.AddComponent(Address.KeyPort, SmartStimShared.DefaultPort);
            client.ConnectComplete += new ConnectCompleteEventHandler(ConnectComplete);
            client.Receive += new ReceiveEventHandler(DataReceived);
            client.SessionTerminated += new SessionTerminatedEventHandler(SessionLost);
            
        }
        #endregion


        public void Connect(string Username, string Password)
        {
            this.ConnectClient(this.Server_Hostname, Username, Password);
        }
        /// <summary>
        /// Raises the disconnect event, which stops the internal server, before the client is
        /// released; it does nothing when no client exists.
        /// </summary>
        public void Disconnect()
        {
            if (client != null)
            {
                this.OnDisconnected(this);
                client.Dispose();
                client = null;
            }
        }
        /// <summary>
        /// Stops the internal server directly and, unlike Disconnect, raises no disconnect event.
        /// </summary>
        public void Dispose()
        {
            if (client != null)
            {
                client.Dispose();
                UserToUserConnection.m_InternalServer.StopInternalServer();
                UserToUserConnection = null;
                ChatRooms = null;
                UserToUserConnection = null;
                UserManager = null;
                client = null;
            }
        }
    }
}
