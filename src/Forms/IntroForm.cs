/*
 * A borderless splash window that stays on top and closes itself two seconds after the application
 * first goes idle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartStim.Forms
{
	/// <summary>
	/// The splash Main shows before the main window; it closes itself after a moment.
	/// </summary>
	public class IntroForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Timer CloseTimer;

		public IntroForm()
		{
			InitializeComponent();
			// The moment is counted from when the message loop first runs, after the main window
			// is built.
			Application.Idle += new System.EventHandler(this.Application_Idle);
		}

		private void Application_Idle(object sender, System.EventArgs e)
		{
			// Idle fires again and again, so the handler removes itself; the timer is started only
			// once.
			Application.Idle -= new System.EventHandler(this.Application_Idle);
			CloseTimer.Enabled = true;
		}

		private void InitializeComponent()
		{
			this.TitleLabel = new System.Windows.Forms.Label();
			this.CloseTimer = new System.Windows.Forms.Timer();
			// 
			// TitleLabel
			// 
			this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TitleLabel.Font = new System.Drawing.Font("Times New Roman", 28F, System.Drawing.FontStyle.Italic);
			this.TitleLabel.ForeColor = System.Drawing.Color.White;
			this.TitleLabel.Text = "SmartStim";
			this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CloseTimer
			// 
			this.CloseTimer.Interval = 2000;
			this.CloseTimer.Tick += new System.EventHandler(this.CloseTimer_Tick);
			// 
			// IntroForm
			// 
			this.BackColor = System.Drawing.Color.DodgerBlue;
			this.ClientSize = new System.Drawing.Size(320, 160);
			this.Controls.Add(this.TitleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "IntroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SmartStim";
			this.TopMost = true;
		}

		private void CloseTimer_Tick(object sender, System.EventArgs e)
		{
			CloseTimer.Enabled = false;
			Close();
		}
	}
}
