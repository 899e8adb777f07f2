using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AD5758_CLASSES;
using ad5758_8ch;
using HexNumUpDown;
using Telerik.WinControls.UI;
using Xunit;

/// <summary>One board stand-in and one main window for every test here: Mono's Windows Forms does not
/// take a window per test (each on its own UI thread) in one process.</summary>
public sealed class Session : IDisposable
{
    public readonly BoardProcess Board = new BoardProcess();
    public readonly Gui Gui = new Gui();

    public void Dispose()
    {
        // The window goes first: its Dispose clicks Disconnect while the board still runs, so the
        // board's loops stop and the port is released before the board is told to quit.
        Gui.Dispose();
        Board.Dispose();
    }
}

/// <summary>Program 1's jobs, run on RadForm1 as Main builds it, against the board stand-in; each test
/// starts disconnected, with every channel off.</summary>
[CollectionDefinition("gui")]
public class GuiCollection : ICollectionFixture<Session>
{
}

[Collection("gui")]
public class JobTests
{
    readonly BoardProcess board;
    readonly Gui gui;

    public JobTests(Session session)
    {
        board = session.Board;
        gui = session.Gui;
        // xUnit builds a new JobTests for every test while the window stays open, so a connection
        // left by the previous test is dropped here through the menu.
        if (gui.Text("radLabelElement1") == "Connected")
            gui.Do(() => C<RadMenuItem>("radMenuItem2").ToolStripItem.PerformClick());
        // Emptying the list lets Shown assert a single message box for the current test alone.
        lock (gui.Messages) gui.Messages.Clear();
    }

    T C<T>(string name) where T : class
    {
        // Reads the private field off the UI thread; that is only a reference fetch, and any use
        // of the control still goes through gui.Do.
        return gui.Get<T>(name);
    }

    object X(string name)
    {
        return gui.Get<object>(name);
    }

    void Connect()
    {
        gui.Connect(board.Port);
        gui.WaitConnected();
    }

    void Click(string button)
    {
        // PerformClick is found by reflection, so one helper serves radios, buttons and any other
        // control that has a public PerformClick.
        gui.Do(() => X(button).GetType().GetMethod("PerformClick").Invoke(X(button), null));
    }

    /// <summary>Clicks a radio and returns the commands the board received for it.</summary>
    List<string> ClickAndLog(string radio, string last)
    {
        // The mark is taken before the click, so the returned list starts with the first command
        // the click caused. It can also hold commands that arrive after the one matched by last.
        int mark = board.Mark;
        Click(radio);
        // The wait ends at the first command that starts with last; the caller then compares the
        // whole list or a slice of it.
        Gui.WaitUntil(() => board.Commands(mark).Any(c => c.StartsWith(last)));
        return board.Commands(mark);
    }

    [Fact]
    public void PortBoxListsTheBoardPortWhenOpened()
    {
        var box = C<RadMenuComboItem>("radMenuComboItem1");
        // Opening the menu and then the port box's list is what makes the window fill the box, so
        // the items are read only after both drop-downs are open.
        gui.Do(() =>
        {
            ((ToolStripMenuItem)((MenuStrip)C<RadApplicationMenu>("radApplicationMenu1")).Items[0]).ShowDropDown();
            ((ToolStripComboBox)box.ToolStripItem).ComboBox.DroppedDown = true;
        });
        string port = Assert.Single(gui.Do(() => box.Items.Cast<string>().ToArray()));
        gui.Do(() =>
        {
            ((ToolStripComboBox)box.ToolStripItem).ComboBox.DroppedDown = false;
            C<RadApplicationMenu>("radApplicationMenu1").HideDropDown();
        });
        // The file named after the port in /tmp/usb-serial-ports must carry this vendor and
        // product ID string, so the listed port is a recorded USB serial device.
        Assert.Contains(@"USB\VID_0403&PID_6001", File.ReadAllText("/tmp/usb-serial-ports/" + Path.GetFileName(port)));
        // Opening the list also selects the port it found.
        Assert.Equal(port, gui.Do(() => box.ComboBoxElement.Text));
    }

