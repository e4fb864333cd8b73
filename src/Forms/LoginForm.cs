/*
 * A fixed-size dialog with a name box and a masked password box. Its title and name caption come
 * from the constructor, so subclasses reuse it unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartStim.Forms
{
	/// <summary>
	/// Asks for a user name and a password. RegisterForm and CreateNewChatRoomForm are the same
	/// dialog under another title.
	/// </summary>
	public class LoginForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label PasswordLabel;
		private System.Windows.Forms.TextBox NameTextBox;
		private System.Windows.Forms.TextBox PasswordTextBox;
		private Wildgrape.Aqua.Controls.Button OKButton;
		private Wildgrape.Aqua.Controls.Button CancelBTN;

		public LoginForm() : this("Login", "Username :")
		{
		}

		/// <summary>
		/// Subclasses pass their own title and caption; InitializeComponent must run first so the
		/// label exists.
		/// </summary>
		protected LoginForm(string Title, string NameCaption)
		{
			InitializeComponent();
			Text = Title;
			NameLabel.Text = NameCaption;
			AcceptButton = OKButton;
			// Enter confirms and Esc cancels; both buttons close the dialog through their
			// DialogResult.
			CancelButton = CancelBTN;
		}

		public string Username
		{
			get { return NameTextBox.Text; }
			set { NameTextBox.Text = value; }
		}

		public string Password
		{
			get { return PasswordTextBox.Text; }
			set { PasswordTextBox.Text = value; }
		}

		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.PasswordLabel = new System.Windows.Forms.Label();
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.PasswordTextBox = new System.Windows.Forms.TextBox();
			this.OKButton = new Wildgrape.Aqua.Controls.Button();
			this.CancelBTN = new Wildgrape.Aqua.Controls.Button();
			this.SuspendLayout();
			// 
			// NameLabel
			// 
			this.NameLabel.Location = new System.Drawing.Point(8, 12);
			this.NameLabel.Size = new System.Drawing.Size(80, 20);
			// 
			// NameTextBox
			// 
			this.NameTextBox.Location = new System.Drawing.Point(96, 10);
			this.NameTextBox.Name = "NameTextBox";
			this.NameTextBox.Size = new System.Drawing.Size(160, 20);
			this.NameTextBox.TabIndex = 0;
			// 
			// PasswordLabel
			// 
			this.PasswordLabel.Location = new System.Drawing.Point(8, 42);
			this.PasswordLabel.Size = new System.Drawing.Size(80, 20);
			this.PasswordLabel.Text = "Password :";
			// 
			// PasswordTextBox
			// 
			this.PasswordTextBox.Location = new System.Drawing.Point(96, 40);
			this.PasswordTextBox.Name = "PasswordTextBox";
			this.PasswordTextBox.PasswordChar = '*';
			this.PasswordTextBox.Size = new System.Drawing.Size(160, 20);
			this.PasswordTextBox.TabIndex = 1;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(96, 72);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "OK";
			// 
			// CancelBTN
			// 
			this.CancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBTN.Location = new System.Drawing.Point(180, 72);
			this.CancelBTN.Name = "CancelBTN";
			this.CancelBTN.TabIndex = 3;
			this.CancelBTN.Text = "Cancel";
			// 
			// LoginForm
			// 
			this.ClientSize = new System.Drawing.Size(268, 106);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.NameLabel, this.NameTextBox, this.PasswordLabel, this.PasswordTextBox, this.OKButton, this.CancelBTN});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
