using System;
using System.Drawing;
using System.Windows.Forms;
using Configurations;

namespace DrabeTo
{
	/// <summary>
	/// CounterGraph/count_c/GarriBex/MainGraphic.cs
	/// </summary>
	public partial class MainGraphic : UserControl
	{
		/// <summary>
		/// Metoda je volána při zmene velikosti Form
		/// </summary>
		/// <param name="e">argumenty</param>
		protected override void OnResize(EventArgs e)
		{
			if (mActualTypeGraphic == TypeOfChart.Clustering)
			{
				// 45 px stays free below the chart for the button row.
				this.chartMain.Bounds = new Rectangle(this.pnlCalendar.Right + 6,0,this.Width - this.pnlCalendar.Right - 6,this.Height-45);			
				this.pnlGraphic.Size = this.Size;					

				this.btnPrevInterval.Location = new Point(this.chartMain.Left + 4,this.chartMain.Bottom - this.btnPrevInterval.Height - 4);
				this.btnNextInterval.Location = new Point(this.Width - this.btnNextInterval.Width - 4,this.btnPrevInterval.Top);
			}
			else
			{
				this.chartMain.Bounds = new Rectangle(0,0,this.Width,this.Height-45);			
				this.pnlGraphic.Size = this.Size;				

				// 49 is the 45 px strip below the chart plus a 4 px margin, matching the row in
				// the clustering view.
				this.btnPrevInterval.Location = new Point(4,this.Height - this.btnPrevInterval.Height-49);
				this.btnNextInterval.Location = new Point(this.Width - this.btnNextInterval.Width - 4,this.btnPrevInterval.Top);
			}
			// Zoom buttons keep their own X, and only their row follows.
			this.btnZoomView1Day.Location = new Point(btnZoomView1Day.Left,this.btnPrevInterval.Top +10);
			this.btnZoomView7Days.Location = new Point(btnZoomView7Days.Left,btnZoomView1Day.Top);
			this.btnZoomView15Days.Location = new Point(btnZoomView15Days.Left,btnZoomView1Day.Top);
			this.btnZoomView30Days.Location = new Point(btnZoomView30Days.Left,btnZoomView1Day.Top);
			this.btnZoomView90Days.Location = new Point(btnZoomView90Days.Left,btnZoomView1Day.Top);
			this.btnZoomView365Days.Location = new Point(btnZoomView365Days.Left,btnZoomView1Day.Top);
			this.btnZoomViewLastData.Location = new Point(btnZoomViewLastData.Left,btnZoomView1Day.Top);
			// Centres a block twice the combo width between the 365-day and next buttons, and the
			// combo fills its left half. E.g. 365-day right 500, next left 800, width 100: 500 +
			// (300 - 200)/2 = 550.
			this.cmbDetailLevel.Location = new Point(this.btnZoomView365Days.Right + (this.btnNextInterval.Left - (this.btnZoomView365Days.Right) - (this.cmbDetailLevel.Width * 2))/2,btnZoomView1Day.Top);	
			
			base.OnResize(e);
		}

		/// <summary>
		/// Uvolní všechny prostředky využívané touto instancí
		/// </summary>
		/// <param name="disposing">pravda - uvolní všechny spravované i nespravované prostředky</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