    [Fact]
    public void ConnectChecksTheFirmwareResetsTheBoardAndEnablesTheChannels()
    {
        int mark = board.Mark;
        Connect();
        // The expected label text keeps its trailing space.
        Assert.Equal("FW version 5758.E803 ", gui.Text("radLabelElement3"));
        // Only the first two commands are pinned, and in this order; later commands from enabling
        // the channels are not checked.
        Assert.Equal(new[] { "CMD_GET_BOARD_INFO", "CMD_5758_HW_RESET" }, board.Commands(mark).Take(2));
    }

    [Fact]
    public void AnotherFirmwareGivesTheMismatchMessageAndFreesThePort()
    {
        // This board reports another firmware, so connecting to it must fail the version check.
        using (var other = new BoardProcess("/dev/ttyUSB35", "--firmware 5758.E802"))
        {
            gui.Connect(other.Port);
            // The message carries the version and revision the second board reported.
            Assert.Equal("Target has incorrect firmware version Ver: 5758, Rev: E802", Shown());
            Assert.Equal("Disconnected", gui.Text("radLabelElement1"));
            Assert.False(gui.Do(() => C<RadGroupBox>("radGroupBox9").Enabled));
        }
        // Connecting to the normal board afterwards succeeds only if the failed attempt let go of
        // the form's serial port.
        Connect();
        Assert.Equal("Connected", gui.Text("radLabelElement1"));
    }

    [Fact]
    public void AFirmwareReadThatFailsShowsTheMessageAndFreesThePort()
    {
        gui.Connect("/dev/ttyUSB39");
        Assert.StartsWith("Failed to obtain target ID", Shown());
        // As in the mismatch case, the next connection must still work.
        Connect();
        Assert.Equal("Connected", gui.Text("radLabelElement1"));
    }

    /// <summary>Waits for the one message box the window shows and returns its text.</summary>
    string Shown()
    {
        // Messages is filled from the UI thread, both by the timer that closes message boxes and
        // by the ThreadException handler, so it is read under its lock.
        Gui.WaitUntil(() => { lock (gui.Messages) return gui.Messages.Count > 0; });
        // An unhandled exception also lands in Messages, prefixed "unhandled: ", and would make
        // this text differ.
        lock (gui.Messages) return Assert.Single(gui.Messages);
    }

    [Fact]
    public void PortLossSwitchesEveryChannelOff()
    {
        // A second board is used so that ending it loses the port, while the session's board stays
        // up for later tests.
        using (var other = new BoardProcess("/dev/ttyUSB35"))
        {
            gui.Connect(other.Port);
            gui.WaitConnected();
            int mark = other.Mark;
            Click("ch0_PPC");
            // Waiting for the configuration write makes sure channel 0 is fully on before the
            // board goes away.
            Gui.WaitUntil(() => other.Commands(mark).Any(c => c.StartsWith("CMD_5758_REG_WRITE 01 00 0C")));
        }
        // Leaving the using block sends quit to the second board. The window needs time to notice
        // the lost port, hence the 30 s limit instead of the default 10 s.
        Gui.WaitUntil(() => gui.Text("radLabelElement1") == "Disconnected", 30000);
        Assert.True(gui.Do(() => C<RadRadioButton>("ch0_off").IsChecked));
        Assert.False(gui.Do(() => C<RadGroupBox>("radGroupBox9").Enabled));
    }

    [Fact]
    public void DisconnectFromTheMenuSwitchesEveryChannelOff()
    {
        Connect();
        ClickAndLog("ch0_PPC", "CMD_5758_REG_WRITE 01 00 0C");
        int mark = board.Mark;
        // The click runs synchronously inside Do, so the status label is already Disconnected when
        // Do returns.
        gui.Do(() => C<RadMenuItem>("radMenuItem2").ToolStripItem.PerformClick());
        Assert.Equal("Disconnected", gui.Text("radLabelElement1"));
        // Unlike the label, disabling the channel group happens later, so it is polled.
        Gui.WaitUntil(() => !gui.Do(() => C<RadGroupBox>("radGroupBox9").Enabled));
        Assert.True(gui.Do(() => C<RadRadioButton>("ch0_off").IsChecked));
        // The exact command, with nothing after "01", must appear among the commands the
        // disconnect caused.
        Assert.Contains("CMD_RUN_5758_LOOP 01", board.Commands(mark));
    }

