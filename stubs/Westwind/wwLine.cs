// Stand-in for the Westwind.Windows separator line control, which can't be had here: draws a
// horizontal line with its shadow below it.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Westwind.Windows
{
	public enum LineSlant
	{
		Horizontal
	}

	public enum DrawStyle
	{
		Inset
	}

	public class wwLine : Control
	{
		public Color LineColor { get; set; } = Color.DarkGray;
		public Color ShadowColor { get; set; } = SystemColors.ActiveBorder;
		public int LineWidth { get; set; } = 1;
		public LineSlant LineSlant { get; set; }
		public DrawStyle Style { get; set; }
		public SmoothingMode Quality { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = this.Quality;
			using (Pen Line = new Pen(this.LineColor, this.LineWidth))
			using (Pen Shadow = new Pen(this.ShadowColor, this.LineWidth))
			{
				e.Graphics.DrawLine(Line, 0, 0, this.Width, 0);
				e.Graphics.DrawLine(Shadow, 0, this.LineWidth, this.Width, this.LineWidth);
			}
		}
	}
}
