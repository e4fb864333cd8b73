/*
 * Three xUnit tests drive the SmartStim windows directly: each builds a real MainForm, and one
 * also builds a ChatRoomForm. They reach private controls and handlers through FormAccess by name
 * instead of through simulated input. The first checks the startup state and the close behaviour
 * with minimize-to-tray on and off. The second opens the hidden debug tab and points the client at
 * a local server. The third checks message colouring and when the Join menu item is enabled.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmartStim.Client.Modules;
using SmartStim.Forms;
using Xunit;

namespace SmartStim.Tests
{
	/// <summary>
	/// Tests in the same xUnit collection run one after another, so these windows never compete for
	/// the UI thread with other form tests.
	/// </summary>
	[Collection("Forms")]
	public class StartTests
	{
		[Fact]
		public void MainWindowStartsWithOneTrackAndHidesToTrayOrCloses()
		{
			MainForm F = new MainForm();
			F.Show();
			FormAccess.Pump(200);
			Assert.StartsWith("SmartStim Version", F.Text);
			Assert.Single(FormAccess.Field<ListBox>(F, "PlayListBox").Items);
			Assert.Equal(4, FormAccess.Field<TabControl>(F, "MainTabControl").TabPages.Count);

			// Options -> "Minimize to tray" is checked: closing only hides the window.
			MenuItem Minimize = FormAccess.Field<MenuItem>(F, "Options_Minimize_Menu");
			// The handler toggles the option, so it is called only when the option is off; this
			// makes tray mode certain whatever the saved setting was.
			if (!Minimize.Checked) { FormAccess.Call(F, "Options_Minimize_Menu_Click", Minimize, System.EventArgs.Empty); }
			F.Close();
			FormAccess.Pump(100);
			Assert.False(F.Visible);
			Assert.False(F.IsDisposed);

			// The tray icon brings it back; unchecked, closing ends it.
			FormAccess.Click(F, "TrayIcon_Click");
			Assert.True(F.Visible);
			// A second click turns tray mode off, so the next Close is expected to dispose the
			// form.
			FormAccess.Call(F, "Options_Minimize_Menu_Click", Minimize, System.EventArgs.Empty);
			F.Close();
			FormAccess.Pump(100);
			Assert.True(F.IsDisposed);
		}
	
		[Fact]
		public void DebugTabOpensWithCtrlAltShiftDAndSetsTheServerHost()
		{
			MainForm F = new MainForm();
			F.Show();
			TabControl Tabs = FormAccess.Field<TabControl>(F, "MainTabControl");
			FormAccess.Call(F, "MainForm_KeyDown", F, new KeyEventArgs(Keys.D | Keys.Control | Keys.Alt | Keys.Shift));
			Assert.Contains(FormAccess.Field<TabPage>(F, "DebugTabPage"), Tabs.TabPages.Cast<TabPage>());

			FormAccess.Field<TextBox>(F, "DebugServerTextBox").Text = "127.0.0.1";
			FormAccess.Click(F, "button7_Click");
			Assert.Equal("127.0.0.1", FormAccess.Field<SmartStim.Client.SmartStimClient>(F, "client").Server_Hostname);
			// The track packet round trip.
			FormAccess.Click(F, "button6_Click");
			// Serving Mode offline is refused and leaves the window stand-alone.
			Assert.ThrowsAny<System.Exception>(() => FormAccess.Click(F, "button3_Click"));
			Assert.Equal(MainForm.ApplicationModes.StandAlone, F.CurrentApplicationMode);
			FormAccess.Call(F, "Exit");
		}

		[Fact]
		public void ChatWindowKeepsMessageColoursAndOffersJoinOnlyForASelectedServingUser()
		{
			MainForm F = new MainForm();
			ChatRoomForm C = new ChatRoomForm(F, FormAccess.Field<SmartStim.Client.SmartStimClient>(F, "client"));
			C.Show();
			C.AddMessage(new ChatRoomsModule.MessageInfo(ChatRoomsModule.MessageType.Private, 1, "ann", Color.Red, "hi"));
			C.AddMessage(new ChatRoomsModule.MessageInfo(ChatRoomsModule.MessageType.Public, 1, "bob", Color.Green, "yo"));
			RichTextBox Messages = FormAccess.Field<RichTextBox>(C, "MessagesTextBox");
			// These offsets depend on the exact text AddMessage writes, so changing its layout or
			// prefixes means updating them.
			foreach (var (At, Colour) in new[] { (1, Color.Blue), (6, Color.Red), (10, Color.Black), (15, Color.Green) })
			{
				Messages.Select(At, 1);
				Assert.Equal(Colour.ToArgb(), Messages.SelectionColor.ToArgb());
			}

			// Adding "x" gives a name that differs from the form's own user, so the node counts as
			// another user.
			string Other = F.Username + "x";
			C.AddUser(Other, UserManagerModule.UserStatus.StimServ);
			TreeView Users = FormAccess.Field<TreeView>(C, "UsersTreeView");
			MenuItem Join = FormAccess.Field<MenuItem>(C, "JoinStimSessionMenuItem");
			Users.SelectedNode = C.GetUserInChannel(Other);
			// The popup handler is called directly because the menu is never opened; Join should
			// be enabled only while a serving user is selected.
			FormAccess.Call(C, "UsersListContextMenu_Popup", null, System.EventArgs.Empty);
			Assert.True(Join.Enabled);
			Users.SelectedNode = null;
			FormAccess.Call(C, "UsersListContextMenu_Popup", null, System.EventArgs.Empty);
			Assert.False(Join.Enabled);
			C.Close();
			FormAccess.Call(F, "Exit");
		}
	}
}
