/*
 * Paints a panel shaped like a tabbed frame: a title tab at the top-left, a filled body below the
 * tab row, and an optional light-gray outline around both. All drawing happens in
 * OnPaintBackground, which measures the title again on each paint, so the setters only store
 * values and request a repaint.
 */
namespace JpkVat7
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Jpk;

	public class SearchPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SearchPanel
			// 
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Height in pixels of the title tab; the body rectangle starts this far below the top.
		/// </summary>
		private int h = 16;
		/// <summary>
		/// Tab width; OnPaintBackground replaces it on every paint, so the values Title assigns
		/// last only until then.
		/// </summary>
		private int w = 100;
		private Font f;
		private Color color = Color.FromArgb(214, 224, 250);
		private string title = "Wyszukiwanie";
		private bool drawBorder = true;

		public SearchPanel()
		{
			this.InitializeComponent();
			// Keeps the font object the panel has now; a later change to Font does not reach f
			// unless SearchFont is set.
			this.f = this.Font;
			this.DoubleBuffered = true;
		}

		public string Title
		{
			get { return this.title; }
			set
			{
				this.title = value;
				if (value == "Wyszukiwanie")
					this.w = 100;
				else
				{
					this.w = 410;
				}
				Invalidate();
			}
		}

		public Color FillColor
		{
			get { return this.color; }
			set
			{
				this.color = value;
				// Child labels get the same background so they blend with the painted area.
				foreach (Control c in this.Controls)
				{
					if (c is Label)
						c.BackColor = this.color;
				}
				Invalidate();
			}
		}

		public Font SearchFont
		{
			get { return f; }
			// No Invalidate here, so the new font shows only on the next repaint.
			set { f = value; }
		}

		public bool DrawBorder
		{
			get { return drawBorder; }
			set { drawBorder = value; }
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
  
			SizeF sl = pevent.Graphics.MeasureString(this.title, f);
			// The cast truncates: a title measured at 85.6 px gives w = 85 + 15 = 100.
			this.w = (int)sl.Width + 15;

			Rectangle r = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + h,
				this.ClientRectangle.Width,	this.ClientRectangle.Height - h);

			Rectangle rnazwa = new Rectangle(this.ClientRectangle.X,
				this.ClientRectangle.Y, w, h);

			using (Brush b = new SolidBrush(this.color))
			{
				pevent.Graphics.FillRectangle(b, r);
				pevent.Graphics.FillRectangle(b, rnazwa);
			}

			using (Brush b_nazwa = new SolidBrush(Color.Black))
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				pevent.Graphics.DrawString(this.title, this.f, b_nazwa, rnazwa,	sf);
				sf.Dispose();
			}

			//obwódka
			if (drawBorder)
			{
				using (Pen p = new Pen(Color.LightGray))
				{
					// The outline runs up the left edge, across the tab top, down the tab's right
					// side, along the body top, then down the right edge, and DrawPolygon closes
					// it along the bottom. The -1 offsets keep the right and bottom lines inside
					// the client area.
					PointF[] poly = new PointF[]
					{
					new PointF(this.ClientRectangle.X, this.ClientRectangle.Y + this.ClientRectangle.Height - 1),
					new PointF(this.ClientRectangle.X, this.ClientRectangle.Y),
					new PointF(this.ClientRectangle.X + w, this.ClientRectangle.Y),
					new PointF(this.ClientRectangle.X + w, this.ClientRectangle.Y + h),
					new PointF(this.ClientRectangle.X + this.ClientRectangle.Width - 1, this.ClientRectangle.Y + h),
					new PointF(this.ClientRectangle.X + this.ClientRectangle.Width - 1, this.ClientRectangle.Y + this.ClientRectangle.Height - 1)
					};

					pevent.Graphics.DrawPolygon(p, poly);
				}
			}
		}
	}

}
