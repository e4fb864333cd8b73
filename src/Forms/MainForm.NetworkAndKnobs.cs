/*
 * Runs the main form's link to the server (connect, login, register), its peer stim connections
 * and the spherical frequency knobs. Menu clicks queue client.Connect through BeginInvoke. The
 * client's connect, disconnect and error events then turn the network menus, chat tree, serve
 * buttons and Tens checkbox on or off. A successful login stores the username and a protected
 * password in m_Key. Peer connection events switch between User and StandAlone modes, start or
 * stop sound, and write track changes into SigGen.GeneratorInfo. The knob handlers also write
 * GeneratorInfo, channel 0 for the L knobs and channel 1 for the R knobs.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectPlay;
using Microsoft.DirectX.DirectSound;
using SmartStim.Display_Controls;
using SmartStim.Client;
using SmartStim.Signal_Generator;
using Microsoft.Win32;
using System.Security.Cryptography;
using SmartStim.Client.Modules;
using SmartStim.Client.Modules.UserToUserConnections;

namespace SmartStim.Forms
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Modes passed to SetApplicationMode: User when a peer connection is approved, StandAlone
		/// on any disconnect or disapproval, and Tens only from the Tens checkbox.
		/// </summary>
		public enum ApplicationModes{Serving, User, StandAlone, Tens}		

		// Methods and Delegates
		#region Network_Menu
		 
		private void Network_Connect_Menu_Click(object sender, System.EventArgs e)
		{
			// Switches MainTabControl to the page at index 2 before any of the connect paths below
			// run.
			MainTabControl.SelectedIndex = 2;
			// Stored credentials are reused only when both are non-empty; otherwise the user is
			// asked whether an account exists.
			if(m_Username != "" && m_Password != "")
			{
				object [] Args = {m_Username,m_Password};
				// BeginInvoke queues Connect on the form's message loop, so this click handler
				// returns first; Args must match Connect_Delegate's parameters in order.
				BeginInvoke(new SmartStimClient.Connect_Delegate(client.Connect),Args);
			}
			else
			{
				// bring up the input box asking if you have a account 
				// if you do have one then load the login form 
				// if you don't have a account then connect with no username or password then load register form
				if(MessageBox.Show(this,"Do you have an acount ?","Smartstim Login",MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					ShowLogin();
				}
				else
				{
					// With no account, the client connects with empty credentials so that
					// ShowRegister can send a registration over that connection.
					object [] Args2 = {"",""};
					BeginInvoke(new SmartStimClient.Connect_Delegate(client.Connect),Args2);
					// The modal register dialog keeps pumping messages, so the Connect queued just
					// above can start while the user is still filling in the form.
					ShowRegister();
				}
			}
		}
		/// <summary>
		/// On OK, stores the entered credentials in m_Username and m_Password and connects with
		/// them; on cancel, the fields keep their old values and nothing is sent.
		/// </summary>
		private void ShowLogin()
		{
			// Bring up Login Form
			LoginForm f = new LoginForm();
			if(f.ShowDialog()== DialogResult.OK)
			{
				m_Username = f.Username;
				m_Password = f.Password;
				object [] Args = {m_Username,m_Password};
				BeginInvoke(new SmartStimClient.Connect_Delegate(client.Connect),Args);

			}
		}
		private void Network_Disconnect_Menu_Click(object sender, System.EventArgs e)
		{
			client.Disconnect();
		}
		private void ClientConnecting(SmartStimClient Sender)
		{
			NetLog("Connecting.");
		}
		/// <summary>
		/// Sets the menus for the connected state: login, register and disconnect are enabled,
		/// connect is disabled, and the Tens checkbox is locked so Tens mode cannot be toggled
		/// while online.
		/// </summary>
		private void ClientConnected(SmartStimClient Sender)
		{
			NetLog("Connected.");
			this.Network_Login_Menu.Enabled = true;
			this.Network_Register_Menu.Enabled = true;
			this.Network_Connect_Menu.Enabled = false;
			this.Network_Disconnect_Menu.Enabled = true;
			ChatroomTreeView.Enabled = true;
			this.SetServStopServBTNSEnabled(true);
			this.TenslikecheckBox.Enabled = false;
		}
		/// <summary>
		/// The status bar shows only the latest message, while NetworkLog keeps every message, one
		/// per line.
		/// </summary>
		private void NetLog(string msg)
		{
			StatusBarPanel1.Text = msg;
			NetworkLog.AppendText(msg+"\n");
		}
		private void ClientDisonnected(SmartStimClient Sender)
		{
			// The mode change runs now, but closing the chat forms and refreshing the tree are
			// queued, so they run after this handler returns to the form's message loop.
			SetApplicationMode(ApplicationModes.StandAlone);
			BeginInvoke(new CloseAllChatroomForms_Delegate(CloseAllChatroomForms));
			BeginInvoke(new NetworkTreeViewAction_SafeDelegate(NetworkTreeView));
			NetLog("Disconnected.");
			
			this.Network_Login_Menu.Enabled = false;
			this.Network_Register_Menu.Enabled = false;
			this.Network_Connect_Menu.Enabled = true;
			this.Network_Disconnect_Menu.Enabled = false;
			ChatroomTreeView.Enabled = false;
			this.SetServStopServBTNSEnabled(false);
			this.TenslikecheckBox.Enabled = true;
		}
		/// <summary>
		/// Resets only the four network menus to the disconnected state; the application mode, chat
		/// tree, serve buttons and Tens checkbox are left as they were.
		/// </summary>
		private void ClientError(SmartStimClient Sender,string Message)
		{
			NetLog("Error : "+Message);
	
			this.Network_Login_Menu.Enabled = false;
			this.Network_Register_Menu.Enabled = false;
			this.Network_Connect_Menu.Enabled = true;
			this.Network_Disconnect_Menu.Enabled = false;
		}
		#endregion
		#region Network_Register_Menu_Click
		private void Network_Register_Menu_Click(object sender, System.EventArgs e)
		{
			ShowRegister();
		}
		private void ShowRegister()
		{
			RegisterForm f = new RegisterForm();
			if(f.ShowDialog()== DialogResult.OK)
			{
				// Credentials are stored before the server answers; they are written to the
				// registry only when a LoginSuccess result later arrives.
				m_Username = f.Username;
				m_Password = f.Password;
				client.UserManager.Register(m_Username,m_Password);
			}
		}
		#endregion
		#region Network_Login_Menu_Click

		/// <summary>
		/// Unlike ShowLogin, this logs in over the existing connection through UserManager.Login
		/// instead of starting a new Connect.
		/// </summary>
		private void Network_Login_Menu_Click(object sender, System.EventArgs e)
		{
			LoginForm f = new LoginForm();
			if(f.ShowDialog()== DialogResult.OK)
			{
				m_Username = f.Username;
				m_Password = f.Password;
				client.UserManager.Login(m_Username,m_Password);
			}
		}
		/// <summary>
		/// Only LoginSuccess persists anything; every other result is just logged, and
		/// LogonOtherLocation, like any value not listed, produces no message.
		/// </summary>
		private void ClientUserManagerLoginResult(UserManagerModule Sender,UserManagerModule.LoginResult Result,string Info)
		{
			switch(Result)
			{
				case UserManagerModule.LoginResult.LoginSuccess:
					NetLog("Loged in as "+m_Username+".");
					// The username is saved as plain text, and the password is saved as protected
					// bytes; a reader must call ProtectedData.Unprotect under the same Windows
					// user to get it back.
					m_Key.SetValue("Username",m_Username);
					// Kept encrypted for this user (DPAPI), not as plain text.
					m_Key.SetValue("Password",ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(m_Password),null,DataProtectionScope.CurrentUser));
					break;
				case UserManagerModule.LoginResult.InvalidPassword:
					NetLog("Invalid Password");
					break;
				case UserManagerModule.LoginResult.InvalidUser:
					NetLog("Invalid Username");
					break;
				case UserManagerModule.LoginResult.UserAlreadyExists:
					NetLog("User Already Exists");
					break;
				case UserManagerModule.LoginResult.LogonOtherLocation:
					break;
			}
		}
		#endregion
		#region Debug Methods for making modes
		private void button4_Click(object sender, System.EventArgs e)
		{
			SetApplicationMode(ApplicationModes.User);
		}
		private void button3_Click(object sender, System.EventArgs e)
		{
			SetApplicationMode(ApplicationModes.Serving);
		}
		private void button5_Click(object sender, System.EventArgs e)
		{
			SetApplicationMode(ApplicationModes.StandAlone);
		}
		#endregion
		/// <summary>
		/// Round-trips session 0's track through a NetworkPacket: it serialises the track, starts a
		/// new session, then reads the packet into a fresh Track(2).
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			NetworkPacket Packet = new NetworkPacket();
			Packet = m_Session[0].ToPacket(Packet);
			// Rewinds the packet so FromPacket reads from the first byte written rather than from
			// where ToPacket stopped.
			Packet.Position = 0;
			NewSession();
			Track T = new Track(2);
			T.FromPacket(Packet);
		}
		private void button7_Click(object sender, System.EventArgs e)
		{
			// Only changes the hostname the client will use; it does not disconnect or reconnect.
			client.Server_Hostname = DebugServerTextBox.Text;
		}
		#region UserToUser Connection
		/// <summary>
		/// Wires every event of a newly created peer stim connection to the handlers below; a
		/// connection that never goes through this handler has no effect on the form.
		/// </summary>
		private void m_InternalClients_OnNewStimClientConnectionEvent(InternalClients sender,StimConnection NewStimClientConnection)
		{
			NewStimClientConnection.OnApprovedEvent += new ClientConnection.ApprovedDisapproved_Delegates(NewStimClientConnection_OnApprovedEvent);
			NewStimClientConnection.OnConnectedEvent += new ClientConnection.ClientEvent(NewStimClientConnection_OnConnectedEvent);
			NewStimClientConnection.OnConnectingEvent += new ClientConnection.ClientEvent(NewStimClientConnection_OnConnectingEvent);
			NewStimClientConnection.OnDisapprovedEvent += new ClientConnection.ApprovedDisapproved_Delegates(NewStimClientConnection_OnDisapprovedEvent);
			NewStimClientConnection.OnDisconnectedEvent += new ClientConnection.ClientEvent(NewStimClientConnection_OnDisconnectedEvent);
			NewStimClientConnection.OnStartEvent += new StimConnection.StartStop_Delegate(NewStimClientConnection_OnStartEvent);
			NewStimClientConnection.OnStopEvent += new StimConnection.StartStop_Delegate(NewStimClientConnection_OnStopEvent);
			NewStimClientConnection.OnTrackEvent += new StimConnection.Track_Delegate(NewStimClientConnection_OnTrackEvent);
			NewStimClientConnection.OnTrackChangeEvent += new StimConnection.TrackChange_Delegate(NewStimClientConnection_OnTrackChangeEvent);
		}

		/// <summary>
		/// The mode change is marshalled with BeginInvoke so SetApplicationMode runs on the form's
		/// thread, whatever thread raised the event.
		/// </summary>
		private void NewStimClientConnection_OnApprovedEvent(SharedInternal.Connection Sender)
		{
			object [] Args = {ApplicationModes.User};
			BeginInvoke(new SetApplicationMode_Delegate(SetApplicationMode),Args);
			NetLog("Stim Client Connection Approved.");
		}

		private void NewStimClientConnection_OnConnectedEvent(SharedInternal.Connection Sender)
		{
			NetLog("Stim Client Connection Connected.");
		}

		private void NewStimClientConnection_OnConnectingEvent(SharedInternal.Connection Sender)
		{
			NetLog("Stim Client Connection Connecting.");
		}

		private void NewStimClientConnection_OnDisapprovedEvent(SharedInternal.Connection Sender)
		{
			// Disapproval and disconnection both drop back to StandAlone in the same queued way
			// that approval switches to User.
			object [] Args = {ApplicationModes.StandAlone};
			BeginInvoke(new SetApplicationMode_Delegate(SetApplicationMode),Args);
			NetLog("Stim Client Connection Disapproved.");
		}

		private void NewStimClientConnection_OnDisconnectedEvent(SharedInternal.Connection Sender)
		{
			object [] Args = {ApplicationModes.StandAlone};
			BeginInvoke(new SetApplicationMode_Delegate(SetApplicationMode),Args);
			NetLog("Stim Client Connection Disconnected.");
		}

		private void NewStimClientConnection_OnStartEvent(StimConnection Sender)
		{
			// StopStartSound is used for both start and stop, so the IsStreaming check makes a
			// start request while already streaming do nothing.
			if(!SigGen.IsStreaming)
			{
				BeginInvoke(new StartStop_Delegate(StopStartSound));
			}
		}

		private void NewStimClientConnection_OnStopEvent(StimConnection Sender)
		{
			// This is the mirror of the start guard: a stop request arrives while silent is
			// ignored.
			if(SigGen.IsStreaming)
			{
				BeginInvoke(new StartStop_Delegate(StopStartSound));
			}
		}

		private void NewStimClientConnection_OnTrackEvent(StimConnection Sender, NetworkPacket Packet)
		{
			// The packet is read into session 0 on the thread that raised the event, before the
			// playlist refresh is queued below.
			m_Session[0].FromPacket(Packet);
			// Reloads the playlist on the form's thread, which loads the track into the generator.
			BeginInvoke(new MethodInvoker(delegate { UpdatePlaylist(0); }));
		}
		/// <summary>
		/// Applies one remote change to one channel of the live generator, writing directly on the
		/// calling thread. TrackComponentValue is unboxed to the exact type each case expects:
		/// double, double[], or bool for the _Active cases. A boxed int 5 sent for Volume therefore
		/// throws InvalidCastException, while 5.0 is accepted.
		/// </summary>
		private void NewStimClientConnection_OnTrackChangeEvent(StimConnection Sender,StimConnectionServer.TrackComponent TC, int Channel, object TrackComponentValue)
		{
			// the generator has two channels: 0 (left) and 1 (right)
			if(Channel < 0 || Channel > 1)
			{
				// An out-of-range channel, such as 2 or -1, is dropped silently rather than
				// indexing GeneratorInfo.
				return;
			}
			switch(TC)
			{
				#region BaseFrequency...
				case StimConnectionServer.TrackComponent.BaseFrequency:
					SigGen.GeneratorInfo[Channel].Base_Pattern.Frequency = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.BaseFrequency_Pattern:
					// Pattern components replace the whole array through UpdatePattern instead of
					// assigning a field.
					SigGen.GeneratorInfo[Channel].Base_Pattern.UpdatePattern((double[])TrackComponentValue);
					break;
				case StimConnectionServer.TrackComponent.BaseFrequency_Change:
					SigGen.GeneratorInfo[Channel].Base_Pattern.Frequency_Change = (double)TrackComponentValue;
					break;
				#endregion
				#region Tens
				case StimConnectionServer.TrackComponent.TOn:
					SigGen.GeneratorInfo[Channel].TState.TOn = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.TOff:
					SigGen.GeneratorInfo[Channel].TState.TOff = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.TAtt:
					SigGen.GeneratorInfo[Channel].TState.TAtt = (double)TrackComponentValue;
					break;
				#endregion
				#region Volume
				case StimConnectionServer.TrackComponent.Volume:
					SigGen.GeneratorInfo[Channel].Volume = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.Volume_Change:
					SigGen.GeneratorInfo[Channel].Volume_Change = (double)TrackComponentValue;
					break;
				#endregion
				#region BaseFrequencyModulation...
				case StimConnectionServer.TrackComponent.BaseFrequencyModulation_Active:
					// The three _Active components are the only ones unboxed as bool; they switch
					// a modulation stage on GeneratorInfo itself, not on the stage object.
					SigGen.GeneratorInfo[Channel].Frequency_Modulation_Active = (bool)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth:
					SigGen.GeneratorInfo[Channel].Frequency_Modulation.Depth = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth_Change:
					SigGen.GeneratorInfo[Channel].Frequency_Modulation.Depth_Change = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency:
					SigGen.GeneratorInfo[Channel].Frequency_Modulation.Frequency = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency_Change:
					SigGen.GeneratorInfo[Channel].Frequency_Modulation.Frequency_Change = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.BaseFrequencyModulation_Pattern:
					SigGen.GeneratorInfo[Channel].Frequency_Modulation.UpdatePattern((double[])TrackComponentValue);
					break;
				#endregion
				#region PrimaryAmplitudeModulation...
				case StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_Active:
					SigGen.GeneratorInfo[Channel].Primary_Amplitude_Active = (bool)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth:
					SigGen.GeneratorInfo[Channel].Primary_Amplitude.Depth = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth_Change:
					SigGen.GeneratorInfo[Channel].Primary_Amplitude.Depth_Change = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency:
					SigGen.GeneratorInfo[Channel].Primary_Amplitude.Frequency = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency_Change:
					SigGen.GeneratorInfo[Channel].Primary_Amplitude.Frequency_Change = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_Pattern:
					SigGen.GeneratorInfo[Channel].Primary_Amplitude.UpdatePattern((double[])TrackComponentValue);
					break;
				#endregion
				#region SecondaryAmplitudeModulation...
				case StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_Active:
					SigGen.GeneratorInfo[Channel].Secondary_Amplitude_Active = (bool)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth:
					SigGen.GeneratorInfo[Channel].Secondary_Amplitude.Depth = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth_Change:
					SigGen.GeneratorInfo[Channel].Secondary_Amplitude.Depth_Change = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency:
					SigGen.GeneratorInfo[Channel].Secondary_Amplitude.Frequency = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency_Change:
					SigGen.GeneratorInfo[Channel].Secondary_Amplitude.Frequency_Change = (double)TrackComponentValue;
					break;
				case StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_Pattern:
					SigGen.GeneratorInfo[Channel].Secondary_Amplitude.UpdatePattern((double[])TrackComponentValue);
					break;
					#endregion
				default:
					// Any TrackComponent without a case throws, so a new enum member needs a case
					// here before a peer can send it.
					throw(new Exception("Invalid TrackComponent"));
			}
		}
		#endregion
		#region TENS
		/// <summary>
		/// Unchecking always returns to StandAlone, whatever mode was active before Tens was
		/// selected.
		/// </summary>
		private void TenslikecheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(((CheckBox)sender).Checked)
			{
				SetApplicationMode(ApplicationModes.Tens);
			}
			else
			{
				SetApplicationMode(ApplicationModes.StandAlone);
			}
		}
		#endregion
		#region Spherical Knob 
		/// <summary>
		/// Sets channel 0's base frequency as (value + 2000) / 10 and also caps modulation depth at
		/// that frequency. For example, 500 gives 250.0 Hz-units and 0 gives 200. The LWL knob is
		/// clamped first so its value never exceeds this knob's value; with LWL at 700 and LF set
		/// to 500, LWL drops to 500 and its Maximum becomes 501.
		/// </summary>
		private void LF_knobControl_ValueChanged(object Sender)
		{
			if(LWL_knobControl.Value > ((KnobControl)Sender).Value)
			{
				LWL_knobControl.Value = ((KnobControl)Sender).Value;
			}
			LWL_knobControl.Maximum = ((KnobControl)Sender).Value+1;
			LWL_knobControl.Refresh();
			
			double Frequency = ((double)((KnobControl)Sender).Value + 2000D) / 10D;
			SigGen.GeneratorInfo[0].Base_Pattern.Frequency = Frequency;
			SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth = Frequency;
		}

		/// <summary>
		/// Same mapping as the LF knob, for channel 1 and the RWL knob.
		/// </summary>
		private void RF_knobControl_ValueChanged(object Sender)
		{
			if(RWL_knobControl.Value > ((KnobControl)Sender).Value)
			{
				RWL_knobControl.Value = ((KnobControl)Sender).Value;
			}
			RWL_knobControl.Maximum = ((KnobControl)Sender).Value+1;
			
			double Frequency = ((double)((KnobControl)Sender).Value + 2000D) / 10D;
			SigGen.GeneratorInfo[1].Base_Pattern.Frequency = Frequency;
			SigGen.GeneratorInfo[1].Frequency_Modulation.Max_Depth = Frequency;
		}

		/// <summary>
		/// Maps the knob to channel 0's modulation depth as (value - 1) / 10. For example, 1 gives
		/// 0 and 500 gives 49.9, well under the Max_Depth of 250 that LF = 500 sets.
		/// </summary>
		private void LWL_knobControl_ValueChanged(object Sender)
		{
			double Depth = (((double)((KnobControl)Sender).Value - 1D) / 10D);
			SigGen.GeneratorInfo[0].Frequency_Modulation.Depth =  Depth;
		}

		private void RWL_knobControl_ValueChanged(object Sender)
		{
			double Depth =  (((double)((KnobControl)Sender).Value - 1D) / 10D);
			SigGen.GeneratorInfo[1].Frequency_Modulation.Depth = Depth;			
		}

		/// <summary>
		/// A value of 0 turns channel 0's frequency modulation off; any other value turns it on
		/// with rate value / 10, so 25 gives 2.5.
		/// </summary>
		private void LS_knobControl_ValueChanged(object Sender)
		{
			SigGen.GeneratorInfo[0].Frequency_Modulation.Active = ((KnobControl)Sender).Value != 0;
			double Frequency = (double)((KnobControl)Sender).Value / 10D;
			SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency = Frequency;
		}

		private void RS_knobControl_ValueChanged(object Sender)
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Active = ((KnobControl)Sender).Value != 0;
			double Frequency = (double)((KnobControl)Sender).Value / 10D;
			SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency = Frequency;
		}

		/// <summary>
		/// Only updates the percentage label; nothing here changes the generator's volume.
		/// </summary>
		private void RC_MAXVOL_KC_ValueChanged(object Sender)
		{
			MaxVollabel.Text = ((KnobControl)Sender).Value.ToString()+"%";
		}
		#endregion
		private void StartStopBTN3_Click(object sender, System.EventArgs e)
		{
			StopStartSound();
		}
		#region ServStopBtn2
		private void ServStopBtn2_Click(object sender, System.EventArgs e)
		{
			this.ServStop();
		}
		#endregion
		#region ChatroomTreeView
		/// <summary>
		/// These delegates exist so handlers can BeginInvoke form methods; each signature must
		/// match its target method's parameters exactly.
		/// </summary>
		private delegate void AnotherUserActionDelegate(string RoomName,string UserName,UserManagerModule.UserStatus US);
		private delegate void ChatRooms_OnAnotherUserChangedStatusEventDelegate(ChatRoomsModule sender, string RoomName, string UserName, UserManagerModule.UserStatus US);
		private delegate void CreateChatRoomFormDelegate(ChatRoomsModule.ChatRoomInfo CRI);
		private delegate void NetworkTreeViewAction_SafeDelegate();
		private delegate void ChatRoomAction_SafeDelegate(ChatRoomsModule.ChatRoomInfo CRI);
		private delegate void CloseAllChatroomForms_Delegate();
		#endregion
		private delegate void SetApplicationMode_Delegate(ApplicationModes AppMode);
		private delegate void StartStop_Delegate();
    }
}