    [Fact]
    public void SetupListSetsModeLimitsAndZeroCode()
    {
        Connect();
        int mark = board.Mark;
        // Setting SelectedIndex raises the drop-down's SelectedIndexChanged, as picking an entry
        // with the mouse would.
        gui.Do(() => C<RadDropDownList>("radDropDownList1").SelectedIndex = 1);
        // Entry 1 turns channel 1 into a voltage output: range −10 to 10 V, zero code 32768, PPC
        // radio disabled, unit V in its label. Channel n's hex spinner is hexNumericUpdown(n+1).
        Assert.Equal(new object[] { -10m, 10m, 32768m, false, " - - V" }, gui.Do(() => new object[]
            { ((RadSpinEditor)X("ch1_output")).Minimum, ((RadSpinEditor)X("ch1_output")).Maximum, ((HexNumericUpdown)X("hexNumericUpdown2")).Value, ((RadRadioButton)X("ch1_PPC")).Enabled, ((RadLabel)X("radLabel2")).Text }));
        Assert.Contains("CMD_RUN_5758_LOOP 01 00 01", board.Commands(mark));
        gui.Do(() => C<RadDropDownList>("radDropDownList1").SelectedIndex = 0);
        // Entry 0 restores the current setup: 0 to 20 mA, zero code 0, PPC enabled, unit mA.
        Assert.Equal(new object[] { 0m, 20m, 0m, true, " - - mA" }, gui.Do(() => new object[]
            { ((RadSpinEditor)X("ch1_output")).Minimum, ((RadSpinEditor)X("ch1_output")).Maximum, ((HexNumericUpdown)X("hexNumericUpdown2")).Value, ((RadRadioButton)X("ch1_PPC")).Enabled, ((RadLabel)X("radLabel2")).Text }));
    }

    [Fact]
    public void PpcEnablesTheChannelAndTheSupplySpinnerWritesConfig2Steps()
    {
        Connect();
        // The wait targets the last write of the switch-on sequence, so every command checked
        // below has arrived.
        var log = ClickAndLog("ch0_PPC", "CMD_5758_REG_WRITE 01 00 0C 00 F8");
        // The first nine commands are pinned in order, including the three setup struct writes
        // that the DPC test skips.
        Assert.Equal(new[] { "CMD_5758_STRUCT_WRITE 01 00 03", "CMD_5758_STRUCT_WRITE 01 00 0C 00 A0", "CMD_5758_STRUCT_WRITE 01 00 06 01 68",
            "CMD_5758_INIT", "CMD_5758_LOOP_CFG 02 00 64", "CMD_RUN_5758_LOOP 01 01", "CMD_5758_SET_OUTPUT", "CMD_5758_CLEAR_FAULTS 01", "CMD_5758_REG_WRITE 01 00 0C 00 F8" }, log.Take(9));
        // Switching the channel on also sets the supply spinner to 23.3.
        Assert.Equal(23.3m, gui.Do(() => C<NumericUpDown>("numericUpDown1").Value));

        int mark = board.Mark;
        // Writing 12 to the supply spinner sends a register write with a new payload.
        gui.Do(() => C<NumericUpDown>("numericUpDown1").Value = 12m);
        Gui.WaitUntil(() => board.Commands(mark).Contains("CMD_5758_REG_WRITE 01 00 0C 00 E8"));
        // The spinner does not keep 12; it settles on 11.4, and the test pins that value.
        Assert.Equal(11.4m, gui.Do(() => C<NumericUpDown>("numericUpDown1").Value));
    }

    [Fact]
    public void DpcEnablesTheChannelOnItsOwnDutAndShowsTheMeasuredSupply()
    {
        Connect();
        // Channel 3's commands carry 03 as their channel byte, as the expected strings show.
        var log = ClickAndLog("ch3_DPC", "CMD_5758_REG_WRITE 01 03 0C 00 A0");
        // Skip(3) passes over the three struct writes, which the PPC test already covers; the next
        // five are pinned in order.
        Assert.Equal(new[] { "CMD_5758_INIT 00 03", "CMD_5758_LOOP_CFG 02 00 64", "CMD_RUN_5758_LOOP 01 01 03", "CMD_5758_SET_OUTPUT 00 03", "CMD_5758_CLEAR_FAULTS 01 03" }, log.Skip(3).Take(5));
        // The value comes from the status stream, so it is polled until it exceeds 5.
        Gui.WaitUntil(() => gui.Do(() => C<NumericUpDown>("numericUpDown4").Value) > 5m);
        // In DPC mode the supply spinner only shows the measured value and is disabled.
        Assert.False(gui.Do(() => C<NumericUpDown>("numericUpDown4").Enabled));
    }

