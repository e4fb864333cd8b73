using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SmartStim.Display_Controls
{
	/// <summary>
	/// This control paints a rounded panel with a vertical gradient.
	/// </summary>
	public class RoundedPanel : System.Windows.Forms.Panel
	{
		#region Global Members
		/// <summary>
		/// Clamped to half the height so the top and bottom arcs never overlap; for example Height
		/// 24 caps Radius at 12. The clamp uses the height at the time of setting.
		/// </summary>
		public int Radius
		{
			get{return m_radius;}
			set{
				if(value > this.Height / 2)
				{
					value = this.Height/2;
				}
				m_radius = value;
				Refresh();
			}
		}
		#endregion

		private int m_radius = 15;
		private System.ComponentModel.Container components = null;
		private Color m_PanelColor1 = Color.Black;
		private Color m_PanelColor2 = Color.White;
		[System.ComponentModel.Category("Layout"),
		System.ComponentModel.Description("Determines the color of the panel")]
		public Color PanelColor1
		{
			get { return m_PanelColor1; }
			set 
			{
				m_PanelColor1 = value;
				this.Refresh();
			}
		}
		[System.ComponentModel.Category("Layout"),
		System.ComponentModel.Description("Determines the color of the panel")]
		public Color PanelColor2
		{
			get { return m_PanelColor2; }
			set 
			{
				m_PanelColor2 = value;
				this.Refresh();
			}
		}
		public RoundedPanel()
		{	
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);

			InitializeComponent();
		}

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
		/// Draws the four corner arcs clockwise from the top-left, joined by straight edges. The
		/// right and bottom edges sit at Width-1 and Height-1 so the 1-pixel border stays inside
		/// the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			//call this to clear the graph and fill it with the current background color
			e.Graphics.Clear(this.BackColor);
			//this is the initial brush that colors in the rounded parts and 
			//set it to a nice linear gradient
			System.Drawing.Brush br = new LinearGradientBrush(new Point(0,0),new Point(0,this.Height - 1),m_PanelColor1,m_PanelColor2);
			//This is how we will make the rounded parts. Create a new graphics path
			GraphicsPath pth = new GraphicsPath();
			pth.AddArc(new Rectangle(0,0,2 * m_radius,2 * m_radius),180,90);
			pth.AddLine(m_radius,0,this.Width - m_radius,0);
			pth.AddArc(new Rectangle(Width - 2 * m_radius - 1,0,2 * m_radius,2 * m_radius),270,90);
			pth.AddLine(Width - 1,m_radius,Width - 1,Height - m_radius - 1);
			pth.AddArc(new Rectangle(Width - 2 * m_radius - 1,Height - 2 * m_radius -1, 2 * m_radius,2 * m_radius),0,90);
			pth.AddLine(Width - m_radius,Height - 1, m_radius,Height - 1);
			pth.AddArc(new Rectangle(0,Height - 2 * m_radius - 1,2 * m_radius,2 * m_radius),90,90);
			pth.AddLine(0,Height - m_radius - 1,0,m_radius);
			//fill the background
			e.Graphics.FillPath(br,pth);
			//draw a nice border around the control
			using (Pen BorderPen = new Pen(Color.Black,1)) e.Graphics.DrawPath(BorderPen,pth);
			br.Dispose();
			pth.Dispose();
		}
		/// <summary>
		/// I overrode this so that the control doesnt flicker when being repainted
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
		/// <summary>
		/// I made the control not allowed to go out of bounds.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// Re-applies the Radius cap when the control shrinks, without repainting here because
			// ResizeRedraw already triggers a paint.
			if(m_radius > this.Height / 2)
			{
				m_radius = this.Height/2;
			}
			base.OnResize (e);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}	
	}
}
