//=========================================
/// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono copy is an empty
/// shell (ChartArea.AxisX is null, ChartAreas.Add throws NotImplementedException). Only what
/// HistogramDialog uses: one chart area, column series drawn with their values, titles.
//=========================================
namespace System.Windows.Forms.DataVisualization.Charting
{
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	public enum ChartDashStyle { NotSet, Dash, Solid }
	public enum ChartColorPalette { None, Berry }
	public enum LabelOutsidePlotAreaStyle { Yes, No }

	public class Grid
	{
		public ChartDashStyle LineDashStyle = ChartDashStyle.Solid;
	}

	public class Axis
	{
		public double Interval;
		public bool IsStartedFromZero = true;
		public Grid MajorGrid = new Grid();
		/// <summary>
		/// Maximum and Minimum default to 0 here and are never worked out from the points, unlike
		/// the library, where they default to NaN and are then scaled to fit the data.
		/// </summary>
		public double Maximum;
		public double Minimum;
		public String Title = "";

		// the axis starts from zero when asked to and its minimum is above it
		internal double Start { get { return IsStartedFromZero ? Math.Min(0, Minimum) : Minimum; } }

		// the set interval, else about five steps
		internal double Step
		{
			get
			{
				if (Interval > 0) return Interval;
				double step = Math.Pow(10, Math.Floor(Math.Log10(Math.Max(Maximum - Start, 1) / 5)));
				return (Maximum - Start) / step > 10 ? step * 2 : step;
			}
		}
	}

	public class ChartArea
	{
		public Axis AxisX = new Axis();
		public Axis AxisY = new Axis();
		public String Name = "";
	}

	public class DataPoint
	{
		public double XValue;
		public double[] YValues;

		public DataPoint(double xValue, double yValue)
		{
			XValue = xValue;
			YValues = new double[] { yValue };
		}
	}

	public class SmartLabelStyle
	{
		public LabelOutsidePlotAreaStyle AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.No;
	}

	public class Series
	{
		public String ChartArea = "";
		public String CustomProperties = "";
		public Font Font = Control.DefaultFont;
		public bool IsValueShownAsLabel;
		public String Name = "";
		public Collection<DataPoint> Points = new Collection<DataPoint>();
		public SmartLabelStyle SmartLabelStyle = new SmartLabelStyle();

		// a "Name = value" of CustomProperties
		internal int CustomProperty(String name, int defaultValue)
		{
			foreach (String property in CustomProperties.Split(','))
			{
				String[] pair = property.Split('=');
				int value;
				if (pair.Length == 2 && pair[0].Trim() == name && Int32.TryParse(pair[1].Trim(), out value)) return value;
			}
			return defaultValue;
		}
	}

	public class Title
	{
		public String Name = "";
		public String Text = "";
	}

	public class Chart : Control, System.ComponentModel.ISupportInitialize
	{
		public Collection<ChartArea> ChartAreas = new Collection<ChartArea>();
		public Collection<Series> Series = new Collection<Series>();
		public Collection<Title> Titles = new Collection<Title>();
		public ChartColorPalette Palette;

		public Chart()
		{
			this.BackColor = Color.White;
			this.DoubleBuffered = true;
			this.ResizeRedraw = true;
		}

