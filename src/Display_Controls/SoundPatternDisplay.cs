/*
 * Draws a sound pattern as a waveform over an optional grid, with a movable vertical position
 * indicator. The grid and waveform are drawn once into a second offscreen bitmap and redrawn only
 * when the pattern, grid or colours change or the control is resized. Each paint clears the first
 * bitmap, lets the base paint run into it, and copies the clipped part of the cached image into
 * it. It then draws the indicator line and copies the clipped region to the screen. Moving the
 * indicator invalidates only the narrow strips at its old and new positions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SmartStim.Signal_Generator;

namespace SmartStim.Display_Controls
{
	/// <summary>
	/// Summary description for SoundPatternDisplay.
	/// </summary>
	public partial class SoundPatternDisplay : System.Windows.Forms.Panel
	{
		public void Redraw()
		{
			DrawPatternAndGrid();
			this.Refresh();
		}
		

		private System.ComponentModel.Container components = null;
		private System.Drawing.Image OffScreenImage = null;
		private System.Drawing.Graphics gOffScreen = null;

		private System.Drawing.Image OffScreenImage2 = null;
		private System.Drawing.Graphics gOffScreen2 = null;
		private System.Drawing.Rectangle ControlRect;
		private System.Drawing.Color m_GridColor = Color.Cyan;
		private System.Drawing.Color m_IndicatorColor = Color.Aqua;
		private System.Drawing.Color m_PatternColor = Color.Aqua;
		private double m_Indicator = 0;
		private SoundPattern m_SoundPattern = null;
		private bool m_DrawColorGrid = true;
		private bool m_Draw_Indicator = true;
		/// <summary>
		/// The cache is rebuilt here, but the control is not repainted; the new pattern appears at
		/// the next paint or after Redraw.
		/// </summary>
		public SmartStim.Signal_Generator.SoundPattern DisplayedSoundPattern
		{
			get{return m_SoundPattern;}
			set{
				m_SoundPattern = value; 
				DrawPatternAndGrid();
				
			}
		}
		public bool DrawColorGrid
		{
			get{return m_DrawColorGrid;}
			set
			{
				m_DrawColorGrid = value;
				DrawPatternAndGrid();
				this.Refresh();
			}
		}
		/// <summary>
		/// The indicator is drawn in OnPaint rather than into the cache, so only a repaint is
		/// needed.
		/// </summary>
		public bool DrawIndicator
		{
			get{return m_Draw_Indicator;}
			set
			{
				m_Draw_Indicator = value;
				this.Refresh();
			}
		}
		public Color GridColor
		{
			get{return m_GridColor;}
			set{
				m_GridColor = value;
				DrawPatternAndGrid();
				this.Refresh();
			}
		}
		/// <summary>
		/// A percentage from 0 to 100 of the usable width. The strip at the old position is
		/// invalidated before the value changes and the strip at the new one after, so both the old
		/// line is erased and the new one drawn.
		/// </summary>
		public double Indicator
		{
			get{return m_Indicator;}
			set
			{
				if(value > 100 || value < 0 ) 
				{
					throw new ArgumentOutOfRangeException("Indicator",this,"argument out of range");
					
				}
				if(m_Indicator == value) return;
				this.Invalidate(new Rectangle(GetIndicatorX() - 1,2,3,this.Height - 4));
				m_Indicator = value;
				this.Invalidate(new Rectangle(GetIndicatorX() - 1,2,3,this.Height - 4));
			}
		}
		public Color IndicatorColor
		{
			get{return m_IndicatorColor;}
			set{
				m_IndicatorColor = value;
				this.Refresh();
			}
		}
		public Color PatternColor
		{
			get{return m_PatternColor;}
			set{
				m_PatternColor = value;
				DrawPatternAndGrid();
				this.Refresh();
			}
		}

		public SoundPatternDisplay()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);

			// The pattern must exist before InitializeComponent, because setting the size there
			// triggers OnResize, which draws the pattern.
			m_SoundPattern = new SoundPattern(360,0,44100,.1);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_SoundPattern.SetAsSine();
		}
		private void DrawPatternAndGrid()
		{
			// Vertical lines split the width into 20 parts and horizontal lines split the height
			// into 10, inset 2 pixels from the edges; at 176x80 the vertical lines fall every 8.8
			// pixels, the first at 9.
			gOffScreen2.Clear(this.BackColor);
			if(m_DrawColorGrid)
			{
				int b_Spacing = 20;
				int g_Spacing = 10;
				double b_Space = (double)(this.Width) / b_Spacing;
				double g_Space = (double)(this.Height) / g_Spacing;
				Pen gridPen = new Pen(m_GridColor);
				for(int i = 1;i < b_Spacing; i++)
				{
					gOffScreen2.DrawLine(gridPen,(int)Math.Round(i * b_Space),2,(int)Math.Round(i * b_Space),this.Height - 3);
				}
				for(int i = 1;i < g_Spacing;i++)
				{
					gOffScreen2.DrawLine(gridPen,2,(int)Math.Round(i * g_Space),this.Width - 3,(int)Math.Round(i * g_Space));
				}
				gridPen.Dispose();
			}
			gOffScreen2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Pattern index step per pixel column. Each value v maps to y = 3 + ((Height - 9) / 2)
			// * (1 - v); the halving is integer division, so at Height 80 a v of 1 gives 3, 0
			// gives 38 and -1 gives 73.
			double sample = (double)m_SoundPattern.PatternLength / (double)(this.Width - 5);
			Pen PatternPen = new Pen(m_PatternColor,2);
			int p = 3 + (int)Math.Round((this.Height - 9) / 2 * (1 - (m_SoundPattern[0])));   //inital value
			System.Drawing.Drawing2D.GraphicsPath Path = new System.Drawing.Drawing2D.GraphicsPath();
			Point[] points = new Point[this.Width - 5];
			for(ushort i = 1;i < this.Width - 5; i++)
			{
				// The index is truncated to ushort, and each column draws a segment from the
				// previous point to this one.
				int q = 3 + (int)Math.Round((this.Height - 9) / 2 * (1 - (m_SoundPattern[(ushort)(i * sample)])));
				gOffScreen2.DrawLine(PatternPen,i,p,i + 1,q);
				p = q;
			}
			PatternPen.Dispose();
			Path.Dispose();
		}
		/// <summary>
		/// Recreates both offscreen images at the control's size (at least 1x1) and redraws the
		/// cached pattern into the second one. The first resize comes from InitializeComponent,
		/// before any image exists.
		/// </summary>
		private void SetDimensions()
		{
			int Width = Math.Max(this.Width, 1);
			int Height = Math.Max(this.Height, 1);

			DisposeOffScreenImages();

			OffScreenImage = new Bitmap(Width, Height);
			gOffScreen = Graphics.FromImage(OffScreenImage);
			OffScreenImage2 = new Bitmap(Width, Height);
			gOffScreen2 = Graphics.FromImage(OffScreenImage2);
			ControlRect = new Rectangle(0, 0, Width, Height);

			DrawPatternAndGrid();
		}
		/// <summary>
		/// Each Graphics is released before the bitmap it draws on.
		/// </summary>
		private void DisposeOffScreenImages()
		{
			if (gOffScreen != null) { gOffScreen.Dispose(); }
			if (OffScreenImage != null) { OffScreenImage.Dispose(); }
			if (gOffScreen2 != null) { gOffScreen2.Dispose(); }
			if (OffScreenImage2 != null) { OffScreenImage2.Dispose(); }
		}
		/// <summary>
		/// Maps 0..100 to x from 1 to Width - 6; at Width 176 and 50, 169 * 0.5 = 84.5 rounds to
		/// even as 84, giving x = 85.
		/// </summary>
		private int GetIndicatorX()
		{
			return (int)Math.Round((this.Width - 7) * (m_Indicator / 100)) + 1;
		}

		
		#region .Net Events
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				DisposeOffScreenImages();
			}
			base.Dispose( disposing );
		}
		protected override void OnResize(EventArgs e)
		{
			// The buffers are rebuilt at the new size before the repaint that reads them.
			SetDimensions();
			this.Refresh();
			base.OnResize (e);
		}
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
		}	
		protected override void OnPaint(PaintEventArgs e)
		{
			// An empty clip region has nothing to copy, so painting stops here.
			if(e.ClipRectangle.Width == 0 || e.ClipRectangle.Height == 0)
			{
				return;
			}
			gOffScreen.Clear(this.BackColor);
			// Paint handlers receive the offscreen graphics, so they draw into the composition
			// buffer rather than onto the screen.
			PaintEventArgs pea = new PaintEventArgs(gOffScreen,e.ClipRectangle);
			base.OnPaint (pea);

			// Copies only the clipped region, to the same position, from the cached grid and
			// waveform.
			gOffScreen.DrawImage(OffScreenImage2,e.ClipRectangle.X,e.ClipRectangle.Y,e.ClipRectangle,GraphicsUnit.Pixel);
			if(m_Draw_Indicator)
			{
				gOffScreen.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				Pen indicatorPen = new Pen(m_IndicatorColor,2);
				int x = GetIndicatorX();
				gOffScreen.DrawLine(indicatorPen,x,3,x,this.Height - 4);
				indicatorPen.Dispose();
			}
			e.Graphics.DrawImage(OffScreenImage,e.ClipRectangle.X, e.ClipRectangle.Y,e.ClipRectangle,GraphicsUnit.Pixel);
		}
		
		private void InitializeComponent()
		{
			// 
			// SoundPatternDisplay
			// 
			this.Name = "SoundPatternDisplay";
			this.Size = new System.Drawing.Size(176, 80);
		}
		#endregion
	}
}
