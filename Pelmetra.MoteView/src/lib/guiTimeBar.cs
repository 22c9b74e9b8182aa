/*
 * A Windows Forms control that scrolls and plays back a one-hour window over a recorded time
 * range. MVTime events supply the first and last recorded times, which set the range shown on the
 * side labels. Dragging the slider, or each tick of a 250 ms timer during playback, moves the
 * window's end. The new window is written to MVTime.StartTime and EndTime, and the main form's
 * TimeBarUpdate is called. The play buttons set a per-tick step in seconds from
 * FormTimeInterval.m_step, and m_playback decides whether the timer is re-armed after each tick.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GarveZa.lib;  
using Pelmetra.MoteView.lib;      
using Pelmetra.MoteView.app;

namespace Pelmetra.MoteView.lib
{
	public class guiTimeBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Only the tick handler reads this flag, to re-arm the timer. The tick clears it when the
		/// window reaches either end of the range, so playback stops there.
		/// </summary>
		bool m_playback = false;
		//actual times
		DateTime m_firstTime;
		/// <summary>
		/// The current window pushed to MVTime, with m_endTime acting as the playback cursor. A
		/// zero DateTime here means not yet set.
		/// </summary>
		DateTime m_startTime;
		DateTime m_endTime;
		/// <summary>
		/// Recorded range bounds taken from the MVTime events. A zero value is replaced by
		/// DateTime.Now before use.
		/// </summary>
		DateTime m_lastTime;
		//time interval in seconds (forward or backward)
		int     m_step = 0;
		//fast forward or rewind multiple
		int     i_forward = 1;
		/// <summary>
		/// Both multiples stay within 1..64. Each direction button resets the other multiple to 1,
		/// and Play resets both.
		/// </summary>
		int     i_back    = 1;

		/// <summary>
		/// One dialog instance is reused for every right-click. Its static m_step is the base step
		/// that the play buttons read.
		/// </summary>
		public FormTimeInterval formTimeInterval = new FormTimeInterval();
		private System.Windows.Forms.Panel PanelTimeAll;
		private System.Windows.Forms.Panel PanelPlayCtrls;
		private System.Windows.Forms.Panel PanelTimeBar;
		private System.Windows.Forms.Panel PanelTimeScroll;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.Panel PanelTimeInfo;
		private System.Windows.Forms.Panel pnlTimeCurrent;
		private System.Windows.Forms.Label lblTimePopup;
		private System.Windows.Forms.Panel pnlTimeLast;
		private System.Windows.Forms.Label lblTimeLast;
		private System.Windows.Forms.Panel pnlTimeFirst;
		private System.Windows.Forms.Label lblTimeFirst;
		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.Button buttonPause;
		private System.Windows.Forms.Button buttonRW;
		private System.Windows.Forms.Button buttonFF;
		private System.Timers.Timer timerTimeBar;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public guiTimeBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Until these events fire, both bounds stay at their default value, so the range span
			// is zero.
			MVTime.UpdateFirstTime += new MVTime.TimeUpdateHandler(this.guiTimeBar_UpdateFirstTime);
			MVTime.UpdateLastTime += new MVTime.TimeUpdateHandler(this.guiTimeBar_UpdateLastTime);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(guiTimeBar));
			this.PanelTimeAll = new System.Windows.Forms.Panel();
			this.PanelTimeBar = new System.Windows.Forms.Panel();
			this.PanelTimeScroll = new System.Windows.Forms.Panel();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.PanelTimeInfo = new System.Windows.Forms.Panel();
			this.pnlTimeCurrent = new System.Windows.Forms.Panel();
			this.lblTimePopup = new System.Windows.Forms.Label();
			this.pnlTimeLast = new System.Windows.Forms.Panel();
			this.lblTimeLast = new System.Windows.Forms.Label();
			this.pnlTimeFirst = new System.Windows.Forms.Panel();
			this.lblTimeFirst = new System.Windows.Forms.Label();
			this.PanelPlayCtrls = new System.Windows.Forms.Panel();
			this.buttonFF = new System.Windows.Forms.Button();
			this.buttonRW = new System.Windows.Forms.Button();
			this.buttonPause = new System.Windows.Forms.Button();
			this.buttonPlay = new System.Windows.Forms.Button();
			this.timerTimeBar = new System.Timers.Timer();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.PanelTimeAll.SuspendLayout();
			this.PanelTimeBar.SuspendLayout();
			this.PanelTimeScroll.SuspendLayout();
			this.PanelTimeInfo.SuspendLayout();
			this.pnlTimeCurrent.SuspendLayout();
			this.pnlTimeLast.SuspendLayout();
			this.pnlTimeFirst.SuspendLayout();
			this.PanelPlayCtrls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerTimeBar)).BeginInit();
			this.SuspendLayout();
			// 
			// PanelTimeAll
			// 
			this.PanelTimeAll.Controls.Add(this.PanelTimeBar);
			this.PanelTimeAll.Controls.Add(this.PanelPlayCtrls);
			this.PanelTimeAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelTimeAll.Location = new System.Drawing.Point(0, 0);
			this.PanelTimeAll.Name = "PanelTimeAll";
			this.PanelTimeAll.Size = new System.Drawing.Size(480, 48);
			this.PanelTimeAll.TabIndex = 5;
			// 
			// PanelTimeBar
			// 
			this.PanelTimeBar.Controls.Add(this.PanelTimeScroll);
			this.PanelTimeBar.Controls.Add(this.PanelTimeInfo);
			this.PanelTimeBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelTimeBar.Location = new System.Drawing.Point(0, 0);
			this.PanelTimeBar.Name = "PanelTimeBar";
			this.PanelTimeBar.Size = new System.Drawing.Size(416, 48);
			this.PanelTimeBar.TabIndex = 2;
			// 
			// PanelTimeScroll
			// 
			this.PanelTimeScroll.Controls.Add(this.hScrollBar1);
			this.PanelTimeScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelTimeScroll.Location = new System.Drawing.Point(0, 0);
			this.PanelTimeScroll.Name = "PanelTimeScroll";
			this.PanelTimeScroll.Size = new System.Drawing.Size(416, 30);
			this.PanelTimeScroll.TabIndex = 8;
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 0);
			this.hScrollBar1.Maximum = 200;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(416, 30);
			this.hScrollBar1.TabIndex = 3;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// PanelTimeInfo
			// 
			this.PanelTimeInfo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.PanelTimeInfo.Controls.Add(this.pnlTimeCurrent);
			this.PanelTimeInfo.Controls.Add(this.pnlTimeLast);
			this.PanelTimeInfo.Controls.Add(this.pnlTimeFirst);
			this.PanelTimeInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PanelTimeInfo.Location = new System.Drawing.Point(0, 30);
			this.PanelTimeInfo.Name = "PanelTimeInfo";
			this.PanelTimeInfo.Size = new System.Drawing.Size(416, 18);
			this.PanelTimeInfo.TabIndex = 7;
			// 
			// pnlTimeCurrent
			// 
			this.pnlTimeCurrent.Controls.Add(this.lblTimePopup);
			this.pnlTimeCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTimeCurrent.Location = new System.Drawing.Point(128, 0);
			this.pnlTimeCurrent.Name = "pnlTimeCurrent";
			this.pnlTimeCurrent.Size = new System.Drawing.Size(160, 18);
			this.pnlTimeCurrent.TabIndex = 11;
			// 
			// lblTimePopup
			// 
			this.lblTimePopup.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTimePopup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTimePopup.Location = new System.Drawing.Point(0, 0);
			this.lblTimePopup.Name = "lblTimePopup";
			this.lblTimePopup.Size = new System.Drawing.Size(160, 18);
			this.lblTimePopup.TabIndex = 7;
			this.lblTimePopup.Text = "Current Time";
			this.lblTimePopup.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pnlTimeLast
			// 
			this.pnlTimeLast.Controls.Add(this.lblTimeLast);
			this.pnlTimeLast.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTimeLast.Location = new System.Drawing.Point(288, 0);
			this.pnlTimeLast.Name = "pnlTimeLast";
			this.pnlTimeLast.Size = new System.Drawing.Size(128, 18);
			this.pnlTimeLast.TabIndex = 10;
			// 
			// lblTimeLast
			// 
			this.lblTimeLast.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTimeLast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTimeLast.Location = new System.Drawing.Point(0, 0);
			this.lblTimeLast.Name = "lblTimeLast";
			this.lblTimeLast.Size = new System.Drawing.Size(128, 18);
			this.lblTimeLast.TabIndex = 9;
			this.lblTimeLast.Text = "Time Last";
			// 
			// pnlTimeFirst
			// 
			this.pnlTimeFirst.Controls.Add(this.lblTimeFirst);
			this.pnlTimeFirst.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTimeFirst.Location = new System.Drawing.Point(0, 0);
			this.pnlTimeFirst.Name = "pnlTimeFirst";
			this.pnlTimeFirst.Size = new System.Drawing.Size(128, 18);
			this.pnlTimeFirst.TabIndex = 9;
			// 
			// lblTimeFirst
			// 
			this.lblTimeFirst.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTimeFirst.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTimeFirst.Location = new System.Drawing.Point(0, 0);
			this.lblTimeFirst.Name = "lblTimeFirst";
			this.lblTimeFirst.Size = new System.Drawing.Size(128, 18);
			this.lblTimeFirst.TabIndex = 8;
			this.lblTimeFirst.Text = "Time First";
			// 
			// PanelPlayCtrls
			// 
			this.PanelPlayCtrls.BackColor = System.Drawing.SystemColors.Control;
			this.PanelPlayCtrls.Controls.Add(this.buttonFF);
			this.PanelPlayCtrls.Controls.Add(this.buttonRW);
			this.PanelPlayCtrls.Controls.Add(this.buttonPause);
			this.PanelPlayCtrls.Controls.Add(this.buttonPlay);
			this.PanelPlayCtrls.Dock = System.Windows.Forms.DockStyle.Right;
			this.PanelPlayCtrls.Location = new System.Drawing.Point(416, 0);
			this.PanelPlayCtrls.Name = "PanelPlayCtrls";
			this.PanelPlayCtrls.Size = new System.Drawing.Size(64, 48);
			this.PanelPlayCtrls.TabIndex = 1;
			// 
			// buttonFF
			// 
			this.buttonFF.Image = ((System.Drawing.Image)(resources.GetObject("buttonFF.Image")));
			this.buttonFF.Location = new System.Drawing.Point(48, 3);
			this.buttonFF.Name = "buttonFF";
			this.buttonFF.Size = new System.Drawing.Size(16, 16);
			this.buttonFF.TabIndex = 3;
			this.buttonFF.Click += new System.EventHandler(this.buttonFF_Click);
			this.buttonFF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// buttonRW
			// 
			this.buttonRW.Image = ((System.Drawing.Image)(resources.GetObject("buttonRW.Image")));
			this.buttonRW.Location = new System.Drawing.Point(0, 3);
			this.buttonRW.Name = "buttonRW";
			this.buttonRW.Size = new System.Drawing.Size(16, 16);
			this.buttonRW.TabIndex = 2;
			this.buttonRW.Click += new System.EventHandler(this.buttonRW_Click);
			this.buttonRW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// buttonPause
			// 
			this.buttonPause.Image = ((System.Drawing.Image)(resources.GetObject("buttonPause.Image")));
			this.buttonPause.Location = new System.Drawing.Point(32, 3);
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new System.Drawing.Size(16, 16);
			this.buttonPause.TabIndex = 1;
			this.toolTip1.SetToolTip(this.buttonPause, "Stop historical playback");
			this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
			// 
			// buttonPlay
			// 
			this.buttonPlay.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Image")));
			this.buttonPlay.Location = new System.Drawing.Point(16, 3);
			this.buttonPlay.Name = "buttonPlay";
			this.buttonPlay.Size = new System.Drawing.Size(16, 16);
			this.buttonPlay.TabIndex = 0;
			this.toolTip1.SetToolTip(this.buttonPlay, "Playback historical data/topology");
			this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
			this.buttonPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// timerTimeBar
			// 
			this.timerTimeBar.Interval = 250;
			this.timerTimeBar.SynchronizingObject = this;
			this.timerTimeBar.Elapsed += new System.Timers.ElapsedEventHandler(this.timerTimeBar_Elapsed);
			// 
			// guiTimeBar
			// 
			this.Controls.Add(this.PanelTimeAll);
			this.Name = "guiTimeBar";
			this.Size = new System.Drawing.Size(480, 48);
			this.PanelTimeAll.ResumeLayout(false);
			this.PanelTimeBar.ResumeLayout(false);
			this.PanelTimeScroll.ResumeLayout(false);
			this.PanelTimeInfo.ResumeLayout(false);
			this.pnlTimeCurrent.ResumeLayout(false);
			this.pnlTimeLast.ResumeLayout(false);
			this.pnlTimeFirst.ResumeLayout(false);
			this.PanelPlayCtrls.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timerTimeBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Changing Maximum rescales the slider, because both the scroll handler and the tick
		/// handler derive their scale from it.
		/// </summary>
		public int Maximum 
		{
			get 
			{
				return this.hScrollBar1.Maximum;
			}
			set
			{
				this.hScrollBar1.Maximum = value;
			}
		}		

		public int Minimum 
		{
			get 
			{
				return this.hScrollBar1.Minimum;
			}
			set
			{
				this.hScrollBar1.Minimum = value;
			}
		}


		/// <summary>
		/// Setting Value from code does not raise Scroll, so it moves the thumb without updating
		/// MVTime or the label.
		/// </summary>
		public int Value 
		{
			get 
			{
				return this.hScrollBar1.Value;
			}
			set
			{
				this.hScrollBar1.Value = value;
			}
		}		

		/// <summary>
		/// Only the first nonzero time sets m_startTime. Later calls move just the range bound and
		/// the label.
		/// </summary>
		private void guiTimeBar_UpdateFirstTime(DateTime time)
		{
			m_firstTime = time;
			// A zero DateTime means unset. m_startTime takes the raw value, so a zero time leaves
			// it unset.
			if (m_startTime.Equals(new DateTime(0)))
				m_startTime = time;
			if (m_firstTime.Equals(new DateTime(0)))
				m_firstTime = DateTime.Now;

			this.lblTimeFirst.Text	= m_firstTime.ToString();
		}

		/// <summary>
		/// m_endTime is seeded from the first nonzero last time, so playback starts from the end of
		/// the recording unless the slider is moved.
		/// </summary>
		private void guiTimeBar_UpdateLastTime(DateTime time)
		{
			m_lastTime = time;
			if (m_endTime.Equals(new DateTime(0)))
				m_endTime = time;
			if (m_lastTime.Equals(new DateTime(0)))
				m_lastTime = DateTime.Now;

			this.lblTimeLast.Text	= m_lastTime.ToString();
		}

		/// <summary>
		/// ThumbPosition, First and Last fall outside the cases, so they change nothing.
		/// </summary>
		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			switch (e.Type)
			{
				case ScrollEventType.SmallDecrement:

				case ScrollEventType.SmallIncrement:

				case ScrollEventType.LargeDecrement:

				case ScrollEventType.LargeIncrement:

				case ScrollEventType.ThumbTrack:

				case ScrollEventType.EndScroll:
					TimeSpan span = m_lastTime - m_firstTime; 
					DateTime time  = m_firstTime;
					// The divisor is the highest value a user can scroll to (Maximum - LargeChange
					// + 1 when SmallChange is 1), so that value maps to m_lastTime. With Maximum
					// 200 and the default LargeChange 10, NewValue 191 gives 1.0, and 95 gives
					// about 0.5.
					double dInc = ((double)e.NewValue)/(double)(this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange + hScrollBar1.SmallChange);
	
					//Transform scroll bar value> datetime 
					dInc = dInc * span.TotalSeconds; 
					// If a date falls out of range, the exception leaves MVTime holding the
					// previous window.
					try
					{
						m_endTime	=  time.AddSeconds(dInc);
						// When the cursor sits at the first bound, the window's start lies an hour
						// before the recording begins.
						m_startTime =  m_endTime.AddHours(-1);	//assign a 1 hour time interval
						MVTime.StartTime = m_startTime;
						MVTime.EndTime   = m_endTime;

						this.lblTimePopup.Text = m_endTime.ToString();
					}
						//if nothing at time position, do nothing
					catch{}
					break;
			}
			// The main window refreshes only when scrolling ends, not on each drag step.
			if (e.Type == ScrollEventType.EndScroll)
				Pelmetra.MoteView.app.theMainForm.Instance.TimeBarUpdate();
			return;
		}

		private void hScrollBar1_MouseHover(object sender, System.EventArgs e)
		{
			this.lblTimePopup.Text = m_endTime.ToString();
			this.lblTimePopup.Visible = true;
		}

		/// <summary>
		/// Example: with a base step of 60, the first click gives i_back 2, so each tick moves the
		/// cursor back 120 seconds.
		/// </summary>
		private void buttonRW_Click(object sender, System.EventArgs e)
		{
			this.timerTimeBar.Enabled = m_playback = true;	
			i_forward = 1;
			// Each click doubles the rewind multiple (2, 4, 8 ... 64) and resets the forward
			// multiple.
			i_back <<= 1;
			if (i_back > 64) i_back = 64;

			//speed up or slow down relative to multiple
			m_step    = -FormTimeInterval.m_step * i_back;
		}

		private void buttonFF_Click(object sender, System.EventArgs e)
		{
			this.timerTimeBar.Enabled = m_playback = true;
			i_back = 1;
			// With a base step of 60, the third click gives 8 x 60 = 480 seconds per tick.
			i_forward <<= 1;
			if (i_forward > 64) i_forward = 64;
			
			//speed up or slow down relative to multiple
			m_step    = FormTimeInterval.m_step * i_forward;
		}

		/// <summary>
		/// Plays at the base step. With a base step of 60, each 250 ms tick advances 60 seconds,
		/// which is 240 times real time.
		/// </summary>
		private void buttonPlay_Click(object sender, System.EventArgs e)
		{
			this.timerTimeBar.Enabled = m_playback = true;
			i_forward = i_back = 1;
			m_step    = FormTimeInterval.m_step;
		}

		/// <summary>
		/// The cursor and the window stay where they are, so Play resumes from the same point.
		/// </summary>
		private void buttonPause_Click(object sender, System.EventArgs e)
		{
			this.timerTimeBar.Enabled = m_playback = false;
		}

		private void timerTimeBar_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// SynchronizingObject runs this on the UI thread. Disabling the timer first stops
			// ticks from piling up while the main window refreshes.
			this.timerTimeBar.Enabled = false;
			// m_step is negative during rewind, so this moves the cursor backward.
			m_endTime = m_endTime.AddSeconds(m_step);
			// Playback stops at either end of the recording, because the timer is re-enabled from
			// m_playback.
			if (m_endTime > m_lastTime)
			{
				m_endTime = m_lastTime;
				m_playback = false;
			}
			if (m_endTime < m_firstTime)
			{
				m_endTime = m_firstTime;
				m_playback = false;
			}
			m_startTime = m_endTime.AddHours(-1);	//assign a 1 hour time interval
			MVTime.EndTime = m_endTime;
			MVTime.StartTime = m_startTime;
			
			//update slider bar
			double	dInc = 0.0;
			TimeSpan spanIn;
			TimeSpan spanTotal;
			
			spanIn	= m_endTime - m_firstTime;
			spanTotal = m_lastTime - m_firstTime;
			// Example: first 10:00, last 12:00, end 11:00 gives 0.5, so scrollInc is 0.5 x 191 =
			// 95.5 and the cast gives Value 95.
			dInc = spanIn.TotalSeconds / spanTotal.TotalSeconds;
			// This uses hScrollBar1_Scroll's scale (the highest value a user can scroll to), so a
			// position means the same time both ways; clamped, because setting Value outside
			// Minimum..Maximum throws.
			double scrollInc = dInc * (this.hScrollBar1.Maximum - this.hScrollBar1.LargeChange + hScrollBar1.SmallChange);

			if (hScrollBar1.Minimum + (int)scrollInc >= hScrollBar1.Maximum)
				hScrollBar1.Value = hScrollBar1.Maximum;
			else if (this.hScrollBar1.Minimum + (int)scrollInc <= hScrollBar1.Minimum)
				hScrollBar1.Value = hScrollBar1.Minimum;
			else
				hScrollBar1.Value = hScrollBar1.Minimum + (int)scrollInc;

			this.lblTimePopup.Text = m_endTime.ToString();

			// Playback refreshes the main window on every tick, whereas dragging the slider
			// refreshes it only when the scroll ends.
			Pelmetra.MoteView.app.theMainForm.Instance.TimeBarUpdate();
			// Re-armed from the flag, which the bound checks above may have cleared.
			this.timerTimeBar.Enabled = m_playback;
		}

		//History/Playback mode
		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{ 
				// Left clicks reach the Click handlers instead. The Pause button has no MouseDown
				// handler wired, so right-clicking it opens nothing.
				switch(e.Button)
				{
					// Right-clicking Play, FF or RW opens the interval dialog. On OK the step
					// becomes the forward base step, even during rewind, and the multiples are
					// left as they are.
					case System.Windows.Forms.MouseButtons.Right:
					//Time Interval
					formTimeInterval.Initialize();
					// If the dialog is cancelled, the current step and multiples are kept.
					if (formTimeInterval.ShowDialog() == DialogResult.OK)
					{
						m_step    = FormTimeInterval.m_step;
					}
					break;
				}
			}
			catch(Exception err)
			{ theErrorLog.Msg(err); }
		}
	}
}
