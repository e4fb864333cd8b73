/*
 * Shows a small borderless input box that stays on top and opens centred over its parent. Callers
 * read or set Input, and can call SetHidden to mask typed characters with '*'. Submit has
 * DialogResult OK, so clicking it closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartStim.Forms
{
	/// <summary>
	/// Summary description for QueryForm.
	/// </summary>
	public class QueryForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox InputTextBox;
		private System.Windows.Forms.Panel panel1;
		private Wildgrape.Aqua.Controls.Button submitbutton;
		
		public string Input
		{
			get
			{
				return InputTextBox.Text;
			}
			set
			{
				InputTextBox.Text = value;
			}
		}
		public void SetHidden()
		{
			InputTextBox.PasswordChar = '*';
		}
		private System.ComponentModel.Container components = null;

		public QueryForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Making Submit the AcceptButton lets Enter close the dialog with OK too, since that
			// button's DialogResult is OK.
			AcceptButton = submitbutton;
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
			this.InputTextBox = new System.Windows.Forms.TextBox();
			this.submitbutton = new Wildgrape.Aqua.Controls.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// InputTextBox
			// 
			this.InputTextBox.BackColor = System.Drawing.Color.LightBlue;
			this.InputTextBox.Location = new System.Drawing.Point(3, 5);
			this.InputTextBox.Name = "InputTextBox";
			this.InputTextBox.Size = new System.Drawing.Size(135, 20);
			this.InputTextBox.TabIndex = 0;
			this.InputTextBox.Text = "";
			// 
			// submitbutton
			// 
			this.submitbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.submitbutton.Location = new System.Drawing.Point(144, 1);
			this.submitbutton.Name = "submitbutton";
			this.submitbutton.TabIndex = 1;
			this.submitbutton.Text = "Submit";
			this.submitbutton.Click += new System.EventHandler(this.button1_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.InputTextBox);
			this.panel1.Controls.Add(this.submitbutton);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 32);
			this.panel1.TabIndex = 2;
			// 
			// QueryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(224, 32);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QueryForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "QueryForm";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