    [Fact]
    public void OffZeroesTheOutputStopsTheLoopAndClearsTheTemperature()
    {
        Connect();
        ClickAndLog("ch0_PPC", "CMD_5758_REG_WRITE 01 00 0C");
        gui.Do(() => C<RadSpinEditor>("ch0_output").Value = 5m);
        // Waiting for a real temperature shows the status stream is running before the channel is
        // switched off.
        Gui.WaitUntil(() => gui.Text("radLabel27") != "--.-- °C");
        var log = ClickAndLog("ch0_off", "CMD_RUN_5758_LOOP");
        // Switching off sends exactly these two commands, and nothing else, after the click.
        Assert.Equal(new[] { "CMD_5758_SET_OUTPUT", "CMD_RUN_5758_LOOP 01" }, log);
        // Afterwards the temperature and output labels show placeholders again, the hex spinner is
        // disabled, the setup drop-down is enabled again, and the LED is dark green.
        Assert.Equal(new object[] { "--.-- °C", " - - mA", false, true, Color.DarkGreen }, gui.Do(() => new object[]
            { ((RadLabel)X("radLabel27")).Text, ((RadLabel)X("radLabel26")).Text, ((HexNumericUpdown)X("hexNumericUpdown1")).Enabled, ((RadDropDownList)X("radDropDownList9")).Enabled, ((Bulb.LedBulb)X("ledBCh0")).Color }));
    }

