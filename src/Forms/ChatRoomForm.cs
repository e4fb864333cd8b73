/*
 * Runs one chat room window. Incoming MessageInfo items are appended to a read-only rich text box
 * in colored segments, the room's members are listed with status icons in a sorted tree view, and
 * typed lines go out through the client's ChatRooms module. Every colored span is recorded in
 * ColorDataArray so that MessagesTextBox_TextChanged can repaint all of them after each append.
 * Outgoing messages read the room's name and ID from the form's Tag, which must hold a
 * ChatRoomInfo before the first send. The context menu handlers act on the selected node, which
 * UsersTreeView_Click sets.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SmartStim.Client;
using static SmartStim.Client.Modules.UserManagerModule;
using static SmartStim.Client.Modules.ChatRoomsModule;
using SmartStim.Client.Modules.UserToUserConnections;
using static SmartStim.Client.Modules.UserToUserConnections.SharedInternal;

namespace SmartStim.Forms
{
	/// <summary>
	/// Summary description for ChatRoomForm.
	/// </summary>
	public class ChatRoomForm : System.Windows.Forms.Form
	{
    /// <summary>
    /// Supplies the ChatRooms and UserToUserConnection modules and the connection object passed
    /// with each send.
    /// </summary>
    public SmartStimClient m_client;
    /// <summary>
    /// Owning window; supplies the local Username checked by the context menu and takes the mode
    /// change from the toolbar.
    /// </summary>
    MainForm m_Parent;

    /// <summary>
    /// One colored span of MessagesTextBox: start offset and length in characters, plus an indent
    /// that AddColorData applies once but the TextChanged repaint does not.
    /// </summary>
    internal class ColorData
    {
      public Color color;
      public int Index, Length, Indent;
      public ColorData(Color clr, int index, int length, int indent)
      {
        color = clr;
        Index = index; Length = length; Indent = indent;
      }
    }
    /// <summary>
    /// Gains four entries per AddMessage call and nothing here removes any, so each repaint walks
    /// every span added since the form opened.
    /// </summary>
    ArrayList ColorDataArray = new ArrayList();
    /// <summary>
    /// Local user's text color, shown in the input box and sent with every outgoing public and
    /// private message.
    /// </summary>
    Color MyColor = Color.Black;
    /// <summary>
    /// Tag payload of each user node; Name is the bare user name that lookups compare against,
    /// since node Text may carry a status suffix.
    /// </summary>
    internal class ChatRoomUserInfo
    {
      public string Name;
      public UserStatus Status;
      public ChatRoomUserInfo(string UserName, UserStatus US)
      {
        Name = UserName; Status = US;
      }
    }
  
		public ChatRoomForm(MainForm Parent, SmartStimClient client)
		{
			//
			// Required for Windows Form Designer support
			//
      m_Parent = Parent;
      m_client = client;
			InitializeComponent();

      MessagesTextBox.DetectUrls = true;
      MessagesTextBox.Clear();
      // Multiline lets Enter put a newline into the input box, which textBox_TextChanged treats as
      // the send signal.
      textBox.AcceptsTab = true;
      textBox.Multiline = true;
      textBox.ForeColor = MyColor;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChatRoomForm));
      this.toolBar = new System.Windows.Forms.ToolBar();
      this.SPR2 = new System.Windows.Forms.ToolBarButton();
      this.FontToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.SPR1 = new System.Windows.Forms.ToolBarButton();
      this.ColorToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.SPR3 = new System.Windows.Forms.ToolBarButton();
      this.SPR4 = new System.Windows.Forms.ToolBarButton();
      this.StimSrvBarButton = new System.Windows.Forms.ToolBarButton();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.textBox = new System.Windows.Forms.TextBox();
      this.fontDialog = new System.Windows.Forms.FontDialog();
      this.colorDialog = new System.Windows.Forms.ColorDialog();
      this.UsersTreeView = new System.Windows.Forms.TreeView();
      this.UsersListContextMenu = new System.Windows.Forms.ContextMenu();
      this.PrivMsgMenuItem = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.JoinStimSessionMenuItem = new System.Windows.Forms.MenuItem();
      this.UsersImageList = new System.Windows.Forms.ImageList(this.components);
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.MessagesTextBox = new System.Windows.Forms.RichTextBox();
      this.SuspendLayout();
      // 
      // toolBar
      // 
      this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                               this.SPR2,
                                                                               this.FontToolBarButton,
                                                                               this.SPR1,
                                                                               this.ColorToolBarButton,
                                                                               this.SPR3,
                                                                               this.SPR4,
                                                                               this.StimSrvBarButton});
      this.toolBar.DropDownArrows = true;
      this.toolBar.ImageList = this.imageList;
      this.toolBar.Location = new System.Drawing.Point(0, 0);
      this.toolBar.Name = "toolBar";
      this.toolBar.ShowToolTips = true;
      this.toolBar.Size = new System.Drawing.Size(600, 28);
      this.toolBar.TabIndex = 0;
      this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
      // 
      // SPR2
      // 
      this.SPR2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // FontToolBarButton
      // 
      this.FontToolBarButton.ImageIndex = 1;
      this.FontToolBarButton.ToolTipText = "Change Font";
      // 
      // SPR1
      // 
      this.SPR1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // ColorToolBarButton
      // 
      this.ColorToolBarButton.ImageIndex = 0;
      this.ColorToolBarButton.ToolTipText = "Change Color";
      // 
      // SPR3
      // 
      this.SPR3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // SPR4
      // 
      this.SPR4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // StimSrvBarButton
      // 
      this.StimSrvBarButton.ImageIndex = 2;
      this.StimSrvBarButton.ToolTipText = "Serv";
      // 
      // imageList
      // 

      this.imageList.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // textBox
      // 
      this.textBox.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.textBox.Location = new System.Drawing.Point(0, 328);
      this.textBox.Name = "textBox";
      this.textBox.Size = new System.Drawing.Size(600, 20);
      this.textBox.TabIndex = 11;
      this.textBox.Text = "";
      this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // UsersTreeView
      // 
      this.UsersTreeView.ContextMenu = this.UsersListContextMenu;
      this.UsersTreeView.Dock = System.Windows.Forms.DockStyle.Right;
      this.UsersTreeView.ImageList = this.UsersImageList;
      this.UsersTreeView.Location = new System.Drawing.Point(464, 28);
      this.UsersTreeView.Name = "UsersTreeView";
      this.UsersTreeView.ShowPlusMinus = false;
      this.UsersTreeView.ShowRootLines = false;
      this.UsersTreeView.Size = new System.Drawing.Size(136, 300);
      this.UsersTreeView.Sorted = true;
      this.UsersTreeView.TabIndex = 14;
      this.UsersTreeView.Click += new System.EventHandler(this.UsersTreeView_Click);
      // 
      // UsersListContextMenu
      // 
      this.UsersListContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.PrivMsgMenuItem,
                                                                                          this.menuItem3,
                                                                                          this.JoinStimSessionMenuItem});
      this.UsersListContextMenu.Popup += new System.EventHandler(this.UsersListContextMenu_Popup);
      // 
      // PrivMsgMenuItem
      // 
      this.PrivMsgMenuItem.Index = 0;
      this.PrivMsgMenuItem.Text = "Private message";
      this.PrivMsgMenuItem.Click += new System.EventHandler(this.PrivMsgMenuItem_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 1;
      this.menuItem3.Text = "-";
      // 
      // JoinStimSessionMenuItem
      // 
      this.JoinStimSessionMenuItem.Index = 2;
      this.JoinStimSessionMenuItem.Text = "Join Stim Session";
      this.JoinStimSessionMenuItem.Click += new System.EventHandler(this.JoinStimSessionMenuItem_Click);
      // 
      // UsersImageList
      // 

      this.UsersImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.UsersImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("UsersImageList.ImageStream")));
      this.UsersImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // splitter1
      // 
      this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
      this.splitter1.Location = new System.Drawing.Point(459, 28);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(5, 300);
      this.splitter1.TabIndex = 15;
      this.splitter1.TabStop = false;
      // 
      // MessagesTextBox
      // 
      this.MessagesTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MessagesTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.MessagesTextBox.Location = new System.Drawing.Point(0, 28);
      this.MessagesTextBox.Name = "MessagesTextBox";
      this.MessagesTextBox.ReadOnly = true;
      this.MessagesTextBox.Size = new System.Drawing.Size(459, 300);
      this.MessagesTextBox.TabIndex = 16;
      this.MessagesTextBox.Text = "";
      this.MessagesTextBox.TextChanged += new System.EventHandler(this.MessagesTextBox_TextChanged);
      // 
      // ChatRoomForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(600, 348);
      this.Controls.Add(this.MessagesTextBox);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.UsersTreeView);
      this.Controls.Add(this.textBox);
      this.Controls.Add(this.toolBar);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ChatRoomForm";
      this.Text = "Chatroom";
      this.ResumeLayout(false);

    }
		#endregion

    private System.Windows.Forms.TextBox textBox;
    private System.Windows.Forms.ToolBarButton FontToolBarButton;
    private System.Windows.Forms.ToolBarButton SPR1;
    private System.Windows.Forms.ToolBarButton ColorToolBarButton;
    private System.Windows.Forms.ToolBar toolBar;
    private System.Windows.Forms.FontDialog fontDialog;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.TreeView UsersTreeView;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.ImageList UsersImageList;
    private System.Windows.Forms.ToolBarButton SPR2;
    private System.Windows.Forms.ContextMenu UsersListContextMenu;
    private System.Windows.Forms.MenuItem PrivMsgMenuItem;
    private System.Windows.Forms.MenuItem JoinStimSessionMenuItem;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.ToolBarButton SPR3;
    private System.Windows.Forms.ToolBarButton SPR4;
    private System.Windows.Forms.ToolBarButton StimSrvBarButton;
	private System.Windows.Forms.RichTextBox MessagesTextBox;
    private System.ComponentModel.IContainer components;

    private void AddColorData(ColorData CD)
    {
      ColorDataArray.Add(CD);
      // Selects just the appended span so the color and indent apply to it alone; AddMessage moves
      // the selection to the end afterward.
      MessagesTextBox.Select(CD.Index, CD.Length);
      MessagesTextBox.SelectionColor = CD.color;
      MessagesTextBox.SelectionIndent = CD.Indent;
    }
    
    public void AddMessage(MessageInfo MI)
    {
      Color UsernameColor;
      // Only the user name takes the type-dependent color; the brackets are black and the body
      // uses MI.color.
      switch(MI.Type)
      {
        case MessageType.Private: UsernameColor = Color.Blue; break;
        case MessageType.Public: UsernameColor = Color.Black; break;
        case MessageType.Server: UsernameColor = Color.Lime; break;
        default: UsernameColor = Color.Black; break;
      }
      // Each segment is appended by reassigning Text, and its start offset is read just before the
      // append. The RichTextBox resets all formatting when Text is replaced, and
      // MessagesTextBox_TextChanged then colors every earlier segment again.
      int i = MessagesTextBox.Text.Length;
      // Example on an empty box with FromUser "abc" and Message "hi": spans are offset 0 length 1
      // black, 1 length 3 name color, 4 length 1 black, then 6 length 2 in MI.color; the space at
      // 5 and the newline at 8 get no span.
      MessagesTextBox.Text = MessagesTextBox.Text + "[";
      AddColorData(new ColorData(Color.Black, i, 1, 0));

      i = MessagesTextBox.Text.Length;
      MessagesTextBox.Text = MessagesTextBox.Text + MI.FromUser;
      AddColorData(new ColorData(UsernameColor, i, MI.FromUser.Length, 0));
      
      i = MessagesTextBox.Text.Length;
      MessagesTextBox.Text = MessagesTextBox.Text + "] ";
      AddColorData(new ColorData(Color.Black, i, 1, 0));

      i = MessagesTextBox.Text.Length;
      MessagesTextBox.Text = MessagesTextBox.Text + MI.Message + "\n";
      AddColorData(new ColorData(MI.color, i, MI.Message.Length, 0));

      // Collapses the selection at the end so the caret follows the new line, scrolls it into
      // view, then returns focus to the input box.
      MessagesTextBox.SelectionLength = 0;
      MessagesTextBox.SelectionStart = MessagesTextBox.Text.Length;
      MessagesTextBox.Focus();
      MessagesTextBox.ScrollToCaret();
      textBox.Focus();
    }

    public TreeNode GetUserInChannel(string Username)
    {
      // Linear scan over top-level nodes comparing the Tag's Name, not node Text; returns null
      // when nothing matches.
      foreach(TreeNode tn in UsersTreeView.Nodes)
        if(((ChatRoomUserInfo)tn.Tag).Name == Username)
          return tn;
      return null;
    }
    public void AddUser(string UserName, UserStatus US)
    {
      // A name already listed is ignored and keeps its old status.
      if(GetUserInChannel(UserName) != null)
        return;
      TreeNode tn = new TreeNode(UserName, 0, 0);
      tn.Tag = new ChatRoomUserInfo(UserName, US);
      tn.Text = UserName;
      // Image index follows status (None 0, Chatting 1, StimUser 2, StimServ 3) and all but
      // Chatting add a suffix; an unknown value throws before the node is added.
      switch(US)
      {
        case UserStatus.None: tn.ImageIndex = 0; tn.SelectedImageIndex = 0; tn.Text += "(Unknown)"; break;
        case UserStatus.Chatting: tn.ImageIndex = 1; tn.SelectedImageIndex = 1; break;
        case UserStatus.StimUser: tn.ImageIndex = 2; tn.SelectedImageIndex = 2; tn.Text += "(Stimming)"; break;
        case UserStatus.StimServ: tn.ImageIndex = 3; tn.SelectedImageIndex = 3; tn.Text += "(Serving)"; break;
        default: throw new Exception("Unknown UserStatus");
      }
      UsersTreeView.Nodes.Add(tn);
    }
    public void UpdateUserStatus(string UserName, UserStatus US)
    {
      TreeNode tn = GetUserInChannel(UserName); if(tn == null) return;
      ((ChatRoomUserInfo)tn.Tag).Status = US;
      // Text is rebuilt from the bare name first, so StimUser to Chatting gives "name" rather than
      // "name(Stimming)". An unknown status throws after Status is already stored.
      tn.Text = UserName;
      switch(US)
      {
        case UserStatus.None: tn.ImageIndex = 0; tn.SelectedImageIndex = 0; tn.Text += "(Unknown)"; break;
        case UserStatus.Chatting: tn.ImageIndex = 1; tn.SelectedImageIndex = 1; break;
        case UserStatus.StimUser: tn.ImageIndex = 2; tn.SelectedImageIndex = 2; tn.Text += "(Stimming)"; break;
        case UserStatus.StimServ: tn.ImageIndex = 3; tn.SelectedImageIndex = 3; tn.Text += "(Serving)"; break;
        default: throw new Exception("Unknown UserStatus");
      }
    }
    public void RemoveUser(string UserName)
    {
      TreeNode tn = GetUserInChannel(UserName);
      if(tn != null) tn.Remove();
    }
    private void MessagesTextBox_TextChanged(object sender, System.EventArgs e)
    {
      // Every recorded span is recolored on each change; indent is not reapplied here.
      foreach(ColorData cd in ColorDataArray)
      {
        MessagesTextBox.Select(cd.Index, cd.Length);
        MessagesTextBox.SelectionColor = cd.color;
      }
    }
    private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      if(e.Button == FontToolBarButton)
      {
        fontDialog.Font = MessagesTextBox.Font;
        if(fontDialog.ShowDialog() == DialogResult.OK)
          MessagesTextBox.Font = fontDialog.Font;
        return;
      }
      if(e.Button == ColorToolBarButton)
      {
        // Affects only future input and outgoing messages; spans already shown keep their recorded
        // colors.
        colorDialog.Color = MyColor;
        if(colorDialog.ShowDialog() == DialogResult.OK)
        {
          MyColor = colorDialog.Color;
          textBox.ForeColor = MyColor;
        }//if
        return;
      }
      if(e.Button == StimSrvBarButton)
      {
        m_Parent.CurrentApplicationMode = MainForm.ApplicationModes.Serving;
        return;
      }
    }

    /// <summary>
    /// Asks for the text and sends it to the selected user only.
    /// </summary>
    private void PrivMsgMenuItem_Click(object sender, System.EventArgs e)
    {
      if(UsersTreeView.SelectedNode == null) return;
      QueryForm Q = new QueryForm();
      // A cancelled dialog or empty input sends nothing.
      if(Q.ShowDialog() == DialogResult.OK && Q.Input != "")
        SendPrivateMessage(((ChatRoomUserInfo)UsersTreeView.SelectedNode.Tag).Name, Q.Input);
    }

    private void SendPrivateMessage(string ToUsername, string Text)
    {
      // Sender is left empty; room name and ID come from the form's Tag.
      m_client.ChatRooms.SendPrivateMessage(m_client.client, ToUsername, ((ChatRoomInfo)Tag).Name, new MessageInfo(MessageType.Private, ((ChatRoomInfo)Tag).ID, string.Empty, MyColor, Text));
    }//SendPrivateMessage
    private void JoinStimSessionMenuItem_Click(object sender, System.EventArgs e)
    {
      TreeNode tn;
      // No null test here; it relies on UsersListContextMenu_Popup enabling this item only when a
      // node is selected.
      tn = UsersTreeView.SelectedNode;
      ChatRoomUserInfo cri = (ChatRoomUserInfo)tn.Tag;
      // Opens a Stim-type connection to the selected user by name through the client's internal
      // client list.
      m_client.UserToUserConnection.m_InternalClients.AddClient(ConnectionType.Stim, cri.Name, "None");
    }//JoinStimSessionMenuItem_Click
    /// <summary>
    /// Join is enabled only for someone other than the local user who is serving (StimServ).
    /// Every other case, nothing selected among them, disables it.
    /// </summary>
    private void UsersListContextMenu_Popup(object sender, System.EventArgs e)
    {
      if(UsersTreeView.SelectedNode == null) { JoinStimSessionMenuItem.Enabled = false; return; }
      ChatRoomUserInfo cri = (ChatRoomUserInfo)UsersTreeView.SelectedNode.Tag;
      // Compares the bare name from the Tag with the main window's Username, so the local user's
      // own entry never enables Join.
      if(cri.Name != m_Parent.Username)
        if(cri.Status == UserStatus.StimServ)
        {
          JoinStimSessionMenuItem.Enabled = true;
          return;
        }//if
      JoinStimSessionMenuItem.Enabled = false;
    }

    private void UsersTreeView_Click(object sender, System.EventArgs e)
    {
      TreeNode tn;
      // MousePosition is in screen coordinates, so it is converted to the tree view's client area
      // before hit-testing; clicking empty space leaves the selection unchanged.
      tn = UsersTreeView.GetNodeAt(UsersTreeView.PointToClient(Control.MousePosition));
      if(tn == null) return;
      UsersTreeView.SelectedNode = tn;
    }

    private void textBox_TextChanged(object sender, System.EventArgs e)
    {
      // Any newline, typed or pasted, sends only the first line; text after it is discarded when
      // the box is cleared.
      if(textBox.Text.IndexOf("\n") != -1)
      {
        if(textBox.Lines[0] != "")
          m_client.ChatRooms.SendMessage(m_client.client, ((ChatRoomInfo)Tag).Name, new MessageInfo(MessageType.Public, ((ChatRoomInfo)Tag).ID, string.Empty, MyColor, textBox.Lines[0]));
        // Clearing raises TextChanged again, but with no newline it returns without sending.
        textBox.Text = "";
      }//if
    }//textBox_TextChanged

  }//Class ChatRoomForm
}//Namespace SmartStim.Forms
