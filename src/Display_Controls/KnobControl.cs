/*
 * A user-drawn knob control for an integer value. Every change, whether by mouse, wheel, keys or
 * code, goes through the Value setter, which clamps to Minimum..Maximum, repaints and raises
 * ValueChanged only when the value really changes. OnPaint maps Value to a pointer angle with
 * ValueToAngle. The mouse handlers map a point back to a value with PointToValue. Both use the
 * same StartAngle and SweepAngle, so the pointer lands where the user clicked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartStim.Display_Controls
{
	public delegate void ValueChangedEventHandler(object Sender);

	/// <summary>
	/// A round knob that sets an integer Value between Minimum and Maximum. The pointer sweeps 270°,
	/// from the lower left (Minimum) clockwise to the lower right (Maximum). It turns by mouse
	/// (press and drag), by the wheel and by keys.
	/// </summary>
	public class KnobControl : System.Windows.Forms.UserControl
	{
		#region Declerations.
		#region Variables
		// Angles in degrees, clockwise from 3 o'clock as GDI+ draws them.
		private const double StartAngle = 135;
		/// <summary>
		/// The 90° left over is the gap at the bottom of the dial, from 45° to 135°.
		/// </summary>
		private const double SweepAngle = 270;
		/// <summary>
		/// Number of intervals, so 11 large ticks 27° apart and 51 small ticks 5.4° apart are
		/// drawn.
		/// </summary>
		private const int LargeTicks = 10;
		private const int SmallTicks = 50;

		private int m_Value = 0;
		private int m_Minimum = 0;
		private int m_Maximum = 100;
		private int m_SmallChange = 1;
		private int m_LargeChange = 10;
		private bool m_ShowLargeScale = true;
		private bool m_ShowSmallScale = false;
		private Color m_Color1 = Color.DodgerBlue;

		private System.ComponentModel.Container components = null;

		public event ValueChangedEventHandler ValueChanged;
		#endregion
		#endregion

		#region Constructors
		public KnobControl()
		{
			// Double buffering with all painting in WM_PAINT keeps the knob from flickering while
			// it is dragged; ResizeRedraw repaints the whole disc when the size changes.
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Kept within Minimum…Maximum. A change repaints the knob and raises ValueChanged.
		/// </summary>
		public int Value
		{
			get { return m_Value; }
			set
			{
				if (value > m_Maximum) { value = m_Maximum; }
				if (value < m_Minimum) { value = m_Minimum; }
				// A value clamped to the one already held neither repaints nor raises
				// ValueChanged. Dragging past either end therefore raises no event.
				if (value == m_Value) { return; }
				m_Value = value;
				this.Invalidate();
				OnValueChanged();
			}
		}

		public int Minimum
		{
			get { return m_Minimum; }
			set
			{
				m_Minimum = value;
				// Goes through the Value property, so the clamp, repaint and ValueChanged apply to
				// the adjusted value.
				if (m_Value < m_Minimum) { Value = m_Minimum; }
				this.Invalidate();
			}
		}

		/// <summary>
		/// Setting Maximum below Value pulls Value down to it.
		/// </summary>
		public int Maximum
		{
			get { return m_Maximum; }
			set
			{
				m_Maximum = value;
				if (m_Value > m_Maximum) { Value = m_Maximum; }
				this.Invalidate();
			}
		}

		public int SmallChange
		{
			get { return m_SmallChange; }
			set { m_SmallChange = value; }
		}

		public int LargeChange
		{
			get { return m_LargeChange; }
			set { m_LargeChange = value; }
		}

		public bool ShowLargeScale
		{
			get { return m_ShowLargeScale; }
			set
			{
				m_ShowLargeScale = value;
				this.Invalidate();
			}
		}

		public bool ShowSmallScale
		{
			get { return m_ShowSmallScale; }
			set
			{
				m_ShowSmallScale = value;
				this.Invalidate();
			}
		}

		public Color Color1
		{
			get { return m_Color1; }
			set
			{
				m_Color1 = value;
				this.Invalidate();
			}
		}
		#endregion

		#region Methods
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null) { ValueChanged(this); }
		}

		/// <summary>
		/// The pointer's angle for a value: StartAngle at Minimum, StartAngle+SweepAngle at Maximum.
		/// </summary>
		private double ValueToAngle(int Value)
		{
			// Guards the division below when the range is empty; the pointer then rests at the
			// Minimum end.
			if (m_Maximum == m_Minimum) { return StartAngle; }
			// Example with 0..100 and Value 50: 135 + 270 * 50 / 100 = 270°, which points straight
			// up because GDI+ angles grow clockwise.
			return StartAngle + SweepAngle * (Value - m_Minimum) / (double)(m_Maximum - m_Minimum);
		}

		/// <summary>
		/// The value that points at (X, Y). In the 90° gap at the bottom the nearer end is taken.
		/// </summary>
		private int PointToValue(int X, int Y)
		{
			// Screen Y grows downward, so Atan2 gives a clockwise angle in -180..180 that matches
			// the angles GDI+ draws with.
			double Angle = Math.Atan2(Y - this.Height / 2.0, X - this.Width / 2.0) * 180 / Math.PI;
			// Measures clockwise from the Minimum end, in 0..360; adding 360 before the second
			// modulo turns negative remainders positive. Example: straight up is -90°, (-225 % 360
			// + 360) % 360 = 135, so 135 / 270 * 100 gives 50 on a 0..100 knob.
			double FromStart = ((Angle - StartAngle) % 360 + 360) % 360;
			if (FromStart > SweepAngle)
			{
				// The gap's middle is 270 + 45 = 315. Example: 300 is nearer the Maximum end and
				// snaps to 270, while 330 snaps to 0 (Minimum).
				FromStart = (FromStart < SweepAngle + (360 - SweepAngle) / 2) ? SweepAngle : 0;
			}
			return m_Minimum + (int)Math.Round(FromStart / SweepAngle * (m_Maximum - m_Minimum));
		}

		/// <summary>
		/// Angle is in degrees, clockwise from 3 o'clock, because Y grows downward.
		/// </summary>
		private static PointF PointAt(PointF Center, double Radius, double Angle)
		{
			double Radians = Angle * Math.PI / 180;
			return new PointF((float)(Center.X + Radius * Math.Cos(Radians)), (float)(Center.Y + Radius * Math.Sin(Radians)));
		}
		#endregion

		#region .Net Events
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Draws the scale ticks around the knob, the knob as a shaded disc in Color1 and the
		/// pointer at Value. Grey when disabled.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// Example for a 120 by 120 control: Outer 58, TickLength 10, Radius 45. The ticks sit
			// in the ring between the disc and the edge.
			float Size = Math.Min(this.Width, this.Height);
			PointF Center = new PointF(this.Width / 2f, this.Height / 2f);
			float Outer = Size / 2f - 2;
			float TickLength = Size / 12f;
			float Radius = Outer - TickLength - 3;
			// A control too small for a disc draws only its background.
			if (Radius < 2) { return; }

			Color KnobColor = this.Enabled ? m_Color1 : SystemColors.ControlDark;
			Color Dark = ControlPaint.Dark(KnobColor);

			// Scale.
			if (m_ShowSmallScale)
			{
				Pen SmallPen = new Pen(Dark, 1);
				for (int i = 0; i <= SmallTicks; i++)
				{
					// i / SmallTicks spreads the ticks from StartAngle to StartAngle + SweepAngle
					// inclusive, so both ends get a tick.
					double Angle = StartAngle + SweepAngle * i / SmallTicks;
					g.DrawLine(SmallPen, PointAt(Center, Outer - TickLength / 2, Angle), PointAt(Center, Outer, Angle));
				}
				SmallPen.Dispose();
			}
			if (m_ShowLargeScale)
			{
				Pen LargePen = new Pen(Dark, 2);
				for (int i = 0; i <= LargeTicks; i++)
				{
					double Angle = StartAngle + SweepAngle * i / LargeTicks;
					g.DrawLine(LargePen, PointAt(Center, Outer - TickLength, Angle), PointAt(Center, Outer, Angle));
				}
				LargePen.Dispose();
			}

			// Knob, lit from the upper left.
			RectangleF Knob = new RectangleF(Center.X - Radius, Center.Y - Radius, 2 * Radius, 2 * Radius);
			// At 45° the gradient runs from the light upper left to the dark lower right of the
			// disc.
			LinearGradientBrush KnobBrush = new LinearGradientBrush(Knob, ControlPaint.LightLight(KnobColor), Dark, 45f);
			g.FillEllipse(KnobBrush, Knob);
			KnobBrush.Dispose();
			Pen RimPen = new Pen(Dark, 2);
			g.DrawEllipse(RimPen, Knob);
			RimPen.Dispose();

			// Pointer.
			double ValueAngle = ValueToAngle(m_Value);
			// The pointer width grows with the knob but never drops below 2 pixels.
			Pen PointerPen = new Pen(Color.White, Math.Max(2f, Radius / 10f));
			PointerPen.StartCap = LineCap.Round;
			PointerPen.EndCap = LineCap.Round;
			// Drawn from 35% to 85% of the radius, so the pointer never reaches the centre or the
			// rim.
			g.DrawLine(PointerPen, PointAt(Center, Radius * 0.35, ValueAngle), PointAt(Center, Radius * 0.85, ValueAngle));
			PointerPen.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.Focus();
				// Focus is taken so the arrow and page keys reach the knob after a click.
				Value = PointToValue(e.X, e.Y);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Only a drag with the left button held moves the pointer; a plain hover is ignored.
			if (e.Button == MouseButtons.Left)
			{
				Value = PointToValue(e.X, e.Y);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Each wheel event moves one SmallChange up or down, whatever the size of Delta.
			Value += Math.Sign(e.Delta) * m_SmallChange;
			base.OnMouseWheel(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Without this, the form uses the arrow keys to move focus and OnKeyDown never sees
			// them.
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Steps can overshoot the range freely, since the Value setter clamps them.
			switch (e.KeyCode)
			{
				case Keys.Up:
				case Keys.Right:
					Value += m_SmallChange;
					break;
				case Keys.Down:
				case Keys.Left:
					Value -= m_SmallChange;
					break;
				case Keys.PageUp:
					Value += m_LargeChange;
					break;
				case Keys.PageDown:
					Value -= m_LargeChange;
					break;
				case Keys.Home:
					Value = m_Minimum;
					break;
				case Keys.End:
					Value = m_Maximum;
					break;
			}
			base.OnKeyDown(e);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