    [Fact]
    public void ASetupTheBoardRefusesShowsTheApplyConfigMessage()
    {
        Connect();
        // The quick-setup file is read from the output folder, so the test edits that copy.
        string setup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "QuickSetup", "Current 0 to 20 mA.xml");
        string kept = File.ReadAllText(setup);
        try
        {
            // Only the first register address in the file is changed, so the board refuses the
            // setup when channel 0 is switched on.
            File.WriteAllText(setup, kept.Replace("<address>0x03</address>", "<address>0x7F</address>"));
            Click("ch0_PPC");
            Assert.StartsWith("ApplyConfig Command ApplyConfig", Shown());
        }
        finally
        {
            // Restoring in finally keeps the file as shipped for later tests even when the
            // assertion fails.
            File.WriteAllText(setup, kept);
        }
    }

    [Fact]
    public void OutputAndHexSpinnersFollowEachOtherAndSendTheCode()
    {
        Connect();
        ClickAndLog("ch2_PPC", "CMD_5758_REG_WRITE 01 02 0C");
        int mark = board.Mark;
        // The expected values follow a 16-bit code over 0–20 mA: 12/20 × 65536 = 39321.6 gives
        // code 39321, which is 0x9999 (payload "99 99"), and 39321 × 20 / 65536 shows as 11.9998
        // mA.
        gui.Do(() => C<RadSpinEditor>("ch2_output").Value = 12m);
        Assert.Equal(new object[] { 39321m, "11.9998mA" }, gui.Do(() => new object[] { ((HexNumericUpdown)X("hexNumericUpdown3")).Value, ((RadLabel)X("radLabel5")).Text }));
        // The other way round: 49152 is 0xC000, three quarters of 65536, which gives 15 mA.
        gui.Do(() => C<HexNumericUpdown>("hexNumericUpdown3").Value = 49152m);
        Assert.Equal(new object[] { 15m, "15.0000mA" }, gui.Do(() => new object[] { ((RadSpinEditor)X("ch2_output")).Value, ((RadLabel)X("radLabel5")).Text }));
        // Each spinner change sends one set-output command, so two are awaited before comparing
        // the exact list.
        Gui.WaitUntil(() => board.Commands(mark).Count >= 2);
        Assert.Equal(new[] { "CMD_5758_SET_OUTPUT 00 02 99 99", "CMD_5758_SET_OUTPUT 00 02 C0" }, board.Commands(mark));
    }

    [Fact]
    public void StatusStreamShowsTemperatureAndFaultsOnTheLed()
    {
        Connect();
        ClickAndLog("ch0_PPC", "CMD_5758_REG_WRITE 01 00 0C");
        Gui.WaitUntil(() => gui.Text("radLabel27").EndsWith(" °C") && gui.Text("radLabel27") != "--.-- °C");
        Gui.WaitUntil(() => gui.Do(() => C<Bulb.LedBulb>("ledBCh0").Color) == Color.LightGreen);
        board.Console("fault 0");
        Gui.WaitUntil(() => gui.Do(() => C<Bulb.LedBulb>("ledBCh0").Color) == Color.Red);
        board.Console("clear 0");
        Gui.WaitUntil(() => gui.Do(() => C<Bulb.LedBulb>("ledBCh0").Color) == Color.LightGreen);
    }

    [Fact]
    public void ChannelWindowShowsLampsAndGraphAndClearsFaultsOnItsChannel()
    {
        Connect();
        ClickAndLog("ch5_PPC", "CMD_5758_REG_WRITE 01 05 0C");
        Click("radButton6");
        // The window for channel 5 is the popup stored for that channel in the private channelMap.
        RadFormPopup popup = gui.Do(() => gui.Get<Dictionary<CHANNEL_INDEX, Wrapper>>("channelMap")[CHANNEL_INDEX.ChannelIndex_5].form);
        // p reads a private field of the popup on the UI thread.
        Func<string, object> p = name => gui.Do(() => { var f = typeof(RadFormPopup).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(popup); return f; });
        Assert.Equal("AD5758 Channel 5", gui.Do(() => ((RadLabel)p("radLblChIndex")).Text));
        board.Console("fault 5");
        Gui.WaitUntil(() => gui.Do(() => ((Bulb.LedBulb)p("ledBulbIoutOc")).Color) == Color.Red);
        var graph = (ZedGraph.ZedGraphControl)p("zedGraphControl1");
        Func<int> points = () => gui.Do(() => graph.GraphPane.CurveList[0].Points.Count);
        // A curve with more than three points shows the graph is being fed from the status stream.
        Gui.WaitUntil(() => points() > 3);

        gui.Do(() => ((RadButton)p("pause_btn")).PerformClick());
        Assert.Equal("Paused", gui.Do(() => ((RadLabel)p("pauseLabel")).Text));
        gui.Do(() => ((RadButton)p("resetGraph")).PerformClick());
        // Resetting the graph leaves at most one point, since streaming may add one straight away.
        Assert.True(points() <= 1);
        gui.Do(() => { graph.GraphPane.XAxis.Scale.Min = 1; graph.GraphPane.XAxis.Scale.Max = 3; });
        // With the X axis set from 1 to 3, the zoom handler records 3 − 1 = 2.0 as ZoomedScale.
        Zoomed(popup, graph);
        Assert.Equal(2.0, gui.Do(() => p("ZoomedScale")));
        gui.Do(() => ((RadButton)p("resetScale")).PerformClick());
        // Resetting the scale returns the label to Active and ZoomedScale to 0.0.
        Assert.Equal(new object[] { "Active", 0.0 }, gui.Do(() => new[] { ((RadLabel)p("pauseLabel")).Text, p("ZoomedScale") }));

        int mark = board.Mark;
        gui.Do(() => ((RadButton)p("ch0_clrFaults")).PerformClick());
        // The context menu is shown and closed once before it is used; the item is clicked on a
        // second showing.
        gui.Do(() => { var menu = (RadContextMenu)p("radContextMenu1"); menu.Show(popup, Point.Empty); menu.Close(); });
        gui.Do(() => { var menu = (RadContextMenu)p("radContextMenu1"); menu.Show(popup, Point.Empty); ((RadMenuItem)p("radMenuItem1")).ToolStripItem.PerformClick(); });
        Gui.WaitUntil(() => board.Commands(mark).Count >= 2);
        // The pause after the second command lets any extra command arrive, so the exact
        // comparison also proves that nothing beyond the two was sent.
        System.Threading.Thread.Sleep(300);
        // The button and the menu item each clear the faults of channel 5 only.
        Assert.Equal(new[] { "CMD_5758_CLEAR_FAULTS 01 05", "CMD_5758_CLEAR_FAULTS 01 05" }, board.Commands(mark));
        Gui.WaitUntil(() => gui.Do(() => ((Bulb.LedBulb)p("ledBulbIoutOc")).Color) == Color.LightGreen);
    }

    /// <summary>What the graph raises when the user zooms it with the mouse.</summary>
    void Zoomed(RadFormPopup popup, ZedGraph.ZedGraphControl graph)
    {
        // Old and new zoom states are the same object; the handler is called directly, not through
        // the mouse.
        var state = new ZedGraph.ZoomState(graph.GraphPane, ZedGraph.ZoomState.StateType.Zoom);
        gui.Do(() => typeof(RadFormPopup).GetMethod("zedGraphControl1_ZoomEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(popup, new object[] { graph, state, state }));
    }

    [Fact]
    public void CopyAllBringsChannelsOneToSevenToChannelZero()
    {
        Connect();
        ClickAndLog("ch0_PPC", "CMD_5758_REG_WRITE 01 00 0C");
        gui.Do(() => C<RadSpinEditor>("ch0_output").Value = 10m);
        int mark = board.Mark;
        Click("copyAll");
        for (int n = 1; n < 8; n++)
        {
            // For every channel 1–7: PPC checked, output 10 mA, hex code 10/20 × 65536 = 32768
            // (0x8000, payload "80"), and supply 23.3 as set by the switch-on.
            Assert.Equal(new object[] { true, 10m, 32768m, 23.3m }, gui.Do(() => new object[]
                { ((RadRadioButton)X("ch" + n + "_PPC")).IsChecked, ((RadSpinEditor)X("ch" + n + "_output")).Value, ((HexNumericUpdown)X("hexNumericUpdown" + (n + 1))).Value, ((NumericUpDown)X("numericUpDown" + (n + 1))).Value }));
            Assert.Contains("CMD_RUN_5758_LOOP 01 01 0" + n, board.Commands(mark));
            Assert.Contains("CMD_5758_SET_OUTPUT 00 0" + n + " 80", board.Commands(mark));
        }
    }

    [Fact]
    public void AboutTooltipsOverChannelZeroAndTheRightClickMenuShow()
    {
        // The About window is modal, so it is opened without waiting and closed from the list of
        // open forms.
        Form1Click("radMenuItem6");
        Gui.WaitUntil(() => gui.Do(() => Application.OpenForms.OfType<AboutForm>().Any()));
        gui.Do(() => Application.OpenForms.OfType<AboutForm>().First().Close());

        var group = C<RadGroupBox>("radGroupBox9");
        // The point is two pixels inside the output spinner, in group-box coordinates, since the
        // move is sent to the group box.
        Point over = gui.Do(() => C<RadSpinEditor>("ch0_output").Location + new Size(2, 2));
        gui.Do(() => typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(group, new object[] { new MouseEventArgs(MouseButtons.None, 0, over.X, over.Y, 0) }));
        // Mono's ToolTip keeps its window in the private tooltip_window field, which gives the
        // tip's visibility and text.
        Control tip = gui.Do(() => (Control)typeof(ToolTip).GetField("tooltip_window", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(C<ToolTip>("toolTip2")));
        Assert.Equal(new object[] { true, "Turn on channel to change output" }, gui.Do(() => new object[] { tip.Visible, tip.Text }));

        var panel = C<RadPanel>("radPanel3");
        // The right-click handler is called directly, with the panel as sender.
        gui.Call("radPanel1MainForm_MouseClick", panel, new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0));
        Gui.WaitUntil(() => gui.Do(() => C<RadContextMenu>("radContextMenu1").Visible));
        gui.Do(() => C<RadContextMenu>("radContextMenu1").Close());
    }

    /// <summary>Clicks a menu item without waiting, for one that opens a modal window.</summary>
    void Form1Click(string item)
    {
        // BeginInvoke returns at once; Invoke would wait until the modal window that this menu
        // item opens is closed.
        gui.Form.BeginInvoke(new Action(() => C<RadMenuItem>(item).ToolStripItem.PerformClick()));
    }
}
