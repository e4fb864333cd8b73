/*
 * Builds the sound setup dialog from the DirectSound device list and fixed choices, and selects
 * the values stored in the registry key. The properties read the key, not the combo boxes, so
 * callers get the stored setting, not an unsaved choice. OK writes the choices back. Each time the
 * form is shown, it reselects the stored values, so a cancelled edit is dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.DirectX.DirectSound;

namespace SmartStim.Forms
{
	/// <summary>
	/// Options -> Setup: the sound device, sample rate, bits per sample and channels. The choices
	/// are kept in the registry key it is given and read back from it on the next start.
	/// </summary>
	public class ConfigurationForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// A device as the device list shows it.
		/// </summary>
		public class DeviceDescription
		{
			public DeviceInformation info;
			public DeviceDescription(DeviceInformation di) { info = di; }
			public override string ToString() { return info.Description; }
		}

		private RegistryKey m_Key;
		private System.Windows.Forms.ComboBox DeviceComboBox;
		private System.Windows.Forms.ComboBox SampleRateComboBox;
		private System.Windows.Forms.ComboBox BitsComboBox;
		private System.Windows.Forms.ComboBox ChannelsComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Wildgrape.Aqua.Controls.Button OKButton;
		private Wildgrape.Aqua.Controls.Button CancelBTN;

		public ConfigurationForm(RegistryKey Key)
		{
			m_Key = Key;
			InitializeComponent();
			AcceptButton = OKButton;
			CancelButton = CancelBTN;

			// Lists every DirectSound output device, each wrapped so the list shows its
			// description.
			foreach (DeviceInformation di in new DevicesCollection())
			{ DeviceComboBox.Items.Add(new DeviceDescription(di)); }
			SampleRateComboBox.Items.AddRange(new object[] { 22050, 44100, 48000 });
			BitsComboBox.Items.AddRange(new object[] { (short)8, (short)16 });
			// The main form drives two channels.
			ChannelsComboBox.Items.Add((short)2);
			ShowStoredValues();
		}

		#region Properties
		/// <summary>
		/// The channel list only ever holds 2, so this reads that entry rather than the key.
		/// </summary>
		public short Channels { get { return (short)ChannelsComboBox.Items[0]; } }

		/// <summary>
		/// The registry stores a DWORD, so the value is converted back to the short the bits list
		/// holds; 16 is used until OK has saved a value.
		/// </summary>
		public short BitPerSample { get { return Convert.ToInt16(m_Key.GetValue("BitsPerSample", 16)); } }

		public int SampleRate { get { return Convert.ToInt32(m_Key.GetValue("SampleRate", 44100)); } }

		public DeviceDescription DeviceInformation
		{
			get
			{
				// Devices are matched by driver GUID text. When nothing matches, as on a first run
				// or with a removed device, the first listed device is returned.
				string Driver = m_Key.GetValue("Device", Guid.Empty.ToString()).ToString();
				foreach (DeviceDescription DD in DeviceComboBox.Items)
				{
					if (DD.info.DriverGuid.ToString() == Driver) { return DD; }
				}
				return (DeviceDescription)DeviceComboBox.Items[0];
			}
		}
		#endregion

		/// <summary>
		/// Selects what the key holds, so a cancelled dialog shows the kept values next time.
		/// </summary>
		private void ShowStoredValues()
		{
			DeviceComboBox.SelectedItem = DeviceInformation;
			// The items are boxed int and short, so the stored value must be converted to the same
			// type for the item to be found.
			SampleRateComboBox.SelectedItem = SampleRate;
			BitsComboBox.SelectedItem = BitPerSample;
			ChannelsComboBox.SelectedIndex = 0;
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			m_Key.SetValue("Device", ((DeviceDescription)DeviceComboBox.SelectedItem).info.DriverGuid.ToString());
			m_Key.SetValue("SampleRate", (int)SampleRateComboBox.SelectedItem);
			// Unboxed to the short the list holds, then widened to int so it is stored as a DWORD;
			// channels are not stored.
			m_Key.SetValue("BitsPerSample", (int)(short)BitsComboBox.SelectedItem);
		}

		private void ConfigurationForm_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible) { ShowStoredValues(); }
		}

		private void InitializeComponent()
		{
			this.DeviceComboBox = new System.Windows.Forms.ComboBox();
			this.SampleRateComboBox = new System.Windows.Forms.ComboBox();
			this.BitsComboBox = new System.Windows.Forms.ComboBox();
			this.ChannelsComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.OKButton = new Wildgrape.Aqua.Controls.Button();
			this.CancelBTN = new Wildgrape.Aqua.Controls.Button();
			this.SuspendLayout();
			// 
			// labels
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Size = new System.Drawing.Size(96, 20);
			this.label1.Text = "Sound device :";
			this.label2.Location = new System.Drawing.Point(8, 42);
			this.label2.Size = new System.Drawing.Size(96, 20);
			this.label2.Text = "Sample rate :";
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Size = new System.Drawing.Size(96, 20);
			this.label3.Text = "Bits per sample :";
			this.label4.Location = new System.Drawing.Point(8, 102);
			this.label4.Size = new System.Drawing.Size(96, 20);
			this.label4.Text = "Channels :";
			// 
			// combo boxes
			// 
			this.DeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DeviceComboBox.Location = new System.Drawing.Point(112, 10);
			this.DeviceComboBox.Name = "DeviceComboBox";
			this.DeviceComboBox.Size = new System.Drawing.Size(200, 21);
			this.DeviceComboBox.TabIndex = 0;
			this.SampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SampleRateComboBox.Location = new System.Drawing.Point(112, 40);
			this.SampleRateComboBox.Name = "SampleRateComboBox";
			this.SampleRateComboBox.Size = new System.Drawing.Size(200, 21);
			this.SampleRateComboBox.TabIndex = 1;
			this.BitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BitsComboBox.Location = new System.Drawing.Point(112, 70);
			this.BitsComboBox.Name = "BitsComboBox";
			this.BitsComboBox.Size = new System.Drawing.Size(200, 21);
			this.BitsComboBox.TabIndex = 2;
			this.ChannelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ChannelsComboBox.Location = new System.Drawing.Point(112, 100);
			this.ChannelsComboBox.Name = "ChannelsComboBox";
			this.ChannelsComboBox.Size = new System.Drawing.Size(200, 21);
			this.ChannelsComboBox.TabIndex = 3;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(152, 136);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelBTN
			// 
			this.CancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBTN.Location = new System.Drawing.Point(236, 136);
			this.CancelBTN.Name = "CancelBTN";
			this.CancelBTN.TabIndex = 5;
			this.CancelBTN.Text = "Cancel";
			// 
			// ConfigurationForm
			// 
			this.ClientSize = new System.Drawing.Size(320, 170);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.DeviceComboBox, this.label2, this.SampleRateComboBox,
				this.label3, this.BitsComboBox, this.label4, this.ChannelsComboBox, this.OKButton, this.CancelBTN});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigurationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup";
			this.VisibleChanged += new System.EventHandler(this.ConfigurationForm_VisibleChanged);
			this.ResumeLayout(false);
		}
	}
}
