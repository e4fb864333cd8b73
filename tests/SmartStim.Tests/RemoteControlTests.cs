/*
 * Tests remote control through two MainForm windows and an in-process ChatServer. B registers,
 * creates the room stim and enters it; A also enters, then joins B's stim session from its chat
 * window's context menu. The constructor builds this setup for each test and calls Dispose if any
 * step throws. Private fields, handlers and methods of the forms are reached by name through
 * FormAccess, and PumpUntil processes window messages while waiting for network effects. Dispose
 * also restores the registry values that the logins overwrote.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SmartStim.Client;
using SmartStim.Client.Common;
using SmartStim.Client.Modules.UserToUserConnections;
using SmartStim.Forms;
using SmartStim.Signal_Generator;
using SmartStimServer;
using Xunit;

namespace SmartStim.Tests
{
	/// <summary>
	/// Two program windows and the stand-in server in one process: "B" serves, "A" joins it from
	/// the chat window. A's internal server is stopped before B connects, since both would hold
	/// the fixed internal-server port.
	/// </summary>
	[Collection("Network")]
	public class RemoteControlTests : IDisposable
	{
		readonly ChatServer Server = new ChatServer();
		/// <summary>
		/// Either field may be null if the constructor failed part way; Dispose skips null ones.
		/// </summary>
		MainForm A, B;

		// A login keeps the user's name and password in the registry; the test puts back what was there.
		readonly Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\SmartStim\Client");
		/// <summary>
		/// Read before any login, so the original values are kept.
		/// </summary>
		readonly object KeptUsername, KeptPassword;

		public RemoteControlTests()
		{
			KeptUsername = Key.GetValue("Username");
			KeptPassword = Key.GetValue("Password");
			Server.Start(SmartStimShared.DefaultPort);
			try
			{
				// A short random suffix gives each account a distinct name.
				A = Connect("joiner" + Guid.NewGuid().ToString("N").Substring(0, 6));
				Client(A).UserToUserConnection.m_InternalServer.StopInternalServer();
				B = Connect("server" + Guid.NewGuid().ToString("N").Substring(0, 6));
				Client(B).ChatRooms.CreateChatRoom(Client(B).client, "stim", "");
				// B first: its own connection orders the creation before its entry.
				foreach (MainForm F in new[] { B, A })
				{
					Client(F).ChatRooms.EnterChatRoom(Client(F).client, "stim", "");
					// Entering opens a ChatRoomForm. Its appearance in ChatroomForms shows that
					// the enter was handled.
					Assert.True(FormAccess.PumpUntil(() => ChatForm(F) != null, 5000));
				}
			}
			catch { Dispose(); throw; }
		}

		public void Dispose()
		{
			foreach (MainForm F in new[] { A, B })
			{
				if (F == null) continue;
				Client(F).UserToUserConnection.m_InternalServer.StopInternalServer();
				// Exit runs the window's own shutdown. The pump afterwards lets queued window
				// messages run before the server stops.
				FormAccess.Call(F, "Exit");
			}
			FormAccess.Pump(50);
			Server.Stop();
			// A null original means the value did not exist, so it is deleted rather than set.
			if (KeptUsername == null) Key.DeleteValue("Username", false); else Key.SetValue("Username", KeptUsername);
			if (KeptPassword == null) Key.DeleteValue("Password", false); else Key.SetValue("Password", KeptPassword);
		}

		static SmartStimClient Client(MainForm F) { return FormAccess.Field<SmartStimClient>(F, "client"); }
		static SignalGenerator SigGen(MainForm F) { return FormAccess.Field<SignalGenerator>(F, "SigGen"); }
		static MainForm.ApplicationModes Mode(MainForm F) { return F.CurrentApplicationMode; }

		static ChatRoomForm ChatForm(MainForm F)
		{
			ArrayList Forms = FormAccess.Field<ArrayList>(F, "ChatroomForms");
			// Only the first chat window is used, since each window here enters the single room
			// stim.
			lock (Forms) return Forms.Count > 0 ? (ChatRoomForm)Forms[0] : null;
		}

		/// <summary>Opens a window, connects to this machine and registers, as Network -> Register does.</summary>
		MainForm Connect(string user)
		{
			MainForm F = new MainForm();
			F.Show();
			Client(F).Server_Hostname = "127.0.0.1";
			// Connects without credentials; the register dialog then logs in.
			Client(F).Connect("", "");
			// The handler is set before the click that opens the register dialog, so it fills in
			// the name and password and closes the dialog with OK.
			FormAccess.WhenShown<RegisterForm>(r => { r.Username = user; r.Password = "pw"; r.DialogResult = DialogResult.OK; });
			FormAccess.Click(F, "Network_Register_Menu_Click");
			Assert.True(FormAccess.PumpUntil(() => Client(F).UserManager.Loggedin, 5000));
			return F;
		}

		/// <summary>Right-click on B in A's chat window, then Join Stim Session if it is enabled.</summary>
		bool JoinFromChat()
		{
			ChatRoomForm C = ChatForm(A);
			TreeView Users = FormAccess.Field<TreeView>(C, "UsersTreeView");
			// B's node can be selected only once A's user list shows B.
			Assert.True(FormAccess.PumpUntil(() => C.GetUserInChannel(B.Username) != null, 5000));
			Users.SelectedNode = C.GetUserInChannel(B.Username);
			// The popup handler is called directly, and the menu item's Enabled state is read
			// afterwards.
			FormAccess.Call(C, "UsersListContextMenu_Popup", null, EventArgs.Empty);
			if (!FormAccess.Field<MenuItem>(C, "JoinStimSessionMenuItem").Enabled) return false;
			FormAccess.Click(C, "JoinStimSessionMenuItem_Click");
			return true;
		}

		[Fact]
		public void ServingUserDrivesTheJoinersGenerator()
		{
			Assert.False(JoinFromChat());           // B is not serving yet
			// B starts serving. Its node in A's list then gets the "(Serving)" suffix, after which
			// the join item is enabled.
			FormAccess.Click(B, "ServStopBtn_Click");
			Assert.Equal(MainForm.ApplicationModes.Serving, Mode(B));
			Assert.True(FormAccess.PumpUntil(() => ChatForm(A).GetUserInChannel(B.Username).Text.EndsWith("(Serving)"), 5000));

			Assert.True(JoinFromChat());
			Assert.True(FormAccess.PumpUntil(() => Mode(A) == MainForm.ApplicationModes.User, 5000));
			TabControl Tabs = FormAccess.Field<TabControl>(A, "MainTabControl");
			Assert.Same(FormAccess.Field<TabPage>(A, "RemoteControltabPage"), Tabs.SelectedTab);

			// Start, a manual change and a track go from B to A.
			FormAccess.Call(B, "StopStartSound");
			Assert.True(FormAccess.PumpUntil(() => SigGen(A).IsStreaming, 5000));
			FormAccess.Field<NumericUpDown>(B, "Left_Base_Frequency_UD").Value = 900;
			// A manual change to B's left base frequency shows up in A's generator 0.
			Assert.True(FormAccess.PumpUntil(() => SigGen(A).GeneratorInfo[0].Base_Pattern.Frequency == 900, 5000));
			Session BS = FormAccess.Field<Session>(B, "m_Session");
			BS[0][1].BF = 1234;
			BS[0].TrackName = "remote";
			// UpdatePlaylist(0) sends track 0 to A. The edited second channel lands in A's
			// generator 1, and the new name appears in A's playlist.
			B.UpdatePlaylist(0);
			Assert.True(FormAccess.PumpUntil(() => SigGen(A).GeneratorInfo[1].Base_Pattern.Frequency == 1234, 5000));
			Assert.Equal("remote", FormAccess.Field<ListBox>(A, "PlayListBox").Items[0].ToString());

			FormAccess.Call(B, "StopStartSound");
			Assert.True(FormAccess.PumpUntil(() => !SigGen(A).IsStreaming, 5000));

			// Stop Remote Control returns to stand-alone.
			FormAccess.Click(A, "ServStopBtn2_Click");
			Assert.Equal(MainForm.ApplicationModes.StandAlone, Mode(A));
			// Stopping also closes A's stim connection to B.
			Assert.False(Client(A).UserToUserConnection.m_InternalClients.StimConnectionClient.Connected);
		}

		[Fact]
		public void LoginIsKeptWithoutItsPlainPassword()
		{
			Assert.Equal(B.Username, Key.GetValue("Username"));
			// The stored password is not the plain text, yet a new window reads it back as "pw".
			Assert.NotEqual("pw", Key.GetValue("Password"));
			// A new window reads it back for Network -> Connect.
			MainForm C = new MainForm();
			Assert.Equal("pw", FormAccess.Field<string>(C, "m_Password"));
			FormAccess.Call(C, "Exit");
		}

		[Fact]
		public void UserNotServingDeniesTheRequest()
		{
			UserToUserConnectionModule.RequestResult? Result = null;
			Client(A).UserToUserConnection.OnRequestDeniedEvent += (s, u, r, id) => Result = r;
			// Adding a stim client by hand asks B directly. B is not serving, so the request is
			// denied and the failed connection is not kept.
			Client(A).UserToUserConnection.m_InternalClients.AddClient(SharedInternal.ConnectionType.Stim, B.Username, "None");
			Assert.True(FormAccess.PumpUntil(() => Result != null, 5000));
			Assert.Equal(UserToUserConnectionModule.RequestResult.Denied_Server_Is_Closed, Result);
			Assert.Empty(FormAccess.Field<ArrayList>(Client(A).UserToUserConnection.m_InternalClients, "m_Client_Connections"));
			Assert.Equal(MainForm.ApplicationModes.StandAlone, Mode(A));
		}

		[Fact]
		public void WrongPasswordIsDisapproved()
		{
			FormAccess.Click(B, "ServStopBtn_Click");
			bool Disapproved = false, Approved = false;
			// Built directly on A's internal clients so that a password other than B's can be
			// tried.
			StimConnection SC = new StimConnection(Client(A).UserToUserConnection.m_InternalClients, "127.0.0.1", 99, B.Username);
			SC.OnDisapprovedEvent += s => Disapproved = true;
			SC.OnApprovedEvent += s => Approved = true;
			SC.Connect("wrong");
			Assert.True(FormAccess.PumpUntil(() => Disapproved, 5000));
			Assert.False(Approved);
			SC.Dispose();
		}
	}
}
