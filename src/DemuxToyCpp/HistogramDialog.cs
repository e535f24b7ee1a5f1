/*
 * Shows an unmanaged histogram record as a Windows Forms bar chart. Each bin is plotted at its
 * centre on an X axis running from the record's minimum to its maximum, and the title and axis
 * label are read from its character buffers.
 */
#define TRACE
namespace DemuxToyCpp
{
	using Microsoft.VisualC;
	using Microsoft.Win32;
	using System;
	using System.ComponentModel;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Management;
	using System.Resources;
	using System.Security.Permissions;
	using System.Web;
	using System.Web.Security;
	using System.Web.Services;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using System.Xml.Serialization;

	public class HistogramDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataVisualization.Charting.Chart chartPCRAccuracy;
		private System.ComponentModel.Container components;

		unsafe public HistogramDialog(HistogramExportData* histogramData)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent(histogramData);
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Each point sits at its bin's centre. With binSize 5, 5/2 gives 2, plus 0.5 because 5 is
		/// odd, so bin k lies at minimum + 5k + 2.5. The first five points are always added; each
		/// later one is added only when binCount exceeds its index.
		/// </summary>
		unsafe private void InitializeComponent(HistogramExportData* histogramData)
		{
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = null;
			System.Windows.Forms.DataVisualization.Charting.Series demuxToySeries = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p0 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p1 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p2 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p3 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p4 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p5 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p6 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p7 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p8 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p9 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p10 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p11 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p12 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p13 = null;

			System.Windows.Forms.DataVisualization.Charting.DataPoint p14 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p15 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p16 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p17 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p18 = null;
			System.Windows.Forms.DataVisualization.Charting.DataPoint p19 = null;
			System.Windows.Forms.DataVisualization.Charting.Title title1 = null;
			System.ComponentModel.ComponentResourceManager resources = null; 
			String titleText = "";
			String axisText = "";
			float offset;

			int binsize = histogramData->binSize;
			offset = histogramData->binSize / 2;
			if(histogramData->binSize % 2 == 1)
			{
				offset = offset + 0.5f;
			}

			chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			demuxToySeries = new System.Windows.Forms.DataVisualization.Charting.Series();
			p0 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + offset , histogramData->bin1);  
			p1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize + offset, histogramData->bin2);  
			p2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 2 + offset, histogramData->bin3);  
			p3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 3 + offset, histogramData->bin4);  
			p4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 4 + offset, histogramData->bin5);  
			p5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 5 + offset, histogramData->bin6);  
			p6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 6 + offset, histogramData->bin7);  
			p7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 7 + offset, histogramData->bin8);  
			p8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 8 + offset, histogramData->bin9);  
			p9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 9 + offset, histogramData->bin10);
			p10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 10 + offset, histogramData->bin11);
			p11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 11 + offset, histogramData->bin12);
			p12 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 12 + offset, histogramData->bin13);
			p13 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 13 + offset, histogramData->bin14);
			p14 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 14 + offset, histogramData->bin15);
			p15 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 15 + offset, histogramData->bin16);
			p16 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 16 + offset, histogramData->bin17);
			p17 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 17 + offset, histogramData->bin18);
			p18 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 18 + offset, histogramData->bin19);
			p19 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(histogramData->minimum + binsize * 19 + offset, histogramData->bin20);
			
			title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(HistogramDialog));
			this.chartPCRAccuracy = new System.Windows.Forms.DataVisualization.Charting.Chart();
			((System.ComponentModel.ISupportInitialize)(this.chartPCRAccuracy)).BeginInit();
			this.SuspendLayout();
			this.chartPCRAccuracy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			chartArea1.AxisX.Interval = histogramData->binSize;
     		chartArea1.AxisX.IsStartedFromZero = false;
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			chartArea1.AxisX.Maximum = histogramData->maximum;
			chartArea1.AxisX.Minimum = histogramData->minimum;
		
			axisText = new String(histogramData->xAxisLabel);
	      	chartArea1.AxisX.Title = axisText;
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.Maximum = histogramData->maxValue;
			chartArea1.AxisY.Minimum = 0;
			chartArea1.Name = "ChartArea1";
			this.chartPCRAccuracy.ChartAreas.Add(chartArea1);
			this.chartPCRAccuracy.Location = new System.Drawing.Point(-1, 1);
			this.chartPCRAccuracy.Name = "chartPCRAccuracy";
			this.chartPCRAccuracy.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Berry;
			demuxToySeries.ChartArea = "ChartArea1";
			demuxToySeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			demuxToySeries.IsValueShownAsLabel = true;
			demuxToySeries.Name = "Series1";
			demuxToySeries.CustomProperties = "PixelPointWidth = " + 48 + ", DrawingStyle = Emboss";
			demuxToySeries.Points.Add(p0);
			demuxToySeries.Points.Add(p1);
			demuxToySeries.Points.Add(p2);
			demuxToySeries.Points.Add(p3);
			demuxToySeries.Points.Add(p4);
			if(histogramData->binCount > 5)
				demuxToySeries.Points.Add(p5);
			if(histogramData->binCount > 6)
			demuxToySeries.Points.Add(p6);
			if(histogramData->binCount > 7)
			demuxToySeries.Points.Add(p7);
			if(histogramData->binCount > 8)
			demuxToySeries.Points.Add(p8);
			if(histogramData->binCount > 9)
			demuxToySeries.Points.Add(p9);
			if(histogramData->binCount > 10)
			demuxToySeries.Points.Add(p10);
			if(histogramData->binCount > 11)
			demuxToySeries.Points.Add(p11);
			if(histogramData->binCount > 12)
			demuxToySeries.Points.Add(p12);
			if(histogramData->binCount > 13)
			demuxToySeries.Points.Add(p13);
			if(histogramData->binCount > 14)
			demuxToySeries.Points.Add(p14);
			if(histogramData->binCount > 15)
			demuxToySeries.Points.Add(p15);
			if(histogramData->binCount > 16)
			demuxToySeries.Points.Add(p16);
			if(histogramData->binCount > 17)
			demuxToySeries.Points.Add(p17);
			if(histogramData->binCount > 18)
			demuxToySeries.Points.Add(p18);
			if(histogramData->binCount > 19)
			demuxToySeries.Points.Add(p19);
			
			demuxToySeries.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.Yes;
			this.chartPCRAccuracy.Series.Add(demuxToySeries);
			this.chartPCRAccuracy.Size = new System.Drawing.Size(626, 442);
			this.chartPCRAccuracy.TabIndex = 1;
			this.chartPCRAccuracy.Text = "chart1";
			title1.Name = "Title1";
			titleText = new String(histogramData->title);
			title1.Text = titleText;
			this.chartPCRAccuracy.Titles.Add(title1);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 442);
			this.Controls.Add(this.chartPCRAccuracy);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "HistogramDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "DemuxToy Histogram";
			((System.ComponentModel.ISupportInitialize)(this.chartPCRAccuracy)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		protected  override void Dispose(Boolean disposing)
		{
			// Components are released only on explicit disposal, and the finally block still
			// disposes the base form if that throws.
			if ( disposing )
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( true );
				}
			} 
			else
			{
				base.Dispose( false );
			}
		}

	}
}
