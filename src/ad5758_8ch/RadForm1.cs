/*
 * Drives an eight-channel output device over a serial link from one Telerik window: StartGUI opens
 * the port chosen in the menu, checks the firmware ID and resets the hardware, and Disconnect
 * undoes it. Each channel has a setup drop-down whose index is also its Mode, off/PPC/DPC radios
 * that turn the channel on through enableChannel and write CONFIG2, and linked output, hex and
 * supply spinners whose handlers convert between display units and 16-bit DAC codes, detaching one
 * another's handlers when they set a linked control. Stream frames from the client arrive on the
 * serial thread and are parsed into each channel's temperature, DPC reading and fault flags in
 * channelMap, then shown through BeginInvoke on the UI thread. channelMap, deviceConnected and the
 * per-channel timestamps are the state all handlers share; a channel's mode is picked while it is
 * off, and CONFIG2 writes go out only while deviceConnected is true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ad5758_8ch.Properties;
using AD5758_CLASSES;
using ComAD5758;
using Telerik.WinControls;
namespace ad5758_8ch
{
    public partial class RadForm1 : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Signature of the channel form's updateIndex method; radButton_Click binds it to this
        /// delegate and calls it with the channel number before showing that form.
        /// </summary>
        public delegate void StatusData(int Index);

        /// <summary>
        /// One Wrapper per channel, keyed 0 to 7 and filled in the constructor. Each holds the
        /// channel data (Enabled, Ppc, Mode, OutValue, doutKoef, readings and Faults), the
        /// channel's detail form and its statusDataQueue. The UI handlers and the serial-thread
        /// stream handler both read and write these entries.
        /// </summary>
        private Dictionary<CHANNEL_INDEX, Wrapper> channelMap;
        /// <summary>
        /// Time of the last on, off or mode action per channel, indexed by channel number; the
        /// radio handlers pause 20 ms when a new action on the same channel comes within two
        /// seconds of it. It is created at the end of the constructor, so those handlers must not
        /// run before then.
        /// </summary>
        private List<DateTime> lastChannelOnOffAction;
        /// <summary>
        /// Bound for the constructor loop that builds channelMap; the controls for the eight
        /// channels are written out one by one elsewhere, so changing this value alone adds no
        /// controls.
        /// </summary>
        private const uint NUM_CHANNELS = 8u;
        public string uniqueName;
        /// <summary>
        /// Port name read from the menu combo box in StartGUI and kept for the message shown when a
        /// reconnect fails.
        /// </summary>
        private string SerialPortName;
        /// <summary>
        /// Set true by StartGUI once the firmware ID matches and cleared by Disconnect. Connect and
        /// disconnect use it as a guard, and the PPC, DPC and supply handlers write CONFIG2 only
        /// while it is true.
        /// </summary>
        private bool deviceConnected;

        private IContainer components;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Bulb.LedBulb ledBCh1;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList1;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox3;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Bulb.LedBulb ledBCh2;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList2;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox4;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        private Telerik.WinControls.UI.RadLabel radLabel12;
        private Bulb.LedBulb ledBCh3;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList3;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox5;
        private Telerik.WinControls.UI.RadLabel radLabel13;
        private Telerik.WinControls.UI.RadLabel radLabel14;
        private Telerik.WinControls.UI.RadLabel radLabel15;
        private Bulb.LedBulb ledBCh4;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList5;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox6;
        private Telerik.WinControls.UI.RadLabel radLabel16;
        private Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadLabel radLabel18;
        private Bulb.LedBulb ledBCh5;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList6;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox7;
        private Telerik.WinControls.UI.RadLabel radLabel19;
        private Telerik.WinControls.UI.RadLabel radLabel20;
        private Telerik.WinControls.UI.RadLabel radLabel21;
        private Bulb.LedBulb ledBCh6;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList7;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox8;
        private Telerik.WinControls.UI.RadLabel radLabel22;
        private Telerik.WinControls.UI.RadLabel radLabel23;
        private Telerik.WinControls.UI.RadLabel radLabel24;
        private Bulb.LedBulb ledBCh7;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList8;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement2;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox9;
        private Telerik.WinControls.UI.RadLabel radLabel25;
        private Telerik.WinControls.UI.RadLabel radLabel26;
        private Telerik.WinControls.UI.RadLabel radLabel27;
        private Bulb.LedBulb ledBCh0;
        private Telerik.WinControls.UI.RadDropDownList radDropDownList9;
        private Telerik.WinControls.UI.RadPanel radPanel3;
        private Telerik.WinControls.UI.RadLabelElement radLabelElement1;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.RadLabelElement radLabelElement2;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.RadLabelElement radLabelElement3;
        private Telerik.WinControls.UI.RadMenuButtonItem radMenuButtonItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
        private Telerik.WinControls.UI.RadApplicationMenu radApplicationMenu1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem3;
        private Telerik.WinControls.UI.RadMenuComboItem radMenuComboItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem4;
        private PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem5;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem6;
        private Telerik.WinControls.UI.RadMenuButtonItem radMenuButtonItem2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem7;
        private Telerik.WinControls.UI.RadLabelElement radLabelElement4;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement1;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown2;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown3;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown4;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown5;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown6;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown7;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown8;
        private HexNumUpDown.HexNumericUpdown hexNumericUpdown1;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown3;
        private NumericUpDown numericUpDown4;
        private NumericUpDown numericUpDown5;
        private NumericUpDown numericUpDown6;
        private NumericUpDown numericUpDown7;
        private NumericUpDown numericUpDown8;
        private PictureBox pictureBox2;
        private Telerik.WinControls.UI.RadContextMenu radContextMenu1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem8;
        private Telerik.WinControls.UI.RadButton radButton1;
        private Telerik.WinControls.UI.RadButton copyAll;
        private Telerik.WinControls.UI.RadRadioButton ch0_DPC;
        private Telerik.WinControls.UI.RadRadioButton ch0_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch0_off;
        private Telerik.WinControls.UI.RadSpinEditor ch0_output;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadLabel radLabel28;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private ToolTip toolTip4;
        private ToolTip toolTip5;
        private Timer TestTimer;
        private Telerik.WinControls.UI.RadRadioButton ch1_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch1_DPC;
        private Telerik.WinControls.UI.RadRadioButton ch1_off;
        private Telerik.WinControls.UI.RadLabel radLabel29;
        private Telerik.WinControls.UI.RadLabel radLabel30;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadSpinEditor ch1_output;
        private Telerik.WinControls.UI.RadLabel radLabel31;
        private Telerik.WinControls.UI.RadLabel radLabel32;
        private Telerik.WinControls.UI.RadButton radButton2;
        private Telerik.WinControls.UI.RadLabel radLabel33;
        private Telerik.WinControls.UI.RadRadioButton ch2_off;
        private Telerik.WinControls.UI.RadRadioButton ch2_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch2_DPC;
        private Telerik.WinControls.UI.RadSpinEditor ch2_output;
        private Telerik.WinControls.UI.RadLabel radLabel34;
        private Telerik.WinControls.UI.RadLabel radLabel35;
        private Telerik.WinControls.UI.RadLabel radLabel36;
        private Telerik.WinControls.UI.RadButton radButton3;
        private Telerik.WinControls.UI.RadRadioButton ch3_off;
        private Telerik.WinControls.UI.RadRadioButton ch3_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch3_DPC;
        private Telerik.WinControls.UI.RadLabel radLabel37;
        private Telerik.WinControls.UI.RadLabel radLabel38;
        private Telerik.WinControls.UI.RadSpinEditor ch3_output;
        private Telerik.WinControls.UI.RadLabel radLabel39;
        private Telerik.WinControls.UI.RadLabel radLabel40;
        private Telerik.WinControls.UI.RadButton radButton4;
        private Telerik.WinControls.UI.RadRadioButton ch4_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch4_DPC;
        private Telerik.WinControls.UI.RadRadioButton ch4_off;
        private Telerik.WinControls.UI.RadLabel radLabel41;
        private Telerik.WinControls.UI.RadSpinEditor ch4_output;
        private Telerik.WinControls.UI.RadLabel radLabel44;
        private Telerik.WinControls.UI.RadLabel radLabel43;
        private Telerik.WinControls.UI.RadLabel radLabel42;
        private Telerik.WinControls.UI.RadButton radButton5;
        private Telerik.WinControls.UI.RadRadioButton ch5_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch5_DPC;
        private Telerik.WinControls.UI.RadRadioButton ch5_off;
        private Telerik.WinControls.UI.RadLabel radLabel45;
        private Telerik.WinControls.UI.RadButton radButton6;
        private Telerik.WinControls.UI.RadSpinEditor ch5_output;
        private Telerik.WinControls.UI.RadLabel radLabel47;
        private Telerik.WinControls.UI.RadLabel radLabel46;
        private Telerik.WinControls.UI.RadLabel radLabel48;
        private Telerik.WinControls.UI.RadLabel radLabel49;
        private Telerik.WinControls.UI.RadRadioButton ch6_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch6_DPC;
        private Telerik.WinControls.UI.RadRadioButton ch6_off;
        private Telerik.WinControls.UI.RadSpinEditor ch6_output;
        private Telerik.WinControls.UI.RadButton radButton7;
        private Telerik.WinControls.UI.RadLabel radLabel52;
        private Telerik.WinControls.UI.RadLabel radLabel51;
        private Telerik.WinControls.UI.RadLabel radLabel50;
        private Telerik.WinControls.UI.RadLabel radLabel54;
        private Telerik.WinControls.UI.RadLabel radLabel53;
        private Telerik.WinControls.UI.RadButton radButton8;
        private Telerik.WinControls.UI.RadSpinEditor ch7_output;
        private Telerik.WinControls.UI.RadLabel radLabel56;
        private Telerik.WinControls.UI.RadLabel radLabel55;
        private Telerik.WinControls.UI.RadRadioButton ch7_PPC;
        private Telerik.WinControls.UI.RadRadioButton ch7_DPC;
        private Telerik.WinControls.UI.RadRadioButton ch7_off;

        private readonly string pathXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @".\Resources\AD5758.xml");

        /// <summary>
        /// Single client shared by all handlers; StartGUI connects it and subscribes to its stream,
        /// disconnect and connect events, and Disconnect closes it and removes those subscriptions.
        /// </summary>
        private readonly AD5758Client
            ad5758 = new AD5758Client(); //Represents communication interface with firmware

        private readonly ad5758channel ad5758Status = new ad5758channel();

        private ConcurrentQueue<byte[]> streamAd5758Queue = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// Serial settings handed unchanged, as strings, to ad5758.Connect in StartGUI.
        /// </summary>
        private string cbBaudRate = "1500000";
        private string cbDataBits = "8";
        private string cbStopBits = "2";
        private string cbParity = "None";
        /// <summary>
        /// Loop period handed to SetLoopConfig each time enableChannel turns a channel on.
        /// </summary>
        private ushort loopPeriod = 100;

        /// <summary>
        /// channelMap is filled before f1_Load because tempUpdate, called from there, reads every
        /// channel entry. Casting the loop index 0 to 7 gives the keys, so any CHANNEL_INDEX value
        /// outside that range, such as ChannelIndex_EVERYTHING, is not a key of the map.
        /// </summary>
        public RadForm1()
        {
            InitializeComponent();

            channelMap = new Dictionary<CHANNEL_INDEX, Wrapper>();

            for (var i = 0; i < NUM_CHANNELS; i++)
            {
                channelMap.Add((CHANNEL_INDEX)i, new Wrapper((CHANNEL_INDEX)i));
            }

            f1_Load();


            // All eight stamps start at construction time, so an action on any channel in the
            // first two seconds already takes the short pause.
            lastChannelOnOffAction = new List<DateTime> { DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now,DateTime.Now,DateTime.Now,DateTime.Now,DateTime.Now };
        }

        /// <summary>
        /// Start-up steps run once from the constructor: the version label from the assembly
        /// version, the temperature labels according to each channel's Enabled flag, the eight
        /// setup lists, and all supply spinners disabled until a channel enters PPC mode.
        /// </summary>
        void f1_Load()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            radLabelElement2.Text = string.Format("GUI version {0}", ver.ToString());


            tempUpdate();

            InitSetupLists();

            // ChannelIndex_EVERYTHING has a case only in NumControl, where it switches all eight
            // supply spinners in one call.
            NumControl(CHANNEL_INDEX.ChannelIndex_EVERYTHING, false);

        }
        /// <summary>
        /// Raised by the client when the port drops; tears down the GUI side the same way as the
        /// menu command, on the UI thread.
        /// </summary>
        private void Ad5758_OnAD5758Disconnected(string SerialPortName)
        {
            BeginInvoke(new Action(Disconnect));
        }

        /// <summary>
        /// Queues Reconnect onto the UI thread; Reconnect does nothing while the form already
        /// counts as connected.
        /// </summary>
        private void Ad5758_OnAD5758Connected(string SerialPortName)
        {
            BeginInvoke(new Action(Reconnect));
        }
        /// <summary>
        /// Hooks each channel form's fault-clear request to ClearFaultRequest. Called from StartGUI
        /// after every successful connect; the hook of an earlier connect is removed first.
        /// </summary>
        void initForms()
        {

            foreach (var CH in channelMap)
            {
                CH.Value.form.clearFaultEvent -= ClearFaultRequest;
                CH.Value.form.clearFaultEvent += ClearFaultRequest;
            }

        }

        /// <summary>
        /// Enables or disables the eight channel group boxes as one batch queued to the UI thread.
        /// When called on the UI thread, as StartGUI and Disconnect do, the DoEvents that follows
        /// runs the queued batch before the method returns.
        /// </summary>
        void enableChannelsGroups(bool enable)
        {
            this.BeginInvoke(new EventHandler(delegate
            {
                radGroupBox9.Enabled = enable;
                radGroupBox2.Enabled = enable;
                radGroupBox3.Enabled = enable;
                radGroupBox4.Enabled = enable;
                radGroupBox5.Enabled = enable;
                radGroupBox6.Enabled = enable;
                radGroupBox7.Enabled = enable;
                radGroupBox8.Enabled = enable;

            }));

            Application.DoEvents();
        }

        /// <summary>
        /// Hand cursor while the pointer is over a control; DoEvents processes pending messages so
        /// the change shows before the handler returns.
        /// </summary>
        void changeCursorFinger(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            Application.DoEvents();
        }

        /// <summary>
        /// Plugged icon when connected, unplugged otherwise. StartGUI passes the assignment
        /// deviceConnected = true, so the field and the icon change in one step.
        /// </summary>
        void changeConnectStatusIcon(bool connected)
        {
            radButtonElement1.Image = connected ? Resources.ConnectPlugged_16x : Resources.ConnectUnplugged_16x;
        }
        void changeCursorDefault(object sender, EventArgs e)
        {
           
            this.Cursor = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Fills all eight drop-downs with the same setup names in file name order.
        /// enableChannel relies on that order to find the file for a selected index, and the index
        /// also becomes the channel mode. Directory.GetFiles throws if the folder is missing.
        /// </summary>
        void InitSetupLists()
        {

            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @".\Resources\QuickSetup\");


            // Ordinal sorting orders names by character code: upper case before lower case, and
            // "10" before "2". Only names without path and extension go into the lists.
            var list = Directory.GetFiles(folder,"*.xml").OrderBy(itemFile => itemFile, StringComparer.Ordinal)
                        .Select(itemFile => Path.GetFileNameWithoutExtension(itemFile)).ToList();
            foreach (var item in list)
            {
                this.radDropDownList9.Items.Add(item);
                this.radDropDownList1.Items.Add(item);
                this.radDropDownList2.Items.Add(item);
                this.radDropDownList3.Items.Add(item);
                this.radDropDownList5.Items.Add(item);
                this.radDropDownList6.Items.Add(item);
                this.radDropDownList7.Items.Add(item);
                this.radDropDownList8.Items.Add(item);




            }
            // Every channel starts on the first file, index 0, the position that getSetupIndex
            // later reads and radDropDownList_SelectedIndexChanged stores as Mode.
            this.radDropDownList9.SelectedIndex = 0;
            this.radDropDownList1.SelectedIndex = 0;
            this.radDropDownList2.SelectedIndex = 0;
            this.radDropDownList3.SelectedIndex = 0;
            this.radDropDownList5.SelectedIndex = 0;
            this.radDropDownList6.SelectedIndex = 0;
            this.radDropDownList7.SelectedIndex = 0;
            this.radDropDownList8.SelectedIndex = 0;

        }

        /// <summary>
        /// Queries WMI for Win32_PnPEntity devices filtered by the ClassGuid in the query and
        /// returns a new SerialPort for the first one whose PNPDeviceID carries the given VID and
        /// PID, or null when none does. The SerialPort(string) constructor only names the port; it
        /// does not open it.
        /// </summary>
        private static SerialPort FindSerialPort(string VID, string PID)
        {
            // get list of devices connected


            using (ManagementObjectSearcher query = new ManagementObjectSearcher("root\\CIMV2",
                            "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\""))
            using (ManagementObjectCollection results = query.Get())
            using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = results.GetEnumerator())
            {
                // Devices are checked in the order WMI returns them, and the first match ends the
                // search.
                while (enumerator.MoveNext())
                {
                    ManagementObject queryObj = (ManagementObject)enumerator.Current;
                    // If any of these three properties is null, ToString throws and the exception
                    // leaves the method, ending the scan.
                    string deviceId = queryObj["DeviceID"].ToString();
                    string pnpDeviceId = queryObj["PNPDeviceID"].ToString();
                    string caption = queryObj["Caption"].ToString();

                    // Each match keeps its prefix: for an ID containing "VID_0403&PID_6001",
                    // vid.Value is "VID_0403", and the Replace below leaves "0403" to compare with
                    // the argument by ordinal, case-sensitive string equality.
                    Match vid = Regex.Match(pnpDeviceId, "VID_([0-9A-F]{4})", RegexOptions.IgnoreCase);
                    Match pid = Regex.Match(pnpDeviceId, "PID_([0-9A-F]{4})", RegexOptions.IgnoreCase);

                    // if it has the correct VID and PID
                    if (vid.Success && pid.Success)
                    {
                        if (VID == vid.Value.Replace("VID_", "") && PID == pid.Value.Replace("PID_", ""))
                        {
                            // get the name of the port
                            string temp = caption.Substring(caption.LastIndexOf("(") + 1, caption.Length - caption.LastIndexOf("(") - 1);
                            // The port name is the text inside the caption's last parentheses: a
                            // caption ending "(COM5)" gives temp "COM5)" and then "COM5". With no
                            // "(" in the caption, LastIndexOf returns −1, temp is the whole
                            // caption, and without a ")" the Remove at −1 throws.
                            return new SerialPort(temp.Remove(temp.LastIndexOf(")")));
                        }
                    }
                }
            }
            // Reached when WMI returns no device of the class or none carries both IDs.
            return null;
        }

        /// <summary>
        /// Rebuilds the port list each time the combo box gets focus. A name from
        /// SerialPort.GetPortNames is listed only when it equals the port FindSerialPort found for
        /// VID 0403 and PID 6001, so the list is empty when that device is not attached.
        /// </summary>
        private void comboBox1_GotFocus(object sender, EventArgs e)
        {
            // The list and the typed text are cleared first, so a port that has gone since the
            // last focus is no longer offered.
            radMenuComboItem1.Items.Clear();

            radMenuComboItem1.Text = "";
            string[] ports = SerialPort.GetPortNames();
            SerialPort ftdiSerialPort = FindSerialPort("0403", "6001"); //this loog for FTDI serial device

            for (int i = 0; i < ports.Length; i++)
            {
                if (ftdiSerialPort != null && ftdiSerialPort.PortName == ports[i])
                    radMenuComboItem1.Items.Add(ports[i]);
            }

            // The saved setting is an index into the list just built, not a port name; it is
            // applied and the settings are saved again.
            radMenuComboItem1.ComboBoxElement.SelectedIndex = Settings.Default.COMPort;
            Settings.Default.Save();
        }

        /// <summary>
        /// Connects only when not yet connected and a port name is present; CompareTo with
        /// string.Empty returns zero only for an empty text. Exceptions from StartGUI, chiefly from
        /// ad5758.Connect, which sits outside StartGUI's own try, end up in the message box below.
        /// </summary>
        private void ConnecTo_Mouse_Click(object sender, EventArgs e)
        {
            if (deviceConnected)
            {
                MessageBox.Show("Already Connected");
                return;
            }

            if (!radMenuComboItem1.ComboBoxElement.Text.CompareTo(string.Empty).Equals(0))
            {
                try
                {
                    StartGUI();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to open selected port.\nIs it open in another application?\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes the application menu first, then returns if nothing is connected; Disconnect has
        /// the same guard, so the check here only skips the try.
        /// </summary>
        private void Disconnect_MouseClick(object sender, EventArgs e)
        {
            radApplicationMenu1.HideDropDown();
            if (deviceConnected == false)
                return;
            try
            {
                Disconnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show("GUI: Failed to close port" + ex.Message);
            }
        }

        private void TestTimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Connects to the port named in the combo box, then reads the firmware ID. If the first
        /// two words are not 0x5758 and 0xE803, the port is closed again with a message. On a match
        /// the hardware is reset, the form is marked connected, the channel groups are enabled, the
        /// channel forms are hooked, the LEDs refreshed and the client's three events subscribed.
        /// Disconnect removes the same three subscriptions, so each successful start adds one of
        /// each.
        /// </summary>
        void StartGUI()
        {
            ushort[] FWVersions = new ushort[4];
            // The test timer starts before the connection is tried, whatever the outcome.
            TestTimer.Enabled = true;
            radApplicationMenu1.HideDropDown();
            SerialPortName = radMenuComboItem1.ComboBoxElement.Text;
            // Connect sits outside the try below, so a port that cannot be opened throws to the
            // caller instead of reaching the catch, and the port is not closed here.
            ad5758.Connect(SerialPortName, cbBaudRate, cbDataBits, cbStopBits, cbParity);
            try
            {
                // Exceptions while reading the ID or during the start-up steps close the port and
                // show the message in the catch.
                FWVersions = ad5758.GetFWVersion();
                if (FWVersions != null)
                {
                    if (FWVersions[0] == 0x5758 && FWVersions[1] == 0xE803)
                    {
                        // X4 prints each word as four upper-case hex digits, so 0x5758 appears as
                        // "5758".
                        radLabelElement3.Text = String.Format("FW version {0:X4}.{1:X4} ", FWVersions[0], FWVersions[1]);

                        // The hardware reset is sent before the form is marked connected and
                        // before any channel command.
                        ad5758.HwReset();

                        // The assignment inside the call sets deviceConnected to true and also
                        // passes true for the icon.
                        changeConnectStatusIcon(deviceConnected = true);

                        radLabelElement1.Text = "Connected";

                        enableChannelsGroups(true);

                        initForms();

                        updateLedIndicators();

                        // The events are subscribed last, after the form is marked connected, the
                        // groups enabled and the LEDs drawn.
                        ad5758.OnAD5758StreamReceiving += ad5758_OnAD5758StreamReceiving;
                        ad5758.OnAD5758Disconnected += Ad5758_OnAD5758Disconnected;
                        ad5758.OnAD5758Connected += Ad5758_OnAD5758Connected;
                    }
                    else
                    {
                        string msg = string.Format("Target has incorrect firmware version Ver: {0:X4}, Rev: {1:X4}",
                                                   FWVersions[0], FWVersions[1]);
                        // The port opened by Connect is closed before the message, so a wrong
                        // target does not keep it open.
                        ad5758.Disconnect();
                        MessageBox.Show(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                ad5758.Disconnect();
                MessageBox.Show("Failed to obtain target ID, \n " + ex.Message);
            }
        }

        /// <summary>
        /// Used when Ad5758_has reconnected with com port.
        /// </summary>

        void Reconnect()
        {
            try
            {
                // A form still marked connected ignores the event, so StartGUI is not run a second
                // time over an open link.
                if (!deviceConnected)
                {
                    StartGUI();
                }
            }
            catch (Exception)
            {
                // StartGUI catches its own firmware errors; this catch sees only what it lets
                // through, such as a port that cannot be opened.
                MessageBox.Show("Failed to Reconnect to " + SerialPortName);
            }
        }

        /// <summary>
        /// Tears down in a set order: stop the timer, check every off radio, disable the groups,
        /// close the link, then clear the connected flag, icon, label and event subscriptions. The
        /// off radios are set while deviceConnected is still true and before ad5758.Disconnect, so
        /// anything their handlers send still goes over the open link.
        /// </summary>
        void Disconnect()
        {
            if (!deviceConnected)
                return;
            try
            {
                TestTimer.Enabled = false;
                ch0_off.IsChecked = true;
                ch1_off.IsChecked = true;
                ch2_off.IsChecked = true;
                ch3_off.IsChecked = true;
                ch4_off.IsChecked = true;
                ch5_off.IsChecked = true;
                ch6_off.IsChecked = true;
                ch7_off.IsChecked = true;

                enableChannelsGroups(false);
               
                ad5758.Disconnect();
                deviceConnected = false;
                changeConnectStatusIcon(false);
                radLabelElement1.Text = "Disconnected";


                // Removed here and added again by the next successful StartGUI, which keeps one
                // subscription of each event.
                ad5758.OnAD5758StreamReceiving -= ad5758_OnAD5758StreamReceiving;
                ad5758.OnAD5758Connected -= Ad5758_OnAD5758Connected;
                ad5758.OnAD5758Disconnected -= Ad5758_OnAD5758Disconnected;

            }
            catch (Exception ex)
            {
                MessageBox.Show("GUI: Failed to close selected port. " + ex);
            }

        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Application.OpenForms.Count > 0)
            {
                try
                {
                    // The connect and disconnect events are unhooked before the link is closed, so
                    // any such event the client raises while closing no longer reaches the
                    // handlers that queue Reconnect or Disconnect.
                    ad5758.OnAD5758Connected -= Ad5758_OnAD5758Connected;
                    ad5758.OnAD5758Disconnected -= Ad5758_OnAD5758Disconnected;
                    ad5758.Disconnect();
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to close selected port.");
                }
                if (!TopLevel)
                {
                    // Embedded as a page of another program: close its channel windows, not that program.
                    foreach (Wrapper w in channelMap.Values) w.form.Dispose();
                    return;
                }
                // A top-level window ends its own message loop and then the whole application.
                Application.ExitThread();
                Application.Exit();
            }
        }

        /// <summary>
        /// Turns one channel on: applies the chosen setup file with the channel's current hex code,
        /// sets the loop configuration, saves the drop-down choices, starts the loop, waits 200 ms
        /// and sends the hex code again as DAC data. Any failure in these steps shows one message
        /// and skips the rest. Enabled is not set here; the PPC and DPC handlers set it around the
        /// call.
        /// </summary>
        void enableChannel(byte channel)
        {
            int setupIndex = 0;
            byte devAddr = channel;

            try
            {
                // setupIndex is the drop-down position, not the channel number. A SelectedIndex
                // of −1 becomes 255 in the byte cast.
                setupIndex = getSetupIndex(channel);
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @".\Resources\QuickSetup\");


                // The folder is listed again and indexed by drop-down position, so the listing
                // must be in the same order as when the drop-downs were filled. Adding or removing
                // a file while running shifts the mapping. An index past the end throws
                // ArgumentOutOfRangeException, which the catch below shows as a message, as it does
                // the client's refusals.
                List<string> files = Directory.GetFiles(folder, "*.xml").OrderBy(itemFile => itemFile, StringComparer.Ordinal)
                            .Select(itemFile => Path.GetFileName(itemFile)).ToList();
                ad5758.ApplyConfig(folder + files[setupIndex], getChannelDacValue(devAddr), devAddr);

                // CRC_EN and CRC_ALARM_ACTION are both 0, so SetLoopConfig always receives
                // (loopPeriod, 0, 0), that is (100, 0, 0) with the field's start value.
                byte CRC_ALARM_ACTION = 0;
                int CRC_EN = 0;
                CRC_ALARM_ACTION = 0;
                ad5758.SetLoopConfig(loopPeriod, (byte)CRC_EN, CRC_ALARM_ACTION);
                // Saves all eight selections at this point, so the settings hold the choices in
                // use when a channel was last turned on.
                updateDefaultSetupIndex(channel);

                // The loop starts only after ApplyConfig and SetLoopConfig have returned; an
                // exception in either reaches the catch and the loop is not started.
                ad5758.StartLoop(true, devAddr);
                // Blocks the calling thread for 200 ms. The PPC and DPC handlers run enableChannel
                // from a BeginInvoke delegate pumped by DoEvents, so this is the UI thread.
                System.Threading.Thread.Sleep(200);

                ad5758.SetDacValue(devAddr, getChannelDacValue(devAddr)); //Test execution of FW command DAC_DATA
            }
            catch (Exception e)
            {
                MessageBox.Show("ApplyConfig " + e.Message);
            }


        }

        /// <summary>
        /// Reads the channel's hex spinner as its 16-bit DAC code: hexNumericUpdown1 to 8 serve
        /// channels 0 to 7, and any other number gives 0. An explicit decimal-to-ushort cast throws
        /// OverflowException outside 0..0xFFFF; hexNumericUpdown_ValueChanged pulls values above
        /// 0xFFFF back to it.
        /// </summary>
        ushort getChannelDacValue(byte devAddr)
        {
            ushort val = 0;
            switch (devAddr)
            {
                case 0:
                    val = (ushort)hexNumericUpdown1.Value;
                    break;
                case 1:
                    val = (ushort)hexNumericUpdown2.Value;
                    break;
                case 2:
                    val = (ushort)hexNumericUpdown3.Value;
                    break;
                case 3:
                    val = (ushort)hexNumericUpdown4.Value;
                    break;
                case 4:
                    val = (ushort)hexNumericUpdown5.Value;
                    break;
                case 5:
                    val = (ushort)hexNumericUpdown6.Value;
                    break;
                case 6:
                    val = (ushort)hexNumericUpdown7.Value;
                    break;
                case 7:
                    val = (ushort)hexNumericUpdown8.Value;
                    break;
            }

            return val;
        }

        /// <summary>
        /// Writes each of the eight drop-down indices to the user settings and saves them; the
        /// channel argument does not limit this to one channel.
        /// </summary>
        private void updateDefaultSetupIndex(byte channel)
        {

            Settings.Default.CfgFileCh0 = radDropDownList9.SelectedIndex;
            Settings.Default.CfgFileCh1 = radDropDownList1.SelectedIndex;
            Settings.Default.CfgFileCh2 = radDropDownList2.SelectedIndex;
            Settings.Default.CfgFileCh3 = radDropDownList3.SelectedIndex;
            Settings.Default.CfgFileCh4 = radDropDownList5.SelectedIndex;
            Settings.Default.CfgFileCh5 = radDropDownList6.SelectedIndex;
            Settings.Default.CfgFileCh6 = radDropDownList7.SelectedIndex;
            Settings.Default.CfgFileCh7 = radDropDownList8.SelectedIndex;
            Settings.Default.Save();
        }

        /// <summary>
        /// Stops one channel's loop. If the command throws, the error is shown and the whole link
        /// is closed with Disconnect, not only this channel.
        /// </summary>
        void disableChannel(byte channel)
        {
            try
            {
                ad5758.StartLoop(false, channel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Disconnect();
            }
        }

        /// <summary>
        /// Drop-down per channel: channel 0 uses radDropDownList9, channels 1–3 use lists 1–3, and
        /// channels 4–7 use lists 5–8. The same pairing holds in updateDefaultSetupIndex and
        /// DropDownControl.
        /// </summary>
        byte getSetupIndex(byte channel)
        {
            byte index = 0;
            switch (channel)
            {
                case 0:
                    index = (byte)radDropDownList9.SelectedIndex;
                    break;
                case 1:
                    index = (byte)radDropDownList1.SelectedIndex;
                    break;
                case 2:
                    index = (byte)radDropDownList2.SelectedIndex;
                    break;
                case 3:
                    index = (byte)radDropDownList3.SelectedIndex;
                    break;
                case 4:
                    index = (byte)radDropDownList5.SelectedIndex;
                    break;
                case 5:
                    index = (byte)radDropDownList6.SelectedIndex;
                    break;
                case 6:
                    index = (byte)radDropDownList7.SelectedIndex;
                    break;
                case 7:
                    index = (byte)radDropDownList8.SelectedIndex;
                    break;
            }
            return index;
        }

        void ad5758_OnAD5758StreamReceiving(object sender, AD5758Client.StreamAD5758DataEventArgs e)
        {
            // Runs on the serial thread; a frame that comes after the window is gone is dropped.
            if (IsDisposed) return;
            byte[] data = new byte[e.Response.Count];
            // Takes one frame from the client's queue; when the queue is empty, TryDequeue sets
            // data to null and the frame is skipped.
            e.Response.TryDequeue(out data);
            int Index = 0;
            // Frame layout as read here: byte 8 holds the record count and records start at byte
            // 9, 11 bytes apart. Within a record: byte 0 channel, 1 fault summary, 2–3 temperature
            // and 4–5 DPC reading (low byte first), 6–7 first fault word and 8–9 second fault word
            // (high byte first).
            int offSet = 8;
            if (data != null)
            {
                int recordSize = 11;
                Index += offSet;
                // Example: a count of 3 gives recordsLength 33 and Cs values 0, 11 and 22, so the
                // third record's channel byte is data[31]. A frame shorter than its count implies
                // makes the indexing throw on the serial thread.
                int recordsLength = data[Index] * recordSize;

                for (int Cs = 0; Cs < recordsLength; Cs += recordSize)
                {
                    // The channel byte is cast straight to a key; a value outside 0 to 7 is not in
                    // channelMap and the indexer throws.
                    CHANNEL_INDEX currChan = (CHANNEL_INDEX)(data[Index + Cs + 1]);
                    int faultSummary = data[Index + Cs + 1 + 1];
                    // Low byte first: record bytes 0x34 then 0x12 give TempHexValue 0x1234, which
                    // calcTemp later converts.
                    channelMap[currChan].channel.TempHexValue = (data[Index + Cs + 3 + 1] << 8) |
                                                                data[Index + Cs + 2 + 1];

                    // Same low-byte-first order; calcDpc turns this reading into the supply value
                    // that dpcUpdate shows.
                    channelMap[currChan].channel.VdpcValue = (data[Index + Cs + 5 + 1] << 8) | data[Index + Cs + 4 + 1];
                    // FaultBit is set when any of the three low summary bits is set. Example: a
                    // summary of 0x05 sets FaultBit, WDT (bit 0) and DIGITAL (bit 2) but not
                    // ANALOG (bit 1); higher summary bits are not read.
                    if ((faultSummary & 0x07) > 0)
                        channelMap[currChan].channel.Faults.FaultBit = true;
                    else
                        channelMap[currChan].channel.Faults.FaultBit = false;
                    channelMap[currChan].channel.Faults.WDT = ((faultSummary & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.ANALOG = (((faultSummary >> 1) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.DIGITAL = (((faultSummary >> 2) & 0x01) == 0x01);

                    // Cnt++ is a post-increment, so the sixteen lines below read bits 0 to 15 of
                    // the word in order; reordering them changes which flag gets which bit.
                    int Cnt = 0;
                    // High byte first: record bytes 0x00 then 0x41 give 0x0041, which sets
                    // REGOUT_ERR (bit 0) and VOUT_SC_ERR (bit 6) and clears the other fourteen
                    // flags.
                    UInt16
                        faults =
                            (UInt16)
                            ((data[Index + Cs + 6 + 1] << 8) | data[Index + Cs + 7 + 1]);
                    channelMap[currChan].channel.Faults.REGOUT_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.INT_AVCC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.REFIN_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.REFOUT_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.MAIN_DIE_TEMP_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.DCDC_DIE_TEMP_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.VOUT_SC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.IOUT_OC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.REGOUT_CAP_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.DCDC_P_PWR_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.Reserved10 = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.DCDC_P_SC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.Reserved12 = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.VIOUT_OV_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.Reserved14 = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.Reserved15 = (((faults >> (Cnt++)) & 0x01) == 0x01);

                    // Cnt restarts at 0 so the second word, record bytes 8–9, is again read from
                    // bit 0 upward, starting with SPI_CRC_ERR.
                    Cnt = 0;
                    faults =
                        (UInt16)
                        ((data[Index + Cs + 8 + 1] << 8) | data[Index + Cs + 9 + 1]);
                    channelMap[currChan].channel.Faults.SPI_CRC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.SLIPBIT_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.SCLK_COUNT_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.CFG_LOCK_CHECK_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.INVALID_SPI_ACCESS_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.CAL_MEM_CRC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.INVERSE_DAC_CHECK_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.DUAL_CAL_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.DAC_LATCH_MON = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.BKGND_CRC_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.WDT_EARLY_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.WDT_LATE_ERR = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.ERR_3WI = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.RESET_OCCURRED = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.SLEW_BUSY = (((faults >> (Cnt++)) & 0x01) == 0x01);
                    channelMap[currChan].channel.Faults.CAL_MEM = (((faults >> (Cnt++)) & 0x01) != 0x01);

                    // The channel data is added to that channel's statusDataQueue once per record,
                    // so a frame with two records for one channel adds it twice.
                    channelMap[currChan].statusDataQueue.Enqueue(
                        channelMap[currChan].channel);

                }


                // Label updates are queued to the UI thread with BeginInvoke. dpcUpdate runs after
                // tempUpdate because they are queued in that order. DoEvents runs only on the UI
                // thread: under Mono, DoEvents on the serial thread takes the window's events.
                this.BeginInvoke(new EventHandler(delegate
                {
                    tempUpdate();

                }));
                if (!InvokeRequired) Application.DoEvents();


                this.BeginInvoke(new EventHandler(delegate
                {
                    dpcUpdate();

                }));
                if (!InvokeRequired) Application.DoEvents();

                // LEDs are refreshed once per frame after all records are parsed;
                // updateLedIndicators does its own BeginInvoke, so it can be called from this
                // thread.
                updateLedIndicators();
            }
        }

        /// <summary>
        /// Colours each channel LED from its Enabled and FaultBit flags: dark green when off, red
        /// when on with a fault, light green when on without one. The work is queued to the UI
        /// thread so the serial-thread stream handler can call this; DoEvents runs it at once only
        /// when already on the UI thread.
        /// </summary>
        void updateLedIndicators()
        {
            this.BeginInvoke(new EventHandler(delegate
            {

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.Enabled)
                {
                    ledBCh0.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.Faults.FaultBit)
                        ledBCh0.Color = Color.Red;
                    else
                        ledBCh0.Color = Color.LightGreen;

                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_1].channel.Enabled)
                {
                    ledBCh1.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_1].channel.Faults.FaultBit)
                        ledBCh1.Color = Color.Red;
                    else
                        ledBCh1.Color = Color.LightGreen;

                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_2].channel.Enabled)
                {
                    ledBCh2.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_2].channel.Faults.FaultBit)
                        ledBCh2.Color = Color.Red;
                    else
                        ledBCh2.Color = Color.LightGreen;

                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_3].channel.Enabled)
                {
                    ledBCh3.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_3].channel.Faults.FaultBit)
                        ledBCh3.Color = Color.Red;
                    else
                        ledBCh3.Color = Color.LightGreen;
                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_4].channel.Enabled)
                {
                    ledBCh4.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_4].channel.Faults.FaultBit)
                        ledBCh4.Color = Color.Red;
                    else
                        ledBCh4.Color = Color.LightGreen;

                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_5].channel.Enabled)
                {
                    ledBCh5.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_5].channel.Faults.FaultBit)
                        ledBCh5.Color = Color.Red;
                    else
                        ledBCh5.Color = Color.LightGreen;

                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_6].channel.Enabled)
                {
                    ledBCh6.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_6].channel.Faults.FaultBit)
                        ledBCh6.Color = Color.Red;
                    else
                        ledBCh6.Color = Color.LightGreen;

                }

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_7].channel.Enabled)
                {
                    ledBCh7.Color = Color.DarkGreen;
                }
                else
                {
                    if (channelMap[CHANNEL_INDEX.ChannelIndex_7].channel.Faults.FaultBit)
                        ledBCh7.Color = Color.Red;
                    else
                        ledBCh7.Color = Color.LightGreen;

                }

            }));

            if (!InvokeRequired) Application.DoEvents();
        }

        /// <summary>
        /// Converts a DPC reading to the value shown in the supply spinner: reading / 4096 × 2.5 ×
        /// 15. Example: 2048 gives 0.5 × 2.5 × 15 = 18.75, and 4095 gives about 37.49.
        /// </summary>
        double calcDpc(int adcVal)
        {
            return (((double)adcVal) / 4096) * 2.5 * 15;
        }

        /// <summary>
        /// Copies the latest DPC readings into the supply spinners of the channels whose DPC radio
        /// is checked; other channels keep their values. A reading outside a spinner's
        /// Minimum..Maximum makes the NumericUpDown.Value setter throw ArgumentOutOfRangeException
        /// inside the queued UI-thread delegate.
        /// </summary>
        void dpcUpdate()
        {
            if (ch0_DPC.IsChecked) //update only as selected
            {
                numericUpDown1.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown1.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_0].channel
                            .VdpcValue);
                numericUpDown1.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch1_DPC.IsChecked) //update only as selected
            {
                numericUpDown2.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown2.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_1].channel
                            .VdpcValue);
                numericUpDown2.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch2_DPC.IsChecked) //update only as selected
            {
                numericUpDown3.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown3.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_2].channel
                            .VdpcValue);
                numericUpDown3.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch3_DPC.IsChecked) //update only as selected
            {
                numericUpDown4.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown4.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_3].channel
                            .VdpcValue);
                numericUpDown4.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch4_DPC.IsChecked) //update only as selected
            {
                numericUpDown5.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown5.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_4].channel
                            .VdpcValue);
                numericUpDown5.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch5_DPC.IsChecked) //update only as selected
            {
                numericUpDown6.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown6.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_5].channel
                            .VdpcValue);
                numericUpDown6.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch6_DPC.IsChecked) //update only as selected
            {
                numericUpDown7.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown7.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_6].channel
                            .VdpcValue);
                numericUpDown7.ValueChanged += numericUpDown_ValueChanged;
            }
            if (ch7_DPC.IsChecked) //update only as selected
            {
                numericUpDown8.ValueChanged -= numericUpDown_ValueChanged;
                numericUpDown8.Value =
                    (decimal)
                    calcDpc(channelMap[CHANNEL_INDEX.ChannelIndex_7].channel
                            .VdpcValue);
                numericUpDown8.ValueChanged += numericUpDown_ValueChanged;
            }
        }

        /// <summary>
        /// Updates the values of the Temp labels to display the current temperature of the unit
        /// </summary>
        /// <param name="CH">Single Channel to display</param>
        void tempUpdate(CHANNEL_INDEX CH)
        {
            if(channelMap[CH].channel.Enabled)
            {
              
                // f2 gives two decimals, so a TempHexValue of 2000 shows as "119.62 °C".
                var tempText = $"{calcTemp(channelMap[CH].channel.TempHexValue):f2} °C";

                switch (CH)
                {
                    case CHANNEL_INDEX.ChannelIndex_0:
                        radLabel27.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_1:
                        radLabel3.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_2:
                        radLabel6.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_3:
                        radLabel12.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_4:
                        radLabel15.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_5:
                        radLabel18.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_6:
                        radLabel21.Text = tempText;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_7:
                        radLabel24.Text = tempText;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Written for a channel that is off; ch_off_CheckStateChanged calls this overload
                // after clearing Enabled so the label is blanked at once.
                string text = "--.-- °C";

                switch (CH)
                {
                    case CHANNEL_INDEX.ChannelIndex_0:
                        radLabel27.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_1:
                        radLabel3.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_2:
                        radLabel6.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_3:
                        radLabel12.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_4:
                        radLabel15.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_5:
                        radLabel18.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_6:
                        radLabel21.Text = text;
                        break;
                    case CHANNEL_INDEX.ChannelIndex_7:
                        radLabel24.Text = text;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Same rule for all eight channels at once, with labels radLabel27, 3, 6, 12, 15, 18, 21
        /// and 24 for channels 0 to 7. Called at start-up and queued after each stream frame, so
        /// values of channels that are off are never shown, even if a frame still carries them.
        /// </summary>
        void tempUpdate()
        {
            if (channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.Enabled)
            {
                radLabel27.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel27.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_1].channel.Enabled)
            {
                radLabel3.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_1].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel3.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_2].channel.Enabled)
            {
                radLabel6.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_2].channel.TempHexValue):f2} °C";
            }
            else
            {
                var text = "--.-- °C";

                radLabel6.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_3].channel.Enabled)
            {
                radLabel12.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_3].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel12.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_4].channel.Enabled)
            {
                radLabel15.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_4].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel15.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_5].channel.Enabled)
            {
                radLabel18.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_5].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel18.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_6].channel.Enabled)
            {
                radLabel21.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_6].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel21.Text = text;
            }

            if (channelMap[CHANNEL_INDEX.ChannelIndex_7].channel.Enabled)
            {
                radLabel24.Text =
                    $"{calcTemp(channelMap[CHANNEL_INDEX.ChannelIndex_7].channel.TempHexValue):f2} °C";
            }
            else
            {
                string text = "--.-- °C";

                radLabel24.Text = text;
            }
        }

        /// <summary>
        /// Linear conversion of the raw temperature reading: value × 2.5 / 4096, times −153.5, plus
        /// 307, so a higher reading means a lower temperature. Example: 2000 gives 1.2207 × −153.5
        /// + 307 ≈ 119.62, and 0 gives 307.
        /// </summary>
        double calcTemp(int value)
        {
            return ((value * 2.5) / 4096) * (-153.5) + 307;
        }

        /// <summary>
        /// Snaps a requested supply voltage to a regulator step and builds the CONFIG2 value for
        /// it. The request is clamped to 5.43–25.67, the step is (request − 5.43) / 0.743 rounded
        /// to one decimal and then truncated, and outVoltage is step × 0.743 + 5.43 rounded to one
        /// decimal. regData holds the step in bits 0–4 with bits 5–7 set. Example: 23.7 → 18.27 /
        /// 0.743 = 24.59 → 24.6 → step 24 → 23.262 → 23.3, regData 0x18 | 0xE0 = 0xF8.
        /// </summary>
        void calcPPCVoltage(double desiredVoltage, out double outVoltage, out UInt16 regData)
        {
            double transSlope = 0.743; //regulator transfer function slope
            double calcVoltage = 0; //temporary
            double maxRegData = 25.67; //maximal register value corresponds to 25.67V
            double minRegData = 5.43; //minimal register value corresponds to 5.43V

            // Clamping keeps the step between 0 and 27: 25.67 gives 20.24 / 0.743 = 27.24 → 27,
            // shown as 25.5, and 5.43 gives step 0, shown as 5.4.
            if (desiredVoltage > maxRegData)
                desiredVoltage = maxRegData;
            if (desiredVoltage < minRegData)
                desiredVoltage = minRegData;

            calcVoltage = maxRegData - minRegData;
            while ((calcVoltage - (desiredVoltage - minRegData)) < minRegData)
                calcVoltage = calcVoltage + transSlope;
            calcVoltage = desiredVoltage - minRegData;
            // Math.Round rounds midpoints to even, and the UInt16 cast then drops the fraction, so
            // 24.6 becomes step 24, not 25.
            calcVoltage = Math.Round(calcVoltage / transSlope, 1);
            regData = (UInt16)calcVoltage;
            calcVoltage = Math.Round((regData * transSlope) + minRegData, 1);
            outVoltage = calcVoltage;
            // The step is at most 27, so the 0x1F mask keeps it whole; 0x07 << 5 is 0xE0, which
            // fills bits 5–7.
            regData = (UInt16)(regData & 0x1F);
            regData = (UInt16)(regData | (0x07 << 5));
        }

        /// <summary>
        /// Turns a DAC code into the displayed output with the channel's doutKoef. In Mode 0
        /// doutKoef is 20/65536 and the result is shown as mA; otherwise it is 20000/65536, 10000
        /// is subtracted, and callers divide by 1000 for volts. Example: Mode 1 and 0xC000 give
        /// 49152 × 0.30517578125 − 10000 = 5000, shown as 5.0000V. doutKoef is the value the output
        /// or hex handler last set.
        /// </summary>
        double calcVoltage(int devAddr, double value)
        {
            double dacVoltageX1 = 0;
            dacVoltageX1 = value * channelMap[(CHANNEL_INDEX)devAddr].channel.doutKoef;
            dacVoltageX1 = channelMap[(CHANNEL_INDEX)devAddr].channel.Mode == 0 ? (dacVoltageX1) : (dacVoltageX1 - 10000);
            return dacVoltageX1;
        }

        /// <summary>
        /// Shows the About box modally, owned by this window.
        /// </summary>
        void radMenuItem6_Click(object sender, EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog(this);
        }

        /// <summary>
        /// Same clean-up as the FormClosedEventArgs overload, except that the link is closed before
        /// the events are unhooked and the application always exits, with no embedded case.
        /// </summary>
        void Form1_FormClosed(object sender, EventArgs e)
        {
            if (Application.OpenForms.Count > 0)
            {
                try
                {
                    ad5758.Disconnect();
                    ad5758.OnAD5758Connected -= Ad5758_OnAD5758Connected;
                    ad5758.OnAD5758Disconnected -= Ad5758_OnAD5758Disconnected;
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to close selected port.");
                }
                Application.ExitThread();
                Application.Exit();
            }
        }

        /// <summary>
        /// Right-click opens the context menu near the click: the point is shifted into form
        /// coordinates with the sender's Left and Top, then moved 50 px left and 50 px down. The
        /// menu is shown through BeginInvoke, and DoEvents lets it appear before the handler
        /// returns.
        /// </summary>
        private void radPanel1MainForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    radContextMenu1.Show(this, new Point(e.X + ((Control)sender).Left - 50,
                                                         e.Y + ((Control)sender).Top + 50));
                }));
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Receives a channel form's clearFaultEvent. Element 0 of the array is the device address,
        /// cut to a byte; later elements are not read, and an empty array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ClearFaultRequest(ushort[] faultdata)
        {
            ushort devAddr = faultdata[0];
            ad5758.ClearFaults((byte)devAddr);
        }


        /// <summary>
        /// Copies channel 0's settings to channels 1 to 7 in this order: setup index, mode radios
        /// through the queued block, hex code, then output value with each channel form's faults
        /// cleared and a 10 ms gap. Channel 0's own controls are not written.
        /// </summary>
        void ApplyAll()
        {

            // Channel 0's list is radDropDownList9; its index goes to the lists of channels 1 to 7
            // by the pairing described at getSetupIndex.
            this.radDropDownList1.SelectedIndex = this.radDropDownList9.SelectedIndex;
            this.radDropDownList2.SelectedIndex = this.radDropDownList9.SelectedIndex;
            this.radDropDownList3.SelectedIndex = this.radDropDownList9.SelectedIndex;
            this.radDropDownList5.SelectedIndex = this.radDropDownList9.SelectedIndex;
            this.radDropDownList6.SelectedIndex = this.radDropDownList9.SelectedIndex;
            this.radDropDownList7.SelectedIndex = this.radDropDownList9.SelectedIndex;
            this.radDropDownList8.SelectedIndex = this.radDropDownList9.SelectedIndex;
            // Mode radios are copied on the UI thread, and DoEvents runs this block before the
            // values below are written. When channel 0 is off, its off state is copied. When
            // channel 0 is in PPC (Ppc true), the PPC radio is set before setNumVal, whose handler
            // writes CONFIG2 only once Ppc is true. Otherwise, the DPC radio is copied.
            this.BeginInvoke(new EventHandler(delegate
            {

                if (!channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.Enabled)
                {
                    ch1_off.CheckState = ch0_off.CheckState;
                    System.Threading.Thread.Sleep(10);
                    ch2_off.CheckState = ch0_off.CheckState;
                    System.Threading.Thread.Sleep(10);
                    ch3_off.CheckState = ch0_off.CheckState;
                    System.Threading.Thread.Sleep(10);
                    ch4_off.CheckState = ch0_off.CheckState;
                    System.Threading.Thread.Sleep(10);
                    ch5_off.CheckState = ch0_off.CheckState;
                    System.Threading.Thread.Sleep(10);
                    ch6_off.CheckState = ch0_off.CheckState;
                    System.Threading.Thread.Sleep(10);
                    ch7_off.CheckState = ch0_off.CheckState;
                }
                else if (channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.Ppc)
                {
                    ch1_PPC.CheckState = ch0_PPC.CheckState;
                    // Every channel gets channel 0's supply voltage, and the 50 ms pauses block
                    // the UI thread between channels.
                    setNumVal(CHANNEL_INDEX.ChannelIndex_1, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                    ch2_PPC.CheckState = ch0_PPC.CheckState;
                    setNumVal(CHANNEL_INDEX.ChannelIndex_2, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                    ch3_PPC.CheckState = ch0_PPC.CheckState;
                    setNumVal(CHANNEL_INDEX.ChannelIndex_3, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                    ch4_PPC.CheckState = ch0_PPC.CheckState;
                    setNumVal(CHANNEL_INDEX.ChannelIndex_4, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                    ch5_PPC.CheckState = ch0_PPC.CheckState;
                    setNumVal(CHANNEL_INDEX.ChannelIndex_5, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                    ch6_PPC.CheckState = ch0_PPC.CheckState;
                    setNumVal(CHANNEL_INDEX.ChannelIndex_6, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                    ch7_PPC.CheckState = ch0_PPC.CheckState;
                    setNumVal(CHANNEL_INDEX.ChannelIndex_7, numericUpDown1.Value);

                    System.Threading.Thread.Sleep(50);
                }
                else if (!channelMap[CHANNEL_INDEX.ChannelIndex_0].channel.Ppc)
                {
                    ch1_DPC.CheckState = ch0_DPC.CheckState;
                    ch2_DPC.CheckState = ch0_DPC.CheckState;
                    ch3_DPC.CheckState = ch0_DPC.CheckState;
                    ch4_DPC.CheckState = ch0_DPC.CheckState;
                    ch5_DPC.CheckState = ch0_DPC.CheckState;
                    ch6_DPC.CheckState = ch0_DPC.CheckState;
                    ch7_DPC.CheckState = ch0_DPC.CheckState;


                }
            }));
            Application.DoEvents();

            // SetHexVal sets channels 1 to 7 with the hex handler detached, so these copies change
            // only the controls and send nothing through hexNumericUpdown_ValueChanged.
            SetHexVal(CHANNEL_INDEX.ChannelIndex_1, hexNumericUpdown1.Value);
            SetHexVal(CHANNEL_INDEX.ChannelIndex_2, hexNumericUpdown1.Value);
            SetHexVal(CHANNEL_INDEX.ChannelIndex_3, hexNumericUpdown1.Value);
            SetHexVal(CHANNEL_INDEX.ChannelIndex_4, hexNumericUpdown1.Value);
            SetHexVal(CHANNEL_INDEX.ChannelIndex_5, hexNumericUpdown1.Value);
            SetHexVal(CHANNEL_INDEX.ChannelIndex_6, hexNumericUpdown1.Value);
            SetHexVal(CHANNEL_INDEX.ChannelIndex_7, hexNumericUpdown1.Value);


            // Assigning Value runs ch_output_ValueChanged when it is attached to the control,
            // which recomputes the hex code from the copied value and sends it to the channel if
            // it is enabled; ClearFaults then goes through the channel's form.
            ch1_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_1].form.ClearFaults();
            System.Threading.Thread.Sleep(10);


            ch2_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_2].form.ClearFaults();
            System.Threading.Thread.Sleep(10);

            ch3_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_3].form.ClearFaults();
            System.Threading.Thread.Sleep(10);

            ch4_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_4].form.ClearFaults();
            System.Threading.Thread.Sleep(10);

            ch5_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_5].form.ClearFaults();
            System.Threading.Thread.Sleep(10);

            ch6_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_6].form.ClearFaults();
            System.Threading.Thread.Sleep(10);

            ch7_output.Value = ch0_output.Value;
            channelMap[CHANNEL_INDEX.ChannelIndex_7].form.ClearFaults();


        }
        /// <summary>
        /// The LEDs are refreshed after the copy because the mode radios copied above may have
        /// turned channels on or off.
        /// </summary>
        private void copyAll_Click(object sender, EventArgs e)
        {
            ApplyAll();
            updateLedIndicators();
        }


        /// <summary>
        /// The control's Location and the point must be in the same coordinates, those of the
        /// control's parent, so the point comes from the parent's mouse event, as in
        /// radGroupbox9_MouseMove.
        /// </summary>
        private bool IsMouseOnControl(Control control, Point pointerLocation)
        {
           
            return new Rectangle(control.Location, control.Size).Contains(pointerLocation);
        }

        /// <summary>
        /// Shows a 250 ms hint for whichever channel 0 control is under the pointer, placed one
        /// group-box height below that control's position on the form. Each control has its own
        /// ToolTip object.
        /// </summary>
        private void radGroupbox9_MouseMove(object sender, MouseEventArgs e)
        {
            
            if (IsMouseOnControl(radDropDownList9, e.Location) == true)
            {
                // Show the screen tip.       
                 toolTip1.Show("Turn off this channel to change modes", this, this.radGroupBox9.Location.X + radDropDownList9.Location.X, this.radGroupBox9.Location.Y + radDropDownList9.Location.Y + this.radGroupBox9.Size.Height, 250);
            }

            if (IsMouseOnControl(ch0_output, e.Location) == true)
            {
                // Show the screen tip.       
                 toolTip2.Show("Turn on channel to change output", this, this.radGroupBox9.Location.X + ch0_output.Location.X, this.radGroupBox9.Location.Y + ch0_output.Location.Y + this.radGroupBox9.Size.Height, 250);
            }

            if (IsMouseOnControl(hexNumericUpdown1, e.Location) == true)
            {
                // Show the screen tip.       
                 toolTip3.Show("Turn on channel to change hex output", this, this.radGroupBox9.Location.X + hexNumericUpdown1.Location.X, this.radGroupBox9.Location.Y + hexNumericUpdown1.Location.Y + this.radGroupBox9.Size.Height, 250);
            }

            if (IsMouseOnControl(numericUpDown1, e.Location) == true)
            {
                // Show the screen tip.       
                 toolTip4.Show("Disabled during DPC Mode", this, this.radGroupBox9.Location.X + numericUpDown1.Location.X, this.radGroupBox9.Location.Y + numericUpDown1.Location.Y + this.radGroupBox9.Size.Height, 250);
            }
        }

        /// <summary>
        /// Enables or disables one channel's hex spinner; ChannelIndex_EVERYTHING and other values
        /// match no case and change nothing.
        /// </summary>
        public void HexControl(CHANNEL_INDEX CH, bool val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    hexNumericUpdown1.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    hexNumericUpdown2.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    hexNumericUpdown3.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    hexNumericUpdown4.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    hexNumericUpdown5.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    hexNumericUpdown6.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    hexNumericUpdown7.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    hexNumericUpdown8.Enabled = val;
                    break;
            }
        }

        /// <summary>
        /// Sets one channel's hex spinner. Channels 1 to 7 are set with
        /// hexNumericUpdown_ValueChanged detached, so nothing is sent and the output spinner stays
        /// as it is, and the handler is attached afterwards. Channel 0 is set without detaching, so
        /// any ValueChanged handler on hexNumericUpdown1 runs.
        /// </summary>
        public void SetHexVal(CHANNEL_INDEX CH, decimal val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    hexNumericUpdown1.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    hexNumericUpdown2.ValueChanged -= hexNumericUpdown_ValueChanged;
                    hexNumericUpdown2.Value = val;
                    hexNumericUpdown2.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    hexNumericUpdown3.ValueChanged -= hexNumericUpdown_ValueChanged;
                    hexNumericUpdown3.Value = val;
                    hexNumericUpdown3.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    hexNumericUpdown4.ValueChanged -= hexNumericUpdown_ValueChanged;
                    hexNumericUpdown4.Value = val;
                    hexNumericUpdown4.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    hexNumericUpdown5.ValueChanged -= hexNumericUpdown_ValueChanged;
                    hexNumericUpdown5.Value = val;
                    hexNumericUpdown5.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    hexNumericUpdown6.ValueChanged -= hexNumericUpdown_ValueChanged;
                    hexNumericUpdown6.Value = val;
                    hexNumericUpdown6.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                        hexNumericUpdown7.ValueChanged -= hexNumericUpdown_ValueChanged;
                        hexNumericUpdown7.Value = val;
                        hexNumericUpdown7.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                        hexNumericUpdown8.ValueChanged -= hexNumericUpdown_ValueChanged;
                        hexNumericUpdown8.Value = val;
                        hexNumericUpdown8.ValueChanged += hexNumericUpdown_ValueChanged;
                    break;
            }
        }

        /// <summary>
        /// Enables or disables one channel's output spinner; the off handler disables it and the
        /// PPC and DPC handlers enable it.
        /// </summary>
        public void OutControl(CHANNEL_INDEX CH, bool val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    ch0_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    ch1_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    ch2_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    ch3_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    ch4_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    ch5_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    ch6_output.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    ch7_output.Enabled = val;
                    break;
            }
        }

        /// <summary>
        /// Enables one channel's supply spinner, or all eight for ChannelIndex_EVERYTHING. Only the
        /// PPC handler enables it, since a typed value takes effect only while Ppc is true.
        /// </summary>
        public void NumControl(CHANNEL_INDEX CH, bool val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    numericUpDown1.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    numericUpDown2.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    numericUpDown3.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    numericUpDown4.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    numericUpDown5.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    numericUpDown6.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    numericUpDown7.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    numericUpDown8.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_EVERYTHING:
                    numericUpDown1.Enabled = val;
                    numericUpDown2.Enabled = val;
                    numericUpDown3.Enabled = val;
                    numericUpDown4.Enabled = val;
                    numericUpDown5.Enabled = val;
                    numericUpDown6.Enabled = val;
                    numericUpDown7.Enabled = val;
                    numericUpDown8.Enabled = val;
                    break;
            }
        }

        /// <summary>
        /// The setup drop-down is enabled only while its channel is off: the PPC and DPC handlers
        /// disable it and the off handler enables it again, so Mode does not change under a running
        /// channel.
        /// </summary>
        public void DropDownControl(CHANNEL_INDEX CH, bool val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    radDropDownList9.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    radDropDownList1.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    radDropDownList2.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    radDropDownList3.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    radDropDownList5.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    radDropDownList6.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    radDropDownList7.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    radDropDownList8.Enabled = val;
                    break;
            }
        }

        /// <summary>
        /// Reads one channel's supply spinner as a double; a channel without a case gives 0.
        /// </summary>
        public double GetNumVal(CHANNEL_INDEX CH)
        {
            double val = 0;
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    val = (double)numericUpDown1.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    val = (double)numericUpDown2.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    val = (double)numericUpDown3.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    val = (double)numericUpDown4.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    val = (double)numericUpDown5.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    val = (double)numericUpDown6.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    val = (double)numericUpDown7.Value;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    val = (double)numericUpDown8.Value;
                    break;
            }
            return val;
        }

        /// <summary>
        /// Sets a supply spinner with its ValueChanged handlers left attached; the
        /// NumericUpDown.Value setter throws for numbers outside the spinner's Minimum..Maximum.
        /// </summary>
        public void setNumVal(CHANNEL_INDEX CH, decimal val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    numericUpDown1.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    numericUpDown2.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    numericUpDown3.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    numericUpDown4.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    numericUpDown5.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    numericUpDown6.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    numericUpDown7.Value = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    numericUpDown8.Value = val;
                    break;
            }
        }

        /// <summary>
        /// Sets the output spinner's range in display units, as
        /// radDropDownList_SelectedIndexChanged passes them: 0 to 20 in Mode 0 and −10 to 10 in
        /// Mode 1. Maximum is set before Minimum.
        /// </summary>
        public void SetOutputLimits(CHANNEL_INDEX CH, int Max, int Min)


        {

            decimal max = new decimal(Max);
            decimal min = new decimal(Min);

            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    ch0_output.Maximum = max;
                    ch0_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    ch1_output.Maximum = max;
                    ch1_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    ch2_output.Maximum = max;
                    ch2_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    ch3_output.Maximum = max;
                    ch3_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    ch4_output.Maximum = max;
                    ch4_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    ch5_output.Maximum = max;
                    ch5_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    ch6_output.Maximum = max;
                    ch6_output.Minimum = min;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    ch7_output.Maximum = max;
                    ch7_output.Minimum = min;
                    break;
            }
        }

        /// <summary>
        /// Sets one output spinner with ch_output_ValueChanged detached, so a value derived from
        /// the hex code does not turn back into a new code and a second DAC write. The handler is
        /// attached afterwards in every case.
        /// </summary>
        public void SetOutput(CHANNEL_INDEX CH, decimal val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    ch0_output.ValueChanged -= ch_output_ValueChanged;
                    ch0_output.Value = val;
                    ch0_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    ch1_output.ValueChanged -= ch_output_ValueChanged;
                    ch1_output.Value = val;
                    ch1_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    ch2_output.ValueChanged -= ch_output_ValueChanged;
                    ch2_output.Value = val;
                    ch2_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    ch3_output.ValueChanged -= ch_output_ValueChanged;
                    ch3_output.Value = val;
                    ch3_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    ch4_output.ValueChanged -= ch_output_ValueChanged;
                    ch4_output.Value = val;
                    ch4_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    ch5_output.ValueChanged -= ch_output_ValueChanged;
                    ch5_output.Value = val;
                    ch5_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    ch6_output.ValueChanged -= ch_output_ValueChanged;
                    ch6_output.Value = val;
                    ch6_output.ValueChanged += ch_output_ValueChanged;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    ch7_output.ValueChanged -= ch_output_ValueChanged;
                    ch7_output.Value = val;
                    ch7_output.ValueChanged += ch_output_ValueChanged;
                    break;
            }
        }

        /// <summary>
        /// Writes the output text of one channel: radLabel26 for channel 0, then radLabel2, 5, 11,
        /// 14, 17, 20 and 23 for channels 1 to 7.
        /// </summary>
        public void DisplayLabel(CHANNEL_INDEX CH, string val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    radLabel26.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    radLabel2.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    radLabel5.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    radLabel11.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    radLabel14.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    radLabel17.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    radLabel20.Text = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    radLabel23.Text = val;
                    break;
            }
        }

        /// <summary>
        /// Switches only the PPC radio: the mode handler enables it for index 0 and disables it for
        /// index 1.
        /// </summary>
        public void CHControl(CHANNEL_INDEX CH, bool val)
        {
            switch (CH)
            {
                case CHANNEL_INDEX.ChannelIndex_0:
                    ch0_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_1:
                    ch1_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_2:
                    ch2_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_3:
                    ch3_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_4:
                    ch4_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_5:
                    ch5_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_6:
                    ch6_PPC.Enabled = val;
                    break;
                case CHANNEL_INDEX.ChannelIndex_7:
                    ch7_PPC.Enabled = val;
                    break;
            }
        }

        /// <summary>
        /// Handles the PPC radio of any channel. The channel number comes from the sender's Tag,
        /// which must hold a boxed int or the unboxing cast throws. Only the transition to checked
        /// acts. This handler sets channel.Ppc to true, so Ppc == true means PPC mode and false
        /// means DPC mode everywhere in this form.
        /// </summary>
        void ch_PPC_CheckedStateChanged(object sender, EventArgs e)
        {
                int channelIndex = (int)((Telerik.WinControls.UI.RadRadioButton)sender).Tag;
                if (((Telerik.WinControls.UI.RadRadioButton)sender).IsChecked)
                {
                    // A repeat action on the same channel within two seconds of the previous one
                    // first blocks the UI thread for 20 ms.
                    if (DateTime.Now.Subtract(lastChannelOnOffAction[channelIndex]).TotalSeconds < 2)
                    {
                        System.Threading.Thread.Sleep(20);
                    }
                    // Acts when the channel is off or on in DPC mode; checking PPC on a channel
                    // already on in PPC does nothing.
                    if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc == false || channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled == false)
                    {
                        UInt16 ppcPos = 0;
                        double ppcVoltage = 0;
                        double desiredVoltage = 23.7;

                        if (!channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled)
                        {
                            // enableChannel is queued and then run by DoEvents on the next line,
                            // so the setup file, loop start and DAC write are done before Enabled
                            // and the form timer are set.
                            this.BeginInvoke(new EventHandler(delegate
                            {
                                enableChannel((byte)channelIndex);
                            }));
                            Application.DoEvents();
                            updateLedIndicators();

                            channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled = true;
                            channelMap[(CHANNEL_INDEX)channelIndex].form.TimerEnable(true);
                        }

                        OutControl((CHANNEL_INDEX)channelIndex, true);
                        HexControl((CHANNEL_INDEX)channelIndex, true);
                        DropDownControl((CHANNEL_INDEX)channelIndex, false);
                        channelMap[(CHANNEL_INDEX)channelIndex].form.ClearFaults();

                        // Coming from DPC, or from off with Ppc false: the current hex code is
                        // saved, the spinner set to 0 and restored after Ppc is switched. For
                        // channels 1 to 7 SetHexVal changes only the control, so the device code
                        // is not touched by these steps.
                        if (!channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc)
                        {
                            decimal valAtPress = getChannelDacValue((byte)channelIndex);
                            SetHexVal((CHANNEL_INDEX)channelIndex, 0);
                            System.Threading.Thread.Sleep(50);

                            calcPPCVoltage(desiredVoltage, out ppcVoltage, out ppcPos);
                            channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc = true;
                            System.Threading.Thread.Sleep(10);

                            SetHexVal((CHANNEL_INDEX)channelIndex, valAtPress);
                        }
                        else //channel was not enabled so recalculate only
                        {
                            channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc = true;
                            calcPPCVoltage(desiredVoltage, out ppcVoltage, out ppcPos);
                        }
                        // The supply spinner is enabled only now that Ppc is true, the state
                        // numericUpDown_ValueChanged checks before writing.
                        NumControl((CHANNEL_INDEX)channelIndex, true);

                        if (deviceConnected)
                        {
                            // With the fixed 23.7 V request, ppcPos is 0xF8, as traced at
                            // calcPPCVoltage.
                            ad5758.WriteRegister((byte)channelIndex, (byte)DEVICE_REGISTER.CONFIG2, ppcPos);
                        }
                        // setNumVal keeps numericUpDown_ValueChanged attached. Since Ppc is now
                        // true, that handler recomputes 23.3 V, which maps back to step 24, so the
                        // same 0xF8 is written a second time.
                        setNumVal((CHANNEL_INDEX)channelIndex, (decimal)ppcVoltage);
                        // Output text comes from OutValue and the mode. Example: Mode 0 and
                        // OutValue 0x8000 give 32768 × 0.00030517578125 = 10, shown as
                        // "10.0000mA".
                        string label = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? "mA" : "V";
                        double calcOutput = calcVoltage(channelIndex,
                                                        channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue);
                        calcOutput = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? calcOutput : (calcOutput / 1000.0);
                        DisplayLabel((CHANNEL_INDEX)channelIndex, string.Format("{0:f4}" + label, calcOutput));
                        // Stamped last, so the two-second window starts once the switch is
                        // complete.
                        lastChannelOnOffAction[channelIndex] = DateTime.Now;
                    }
                }
        }

        /// <summary>
        /// DPC radio handler. It sets Ppc to false, which means DPC mode. It acts when the channel
        /// is off or in PPC mode. The output label is refreshed on every check, even when nothing
        /// else changes.
        /// </summary>
        void ch_DPC_CheckedStateChanged(object sender, EventArgs e)
        {
                int channelIndex = (int)((Telerik.WinControls.UI.RadRadioButton)sender).Tag;
                if (((Telerik.WinControls.UI.RadRadioButton)sender).IsChecked)
                {
                    // Same 20 ms pause as in the PPC handler when this channel changed less than
                    // two seconds ago.
                    if (DateTime.Now.Subtract(lastChannelOnOffAction[channelIndex]).TotalSeconds < 2)
                    {
                        System.Threading.Thread.Sleep(20);
                    }
                    // Acts when the channel is in PPC mode or off; checking DPC on a channel
                    // already on in DPC only refreshes the output label below.
                    if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc ||
                        (!channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled))
                    {
                        UInt16 ppcPos = 0; //RegDataHex;
                        decimal setVar = (decimal)GetNumVal((CHANNEL_INDEX)channelIndex);

                        OutControl((CHANNEL_INDEX)channelIndex, true);
                        HexControl((CHANNEL_INDEX)channelIndex, true);
                        DropDownControl((CHANNEL_INDEX)channelIndex, false);
                        if (!channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled)
                        {
                            // Unlike the PPC handler, Enabled and the form timer are set inside
                            // the queued block, after enableChannel returns; DoEvents runs the
                            // block before the code goes on.
                            this.BeginInvoke(new EventHandler(delegate
                            {
                                enableChannel((byte)channelIndex);
                                channelMap[(CHANNEL_INDEX)channelIndex].form.TimerEnable(true);
                                channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled = true;
                            }));
                            Application.DoEvents();
                            updateLedIndicators();
                            channelMap[(CHANNEL_INDEX)channelIndex].form.ClearFaults();
                        }

                        //disable Ppc
                        channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc = false;
                        // CONFIG2 value for DPC mode: 0xA0 in Mode 0 and 0xC0 otherwise. Both
                        // leave bits 0–4 clear and set bits 7 and 5 or 7 and 6, while the PPC
                        // values from calcPPCVoltage set all of bits 5–7.
                        ppcPos = (UInt16)(channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? 0xA0 : 0xC0);

                        if (deviceConnected)
                        {
                            ad5758.WriteRegister((byte)channelIndex, (byte)DEVICE_REGISTER.CONFIG2, ppcPos);
                        }
                        // The supply spinner becomes read-only; dpcUpdate fills it from the stream
                        // while DPC is checked.
                        NumControl((CHANNEL_INDEX)channelIndex, false);
                        lastChannelOnOffAction[channelIndex] = DateTime.Now;
                    }
                    string label = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? "mA" : "V";
                    double calcOutput = calcVoltage(channelIndex, channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue);
                    calcOutput = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? calcOutput : (calcOutput / 1000.0);
                    DisplayLabel((CHANNEL_INDEX)channelIndex, string.Format("{0:f4}" + label, calcOutput));
                }
        }

        /// <summary>
        /// Turns an enabled channel off: sets the hex spinner to the mode's zero code, locks the
        /// hex, supply and output spinners, reopens the setup drop-down, clears Enabled, blanks the
        /// temperature and output labels, refreshes the LEDs and finally stops the loop on the
        /// device. For a channel already off, only the possible 20 ms pause happens.
        /// </summary>
        void ch_off_CheckStateChanged(object sender, EventArgs e)
        {
                int channelIndex = (int)((Telerik.WinControls.UI.RadRadioButton)sender).Tag;

                if (((Telerik.WinControls.UI.RadRadioButton)sender).IsChecked)
                {
                    // Same 20 ms pause as in the PPC and DPC handlers for a second action within
                    // two seconds.
                    if (DateTime.Now.Subtract(lastChannelOnOffAction[channelIndex]).TotalSeconds < 2)
                    {
                        System.Threading.Thread.Sleep(20);
                    }
                    // Only an enabled channel is switched off, so checking off on a channel that
                    // is already off sends nothing.
                    if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled)
                    {
                        tempUpdate((CHANNEL_INDEX)channelIndex);
                        channelMap[(CHANNEL_INDEX)channelIndex].form.TimerEnable(false);
                        // Zero code per mode: 0x0000 is 0 mA in Mode 0, and 0x8000 in voltage mode
                        // is 32768 × 0.30517578125 − 10000 = 0, that is 0 V.
                        int off = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? 0x0000 : 0x8000;

                        // For channels 1 to 7 this changes only the control; channel 0's spinner
                        // is set with its handlers attached while Enabled is still true.
                        SetHexVal((CHANNEL_INDEX)channelIndex, off);

                        HexControl((CHANNEL_INDEX)channelIndex, false);
                        NumControl((CHANNEL_INDEX)channelIndex, false);
                        // The output spinner shows 0 without running ch_output_ValueChanged, which
                        // would compute and send a new code.
                        SetOutput((CHANNEL_INDEX)channelIndex, 0);
                        OutControl((CHANNEL_INDEX)channelIndex, false);
                        DropDownControl((CHANNEL_INDEX)channelIndex, true);
                        // Cleared before the second tempUpdate, which therefore writes dashes.
                        channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled = false;
                        tempUpdate((CHANNEL_INDEX)channelIndex);
                        string label = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? "mA" : "V";
                        DisplayLabel((CHANNEL_INDEX)channelIndex, " - - " + label);
                        updateLedIndicators();

                        // The stop command is queued and run by DoEvents after the labels and LEDs
                        // already show the channel off.
                        this.BeginInvoke(new EventHandler(delegate
                        {
                            disableChannel((byte)channelIndex);
                        }));
                        Application.DoEvents();
                    }
                }
        }

        /// <summary>
        /// The selected index doubles as channel.Mode. Index 0 is current mode: 0..20 mA, zero code
        /// 0x0000, PPC allowed. Index 1 is voltage mode: −10..10 V, zero code 0x8000, PPC disabled.
        /// The first two QuickSetup files, in file name order, must therefore be the
        /// current and voltage setups. An index of 2 or more sets neither limits nor hex value, and
        /// the label shows "V".
        /// </summary>
        void radDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int channelIndex = (int)((Telerik.WinControls.UI.RadDropDownList)sender).Tag;

            // The new index becomes Mode at once, before the loop is stopped; calcVoltage, the
            // labels and the output handlers all read it.
            channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode = ((Telerik.WinControls.UI.RadDropDownList)sender).SelectedIndex;
            if (deviceConnected)
            {
                // While connected, the channel's loop is stopped on every selection change,
                // whether or not the channel was on; Enabled is not changed here.
                ad5758.StartLoop(false, (byte)channelIndex);
            }

            if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0)
            {
                NumControl((CHANNEL_INDEX)channelIndex, false);
                // Limits are in display units, 0 to 20 mA, and the hex spinner goes to the mode's
                // zero code 0x0000; the PPC radio is enabled.
                SetOutputLimits((CHANNEL_INDEX)channelIndex, 20, 0);
                SetHexVal((CHANNEL_INDEX)channelIndex, 0x0000);
                CHControl((CHANNEL_INDEX)channelIndex, true);
            }
            else if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 1)
            {
                NumControl((CHANNEL_INDEX)channelIndex, false);
                // Voltage mode: −10 to 10 V and the mid code 0x8000, which calcVoltage shows as 0
                // V; the PPC radio is disabled.
                SetOutputLimits((CHANNEL_INDEX)channelIndex, 10, -10);
                SetHexVal((CHANNEL_INDEX)channelIndex, 0x8000);
                CHControl((CHANNEL_INDEX)channelIndex, false);
            }

            string label = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? "mA" : "V";
            DisplayLabel((CHANNEL_INDEX)channelIndex, " - - " + label);
        }

        /// <summary>
        /// Opens the channel's detail form: the Tag gives the channel number, which goes to the
        /// form's updateIndex through the StatusData delegate before Show. The same form instance
        /// from channelMap is shown on every click.
        /// </summary>
        void radButton_Click(object sender, EventArgs e)
        {
            int channelIndex = (int)((Telerik.WinControls.UI.RadButton)sender).Tag;
            StatusData d = channelMap[(CHANNEL_INDEX)channelIndex].form.updateIndex;
            d(channelIndex);
            channelMap[(CHANNEL_INDEX)channelIndex].form.Show();
        }

        /// <summary>
        /// Turns the output value typed by the user into a DAC code: value / doutKoef in Mode 0, or
        /// value × 1000 / doutKoef + 32768 in voltage mode, capped at 0xFFFF. The code goes to the
        /// hex spinner, to OutValue and, when the channel is on, to the device. Examples: 10 mA
        /// gives 32768 (0x8000); 5 V gives 16384 + 32768 = 49152 (0xC000); 20 mA gives 65536,
        /// capped to 65535.
        /// </summary>
        void ch_output_ValueChanged(object sender, EventArgs e)
        {
            int channelIndex = (int)((Telerik.WinControls.UI.RadSpinEditor)sender).Tag;
            // doutKoef is 20/65536 per code in Mode 0 and 20000/65536 otherwise; it is set on
            // every change so calcVoltage uses the scale of the present mode.
            channelMap[(CHANNEL_INDEX)channelIndex].channel.doutKoef = (channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0) ? 0.000305175781250 : 0.3051757812500;
            // The int cast drops the fraction, so 1 mA gives 3276.8 → 3276. A negative voltage
            // lands below 32768: −10 V gives −32768 + 32768 = 0.
            int val = (int)(((channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0) ? (double)((Telerik.WinControls.UI.RadSpinEditor)sender).Value : ((double)((Telerik.WinControls.UI.RadSpinEditor)sender).Value * 1000.0)) / channelMap[(CHANNEL_INDEX)channelIndex].channel.doutKoef);

            if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 1)
            {
                val = val + 32768;
            }
            // Only the top is capped; with the limits SetOutputLimits sets for Mode 0 and 1 the
            // result stays at or above 0.
            if (val > ushort.MaxValue)
            {
                val = ushort.MaxValue;
            }
            SetHexVal((CHANNEL_INDEX)channelIndex, val);
            // OutValue is read back from the hex spinner, so it matches the code the spinner
            // holds.
            channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue = getChannelDacValue((byte)channelIndex);

            if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled)
            {
                // DAC data is sent only for an enabled channel; an off channel keeps the code in
                // the hex spinner, which enableChannel reads when the channel is next turned on.
                ad5758.SetDacValue((byte)channelIndex, channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue); //Test execution of FW command DAC_DATA
            }

            string label = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? "mA" : "V";
            double calcOutput = calcVoltage(channelIndex, channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue);
            calcOutput = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? calcOutput : (calcOutput / 1000.0);
            DisplayLabel((CHANNEL_INDEX)channelIndex, string.Format("{0:f4}" + label, calcOutput));
        }

        /// <summary>
        /// Inverse of ch_output_ValueChanged: takes the code typed in hex, caps it at 0xFFFF,
        /// stores it as OutValue, converts it to display units for the output spinner (code ×
        /// doutKoef, and in voltage mode minus 10000 then / 1000) and sends it to an enabled
        /// channel. Example: 0x4000 in voltage mode gives 16384 × 0.30517578125 = 5000, and (5000 −
        /// 10000) / 1000 = −5 V.
        /// </summary>
        void hexNumericUpdown_ValueChanged(object sender, EventArgs e)
        {
            int channelIndex = (int)((HexNumUpDown.HexNumericUpdown)sender).Tag;
            channelMap[(CHANNEL_INDEX)channelIndex].channel.doutKoef = (channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0) ? 0.000305175781250 : 0.3051757812500;
            // Codes above 0xFFFF are pulled back to 0xFFFF before the ushort cast below.
            if (((HexNumUpDown.HexNumericUpdown)sender).Value > 0xFFFF)
            {
                ((HexNumUpDown.HexNumericUpdown)sender).Value = 0xFFFF;
            }

            channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue = (ushort)((HexNumUpDown.HexNumericUpdown)sender).Value;

            decimal outVal = default(decimal);

            outVal =
                (decimal)
                 (
                     channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue * channelMap[(CHANNEL_INDEX)channelIndex].channel.doutKoef);

            outVal = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? (outVal) : ((outVal - 10000) / 1000);

            // Set with ch_output_ValueChanged detached, so the output spinner follows without
            // writing a code back.
            SetOutput((CHANNEL_INDEX)channelIndex, outVal);

            if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Enabled)
            {
                ad5758.SetDacValue((byte)channelIndex, channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue);
            }

            string label = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? "mA" : "V";
            double calcOutput = calcVoltage(channelIndex, channelMap[(CHANNEL_INDEX)channelIndex].channel.OutValue);
            calcOutput = channelMap[(CHANNEL_INDEX)channelIndex].channel.Mode == 0 ? calcOutput : (calcOutput / 1000.0);
            DisplayLabel((CHANNEL_INDEX)channelIndex, string.Format("{0:f4}" + label,calcOutput));
        }

        /// <summary>
        /// Typing a supply voltage changes anything only in PPC mode (Ppc true). The value is
        /// snapped to a regulator step, written to CONFIG2 when connected, and the snapped value is
        /// shown. In DPC mode, dpcUpdate fills the spinner with this handler detached.
        /// </summary>
        void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The spinner's Tag holds the channel number as a boxed int; any other content makes
            // the unboxing cast throw.
            int channelIndex = (int)((NumericUpDown)sender).Tag;
            double val = (double)(((NumericUpDown)sender).Value);

            UInt16 ppcPos = 0; //RegDataHex;
            double calcVoltage = 0;
            double desiredVoltage = val;

            if (channelMap[(CHANNEL_INDEX)channelIndex].channel.Ppc == true)
            {
                // Example: typing 12 gives (12 − 5.43) / 0.743 = 8.84 → 8.8 → step 8, shown back
                // as 8 × 0.743 + 5.43 = 11.374 → 11.4, and CONFIG2 gets 0x08 | 0xE0 = 0xE8.
                calcPPCVoltage(desiredVoltage, out calcVoltage, out ppcPos);

                if (deviceConnected)
                {
                    ad5758.WriteRegister((byte)channelIndex, (byte)DEVICE_REGISTER.CONFIG2, ppcPos);
                }

                ((NumericUpDown)sender).ValueChanged -= numericUpDown_ValueChanged;

                // The handler is detached around this call so putting back the snapped value does
                // not run it again; 11.4 would in any case map back to the same step 8.
                setNumVal((CHANNEL_INDEX)channelIndex, (decimal)calcVoltage);

                ((NumericUpDown)sender).ValueChanged += numericUpDown_ValueChanged;
            }
        }

        /// <summary>
        /// Designer disposal: the components container releases what it holds when disposing, then
        /// the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing) 
        { 
            if (disposing && components != null) { components.Dispose(); } 
            base.Dispose(disposing); 
        }
        RadForm1 NewMethod()
        {
            return this;
        }

        private void RadMenuComboItem1_MouseLeave(object sender, EventArgs e)
        {
        }
    }
}
