/*
 * Shows one channel's diagnostics in a popup window. A timer takes status snapshots from a
 * concurrent queue, sets one lamp per fault flag, packs the flags into a digital and an analog
 * 16-bit mask, converts the temperature reading and appends it to a rolling line graph. A second
 * timer only recomputes axes and redraws, so pausing or scrolling stops the redraw but not data
 * collection. A clear-fault request carries the masks from the last snapshot and the index set
 * through updateIndex, and is sent through clearFaultEvent. The pause, reset, reset-scale, scroll
 * and zoom handlers share the window state held in currentTick, Plotscale, ZoomedScale and
 * PauseGraph.
 */
using AD5758_CLASSES;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using ZedGraph;

namespace ad5758_8ch
{
	/// <summary>
	/// Both timers are WinForms timers, so updateLeds, updateData and the redraw all run on the UI
	/// thread and share their fields without locking; only the queue is touched from outside that
	/// thread.
	/// </summary>
	public class RadFormPopup : RadForm
	{
		/// <summary>
		/// The queue must be non-null. It is a ConcurrentQueue, so it can be filled from another
		/// thread, while both timers tick on the UI thread.
		/// </summary>
		public RadFormPopup(ConcurrentQueue<ad5758channel> queue)
		{
			// Must come first, because the timers, the graph control and every lamp used below are
			// created here.
			InitializeComponent();
			// The designer code sets no Interval on either timer, so both tick at the WinForms
			// default of 100 ms. No tick can arrive before the constructor returns, because ticks
			// are delivered through this same thread's message loop.
			timer1.Enabled = true;
			graphUpdate.Enabled = true;
			statusQueue = queue;
			// Builds the pane and curve that updateData later reaches as PaneList[0].CurveList[0].
			zedGraphConfig();
		}

		/// <summary>
		/// Raised only when a handler is attached. The array order is channel index, digital mask,
		/// analog mask.
		/// </summary>
		private void OnClearFaultClick(ushort formId, ushort digF, ushort anaF)
		{
			
			if (this.clearFaultEvent != null)
			{
				// A new three-element array is built for each request.
				this.clearFaultEvent(new ushort[]
				{
					formId,
					digF,
					anaF
				});
			}
		}

		/// <summary>
		/// The index set here is the one carried in every fault-clear request.
		/// </summary>
		public void updateIndex(int Index)
		{
			// ClearFaults casts this to ushort, so values outside 0..65535 wrap; for example, -1
			// is sent as 65535.
			this.formIndex = Index;
			this.radLblChIndex.Text = string.Format("AD5758 Channel {0}", this.formIndex);
		}