		public void BeginInit() { }
		public void EndInit() { Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			int top = 8;
			using (Font titleFont = new Font(this.Font.FontFamily, 11F, FontStyle.Bold))
			{
				foreach (Title title in Titles)
				{
					SizeF size = graphics.MeasureString(title.Text, titleFont);
					graphics.DrawString(title.Text, titleFont, Brushes.Black, (Width - size.Width) / 2, top);
					top += (int)size.Height + 4;
				}
			}
			if (ChartAreas.Count == 0) return;
			ChartArea area = ChartAreas[0];
			Rectangle plot = new Rectangle(60, top + 24, Math.Max(Width - 90, 1), Math.Max(Height - top - 94, 1));
			double xStart = area.AxisX.Start, xRange = Math.Max(area.AxisX.Maximum - xStart, 1e-9);
			double yStart = area.AxisY.Start, yRange = Math.Max(area.AxisY.Maximum - yStart, 1e-9);
			Func<double, float> xPixel = x => (float)(plot.Left + (x - xStart) * plot.Width / xRange);
			Func<double, float> yPixel = y => (float)(plot.Bottom - (y - yStart) * plot.Height / yRange);

			DrawAxis(graphics, area.AxisX, plot, xStart, x => new PointF(xPixel(x), plot.Bottom), true);
			DrawAxis(graphics, area.AxisY, plot, yStart, y => new PointF(plot.Left, yPixel(y)), false);
			graphics.DrawRectangle(Pens.Black, plot);

			// All series share one fill colour here, unlike the library, which gives each series
			// its own colour from the palette.
			Color color = Palette == ChartColorPalette.Berry ? Color.BlueViolet : Color.SteelBlue;
			foreach (Series series in Series)
			{
				float barWidth = series.CustomProperty("PixelPointWidth", 20);
				foreach (DataPoint point in series.Points)
				{
					float centre = xPixel(point.XValue), height = plot.Bottom - yPixel(point.YValues[0]);
					RectangleF bar = new RectangleF(centre - barWidth / 2, plot.Bottom - height, barWidth, height);
					using (SolidBrush brush = new SolidBrush(color)) graphics.FillRectangle(brush, bar);
					graphics.DrawRectangle(Pens.Black, bar.X, bar.Y, bar.Width, bar.Height);
					if (series.IsValueShownAsLabel)
					{
						String label = point.YValues[0].ToString();
						SizeF size = graphics.MeasureString(label, series.Font);
						PointF at = new PointF(centre - size.Width / 2, bar.Y - size.Height);
						if (series.SmartLabelStyle.AllowOutsidePlotArea == LabelOutsidePlotAreaStyle.No) at.Y = Math.Max(at.Y, plot.Top);
						graphics.DrawString(label, series.Font, Brushes.Black, at);
					}
				}
			}
		}

		// the ticks, dashed grid lines and labels of an axis, then its title
		private void DrawAxis(Graphics graphics, Axis axis, Rectangle plot, double start, Func<double, PointF> at, bool horizontal)
		{
			double step = axis.Step;
			using (Pen grid = new Pen(Color.Gray))
			{
				grid.DashStyle = axis.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
				for (int i = 0; start + i * step <= axis.Maximum + step * 1e-9; i++)
				{
					double value = start + i * step;
					PointF point = at(value);
					String label = value.ToString("0.###");
					SizeF size = graphics.MeasureString(label, this.Font);
					if (horizontal)
					{
						graphics.DrawLine(grid, point.X, plot.Top, point.X, plot.Bottom);
						graphics.DrawLine(Pens.Black, point.X, plot.Bottom, point.X, plot.Bottom + 4);
						graphics.DrawString(label, this.Font, Brushes.Black, point.X - size.Width / 2, plot.Bottom + 6);
					}
					else
					{
						graphics.DrawLine(grid, plot.Left, point.Y, plot.Right, point.Y);
						graphics.DrawLine(Pens.Black, plot.Left - 4, point.Y, plot.Left, point.Y);
						graphics.DrawString(label, this.Font, Brushes.Black, plot.Left - 6 - size.Width, point.Y - size.Height / 2);
					}
				}
			}
			// Only the X axis gets its title drawn, while the library draws the Y axis title too.
			if (horizontal && axis.Title.Length > 0)
			{
				SizeF size = graphics.MeasureString(axis.Title, this.Font);
				graphics.DrawString(axis.Title, this.Font, Brushes.Black, plot.Left + (plot.Width - size.Width) / 2, plot.Bottom + 26);
			}
		}
	}
}
