/*
 * Starts the application and ties the main form to the chat client, the signal generator and the
 * file menu. Main raises the process priority, shows the intro form and runs MainForm. The
 * MainForm constructor prepares folders, reads saved login data from the registry, subscribes to
 * client and chat-room events, and builds the signal generator from the configuration form's audio
 * settings. Chat-room events from the client are marshalled onto the form's thread with Invoke or
 * BeginInvoke. They then update the tree view, or the open ChatRoomForm whose Tag holds the
 * matching ChatRoomInfo. The ChatroomForms list is locked around each read and change made by
 * those handlers. File-menu handlers load, save, import and export the current m_Session and
 * refresh the playlist through UpdatePlaylist.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;

namespace SmartStim.Forms
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag of the single root node built by NetworkTreeView. Tags are compared with the object
		/// == operator, which compares references, so matches depend on this exact instance being
		/// stored in the root's Tag.
		/// </summary>
		private readonly string ChatRoomsNodeStringID = "ChatRoomsNode";

		/// <summary>
		/// Configuration form en extra dialogs.
		/// </summary>
		private ConfigurationForm Setupform = null;

		#region Chatroom var.

		// Room member.
		private ArrayList ChatroomForms = new ArrayList();

		#endregion

		/// <summary>
		/// Starts as StandAlone. The constructor sets the same mode again through
		/// SetApplicationMode once the client and generator exist.
		/// </summary>
		private ApplicationModes m_CurrentApplicationMode = ApplicationModes.StandAlone;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
			[STAThread]
			static void Main()
			{
				// Any exception thrown while building the forms or returned from Application.Run
				// ends up in the single warning box below, showing its source and message.
				try
				{

					// Process priority is raised only on NT-family platforms.
					if (Environment.OSVersion.Platform==System.PlatformID.Win32NT)
						System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;

					// The intro form is shown modeless before the message loop starts, so it stays
					// up while MainForm is constructed.
					IntroForm i = new IntroForm();
					i.Show();
					  
					System.Windows.Forms.Application.Run(new MainForm());

				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Source + " : " + ex.Message,"Exception.",MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				}
			}

		/// <summary>
		/// Order matters: the folders exist before any dialog points at them, and designer controls
		/// exist before tabs are removed or menu state is read. The registry key is open before
		/// ConfigurationForm receives it, and the client and generator exist before
		/// SetApplicationMode runs.
		/// </summary>
		public MainForm()
		{

			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);

			// Create Directories
			CreateDirectories();

			// Required for Windows Form Designer support
			InitializeComponent();
			// The debug and remote-control tabs are hidden at start. The debug tab can be added
			// back with the key chord handled in MainForm_KeyDown.
			MainTabControl.TabPages.Remove(DebugTabPage);
			MainTabControl.TabPages.Remove(RemoteControltabPage);
			// After the removals, index 0 is the first remaining tab.
			MainTabControl.SelectedIndex = 0;

			// Read the server user login info.
			m_Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\SmartStim\Client",true);
			// The key is opened writable under LocalMachine and created if it is missing, so m_Key
			// is not null after this point.
			if (m_Key == null)
				m_Key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\SmartStim\Client");
			// A missing Username value reads as an empty string.
			m_Username = m_Key.GetValue("Username","").ToString();
			// A saved password this user can't decrypt is asked for again.
			try { m_Password = System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect((byte[])m_Key.GetValue("Password"),null,System.Security.Cryptography.DataProtectionScope.CurrentUser)); }
			catch (Exception) { m_Password = ""; }

			// create stim filestream watcher
			CreateFSW();
			// Builds the chat tree's root before any ChatRoomAdded event can try to attach a child
			// node to it.
			NetworkTreeView();

			// Client, user-manager and chat-room handlers are all attached here, before the client
			// is used anywhere else in this file.
			client = new SmartStim.Client.SmartStimClient();
			client.OnConnectingEvent += new SmartStim.Client.SmartStimClient.ClientEvent(ClientConnecting);
			client.OnConnectedEvent += new SmartStim.Client.SmartStimClient.ClientEvent(ClientConnected);
			client.OnDisconnectedEvent += new SmartStim.Client.SmartStimClient.ClientEvent(ClientDisonnected);
			client.OnErrorEvent += new SmartStim.Client.SmartStimClient.ClientErrorEvent(ClientError);

			// UserManager events
			client.UserManager.OnLoginEvent +=new SmartStim.Client.Modules.UserManagerModule.LoginEvent(ClientUserManagerLoginResult);
			// ChatRoom events
			client.ChatRooms.OnChatRoomAddedEvent +=new SmartStim.Client.Modules.ChatRoomsModule.ChatRoomDelegate(ChatRoomAdded);
			// Each of these handlers runs on the client's calling thread and forwards its work to
			// a _Safe method on the form's thread.
			client.ChatRooms.OnChatRoomRemovedEvent +=new SmartStim.Client.Modules.ChatRoomsModule.ChatRoomDelegate(ChatRoomRemoved);
			client.ChatRooms.OnChatRoomEnterEvent+=new SmartStim.Client.Modules.ChatRoomsModule.ChatRoomDelegate(ChatRoomEntered);
			client.ChatRooms.OnChatRoomLeaveEvent +=new SmartStim.Client.Modules.ChatRoomsModule.ChatRoomDelegate(ChatRoomLeft);
			client.ChatRooms.OnErrorEvent +=new SmartStim.Client.Modules.ChatRoomsModule.ErrorDelegate(OnChatRoomError);
			client.ChatRooms.OnMessageEvent += new SmartStim.Client.Modules.ChatRoomsModule.MessageDelegate(OnMessage);
			client.ChatRooms.OnAnotherUserChangedStatusEvent +=new SmartStim.Client.Modules.ChatRoomsModule.AnotherUserActionDelegate( ChatRooms_OnAnotherUserChangedStatusEvent);
			client.ChatRooms.OnAnotherUserEnteredChatRoomEvent +=new SmartStim.Client.Modules.ChatRoomsModule.AnotherUserActionDelegate(OnAnotherUserEnter);
			client.ChatRooms.OnAnotherUserLeftChatRoomEvent +=new SmartStim.Client.Modules.ChatRoomsModule.AnotherUserActionDelegate(OnAnotherUserLeave);
			// If a phone calls the user.
			client.UserToUserConnection.m_InternalClients.OnNewStimClientConnectionEvent +=new SmartStim.Client.Modules.UserToUserConnections.InternalClients.NewStimClientConnection_Delegate(m_InternalClients_OnNewStimClientConnectionEvent);

            // Reads the designer-set check state of the minimize option, so it must follow
            // InitializeComponent.
            m_Exit = !Options_Minimize_Menu.Checked;

            System.Diagnostics.Debug.AutoFlush = true;
            // ConfigurationForm gets the same open registry key. Its Channels, BitPerSample and
            // SampleRate feed the wave format below.
            Setupform = new ConfigurationForm(m_Key);

            // create our wavedata to construct a genwave from it
            SmartStim.Signal_Generator.WaveData wd = new SmartStim.Signal_Generator.WaveData();
            wd.Channels = Setupform.Channels;
            wd.BitsPerSample = Setupform.BitPerSample;
            wd.SamplesPerSecond = Setupform.SampleRate;
            // The value 2 is in the unit the property names, tenths of a second.
            wd.BufferLengthInTenthOfaSeconds = 2;//is enough
            // The generator is created with an empty Guid and a reference to this form.
            SigGen = new SmartStim.Signal_Generator.SignalGenerator(wd, Guid.Empty, this);

            // Puts the form into stand-alone mode as the last step of construction.
            SetApplicationMode(ApplicationModes.StandAlone);
        }

		#region "Form events."
		/// <summary>
		/// The playlist selection handler is attached here rather than in the constructor, so
		/// selection changes made before Load do not raise it.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			this.PlayListBox.SelectedIndexChanged += new System.EventHandler(this.PlayListBox_SelectedIndexChanged);

			// The tray icon reuses the form's icon. It becomes visible only after the title has
			// been updated.
			this.TrayIcon.Icon = this.Icon;
			this.TrayIcon.Text = "Smartstim";
			UpdateTitle();
			this.TrayIcon.Visible = true;
		}

		/// <summary>
		/// Creates the Sessions, Imports and Exports folders beside the executable. The session,
		/// import and export dialogs below open in these folders.
		/// </summary>
		private void CreateDirectories()
		{
			if (!System.IO.Directory.Exists( System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Sessions"))
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Sessions");

			if (!System.IO.Directory.Exists( System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Imports"))
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Imports");

			if (!System.IO.Directory.Exists( System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Exports"))
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Exports");
		}

		#endregion

        /// <summary>
        /// Ctrl+Alt+Shift+D adds the hidden debug tab back to the tab control.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.Control && e.Shift && e.KeyCode == Keys.D)
            {
                MainTabControl.TabPages.Add(DebugTabPage);
            }
        }

		/// <summary>
		/// Sound is stopped before anything is disposed. The client and generator are disposed only
		/// on the managed (disposing) path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//stop sound...
            StopSoundStream();
            
			ChatroomForms = null;
			System.GC.Collect();
			if( disposing )
			{
				client.Dispose();

				SigGen.Dispose(disposing);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Gives generators 0 and 1 identical settings. Volume is 0.5, base frequency 600,
		/// frequency-modulation max depth 600, and both amplitude max depths 100. Frequency
		/// modulation is switched off, with depth and frequency set to 0.
		/// </summary>
		void SetGeneratorInfo()
		{

			//generator info
			SigGen.GeneratorInfo[0].Volume = 0.5; 
			SigGen.GeneratorInfo[1].Volume = 0.5; 

			SigGen.GeneratorInfo[0].Base_Pattern.Frequency = 600;
			SigGen.GeneratorInfo[1].Base_Pattern.Frequency = 600;

			SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth = 600;
			SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth = 600;

			SigGen.GeneratorInfo[0].Primary_Amplitude.Max_Depth = 100;
			SigGen.GeneratorInfo[1].Primary_Amplitude.Max_Depth = 100;

			SigGen.GeneratorInfo[0].Secondary_Amplitude.Max_Depth = 100;
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Max_Depth = 100;

			SigGen.GeneratorInfo[0].Frequency_Modulation.Active = false;
			SigGen.GeneratorInfo[1].Frequency_Modulation.Active = false;

			SigGen.GeneratorInfo[0].Frequency_Modulation.Depth = 0;
			SigGen.GeneratorInfo[1].Frequency_Modulation.Depth = 0;

			SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency = 0;
			SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency = 0;

			// Subscribes SoundStopped to the generator's stream-stopped event, then refreshes the
			// controls through UpdateAll.
			SigGen.SoundStreamStopped += new SmartStim.Signal_Generator.StreamEvent(SoundStopped);
			// just to set the progressbar and the controls
			UpdateAll();
		}

		/// <summary>
		/// Does nothing if the generator was never created. Otherwise the display timer is disabled
		/// and the status reads "Sound Stopped." whatever StopSoundStream returns.
		/// </summary>
		private  void StopSoundStream()
		{
            if (SigGen != null)
            {
                if (SigGen.StopSoundStream())
                {
                    DisplayUpdateTimer.Enabled = false;
                }
                DisplayUpdateTimer.Enabled = false;
                StatusBarPanel1.Text = "Sound Stopped.";
            }
        }

		/// <summary>
		/// The timer and the status text change only when the generator reports that the stream
		/// started. A failed start leaves both as they were.
		/// </summary>
		void StartSoundStream()
		{
			if (SigGen != null)
			{
				if (SigGen.StartSoundStream())
				{
					DisplayUpdateTimer.Enabled = true;
					StatusBarPanel1.Text = "Sound Started.";
				}
			}
		}

		#region Chat room event functions.
		/// <summary>
		/// Runs on the client's thread. BeginInvoke queues Message_Safe on the form's thread and
		/// returns without waiting.
		/// </summary>
		void OnMessage(SmartStim.Client.Modules.ChatRoomsModule sender,SmartStim.Client.Modules.ChatRoomsModule.MessageInfo MI)
		{
			object[] args = new object[1] {MI};
			this.BeginInvoke(new Message_SafeDelegate(Message_Safe),args);
		}

		private delegate void Message_SafeDelegate( SmartStim.Client.Modules.ChatRoomsModule.MessageInfo MI );

		/// <summary>
		/// Messages are routed by room ID, whereas the user-status, enter and leave handlers below
		/// match rooms by name. Only the first matching form receives the message. A message for a
		/// room with no open form is dropped.
		/// </summary>
		void Message_Safe(SmartStim.Client.Modules.ChatRoomsModule.MessageInfo MI)
		{
			lock(ChatroomForms)
			{
				foreach(ChatRoomForm CRF in ChatroomForms)
				{
					if (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)CRF.Tag).ID == MI.RoomID)
					{
						CRF.AddMessage(MI);
						break;
					}
				}
			}
		}
		#endregion
		
		#region Chat room user functions.

		void ChatRooms_OnAnotherUserChangedStatusEvent(SmartStim.Client.Modules.ChatRoomsModule sender, string RoomName, string UserName, SmartStim.Client.Modules.UserManagerModule.UserStatus US)
		{
			// Four arguments, including sender, to match the parameter list of the _Safe method.
			object[] args = new object[4] {sender,RoomName,UserName,US};
			this.BeginInvoke(new ChatRooms_OnAnotherUserChangedStatusEventDelegate(ChatRooms_OnAnotherUserChangedStatusEvent_Safe),args);
		}

		void ChatRooms_OnAnotherUserChangedStatusEvent_Safe(SmartStim.Client.Modules.ChatRoomsModule sender, string RoomName, string UserName, SmartStim.Client.Modules.UserManagerModule.UserStatus US)
		{
			// Updates the user's status in the first open form whose room name matches. No match
			// means no change.
			lock(ChatroomForms)
			{
				foreach(ChatRoomForm CRF in ChatroomForms)
				{
					if (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)CRF.Tag).Name == RoomName)
					{
						CRF.UpdateUserStatus(UserName,US);
						break;
					}
				}
			}
		}
		void OnAnotherUserEnter(SmartStim.Client.Modules.ChatRoomsModule sender, string RoomName, string UserName, SmartStim.Client.Modules.UserManagerModule.UserStatus US)
		{
			// Sender is dropped here, so the array's three items line up with
			// OnAnotherUserEnterSafe's parameters.
			object[] args = new object[3] {RoomName,UserName,US};
			this.BeginInvoke(new AnotherUserActionDelegate(OnAnotherUserEnterSafe),args);
		}

		/// <summary>
		/// Adds the user to the first open form for the named room. If no form for that room is
		/// open, nothing happens.
		/// </summary>
		void OnAnotherUserEnterSafe(string RoomName, string UserName,SmartStim.Client.Modules.UserManagerModule.UserStatus US)
		{
			lock(ChatroomForms)
			{
				foreach(ChatRoomForm CRF in ChatroomForms)
				{
					if (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)CRF.Tag).Name == RoomName)
					{
						CRF.AddUser(UserName,US);
						break;
					}
				}
			}
		}

		void OnAnotherUserLeave(SmartStim.Client.Modules.ChatRoomsModule sender, string RoomName, string UserName,SmartStim.Client.Modules.UserManagerModule.UserStatus US)
		{
			object[] args = new object[3] {RoomName,UserName,US};
			this.BeginInvoke(new AnotherUserActionDelegate(OnAnotherUserLeaveSafe),args);
		}

		/// <summary>
		/// Removes the user from the first open form for the named room. If no form for that room
		/// is open, nothing happens.
		/// </summary>
		void OnAnotherUserLeaveSafe(string RoomName, string UserName,SmartStim.Client.Modules.UserManagerModule.UserStatus US)
		{
			lock(ChatroomForms)
			{
				foreach(ChatRoomForm CRF in ChatroomForms)
				{
					if (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)CRF.Tag).Name == RoomName)
					{
						CRF.RemoveUser(UserName);
						break;
					}
				}
			}
		}
		#endregion
		
		void OnChatRoomError(SmartStim.Client.Modules.ChatRoomsModule sender,string ErrorMessage)
		{
			NetLog("Chatroom error : " + ErrorMessage);
		}

		/// <summary>
		/// Clears the tree and adds a single root, tagged with ChatRoomsNodeStringID, that every
		/// room node is later attached under.
		/// </summary>
		void NetworkTreeView()
		{
			ChatroomTreeView.Nodes.Clear();

			//// Top of the treeview
			// Chat rooms.
			TreeNode T = new TreeNode("Chat rooms",0,0);
			// Image index 2 overrides the 0,0 passed to the TreeNode constructor.
			T.SelectedImageIndex = 2;
			T.ImageIndex=2;
			T.Tag = this.ChatRoomsNodeStringID;
			ChatroomTreeView.Nodes.Add(T);
		}

		#region Chat room creation.

		/// <summary>
		/// Logs the event on the client's thread, then queues the tree change onto the form's
		/// thread.
		/// </summary>
		void ChatRoomAdded(SmartStim.Client.Modules.ChatRoomsModule sender,SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			NetLog("A new chatRoom was created : " + CRI.Name);
			object[] args = new object[1] {CRI};
			this.BeginInvoke(new ChatRoomAction_SafeDelegate( ChatRoomAdded_Safe) ,args);
		}

		/// <summary>
		/// Password rooms get image 0 and open rooms image 1. The room's ChatRoomInfo is kept in
		/// Tag so that the double-click, join and remove handlers can read it back. If no root node
		/// is found, the new node is not added.
		/// </summary>
		void ChatRoomAdded_Safe(SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			TreeNode T = new TreeNode(CRI.Name);
			if (CRI.PasswordNeeded)
			{
				T.ImageIndex = 0;
			}
			else
			{
				T.ImageIndex = 1;
			}
			T.SelectedImageIndex = T.ImageIndex;
			T.Tag = CRI;
			foreach( TreeNode N in ChatroomTreeView.Nodes)
			{
				if (N.Tag == (object)this.ChatRoomsNodeStringID)
				{
					N.Nodes.Add(T);
					break;
				}
			}
		}
		#endregion

		#region Chat room removal.
		void ChatRoomRemoved(SmartStim.Client.Modules.ChatRoomsModule sender,SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			NetLog("ChatRoom was removed : " + CRI.Name);
			object[] args = new object[1] {CRI};
			this.BeginInvoke(new ChatRoomAction_SafeDelegate(ChatRoomRemoved_Safe),args);
		}

		/// <summary>
		/// Searches only under the chat-rooms root and removes the child node whose ChatRoomInfo ID
		/// equals the removed room's ID.
		/// </summary>
		void ChatRoomRemoved_Safe(SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			foreach( TreeNode N in ChatroomTreeView.Nodes)
			{
				if (N.Tag == (object)this.ChatRoomsNodeStringID)
				{
					foreach( TreeNode N2 in N.Nodes)
					{
						// The ToString check runs first, and && short-circuits, so the cast to
						// ChatRoomInfo only runs on nodes that pass it.
						if ((N2.Tag.ToString() == SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo.GetCRIID()) && (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)N2.Tag).ID == CRI.ID))
						{
							N2.Remove();
						}
					}
					break;
				}
			}

		}
		#endregion

		#region Chat room join.

		/// <summary>
		/// Unlike the other chat handlers, this one uses Invoke, which blocks the client's thread
		/// until the room form has been created, listed and shown.
		/// </summary>
		void ChatRoomEntered(SmartStim.Client.Modules.ChatRoomsModule sender,SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			NetLog("Joined " + CRI.Name);
			object[] args = new object[1] {CRI};
			this.Invoke(new CreateChatRoomFormDelegate(CreateChatRoomForm_Safe) ,args);
		}

		/// <summary>
		/// The form's Tag holds the ChatRoomInfo that the message and user handlers match against.
		/// Its Disposed event later removes it from ChatroomForms and leaves the room.
		/// </summary>
		void CreateChatRoomForm_Safe(SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			ChatRoomForm C = new  ChatRoomForm(this,client);
			C.Text = CRI.Name;
			C.Tag = CRI;
			lock(ChatroomForms)
			{
				ChatroomForms.Add(C);
			}
			C.Disposed += new System.EventHandler(ChatRoomFormDisposed);
			C.Show();
		}

		/// <summary>
		/// Leaves the room on the server only while the client is connected, then drops the form
		/// from ChatroomForms. Removing a form that is no longer listed leaves the list unchanged.
		/// </summary>
		private void ChatRoomFormDisposed(object sender, System.EventArgs e)
		{
			if( client.IsConnected )
				client.ChatRooms.LeaveChatRoom(client.client,((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)((ChatRoomForm)sender).Tag).Name);
			lock(ChatroomForms)
			{
				ChatroomForms.Remove(sender);
			}
		}

		#endregion

		void ChatRoomLeft(SmartStim.Client.Modules.ChatRoomsModule sender,SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo CRI)
		{
			NetLog("Left " + CRI.Name);
		}

		/// <summary>
		/// Works out which node is under the mouse and rebuilds the menu to suit it. Empty space
		/// gives an inert item, the root gives "create", and a child of the root gives "join".
		/// </summary>
		private void	TreeNodeContextMenu_Popup(object sender, System.EventArgs e)
		{
			// First find out what tree node we are at.
			TreeNode T = this.ChatroomTreeView.GetNodeAt(this.ChatroomTreeView.PointToClient(System.Windows.Forms.Control.MousePosition));
			if (T==null)
			{
				SetContextMenuToInvalidObject((ContextMenu)sender);
				return;
			}
			// Selecting the clicked node is what lets OnJoinChatRoomClick read the right room from
			// SelectedNode.
			this.ChatroomTreeView.SelectedNode = T;
			if (T.Tag == (object)this.ChatRoomsNodeStringID )
			{
				SetContextMenuToChatRooms((ContextMenu)sender);
				return;
			}
			if (  (T.Parent.Tag == (object)this.ChatRoomsNodeStringID) )
			{
				SetContextMenuToSpecificChatRoom((ContextMenu)sender);
				return;
			}
		}

		/// <summary>
		/// The tree is not changed here. Room nodes are added only by ChatRoomAdded_Safe.
		/// </summary>
		private void OnCreateNewChatRoomClick(object sender,System.EventArgs e)
		{
			// Create new chatroom form.
			CreateNewChatRoomForm CNCRF = new CreateNewChatRoomForm();
			// Nothing is sent if the dialog is cancelled.
			if (CNCRF.ShowDialog() == DialogResult.OK)
			{
				// Ok now call client to create new chat room.
				client.ChatRooms.CreateChatRoom(client.client,CNCRF.RoomName,CNCRF.Password);
			}
		}
		private void SetContextMenuToInvalidObject(ContextMenu CM)
		{
			CM.MenuItems.Clear();
			CM.MenuItems.Add(new MenuItem("No valid object clicked."));
		}

		private void SetContextMenuToChatRooms(ContextMenu CM)
		{
			CM.MenuItems.Clear();
			CM.MenuItems.Add(new MenuItem("Create a new chatroom",new System.EventHandler(this.OnCreateNewChatRoomClick)));
		}


		private void SetContextMenuToSpecificChatRoom(ContextMenu CM)
		{
			CM.MenuItems.Clear();
			CM.MenuItems.Add(new MenuItem("Join chatroom",new System.EventHandler(this.OnJoinChatRoomClick)));
		}

		/// <summary>
		/// Only children of the chat-rooms root react, since the root has no parent. Password rooms
		/// prompt through a hidden-input QueryForm, and cancelling sends nothing. Open rooms are
		/// entered with an empty password.
		/// </summary>
		private void ChatroomTreeView_DoubleClick(object sender, System.EventArgs e)
		{
			TreeNode T = this.ChatroomTreeView.SelectedNode;
			if (T.Parent!=null)
			{
				if (T.Parent.Tag == (object)this.ChatRoomsNodeStringID)
				{
					if (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)T.Tag).PasswordNeeded == true)
					{
						QueryForm input = new QueryForm();
						input.SetHidden();
 						if (input.ShowDialog() == DialogResult.OK)
						{
							client.ChatRooms.EnterChatRoom(client.client,((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)T.Tag).Name,input.Input);
						}
					}
					else
					{
						client.ChatRooms.EnterChatRoom(client.client,((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)T.Tag).Name,"");
					}
				}
			}
		}
		/// <summary>
		/// Applies the same enter logic as the double-click handler to the node selected when the
		/// context menu opened.
		/// </summary>
		private void OnJoinChatRoomClick(object sender, System.EventArgs e)
		{
			TreeNode T = this.ChatroomTreeView.SelectedNode;
			if (((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)T.Tag).PasswordNeeded == true)
			{
				QueryForm input = new QueryForm();
				input.SetHidden();
				if (input.ShowDialog() == DialogResult.OK)
				{
					client.ChatRooms.EnterChatRoom(client.client,((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)T.Tag).Name,input.Input);
				}
			}
			else
			{
				client.ChatRooms.EnterChatRoom(client.client,((SmartStim.Client.Modules.ChatRoomsModule.ChatRoomInfo)T.Tag).Name,"");
			}
		}

		/// <summary>
		/// Each form is unlisted before Close. Closing a modeless form disposes it, which raises
		/// ChatRoomFormDisposed on the same thread. Its lock re-enters the monitor already held
		/// here, and its Remove finds nothing left to take out.
		/// </summary>
		private void CloseAllChatroomForms()
		{
			lock(ChatroomForms)
			{
				while(ChatroomForms.Count>0)
				{
					ChatRoomForm CRF = (ChatRoomForm)ChatroomForms[0];
					ChatroomForms.RemoveAt(0);
					CRF.Close();
				}
			}

		}

		private void ServStopBtn_Click(object sender, System.EventArgs e)
		{
			ServStop();
		}

		/// <summary>
		/// Toggles the mode: StandAlone goes to Serving, Serving goes back to StandAlone, and User
		/// first disposes any stim connection and then goes to StandAlone. Any other mode is left
		/// unchanged.
		/// </summary>
		void ServStop()
		{
			switch(CurrentApplicationMode)
			{
				case ApplicationModes.StandAlone :
				{
					SetApplicationMode(ApplicationModes.Serving);
					break;
				}
				case ApplicationModes.Serving :
				{
					SetApplicationMode(ApplicationModes.StandAlone);
					break;
				}
				case ApplicationModes.User :
				{
					// Stop Remote Control also drops the connection to the serving user.
					if (client.UserToUserConnection.m_InternalClients.StimConnectionClient != null)
						client.UserToUserConnection.m_InternalClients.StimConnectionClient.Dispose();
					SetApplicationMode(ApplicationModes.StandAlone);
					break;
				}
				default :
				{
					break;
				}
			}
		}
		/// <summary>
		/// Stores the generator's current settings into the session track selected in the playlist.
		/// </summary>
		private void UpdateTrackBTN_Click(object sender, System.EventArgs e)
		{
			SigGen.Save(m_Session[PlayListBox.SelectedIndex]);
		}

		/// Main Menu functions.

		/// Playlist etc options.

		private void Menu_File_NewSession_Click(object sender, System.EventArgs e)
		{
			NewSession();
		}

		/// <summary>
		/// The dialog opens pre-filled with the current track name. On OK the track is renamed and
		/// the playlist is redrawn with the same selection.
		/// </summary>
		private void SetTrackNameMenuItem_Click(object sender, System.EventArgs e)
		{
			QueryForm Q = new QueryForm();
			Q.Input = m_Session[PlayListBox.SelectedIndex].TrackName;
			if (Q.ShowDialog() == DialogResult.OK)
			{
				m_Session[PlayListBox.SelectedIndex].TrackName = Q.Input;
				UpdatePlaylist(PlayListBox.SelectedIndex);
			}
		}

		private void File_Export_Wavefile_Menu_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog SFD = new SaveFileDialog();
			SFD.InitialDirectory=System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Exports";
			SFD.DefaultExt = "Wav" ;
			SFD.FileName = "Untitled.Wav";
			SFD.Filter = "Wave files|*.Wav";
			SFD.Title = "Export to a  wave file";
			// This replaces the name set two lines up, so the suggested file is the session name
			// plus ".Wav".
			SFD.FileName = m_Session.Session_Name + "." + SFD.DefaultExt ;
		
			if (SFD.ShowDialog() == DialogResult.OK)
			{
				// The whole session is rendered to the chosen file, and the playlist then returns
				// to track 0.
				SigGen.ExportWave(SFD.FileName,m_Session);
				UpdatePlaylist(0);
			}

		}
		private void I_CM_Start_Click(object sender, System.EventArgs e)
		{
			StopStartSound();
		}

		private void File_Import_Phaser_Menu_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog OFD = new OpenFileDialog();
			OFD.DefaultExt = "txt";
			OFD.Filter = "Phaser files|*.txt";
			OFD.ShowReadOnly = true;
			OFD.Title="Open a phaser session";
			OFD.InitialDirectory=System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Imports";
			

			if (OFD.ShowDialog() == DialogResult.OK)
			{
				System.IO.Stream FS = OFD.OpenFile();	
				// The importer reads from the open stream and is given the current session name
				// and user name.
				SmartStim.Importers.PhaserImporter PI = new SmartStim.Importers.PhaserImporter(FS);
				try
				{
					SmartStim.Signal_Generator.Session S = PI.Import(m_Session.Session_Name,m_Username);
					if (S != null)
					{
						// On success the imported session replaces the current one. Its name
						// becomes the file's base name, its creator is set to "Phaser Import", and
						// both timestamps are set to now.
						m_Session = S;
						m_Session.Session_Name = System.IO.Path.GetFileNameWithoutExtension(OFD.FileName);
						m_Session.Creator_Username = "Phaser Import";
						m_Session.Modification_DateTime = System.DateTime.Now;
						m_Session.Creation_DateTime = System.DateTime.Now;
						UpdateTitle();
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Error Importing File: " + OFD.FileName + " . ","Could not import file.",MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
					}
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Source + " : " + ex.Message,"Error Importing File: " + OFD.FileName + " . ",MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				}
				// Reached on success, on a null result and after a caught exception alike, so the
				// stream is closed and the playlist reset to track 0 in every case.
				FS.Close();
				UpdatePlaylist(0);
			}
		}

		/// <summary>
		/// Any failure, in the dialog, in opening the file or inside LoadSessionFromStream, only
		/// sets the status text. The using block closes the stream on both paths.
		/// </summary>
		private void Menu_File_OpenSession_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog OFD = new OpenFileDialog();
				OFD.DefaultExt = "SmrtStm";
				OFD.Filter = "Smartstim files|*.SmrtStm";
				OFD.ShowReadOnly = true;
				OFD.Title="Open a smartstim session";
				OFD.InitialDirectory=System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Sessions";
			

				if (OFD.ShowDialog() == DialogResult.OK)
				{
					using (System.IO.Stream FS = OFD.OpenFile())
						LoadSessionFromStream(FS);
				}
			}
			catch(Exception)
			{
				StatusBarPanel1.Text = "Cannot load file.";
			}
		}

		private void Menu_File_SaveSession_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog SFD = new SaveFileDialog();
			SFD.DefaultExt = "SmrtStm";
			SFD.Filter = "Smartstim files|*.SmrtStm";
			SFD.Title = "Save a smartstim session";
			SFD.InitialDirectory=System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Sessions";
			SFD.FileName = m_Session.Session_Name + "." + SFD.DefaultExt ;
		
			if (SFD.ShowDialog() == DialogResult.OK)
			{
				// The session takes its name from the chosen file before serializing, so the saved
				// data carries that name, the current time and the current user as creator.
				m_Session.Session_Name = System.IO.Path.GetFileNameWithoutExtension(SFD.FileName);
				m_Session.Modification_DateTime = System.DateTime.Now;
				m_Session.Creator_Username = m_Username;
				System.IO.Stream FS = SFD.OpenFile();
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				// The session is binary-serialized through a deflate stream at the highest
				// compression level.
				ICSharpCode.SharpZipLib.Zip.Compression.Deflater D = new ICSharpCode.SharpZipLib.Zip.Compression.Deflater(ICSharpCode.SharpZipLib.Zip.Compression.Deflater.BEST_COMPRESSION);
				ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream DOS = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(FS,D);
				BF.Serialize(DOS,m_Session);
				// Finish flushes the deflater's remaining compressed output to the file. Closing
				// the file stream alone would drop that buffered tail.
				DOS.Finish();
				FS.Close();
			}
		}
		
		private void AddTrackBTN_Click(object sender, System.EventArgs e)
		{
			// Adds a track after the selected one and selects it. For example, with index 2
			// selected, AddTrack(2, 3) runs and the playlist moves to 3.
			m_Session.AddTrack(PlayListBox.SelectedIndex,1+PlayListBox.SelectedIndex);
			UpdatePlaylist(PlayListBox.SelectedIndex + 1);
		}

		private void RemoveTrackBTN_Click(object sender, System.EventArgs e)
		{
			// After removal the selection moves to the previous track, or stays at 0. For example,
			// removing index 3 selects 2, and removing index 0 selects 0.
			m_Session.RemoveTrack(PlayListBox.SelectedIndex);
			if (PlayListBox.SelectedIndex > 0)
				this.UpdatePlaylist(PlayListBox.SelectedIndex - 1);
			else
				this.UpdatePlaylist(0);
		}


		private void MoveUpTrackBTN_Click(object sender, System.EventArgs e)
		{
			// MoveUp returns the track's new index, and the playlist is redrawn with that index
			// selected.
			UpdatePlaylist(m_Session.MoveUp(PlayListBox.SelectedIndex));
		}
	}
}