		/// <summary>
		/// Refreshes every lamp and both fault masks from one queued status, then converts its
		/// temperature reading. A red lamp means the flag is set.
		/// </summary>
		private void updateLeds()
		{
			// At most one status is taken per call. On an empty queue nothing changes: the lamps,
			// both masks and the temperature keep the last snapshot.
			if (this.statusQueue.TryDequeue(out this.ad5758Status))
			{
				// Both masks are rebuilt from zero for every dequeued status, so each mask
				// reflects this snapshot only and never accumulates older faults.
				this.statusDigital = 0;
				this.statusAnalog = 0;
				ushort num = 0;
				// Power-good has no flag in the status and is always shown green.
				this.ledBulbPG.Color = Color.LightGreen;
				// The digital mask is built most significant bit first: position num maps to bit
				// 32768 >> num. CAL_MEM is 0x8000 and SPI_CRC_ERR, at num 15, is 0x0001. The plain
				// "=" works only because the mask was just zeroed, so this flag must stay first.
				this.ledBulbClaMem.Color = (this.ad5758Status.Faults.CAL_MEM ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.CAL_MEM)
				{
					this.statusDigital = (ushort)(32768 >> num);
				}
				// num must advance after every flag, whether or not it is set, so each flag keeps
				// a fixed bit. For example, SLEW_BUSY plus SPI_CRC_ERR gives 0x4000 | 0x0001 =
				// 0x4001.
				num += 1;
				this.ledBulbSlwBusy.Color = (this.ad5758Status.Faults.SLEW_BUSY ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.SLEW_BUSY)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbResetOcc.Color = (this.ad5758Status.Faults.RESET_OCCURRED ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.RESET_OCCURRED)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbErr3Wi.Color = (this.ad5758Status.Faults.ERR_3WI ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.ERR_3WI)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbWdtErr.Color = (this.ad5758Status.Faults.WDT_EARLY_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.WDT_EARLY_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				// Position 5 (0x0400) is skipped, so that bit is always 0. BKGND_CRC_ERR lands on
				// 0x0200 and DAC_LATCH_MON on 0x0100.
				num += 1;
				num += 1;
				this.ledBulbBkGndCrc.Color = (this.ad5758Status.Faults.BKGND_CRC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.BKGND_CRC_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbDacLatch.Color = (this.ad5758Status.Faults.DAC_LATCH_MON ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.DAC_LATCH_MON)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				// Position 8 (0x0080) is skipped in the same way, and INVERSE_DAC_CHECK_ERR takes
				// 0x0040.
				num += 1;
				num += 1;
				this.ledBulbInverseDac.Color = (this.ad5758Status.Faults.INVERSE_DAC_CHECK_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.INVERSE_DAC_CHECK_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbCalMemCrc.Color = (this.ad5758Status.Faults.CAL_MEM_CRC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.CAL_MEM_CRC_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbInvalidSpi.Color = (this.ad5758Status.Faults.INVALID_SPI_ACCESS_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.INVALID_SPI_ACCESS_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbCgfLock.Color = (this.ad5758Status.Faults.CFG_LOCK_CHECK_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.CFG_LOCK_CHECK_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbSclkCount.Color = (this.ad5758Status.Faults.SCLK_COUNT_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.SCLK_COUNT_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbSlipBit.Color = (this.ad5758Status.Faults.SLIPBIT_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.SLIPBIT_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbSpiCrc.Color = (this.ad5758Status.Faults.SPI_CRC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.SPI_CRC_ERR)
				{
					this.statusDigital |= (ushort)(32768 >> num);
				}
				// The analog mask restarts at position 0 and steps by two up to IOUT_OC_ERR:
				// VIOUT_OV_ERR is 0x2000, DCDC_P_SC_ERR 0x0800, DCDC_P_PWR_ERR 0x0200 and
				// IOUT_OC_ERR 0x0080. After that it steps by one, down to REGOUT_ERR at 0x0001.
				num = 0;
				num += 1;
				num += 1;
				// Positions 0, 1, 3, 5 and 7 are skipped, so bits 0x8000, 0x4000, 0x1000, 0x0400
				// and 0x0100 of the analog mask are never set.
				this.ledBulbFaultProt.Color = (this.ad5758Status.Faults.VIOUT_OV_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.VIOUT_OV_ERR)
				{
					// Every analog flag uses |=, which is correct from the first flag onward
					// because statusAnalog was zeroed above.
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				num += 1;
				this.ledBulbDcDCPSc.Color = (this.ad5758Status.Faults.DCDC_P_SC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.DCDC_P_SC_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				num += 1;
				this.ledBulbDcDcPPwr.Color = (this.ad5758Status.Faults.DCDC_P_PWR_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.DCDC_P_PWR_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				num += 1;
				this.ledBulbIoutOc.Color = (this.ad5758Status.Faults.IOUT_OC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.IOUT_OC_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbVoutSc.Color = (this.ad5758Status.Faults.VOUT_SC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.VOUT_SC_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbDcDCDieTemp.Color = (this.ad5758Status.Faults.DCDC_DIE_TEMP_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.DCDC_DIE_TEMP_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
               }
				num += 1;
				this.ledBulbMainTimeTemp.Color = (this.ad5758Status.Faults.MAIN_DIE_TEMP_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.MAIN_DIE_TEMP_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbRefOut.Color = (this.ad5758Status.Faults.REFOUT_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.REFOUT_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbRefIn.Color = (this.ad5758Status.Faults.REFIN_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.REFIN_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbInAvcc.Color = (this.ad5758Status.Faults.INT_AVCC_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.INT_AVCC_ERR)
				{
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num += 1;
				this.ledBulbVldo.Color = (this.ad5758Status.Faults.REGOUT_ERR ? Color.Red : Color.LightGreen);
				if (this.ad5758Status.Faults.REGOUT_ERR)
				{
					// With every flag checked, VIOUT_OV_ERR plus REGOUT_ERR alone gives 0x2000 |
					// 0x0001 = 0x2001.
					this.statusAnalog |= (ushort)(32768 >> num);
				}
				num = 0;
                // This is the only place latestTemperature changes. It stays 0.0 until the first
                // status arrives, and timer1_Tick treats that value as "no sample yet".
                this.latestTemperature = this.calcTemp(this.ad5758Status.TempHexValue);
			}
		}

		/// <summary>
		/// Appends one point to the single curve and moves the visible X window. It only edits
		/// scale values; graphUpdate_Tick applies them later with AxisChange and Refresh.
		/// </summary>
		private void updateData(double x, double y)
		{
			// If the first curve is not a LineItem, nothing happens, and currentTick does not
			// advance either.
			LineItem lineItem = this.zedGraphControl1.MasterPane.PaneList[0].CurveList[0] as LineItem;
			if (lineItem != null)
			{
				lineItem.Line.Width = 1f;
				// The RollingPointPairList created in zedGraphConfig implements IPointListEdit, so
				// this cast succeeds for that curve.
				IPointListEdit pointListEdit = lineItem.Points as IPointListEdit;
                // x was read before this increment, so the point lands at the old time while the
                // axis end uses the new one.
                this.currentTick += 0.1; 
                pointListEdit.Add(x, y);
				// With no zoom the window width is timeValue * loopPeriod = 0.1 * 100 = 10.0.
				// After a zoom it is the zoomed width.
				this.Plotscale = ((this.ZoomedScale == 0.0) ? (this.timeValue * this.loopPeriod) : this.ZoomedScale);
				// Max sits one unit past the newest point. Rounding to one decimal hides the drift
				// from adding 0.1 repeatedly; for example, ten additions of 0.1 give
				// 0.9999999999999999 and not 1.0.
				this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Max = Math.Round(this.currentTick + 1.0, 1);
				// For the first 10 units Min is Plotscale - Tick*Plotscale, which is 0 while Tick
				// is 1, so the axis grows from 0. After that the window rolls: at currentTick 25.3
				// with no zoom, Max is 26.3 and Min is 15.3.
				this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Min = ((this.currentTick < 10.0) ? Math.Round(this.Plotscale - this.Tick * this.Plotscale, 1) : Math.Round(this.currentTick - this.Tick * this.Plotscale, 1));
				// Scroll range starts at 0 whatever the visible window is.
				this.zedGraphControl1.ScrollMinX = 0.0;
				// Keeps the scroll range from 0 to the newest point so all retained data can be
				// scrolled back to.
				this.zedGraphControl1.ScrollMaxX = this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Max;
			}
		}

		/// <summary>
		/// Linear map from the raw reading to the plotted Y value. updateLeds is its only caller.
		/// </summary>
		private double calcTemp(int value)
		{
			// Worked example: 2048 * 2.5 / 4096 = 1.25, and 1.25 * -153.5 + 307 = 115.125. An
			// input of 0 gives 307.0, and higher readings give lower temperatures.
			return value * 2.5 / 4096.0 * -153.5 + 307.0;
		}

		private void RadFormPopup_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling the close keeps this instance alive, with its queue, timers and graph, so
			// it can be shown again. The timers keep ticking while it is hidden.
			base.Hide();
			// Setting Cancel after Hide still stops the close, because the close is decided only
			// after this handler returns.
			e.Cancel = true;
		}

		/// <summary>
		/// Called from the constructor and from resetGraph_Click, and rebuilds the whole pane each
		/// time.
		/// </summary>
		private void zedGraphConfig()
		{
			MasterPane masterPane = this.zedGraphControl1.MasterPane;
			this.zedGraphControl1.IsSynchronizeXAxes = false;
			this.zedGraphControl1.IsSynchronizeYAxes = false;
			this.zedGraphControl1.IsShowHScrollBar = true;
			// Replaces the designer's ScrollGrace of 0.
			this.zedGraphControl1.ScrollGrace = 0.2;
			// Replacing the pane and its point list discards all plotted data; resetGraph_Click
			// relies on this.
			masterPane.PaneList.Clear();
			GraphPane graphPane = new GraphPane();
			masterPane.Add(graphPane);
			masterPane.InnerPaneGap = 1f;
			masterPane.Margin.Bottom = 20f;
			// Holds 300 * 30 = 9000 points, and once full the oldest are dropped. At 0.1 per point
			// that covers 900 units of time.
			RollingPointPairList rollingPointPairList = new RollingPointPairList(this._capacity * 30);
			graphPane.AddCurve("Temperature", rollingPointPairList, Color.Blue, SymbolType.None);
			graphPane.Legend.IsVisible = false;
			graphPane.Title.FontSpec.Size = 20f;
			graphPane.Title.Text = " Die Temperature ";
			graphPane.Title.IsVisible = true;
			graphPane.XAxis.MajorGrid.IsVisible = true;
			graphPane.XAxis.Title.FontSpec.Size = 15f;
			graphPane.XAxis.Title.IsVisible = true;
			graphPane.XAxis.Title.Text = "Time(Seconds)";
			graphPane.XAxis.Scale.BaseTic = 0.0;
			graphPane.YAxis.MajorGrid.IsVisible = false;
			graphPane.YAxis.MinorGrid.IsVisible = false;
			graphPane.YAxis.Title.IsVisible = true;
			graphPane.YAxis.Title.Text = "Temperature(C°)";
			graphPane.YAxis.Title.FontSpec.Size = 20f;
			graphPane.YAxis.Scale.FontSpec.Size = 15f;
			// The Graphics object is released by using. A single count of 1 with proportion 1 lays
			// out one pane that fills the control.
			using (Graphics graphics = CreateGraphics())
			{
				masterPane.SetLayout(graphics, true, new int[]
				{
					1
				}, new float[]
				{
					1f
				});
			}
			// Clears any stored zoom width so the rolling window starts at its default width.
			this.ZoomReset();
		}

		/// <summary>
		/// RestoreScale returns the pane to its unzoomed scale. Clearing ZoomedScale makes
		/// updateData fall back to timeValue * loopPeriod.
		/// </summary>
		private void ZoomReset()
		{
			this.zedGraphControl1.RestoreScale(this.zedGraphControl1.GraphPane);
			this.ZoomedScale = 0.0;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Runs before plotting, so a status dequeued on this tick is plotted on the same tick.
			this.updateLeds();
			// Plotting is skipped before the first sample and while the scroll bar is being
			// dragged. Readings skipped this way are dropped, and the time axis does not advance
			// for them. The lamps still update.
			if (this.latestTemperature != 0.0 && !this.zedGraphControl1.IsScrolling)
			{
				// On an empty queue latestTemperature keeps its old value, so the same reading is
				// plotted again and the time axis still advances by 0.1.
				this.updateData(this.currentTick, this.latestTemperature);
			}
		}

		private void graphUpdate_Tick(object sender, EventArgs e)
		{
			// This handler only redraws; timer1 keeps collecting data while the graph is paused.
			// The flag also blocks redraws if TimerEnable restarts this timer during a pause.
			if (!this.PauseGraph)
			{
				// Only X is set by hand in updateData; AxisChange recalculates the other scales
				// from the data before each repaint.
				this.zedGraphControl1.AxisChange();
				this.zedGraphControl1.Refresh();
			}
		}

		private void radPanel1_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a right click on the diagnostics panel opens the menu; other buttons are
			// ignored.
			if (e.Button == MouseButtons.Right)
			{
				// The menu is shown through BeginInvoke, and the DoEvents call below pumps
				// messages so the queued call runs. It opens 20 px right of and below the click
				// point, in form coordinates.
				BeginInvoke(new EventHandler(delegate (object g, EventArgs x)
				{
					this.radContextMenu1.Show(this, new Point(e.X + ((Control)sender).Left + 20, e.Y + ((Control)sender).Top + 20));
				}));
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Public so the owner can send a clear request without a click. With no status dequeued
		/// yet, both masks are 0.
		/// </summary>
		public void ClearFaults()
		{
            // The request carries the masks from the last dequeued status. The channel index is
            // cast to ushort.
            this.OnClearFaultClick((ushort)this.formIndex, this.statusDigital, this.statusAnalog);
		}

		/// <summary>
		/// The menu's Clear Faults item sends the clear request; dismissing the menu sends none.
		/// </summary>
		private void radMenuItem1_Click(object sender, EventArgs e)
		{
			this.ClearFaults();
		}

		/// <summary>
		/// The panel button and the menu item both route to ClearFaults, so they send identical
		/// requests.
		/// </summary>
		private void ch0_clrFaults_Click(object sender, EventArgs e)
		{
            this.ClearFaults();
		}

        private void resetGraph_Click(object sender, EventArgs e)
        {
            // Resetting to 0 brings the axis back to its growing phase, where Min is 0.
            this.currentTick = 0.0;
            this.zedGraphControl1.GraphPane.CurveList.Clear();
            // This also clears ZoomedScale through ZoomReset. PauseGraph and latestTemperature are
            // left as they are, so plotting resumes on the next tick with the last reading.
            this.zedGraphConfig();
        }

        private void pause_btn_Click(object sender, EventArgs e)
        {
            // Only the redraw stops; timer1 keeps dequeuing statuses and adding points while
            // paused.
            this.PauseGraph = !this.PauseGraph;
            if (this.PauseGraph)
            {
                this.pauseBulb.Color = Color.Red;
                this.pauseLabel.Text = "Paused";
                this.graphUpdate.Stop();
            }
            else
            {
                this.pauseBulb.Color = Color.LightGreen;
                this.pauseLabel.Text = "Active";
                this.graphUpdate.Start();
            }
        }

        private void resetScale_Click(object sender, EventArgs e)
        {
            // Resumes the redraw unconditionally, even when the graph was paused with pause_btn.
            this.PauseGraph = false;
            this.pauseBulb.Color = Color.LightGreen;
            this.pauseLabel.Text = "Active";
            this.graphUpdate.Start();
            // Snaps the window back to the newest data using the last width. ZoomReset then clears
            // the zoom, so the next update uses the default width.
            this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Max = Math.Round(this.currentTick + 1.0, 1);
            // With Tick at 1.0, currentTick at 40.0 and a last width of 5.0, the window becomes
            // 35.0..41.0.
            this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Min = Math.Round(this.currentTick - this.Tick * this.Plotscale, 1);
            this.ZoomReset();
        }

        private void zedGraphControl1_Scroll(object sender, ScrollEventArgs e)
        {
            this.pauseBulb.Color = Color.Red;
            this.pauseLabel.Text = "Scrolling";
            // ScrollEvent fires repeatedly during a drag, and each call stops the redraw again.
            this.graphUpdate.Stop();
            // Redraw resumes at once only if the graph is not paused and the scroll has ended.
            // Otherwise it stays stopped.
            if (!this.PauseGraph && !this.zedGraphControl1.IsScrolling)
            {
                this.pauseBulb.Color = Color.LightGreen;
                this.pauseLabel.Text = "Active";
                this.graphUpdate.Start();
            }
        }

        private void zedGraphControl1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // Remembers the visible width so the rolling window keeps it. A zoom to 20.0..25.0
            // gives 5.0, and later windows then span currentTick-5 to currentTick+1.
            this.ZoomedScale = this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Max - this.zedGraphControl1.MasterPane.PaneList[0].XAxis.Scale.Min;
        }

        /// <summary>
        /// Turns data collection and redraw on or off together. PauseGraph is left unchanged.
        /// </summary>
        public void TimerEnable(bool value)
        {
            // Disabling timer1 also stops dequeuing. Queued statuses are kept, and after
            // re-enabling they are drained one per tick, oldest first.
            this.timer1.Enabled = value;
            this.graphUpdate.Enabled = value;
            this.pauseLabel.Text = (value ? "Active" : "OFF");
            this.pauseBulb.Color = (value ? Color.LightGreen : Color.Red);
        }

        private void DbTimer_Tick(object sender, EventArgs e)
        {
            // Sets DbFlag on every fifth tick and restarts the count.
            this.DbTime++;
            // For example, ticks 1 to 4 only count up, and tick 5 sets DbFlag and resets DbTime to
            // 0.
            if (this.DbTime >= 5)
            {
                this.DbTime = 0;
                this.DbFlag = true;
            }
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns both timers, the context menu and the tooltips, so disposing it
                // also stops the timers. Because closing only hides the form, this runs only when
                // the owner disposes it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadFormPopup));
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLblErr3Wi = new Telerik.WinControls.UI.RadLabel();
            this.ch0_clrFaults = new Telerik.WinControls.UI.RadButton();
            this.ledBulbErr3Wi = new Bulb.LedBulb();
            this.radLblVLdo = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbVldo = new Bulb.LedBulb();
            this.radLblIntAvcc = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbInAvcc = new Bulb.LedBulb();
            this.radLblRefIn = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbRefIn = new Bulb.LedBulb();
            this.radLblRefOut = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbRefOut = new Bulb.LedBulb();
            this.radLblMainDieTemp = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbMainTimeTemp = new Bulb.LedBulb();
            this.radLblDCDCDieTemp = new Telerik.WinControls.UI.RadLabel();
            this.radLblResetOcc = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbDcDCDieTemp = new Bulb.LedBulb();
            this.radLblInvalidSpi = new Telerik.WinControls.UI.RadLabel();
            this.radLblVOutSC = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbResetOcc = new Bulb.LedBulb();
            this.ledBulbVoutSc = new Bulb.LedBulb();
            this.ledBulbInvalidSpi = new Bulb.LedBulb();
            this.SpiCrc = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbSpiCrc = new Bulb.LedBulb();
            this.radLblClipBit = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbSlipBit = new Bulb.LedBulb();
            this.radLblSclkCnt = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbSclkCount = new Bulb.LedBulb();
            this.radLblCfgLock = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbCgfLock = new Bulb.LedBulb();
            this.radLblIoutSC = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbIoutOc = new Bulb.LedBulb();
            this.radLblDcDCPwr = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbDcDcPPwr = new Bulb.LedBulb();
            this.radLblDcDcPSc = new Telerik.WinControls.UI.RadLabel();
            this.radLblCalMemCrc = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbDcDCPSc = new Bulb.LedBulb();
            this.ledBulbCalMemCrc = new Bulb.LedBulb();
            this.radLblFaultProt = new Telerik.WinControls.UI.RadLabel();
            this.radLblInverseDac = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbFaultProt = new Bulb.LedBulb();
            this.radLblWdtErr = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbInverseDac = new Bulb.LedBulb();
            this.ledBulbWdtErr = new Bulb.LedBulb();
            this.radLblSlewBusy = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbSlwBusy = new Bulb.LedBulb();
            this.radLblDacLatch = new Telerik.WinControls.UI.RadLabel();
            this.radLblCalMem = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbDacLatch = new Bulb.LedBulb();
            this.ledBulbClaMem = new Bulb.LedBulb();
            this.radLblBkgndCrc = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbBkGndCrc = new Bulb.LedBulb();
            this.radLblPG = new Telerik.WinControls.UI.RadLabel();
            this.ledBulbPG = new Bulb.LedBulb();
            this.pause_btn = new Telerik.WinControls.UI.RadButton();
            this.resetGraph = new Telerik.WinControls.UI.RadButton();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.radLblChIndex = new Telerik.WinControls.UI.RadLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.graphUpdate = new System.Windows.Forms.Timer(this.components);
            this.radContextMenu1 = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.pauseLabel = new Telerik.WinControls.UI.RadLabel();
            this.resetScale = new Telerik.WinControls.UI.RadButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.pauseBulb = new Bulb.LedBulb();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblErr3Wi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0_clrFaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblVLdo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblIntAvcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblRefIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblRefOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblMainDieTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDCDCDieTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblResetOcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblInvalidSpi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblVOutSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpiCrc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblClipBit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblSclkCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblCfgLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblIoutSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDcDCPwr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDcDcPSc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblCalMemCrc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblFaultProt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblInverseDac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblWdtErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblSlewBusy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDacLatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblCalMem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblBkgndCrc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblPG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pause_btn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.radPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLblChIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pauseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.radLabel1);
            this.radPanel1.Controls.Add(this.radLblErr3Wi);
            this.radPanel1.Controls.Add(this.ch0_clrFaults);
            this.radPanel1.Controls.Add(this.ledBulbErr3Wi);
            this.radPanel1.Controls.Add(this.radLblVLdo);
            this.radPanel1.Controls.Add(this.ledBulbVldo);
            this.radPanel1.Controls.Add(this.radLblIntAvcc);
            this.radPanel1.Controls.Add(this.ledBulbInAvcc);
            this.radPanel1.Controls.Add(this.radLblRefIn);
            this.radPanel1.Controls.Add(this.ledBulbRefIn);
            this.radPanel1.Controls.Add(this.radLblRefOut);
            this.radPanel1.Controls.Add(this.ledBulbRefOut);
            this.radPanel1.Controls.Add(this.radLblMainDieTemp);
            this.radPanel1.Controls.Add(this.ledBulbMainTimeTemp);
            this.radPanel1.Controls.Add(this.radLblDCDCDieTemp);
            this.radPanel1.Controls.Add(this.radLblResetOcc);
            this.radPanel1.Controls.Add(this.ledBulbDcDCDieTemp);
            this.radPanel1.Controls.Add(this.radLblInvalidSpi);
            this.radPanel1.Controls.Add(this.radLblVOutSC);
            this.radPanel1.Controls.Add(this.ledBulbResetOcc);
            this.radPanel1.Controls.Add(this.ledBulbVoutSc);
            this.radPanel1.Controls.Add(this.ledBulbInvalidSpi);
            this.radPanel1.Controls.Add(this.SpiCrc);
            this.radPanel1.Controls.Add(this.ledBulbSpiCrc);
            this.radPanel1.Controls.Add(this.radLblClipBit);
            this.radPanel1.Controls.Add(this.ledBulbSlipBit);
            this.radPanel1.Controls.Add(this.radLblSclkCnt);
            this.radPanel1.Controls.Add(this.ledBulbSclkCount);
            this.radPanel1.Controls.Add(this.radLblCfgLock);
            this.radPanel1.Controls.Add(this.ledBulbCgfLock);
            this.radPanel1.Controls.Add(this.radLblIoutSC);
            this.radPanel1.Controls.Add(this.ledBulbIoutOc);
            this.radPanel1.Controls.Add(this.radLblDcDCPwr);
            this.radPanel1.Controls.Add(this.ledBulbDcDcPPwr);
            this.radPanel1.Controls.Add(this.radLblDcDcPSc);
            this.radPanel1.Controls.Add(this.radLblCalMemCrc);
            this.radPanel1.Controls.Add(this.ledBulbDcDCPSc);
            this.radPanel1.Controls.Add(this.ledBulbCalMemCrc);
            this.radPanel1.Controls.Add(this.radLblFaultProt);
            this.radPanel1.Controls.Add(this.radLblInverseDac);
            this.radPanel1.Controls.Add(this.ledBulbFaultProt);
            this.radPanel1.Controls.Add(this.radLblWdtErr);
            this.radPanel1.Controls.Add(this.ledBulbInverseDac);
            this.radPanel1.Controls.Add(this.ledBulbWdtErr);
            this.radPanel1.Controls.Add(this.radLblSlewBusy);
            this.radPanel1.Controls.Add(this.ledBulbSlwBusy);
            this.radPanel1.Controls.Add(this.radLblDacLatch);
            this.radPanel1.Controls.Add(this.radLblCalMem);
            this.radPanel1.Controls.Add(this.ledBulbDacLatch);
            this.radPanel1.Controls.Add(this.ledBulbClaMem);
            this.radPanel1.Controls.Add(this.radLblBkgndCrc);
            this.radPanel1.Controls.Add(this.ledBulbBkGndCrc);
            this.radPanel1.Controls.Add(this.radLblPG);
            this.radPanel1.Controls.Add(this.ledBulbPG);
            this.radPanel1.Location = new System.Drawing.Point(12, 24);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(268, 426);
            this.radPanel1.TabIndex = 0;
            this.radPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radPanel1_MouseClick);
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel1.Location = new System.Drawing.Point(52, 4);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(167, 21);
            this.radLabel1.TabIndex = 40;
            this.radLabel1.Text = "CHANNEL DIAGNOSTICS";
            // 
            // radLblErr3Wi
            // 
            this.radLblErr3Wi.Location = new System.Drawing.Point(42, 141);
            this.radLblErr3Wi.Name = "radLblErr3Wi";
            this.radLblErr3Wi.Size = new System.Drawing.Size(48, 18);
            this.radLblErr3Wi.TabIndex = 47;
            this.radLblErr3Wi.Text = "ERR 3WI";
            // 
            // ch0_clrFaults
            // 
            this.ch0_clrFaults.Location = new System.Drawing.Point(106, 366);
            this.ch0_clrFaults.Name = "ch0_clrFaults";
            this.ch0_clrFaults.Size = new System.Drawing.Size(65, 18);
            this.ch0_clrFaults.TabIndex = 50;
            this.ch0_clrFaults.Text = "Clear Faults";
            this.toolTip1.SetToolTip(this.ch0_clrFaults, "Clears all faults if there are any. \r\n");
            this.ch0_clrFaults.Click += new System.EventHandler(this.ch0_clrFaults_Click);
            // 
            // ledBulbErr3Wi
            // 
            this.ledBulbErr3Wi.Location = new System.Drawing.Point(21, 141);
            this.ledBulbErr3Wi.Name = "ledBulbErr3Wi";
            this.ledBulbErr3Wi.On = true;
            this.ledBulbErr3Wi.Size = new System.Drawing.Size(15, 17);
            this.ledBulbErr3Wi.TabIndex = 46;
            this.ledBulbErr3Wi.Text = "ledPWRGD";
            // 
            // radLblVLdo
            // 
            this.radLblVLdo.Location = new System.Drawing.Point(164, 283);
            this.radLblVLdo.Name = "radLblVLdo";
            this.radLblVLdo.Size = new System.Drawing.Size(35, 18);
            this.radLblVLdo.TabIndex = 49;
            this.radLblVLdo.Text = "VLDO";
            // 
            // ledBulbVldo
            // 
            this.ledBulbVldo.Location = new System.Drawing.Point(143, 282);
            this.ledBulbVldo.Name = "ledBulbVldo";
            this.ledBulbVldo.On = true;
            this.ledBulbVldo.Size = new System.Drawing.Size(15, 17);
            this.ledBulbVldo.TabIndex = 48;
            this.ledBulbVldo.Text = "ledPWRGD";
            // 
            // radLblIntAvcc
            // 
            this.radLblIntAvcc.Location = new System.Drawing.Point(164, 257);
            this.radLblIntAvcc.Name = "radLblIntAvcc";
            this.radLblIntAvcc.Size = new System.Drawing.Size(55, 18);
            this.radLblIntAvcc.TabIndex = 45;
            this.radLblIntAvcc.Text = "INT AVCC";
            // 
            // ledBulbInAvcc
            // 
            this.ledBulbInAvcc.Location = new System.Drawing.Point(143, 258);
            this.ledBulbInAvcc.Name = "ledBulbInAvcc";
            this.ledBulbInAvcc.On = true;
            this.ledBulbInAvcc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbInAvcc.TabIndex = 42;
            this.ledBulbInAvcc.Text = "ledPWRGD";
            // 
            // radLblRefIn
            // 
            this.radLblRefIn.Location = new System.Drawing.Point(164, 234);
            this.radLblRefIn.Name = "radLblRefIn";
            this.radLblRefIn.Size = new System.Drawing.Size(39, 18);
            this.radLblRefIn.TabIndex = 46;
            this.radLblRefIn.Text = "REF IN";
            // 
            // ledBulbRefIn
            // 
            this.ledBulbRefIn.Location = new System.Drawing.Point(143, 234);
            this.ledBulbRefIn.Name = "ledBulbRefIn";
            this.ledBulbRefIn.On = true;
            this.ledBulbRefIn.Size = new System.Drawing.Size(15, 17);
            this.ledBulbRefIn.TabIndex = 43;
            this.ledBulbRefIn.Text = "ledPWRGD";
            // 
            // radLblRefOut
            // 
            this.radLblRefOut.Location = new System.Drawing.Point(163, 210);
            this.radLblRefOut.Name = "radLblRefOut";
            this.radLblRefOut.Size = new System.Drawing.Size(50, 18);
            this.radLblRefOut.TabIndex = 47;
            this.radLblRefOut.Text = "REF OUT";
            // 
            // ledBulbRefOut
            // 
            this.ledBulbRefOut.Location = new System.Drawing.Point(143, 211);
            this.ledBulbRefOut.Name = "ledBulbRefOut";
            this.ledBulbRefOut.On = true;
            this.ledBulbRefOut.Size = new System.Drawing.Size(15, 17);
            this.ledBulbRefOut.TabIndex = 44;
            this.ledBulbRefOut.Text = "ledPWRGD";
            // 
            // radLblMainDieTemp
            // 
            this.radLblMainDieTemp.Location = new System.Drawing.Point(164, 188);
            this.radLblMainDieTemp.Name = "radLblMainDieTemp";
            this.radLblMainDieTemp.Size = new System.Drawing.Size(86, 18);
            this.radLblMainDieTemp.TabIndex = 41;
            this.radLblMainDieTemp.Text = "MAIN DIE TEMP";
            // 
            // ledBulbMainTimeTemp
            // 
            this.ledBulbMainTimeTemp.Location = new System.Drawing.Point(143, 189);
            this.ledBulbMainTimeTemp.Name = "ledBulbMainTimeTemp";
            this.ledBulbMainTimeTemp.On = true;
            this.ledBulbMainTimeTemp.Size = new System.Drawing.Size(15, 17);
            this.ledBulbMainTimeTemp.TabIndex = 40;
            this.ledBulbMainTimeTemp.Text = "ledPWRGD";
            // 
            // radLblDCDCDieTemp
            // 
            this.radLblDCDCDieTemp.Location = new System.Drawing.Point(164, 165);
            this.radLblDCDCDieTemp.Name = "radLblDCDCDieTemp";
            this.radLblDCDCDieTemp.Size = new System.Drawing.Size(87, 18);
            this.radLblDCDCDieTemp.TabIndex = 34;
            this.radLblDCDCDieTemp.Text = "DCDC DIE TEMP";
            // 
            // radLblResetOcc
            // 
            this.radLblResetOcc.Location = new System.Drawing.Point(42, 116);
            this.radLblResetOcc.Name = "radLblResetOcc";
            this.radLblResetOcc.Size = new System.Drawing.Size(62, 18);
            this.radLblResetOcc.TabIndex = 35;
            this.radLblResetOcc.Text = "RESET OCC";
            // 
            // ledBulbDcDCDieTemp
            // 
            this.ledBulbDcDCDieTemp.Location = new System.Drawing.Point(143, 166);
            this.ledBulbDcDCDieTemp.Name = "ledBulbDcDCDieTemp";
            this.ledBulbDcDCDieTemp.On = true;
            this.ledBulbDcDCDieTemp.Size = new System.Drawing.Size(15, 17);
            this.ledBulbDcDCDieTemp.TabIndex = 29;
            this.ledBulbDcDCDieTemp.Text = "ledPWRGD";
            // 
            // radLblInvalidSpi
            // 
            this.radLblInvalidSpi.Location = new System.Drawing.Point(42, 282);
            this.radLblInvalidSpi.Name = "radLblInvalidSpi";
            this.radLblInvalidSpi.Size = new System.Drawing.Size(60, 18);
            this.radLblInvalidSpi.TabIndex = 25;
            this.radLblInvalidSpi.Text = "INALID SPI";
            // 
            // radLblVOutSC
            // 
            this.radLblVOutSC.Location = new System.Drawing.Point(164, 140);
            this.radLblVOutSC.Name = "radLblVOutSC";
            this.radLblVOutSC.Size = new System.Drawing.Size(52, 18);
            this.radLblVOutSC.TabIndex = 36;
            this.radLblVOutSC.Text = "VOUT SC";
            // 
            // ledBulbResetOcc
            // 
            this.ledBulbResetOcc.Location = new System.Drawing.Point(21, 116);
            this.ledBulbResetOcc.Name = "ledBulbResetOcc";
            this.ledBulbResetOcc.On = true;
            this.ledBulbResetOcc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbResetOcc.TabIndex = 28;
            this.ledBulbResetOcc.Text = "ledPWRGD";
            // 
            // ledBulbVoutSc
            // 
            this.ledBulbVoutSc.Location = new System.Drawing.Point(143, 141);
            this.ledBulbVoutSc.Name = "ledBulbVoutSc";
            this.ledBulbVoutSc.On = true;
            this.ledBulbVoutSc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbVoutSc.TabIndex = 30;
            this.ledBulbVoutSc.Text = "ledPWRGD";
            // 
            // ledBulbInvalidSpi
            // 
            this.ledBulbInvalidSpi.Location = new System.Drawing.Point(21, 283);
            this.ledBulbInvalidSpi.Name = "ledBulbInvalidSpi";
            this.ledBulbInvalidSpi.On = true;
            this.ledBulbInvalidSpi.Size = new System.Drawing.Size(15, 17);
            this.ledBulbInvalidSpi.TabIndex = 24;
            this.ledBulbInvalidSpi.Text = "ledPWRGD";
            // 
            // SpiCrc
            // 
            this.SpiCrc.Location = new System.Drawing.Point(164, 330);
            this.SpiCrc.Name = "SpiCrc";
            this.SpiCrc.Size = new System.Drawing.Size(68, 18);
            this.SpiCrc.TabIndex = 37;
            this.SpiCrc.Text = "SPI CRC ERR";
            // 
            // ledBulbSpiCrc
            // 
            this.ledBulbSpiCrc.Location = new System.Drawing.Point(143, 331);
            this.ledBulbSpiCrc.Name = "ledBulbSpiCrc";
            this.ledBulbSpiCrc.On = true;
            this.ledBulbSpiCrc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbSpiCrc.TabIndex = 31;
            this.ledBulbSpiCrc.Text = "ledPWRGD";
            // 
            // radLblClipBit
            // 
            this.radLblClipBit.Location = new System.Drawing.Point(164, 307);
            this.radLblClipBit.Name = "radLblClipBit";
            this.radLblClipBit.Size = new System.Drawing.Size(68, 18);
            this.radLblClipBit.TabIndex = 38;
            this.radLblClipBit.Text = "SLIP BIT ERR";
            // 
            // ledBulbSlipBit
            // 
            this.ledBulbSlipBit.Location = new System.Drawing.Point(143, 308);
            this.ledBulbSlipBit.Name = "ledBulbSlipBit";
            this.ledBulbSlipBit.On = true;
            this.ledBulbSlipBit.Size = new System.Drawing.Size(15, 17);
            this.ledBulbSlipBit.TabIndex = 32;
            this.ledBulbSlipBit.Text = "ledPWRGD";
            // 
            // radLblSclkCnt
            // 
            this.radLblSclkCnt.Location = new System.Drawing.Point(42, 330);
            this.radLblSclkCnt.Name = "radLblSclkCnt";
            this.radLblSclkCnt.Size = new System.Drawing.Size(72, 18);
            this.radLblSclkCnt.TabIndex = 39;
            this.radLblSclkCnt.Text = "SCLK COUNT";
            // 
            // ledBulbSclkCount
            // 
            this.ledBulbSclkCount.Location = new System.Drawing.Point(21, 331);
            this.ledBulbSclkCount.Name = "ledBulbSclkCount";
            this.ledBulbSclkCount.On = true;
            this.ledBulbSclkCount.Size = new System.Drawing.Size(15, 17);
            this.ledBulbSclkCount.TabIndex = 33;
            this.ledBulbSclkCount.Text = "ledPWRGD";
            // 
            // radLblCfgLock
            // 
            this.radLblCfgLock.Location = new System.Drawing.Point(42, 306);
            this.radLblCfgLock.Name = "radLblCfgLock";
            this.radLblCfgLock.Size = new System.Drawing.Size(57, 18);
            this.radLblCfgLock.TabIndex = 27;
            this.radLblCfgLock.Text = "CGF LOCK";
            // 
            // ledBulbCgfLock
            // 
            this.ledBulbCgfLock.Location = new System.Drawing.Point(21, 307);
            this.ledBulbCgfLock.Name = "ledBulbCgfLock";
            this.ledBulbCgfLock.On = true;
            this.ledBulbCgfLock.Size = new System.Drawing.Size(15, 17);
            this.ledBulbCgfLock.TabIndex = 26;
            this.ledBulbCgfLock.Text = "ledPWRGD";
            // 
            // radLblIoutSC
            // 
            this.radLblIoutSC.Location = new System.Drawing.Point(163, 116);
            this.radLblIoutSC.Name = "radLblIoutSC";
            this.radLblIoutSC.Size = new System.Drawing.Size(50, 18);

            this.radLblIoutSC.TabIndex = 21;
            this.radLblIoutSC.Text = "IOUT OC";
            // 
            // ledBulbIoutOc
            // 
            this.ledBulbIoutOc.Location = new System.Drawing.Point(143, 116);
            this.ledBulbIoutOc.Name = "ledBulbIoutOc";
            this.ledBulbIoutOc.On = true;
            this.ledBulbIoutOc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbIoutOc.TabIndex = 17;
            this.ledBulbIoutOc.Text = "ledPWRGD";
            // 
            // radLblDcDCPwr
            // 
            this.radLblDcDCPwr.Location = new System.Drawing.Point(160, 90);
            this.radLblDcDCPwr.Name = "radLblDcDCPwr";
            this.radLblDcDCPwr.Size = new System.Drawing.Size(72, 18);
            this.radLblDcDCPwr.TabIndex = 23;
            this.radLblDcDCPwr.Text = "DCDC P PWR";
            // 
            // ledBulbDcDcPPwr
            // 
            this.ledBulbDcDcPPwr.Location = new System.Drawing.Point(143, 91);
            this.ledBulbDcDcPPwr.Name = "ledBulbDcDcPPwr";
            this.ledBulbDcDcPPwr.On = true;
            this.ledBulbDcDcPPwr.Size = new System.Drawing.Size(15, 17);
            this.ledBulbDcDcPPwr.TabIndex = 19;
            this.ledBulbDcDcPPwr.Text = "ledPWRGD";
            // 
            // radLblDcDcPSc
            // 
            this.radLblDcDcPSc.Location = new System.Drawing.Point(164, 65);
            this.radLblDcDcPSc.Name = "radLblDcDcPSc";
            this.radLblDcDcPSc.Size = new System.Drawing.Size(62, 18);
            this.radLblDcDcPSc.TabIndex = 10;
            this.radLblDcDcPSc.Text = "DCDC P SC";
            // 
            // radLblCalMemCrc
            // 
            this.radLblCalMemCrc.Location = new System.Drawing.Point(42, 258);
            this.radLblCalMemCrc.Name = "radLblCalMemCrc";
            this.radLblCalMemCrc.Size = new System.Drawing.Size(79, 18);
            this.radLblCalMemCrc.TabIndex = 10;
            this.radLblCalMemCrc.Text = "CAL MEM CRC";
            // 
            // ledBulbDcDCPSc
            // 
            this.ledBulbDcDCPSc.Location = new System.Drawing.Point(143, 66);
            this.ledBulbDcDCPSc.Name = "ledBulbDcDCPSc";
            this.ledBulbDcDCPSc.On = true;
            this.ledBulbDcDCPSc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbDcDCPSc.TabIndex = 6;
            this.ledBulbDcDCPSc.Text = "ledPWRGD";
            // 
            // ledBulbCalMemCrc
            // 
            this.ledBulbCalMemCrc.Location = new System.Drawing.Point(21, 259);
            this.ledBulbCalMemCrc.Name = "ledBulbCalMemCrc";
            this.ledBulbCalMemCrc.On = true;
            this.ledBulbCalMemCrc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbCalMemCrc.TabIndex = 6;
            this.ledBulbCalMemCrc.Text = "ledPWRGD";
            // 
            // radLblFaultProt
            // 
            this.radLblFaultProt.Location = new System.Drawing.Point(164, 41);
            this.radLblFaultProt.Name = "radLblFaultProt";
            this.radLblFaultProt.Size = new System.Drawing.Size(57, 18);
            this.radLblFaultProt.TabIndex = 12;
            this.radLblFaultProt.Text = "VIOUT OV";
            // 
            // radLblInverseDac
            // 
            this.radLblInverseDac.Location = new System.Drawing.Point(42, 234);
            this.radLblInverseDac.Name = "radLblInverseDac";
            this.radLblInverseDac.Size = new System.Drawing.Size(74, 18);
            this.radLblInverseDac.TabIndex = 11;
            this.radLblInverseDac.Text = "INVERSE DAC";
            // 
            // ledBulbFaultProt
            // 
            this.ledBulbFaultProt.Location = new System.Drawing.Point(143, 42);
            this.ledBulbFaultProt.Name = "ledBulbFaultProt";
            this.ledBulbFaultProt.On = true;
            this.ledBulbFaultProt.Size = new System.Drawing.Size(15, 17);
            this.ledBulbFaultProt.TabIndex = 8;
            this.ledBulbFaultProt.Text = "ledPWRGD";
            // 
            // radLblWdtErr
            // 
            this.radLblWdtErr.Location = new System.Drawing.Point(42, 165);
            this.radLblWdtErr.Name = "radLblWdtErr";
            this.radLblWdtErr.Size = new System.Drawing.Size(53, 18);
            this.radLblWdtErr.TabIndex = 3;
            this.radLblWdtErr.Text = "WDT ERR";
            // 
            // ledBulbInverseDac
            // 
            this.ledBulbInverseDac.Location = new System.Drawing.Point(21, 235);
            this.ledBulbInverseDac.Name = "ledBulbInverseDac";
            this.ledBulbInverseDac.On = true;
            this.ledBulbInverseDac.Size = new System.Drawing.Size(15, 17);
            this.ledBulbInverseDac.TabIndex = 7;
            this.ledBulbInverseDac.Text = "ledPWRGD";
            // 
            // ledBulbWdtErr
            // 
            this.ledBulbWdtErr.Location = new System.Drawing.Point(21, 166);
            this.ledBulbWdtErr.Name = "ledBulbWdtErr";
            this.ledBulbWdtErr.On = true;
            this.ledBulbWdtErr.Size = new System.Drawing.Size(15, 17);
            this.ledBulbWdtErr.TabIndex = 2;
            this.ledBulbWdtErr.Text = "ledPWRGD";
            // 
            // radLblSlewBusy
            // 
            this.radLblSlewBusy.Location = new System.Drawing.Point(42, 91);
            this.radLblSlewBusy.Name = "radLblSlewBusy";
            this.radLblSlewBusy.Size = new System.Drawing.Size(65, 18);
            this.radLblSlewBusy.TabIndex = 3;
            this.radLblSlewBusy.Text = "SLEW/BUSY";
            // 
            // ledBulbSlwBusy
            // 
            this.ledBulbSlwBusy.Location = new System.Drawing.Point(21, 92);
            this.ledBulbSlwBusy.Name = "ledBulbSlwBusy";
            this.ledBulbSlwBusy.On = true;
            this.ledBulbSlwBusy.Size = new System.Drawing.Size(15, 17);
            this.ledBulbSlwBusy.TabIndex = 2;
            this.ledBulbSlwBusy.Text = "ledPWRGD";
            // 
            // radLblDacLatch
            // 
            this.radLblDacLatch.Location = new System.Drawing.Point(42, 210);
            this.radLblDacLatch.Name = "radLblDacLatch";
            this.radLblDacLatch.Size = new System.Drawing.Size(65, 18);
            this.radLblDacLatch.TabIndex = 13;
            this.radLblDacLatch.Text = "DAC LATCH";
            // 
            // radLblCalMem
            // 
            this.radLblCalMem.Location = new System.Drawing.Point(42, 65);
            this.radLblCalMem.Name = "radLblCalMem";
            this.radLblCalMem.Size = new System.Drawing.Size(55, 18);
            this.radLblCalMem.TabIndex = 3;
            this.radLblCalMem.Text = "CAL MEM";
            // 
            // ledBulbDacLatch
            // 
            this.ledBulbDacLatch.Location = new System.Drawing.Point(21, 211);
            this.ledBulbDacLatch.Name = "ledBulbDacLatch";
            this.ledBulbDacLatch.On = true;
            this.ledBulbDacLatch.Size = new System.Drawing.Size(15, 17);
            this.ledBulbDacLatch.TabIndex = 9;
            this.ledBulbDacLatch.Text = "ledPWRGD";
            // 
            // ledBulbClaMem
            // 
            this.ledBulbClaMem.Location = new System.Drawing.Point(21, 66);
            this.ledBulbClaMem.Name = "ledBulbClaMem";
            this.ledBulbClaMem.On = true;
            this.ledBulbClaMem.Size = new System.Drawing.Size(15, 17);
            this.ledBulbClaMem.TabIndex = 2;
            this.ledBulbClaMem.Text = "ledPWRGD";
            // 
            // radLblBkgndCrc
            // 
            this.radLblBkgndCrc.Location = new System.Drawing.Point(42, 188);
            this.radLblBkgndCrc.Name = "radLblBkgndCrc";
            this.radLblBkgndCrc.Size = new System.Drawing.Size(67, 18);
            this.radLblBkgndCrc.TabIndex = 5;
            this.radLblBkgndCrc.Text = "BKGND CRC";
            // 
            // ledBulbBkGndCrc
            // 
            this.ledBulbBkGndCrc.Location = new System.Drawing.Point(21, 189);
            this.ledBulbBkGndCrc.Name = "ledBulbBkGndCrc";
            this.ledBulbBkGndCrc.On = true;
            this.ledBulbBkGndCrc.Size = new System.Drawing.Size(15, 17);
            this.ledBulbBkGndCrc.TabIndex = 4;
            this.ledBulbBkGndCrc.Text = "ledPWRGD";
            // 
            // radLblPG
            // 
            this.radLblPG.Location = new System.Drawing.Point(42, 41);
            this.radLblPG.Name = "radLblPG";
            this.radLblPG.Size = new System.Drawing.Size(65, 18);
            this.radLblPG.TabIndex = 1;
            this.radLblPG.Text = "PowerGood";
            // 
            // ledBulbPG
            // 
            this.ledBulbPG.Location = new System.Drawing.Point(21, 42);
            this.ledBulbPG.Name = "ledBulbPG";
            this.ledBulbPG.On = true;
            this.ledBulbPG.Size = new System.Drawing.Size(15, 17);
            this.ledBulbPG.TabIndex = 0;
            this.ledBulbPG.Text = "ledPWRGD";
            // 
            // pause_btn
            // 
            this.pause_btn.Location = new System.Drawing.Point(77, 705);
            this.pause_btn.Name = "pause_btn";
            this.pause_btn.Size = new System.Drawing.Size(44, 18);
            this.pause_btn.TabIndex = 52;
            this.pause_btn.Text = "Pause";
            this.toolTip2.SetToolTip(this.pause_btn, "Pauses the graph. ");
            this.pause_btn.Click += new System.EventHandler(this.pause_btn_Click);
            // 
            // resetGraph
            // 
            this.resetGraph.Location = new System.Drawing.Point(203, 705);
            this.resetGraph.Name = "resetGraph";
            this.resetGraph.Size = new System.Drawing.Size(44, 18);
            this.resetGraph.TabIndex = 51;
            this.resetGraph.Text = "Reset";
            this.toolTip4.SetToolTip(this.resetGraph, "Deletes all existing data and resets the graph");
            this.resetGraph.Click += new System.EventHandler(this.resetGraph_Click);
            // 
            // radPanel2
            // 
            this.radPanel2.Controls.Add(this.zedGraphControl1);
            this.radPanel2.Location = new System.Drawing.Point(12, 456);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new System.Drawing.Size(268, 242);
            this.radPanel2.TabIndex = 1;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Margin = new System.Windows.Forms.Padding(4);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0;
            this.zedGraphControl1.ScrollMaxX = 0;
            this.zedGraphControl1.ScrollMaxY = 0;
            this.zedGraphControl1.ScrollMaxY2 = 0;
            this.zedGraphControl1.ScrollMinX = 0;
            this.zedGraphControl1.ScrollMinY = 0;
            this.zedGraphControl1.ScrollMinY2 = 0;
            this.zedGraphControl1.Size = new System.Drawing.Size(268, 242);
            this.zedGraphControl1.TabIndex = 112;
            this.zedGraphControl1.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedGraphControl1_ZoomEvent);
            this.zedGraphControl1.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.zedGraphControl1_Scroll);
            // 
            // radLblChIndex
            // 
            this.radLblChIndex.Location = new System.Drawing.Point(94, 0);
            this.radLblChIndex.Name = "radLblChIndex";
            this.radLblChIndex.Size = new System.Drawing.Size(50, 18);
            this.radLblChIndex.TabIndex = 2;
            this.radLblChIndex.Text = "Channel ";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // graphUpdate
            // 
            this.graphUpdate.Tick += new System.EventHandler(this.graphUpdate_Tick);
            // 
            // radContextMenu1
            // 
            this.radContextMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1});
            this.radMenuItem1.Click += new System.EventHandler(this.radMenuItem1_Click);
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem1.Text = "Clear Faults";
            // 
            // pauseLabel
            // 
            this.pauseLabel.Font = new System.Drawing.Font("Segoe UI", 7.25F);
            this.pauseLabel.Location = new System.Drawing.Point(24, 706);
            this.pauseLabel.Name = "pauseLabel";
            this.pauseLabel.Size = new System.Drawing.Size(23, 16);
            this.pauseLabel.TabIndex = 114;
            this.pauseLabel.Text = "OFF";
            // 
            // resetScale
            // 
            this.resetScale.Location = new System.Drawing.Point(124, 705);
            this.resetScale.Name = "resetScale";
            this.resetScale.Size = new System.Drawing.Size(76, 18);
            this.resetScale.TabIndex = 115;
            this.resetScale.Text = "Reset Scale";
            this.toolTip3.SetToolTip(this.resetScale, "Resets the Time Axis Scale and the Y axis also to fit the data being displayed. \r" +
        "\n");
            this.resetScale.Click += new System.EventHandler(this.resetScale_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Clear Faults";
            // 
            // toolTip2
            // 
            this.toolTip2.ToolTipTitle = "Pause";
            // 
            // toolTip3
            // 
            this.toolTip3.ToolTipTitle = "Reset Scale";
            // 
            // toolTip4
            // 
            this.toolTip4.ToolTipTitle = "Reset Graph";
            // 
            // pauseBulb
            // 
            this.pauseBulb.Color = System.Drawing.Color.Red;
            this.pauseBulb.Location = new System.Drawing.Point(12, 707);
            this.pauseBulb.Name = "pauseBulb";
            this.pauseBulb.On = true;
            this.pauseBulb.Size = new System.Drawing.Size(15, 13);
            this.pauseBulb.TabIndex = 113;
            this.pauseBulb.Text = "ledBulb1";
            // 
            // RadFormPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(292, 730);
            this.Controls.Add(this.resetScale);
            this.Controls.Add(this.pauseBulb);
            this.Controls.Add(this.resetGraph);
            this.Controls.Add(this.pause_btn);
            this.Controls.Add(this.radLblChIndex);
            this.Controls.Add(this.radPanel2);
            this.Controls.Add(this.radPanel1);
            this.Controls.Add(this.pauseLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(300, 760);
            this.MinimumSize = new System.Drawing.Size(300, 400);
            this.Name = "RadFormPopup";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(300, 760);
            this.Text = "Channel Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RadFormPopup_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblErr3Wi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0_clrFaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblVLdo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblIntAvcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblRefIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblRefOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblMainDieTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDCDCDieTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblResetOcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblInvalidSpi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblVOutSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpiCrc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblClipBit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblSclkCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblCfgLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblIoutSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDcDCPwr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDcDcPSc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblCalMemCrc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblFaultProt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblInverseDac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblWdtErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblSlewBusy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblDacLatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblCalMem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblBkgndCrc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblPG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pause_btn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.radPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLblChIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pauseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Starts true. DbTimer_Tick only ever sets it to true, and no code in this class lowers
        /// it.
        /// </summary>
        public bool DbFlag = true;

		private delegate void axisChangeZedGraphCallBack(ZedGraphControl zg);

		/// <summary>
		/// Handlers run synchronously on the calling thread, inside ClearFaults.
		/// </summary>
		public event Action<ushort[]> clearFaultEvent;

		/// <summary>
		/// A value of 0 means no zoom is active, and updateData then uses the default width.
		/// </summary>
		private double ZoomedScale;

		/// <summary>
		/// Advances by 0.1 for each plotted point, not for each timer tick. Only resetGraph_Click
		/// sets it back to 0.
		/// </summary>
		private double currentTick = 0.0;
		
		/// <summary>
		/// Toggled by pause_btn_Click and forced to false by resetScale_Click; graphUpdate_Tick
		/// reads it.
		/// </summary>
		private bool PauseGraph;

		/// <summary>
		/// This is only the start value; the first updateData call overwrites it.
		/// </summary>
		private double Plotscale = 0.5;

		private double latestTemperature;

		/// <summary>
		/// Multiplies the window width in updateData and resetScale_Click. At 1.0 the rolling Min
		/// is currentTick - Plotscale.
		/// </summary>
		private double Tick = 1.0;

		/// <summary>
		/// Combined with loopPeriod, this gives the default width when ZoomedScale is 0.
		/// </summary>
		private double timeValue = 0.1;

		/// <summary>
		/// This form only dequeues; whatever fills the queue is outside this class.
		/// </summary>
		private ConcurrentQueue<ad5758channel> statusQueue;

		private int formIndex;

		/// <summary>
		/// Multiplied by 30 in zedGraphConfig to size the rolling point list.
		/// </summary>
		private int _capacity = 300;

		public int DbTime = 0;

		/// <summary>
		/// loopPeriod times timeValue gives the default visible width of 10.0.
		/// </summary>
		private ushort loopPeriod = 100;

		/// <summary>
		/// Replaced by each successful TryDequeue in updateLeds.
		/// </summary>
		private ad5758channel ad5758Status = new ad5758channel();

		/// <summary>
		/// Bit 0x8000 is the first flag checked; sent as-is by ClearFaults.
		/// </summary>
		private ushort statusDigital;

		/// <summary>
		/// Built in updateLeds with the spaced layout shown there; sent as-is by ClearFaults.
		/// </summary>
		private ushort statusAnalog;

		#endregion

		/// <summary>
		/// Container passed to both timers, the context menu and the tooltips, which ties their
		/// lifetime to this form's Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Telerik.WinControls.UI.RadPanel radPanel1;
		private Telerik.WinControls.UI.RadPanel radPanel2;
		private Bulb.LedBulb ledBulbPG;
		private Telerik.WinControls.UI.RadLabel radLblIoutSC;
		private Bulb.LedBulb ledBulbIoutOc;
		private Telerik.WinControls.UI.RadLabel radLblDcDCPwr;
		private Bulb.LedBulb ledBulbDcDcPPwr;
		/// <summary>
		/// Holds the single temperature pane. Its ZoomEvent and ScrollEvent are wired to the
		/// handlers above.
		/// </summary>
		private ZedGraph.ZedGraphControl zedGraphControl1;
		/// <summary>
		/// Collection timer that dequeues a status and appends a point on each tick.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Redraw-only timer, stopped and started by pause, scroll and reset-scale.
		/// </summary>
		private System.Windows.Forms.Timer graphUpdate;
		private Telerik.WinControls.UI.RadLabel radLblDcDcPSc;
		private Telerik.WinControls.UI.RadLabel radLblCalMemCrc;
		private Bulb.LedBulb ledBulbDcDCPSc;
		private Bulb.LedBulb ledBulbCalMemCrc;
		private Telerik.WinControls.UI.RadLabel radLblFaultProt;
		private Telerik.WinControls.UI.RadLabel radLblInverseDac;
		private Bulb.LedBulb ledBulbFaultProt;
		private Telerik.WinControls.UI.RadLabel radLblWdtErr;
		private Bulb.LedBulb ledBulbInverseDac;
		private Bulb.LedBulb ledBulbWdtErr;
		private Telerik.WinControls.UI.RadLabel radLblSlewBusy;
		private Bulb.LedBulb ledBulbSlwBusy;
		private Telerik.WinControls.UI.RadLabel radLblDacLatch;
		private Telerik.WinControls.UI.RadLabel radLblCalMem;
		private Bulb.LedBulb ledBulbDacLatch;
		private Bulb.LedBulb ledBulbClaMem;
		private Telerik.WinControls.UI.RadLabel radLblBkgndCrc;
		private Bulb.LedBulb ledBulbBkGndCrc;
		private Telerik.WinControls.UI.RadLabel radLblPG;
		private Telerik.WinControls.UI.RadLabel radLblChIndex;
		private Telerik.WinControls.UI.RadButton pause_btn;
		private Telerik.WinControls.UI.RadButton resetGraph;
		/// <summary>
		/// Opened by a right click on radPanel1; it holds the single Clear Faults item.
		/// </summary>
		private Telerik.WinControls.UI.RadContextMenu radContextMenu1;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
		private Telerik.WinControls.UI.RadLabel radLblIntAvcc;
		private Bulb.LedBulb ledBulbInAvcc;
		private Telerik.WinControls.UI.RadLabel radLblRefIn;
		private Bulb.LedBulb ledBulbRefIn;
		private Telerik.WinControls.UI.RadLabel radLblRefOut;
		private Bulb.LedBulb ledBulbRefOut;
		private Telerik.WinControls.UI.RadLabel radLblMainDieTemp;
		private Bulb.LedBulb ledBulbMainTimeTemp;
		private Telerik.WinControls.UI.RadLabel radLblDCDCDieTemp;
		private Telerik.WinControls.UI.RadLabel radLblResetOcc;
		private Bulb.LedBulb ledBulbDcDCDieTemp;
		private Telerik.WinControls.UI.RadLabel radLblInvalidSpi;
		private Telerik.WinControls.UI.RadLabel radLblVOutSC;
		private Bulb.LedBulb ledBulbResetOcc;
		private Bulb.LedBulb ledBulbVoutSc;
		private Bulb.LedBulb ledBulbInvalidSpi;
		private Telerik.WinControls.UI.RadLabel radLabel1;
		private Telerik.WinControls.UI.RadLabel SpiCrc;
		private Bulb.LedBulb ledBulbSpiCrc;
		private Telerik.WinControls.UI.RadLabel radLblClipBit;
		private Bulb.LedBulb ledBulbSlipBit;
        private Telerik.WinControls.UI.RadLabel radLblSclkCnt;
        private Bulb.LedBulb ledBulbSclkCount;
        private Telerik.WinControls.UI.RadLabel radLblCfgLock;
        private Bulb.LedBulb ledBulbCgfLock;
        private Telerik.WinControls.UI.RadLabel radLblVLdo;
        private Bulb.LedBulb ledBulbVldo;
        private Telerik.WinControls.UI.RadLabel radLblErr3Wi;
        private Bulb.LedBulb ledBulbErr3Wi;
        private Telerik.WinControls.UI.RadButton ch0_clrFaults;
        private Telerik.WinControls.UI.RadButton resetScale;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTip4;
        private System.Windows.Forms.ToolTip toolTip3;
        /// <summary>
        /// Shows OFF, Active, Paused or Scrolling, set alongside pauseBulb in each handler.
        /// </summary>
        private Telerik.WinControls.UI.RadLabel pauseLabel;
        /// <summary>
        /// The designer starts it red with pauseLabel showing OFF, and enabling the timers in the
        /// constructor changes neither.
        /// </summary>
        private Bulb.LedBulb pauseBulb;
    }
}
