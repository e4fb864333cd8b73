using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartStim.Display_Controls
{
	/// <summary>
	/// This class is a version of the NumericUpDown control that validates its text on every change
	/// that validation would not rewrite, and whose value can be dragged up and down with the left
	/// mouse button.
	/// </summary>
	public class ValidNumericUpDown : System.Windows.Forms.NumericUpDown
	{

		private int m_MouseY;
		private System.ComponentModel.Container components = null;

		public ValidNumericUpDown()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region .Net Overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		protected override void OnLeave(EventArgs e)
		{
			//Validate and update the text displayed in the up-down control.
			this.ValidateEditText();
			//Call the default method.
			base.OnLeave (e);
		}
		/// <summary>
		/// The OnTextBoxTextChanged method is called whenever the text value of the
		/// edit box changes; the text is validated right away when it already reads as a value
		/// within Minimum..Maximum in the control's own format. A number still being typed ("0"
		/// toward "0.5", "-", "12" toward "120") is left as it is, and is validated on Enter or
		/// OnLeave, since validating rewrites the text and moves the caret.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		protected override void OnTextBoxTextChanged(object source, EventArgs e)
		{
			//Call the default event handler.
			base.OnTextBoxTextChanged(source, e);
			//Validate and update the value from the typed text.
			decimal Typed;
			if (decimal.TryParse(this.Text, out Typed) && Typed >= this.Minimum && Typed <= this.Maximum && Typed.ToString("F" + this.DecimalPlaces) == this.Text)
				this.ValidateEditText();
		}
		/// <summary>
		/// Records where a left-button drag starts; OnMouseMove measures movement relative to this
		/// point.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			//Remember the starting point for tracking the
			//mouse when the left button is pressed.
			if(e.Button == MouseButtons.Left )
			{
				m_MouseY = e.Y;
			}

			//Call the base OnMouseDown method.
			base.OnMouseDown(e);
		}

		/// <summary>
		/// One pixel of upward movement adds 1/400 of the range, so a 400-pixel drag spans the
		/// whole range; for example, Minimum 0 and Maximum 100 gives 0.25 per pixel. The result is
		/// clamped to the limits, and the reference point moves each time so steps do not add up
		/// twice.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left )
			{
				int delta_Y = m_MouseY - e.Y;
				decimal val = this.Value + (decimal)delta_Y * ((this.Maximum - this.Minimum) / 400);
				if(val < this.Maximum && val > this.Minimum)
				{
					this.Value = val;
				}
				else if(val >= this.Maximum) 
				{
					this.Value = this.Maximum;
				}
				else 
				{
					this.Value = this.Minimum;
				}
				m_MouseY = e.Y;
			}
			base.OnMouseMove (e);
		}
		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
