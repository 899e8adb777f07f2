namespace ad5758_8ch
{
    partial class RadForm1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radApplicationMenu1 = new Telerik.WinControls.UI.RadApplicationMenu();
            this.radMenuComboItem1 = new Telerik.WinControls.UI.RadMenuComboItem();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem6 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem8 = new Telerik.WinControls.UI.RadMenuItem();
            this.radContextMenu1 = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.radButtonElement1 = new Telerik.WinControls.UI.RadButtonElement();
            this.radLabelElement1 = new Telerik.WinControls.UI.RadLabelElement();
            this.radLabelElement2 = new Telerik.WinControls.UI.RadLabelElement();
            this.radLabelElement3 = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.radPanel3 = new Telerik.WinControls.UI.RadPanel();
            this.copyAll = new Telerik.WinControls.UI.RadButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip5 = new System.Windows.Forms.ToolTip(this.components);
            this.TestTimer = new System.Windows.Forms.Timer(this.components);
            this.radGroupBox9 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList9 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch0_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch0_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch0_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh0 = new Bulb.LedBulb();
            this.radLabel25 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel27 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel26 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel28 = new Telerik.WinControls.UI.RadLabel();
            this.ch0_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown1 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList1 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch1_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch1_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch1_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh1 = new Bulb.LedBulb();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel29 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel30 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel31 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel32 = new Telerik.WinControls.UI.RadLabel();
            this.ch1_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown2 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList2 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch2_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch2_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch2_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh2 = new Bulb.LedBulb();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel33 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel34 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel35 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel36 = new Telerik.WinControls.UI.RadLabel();
            this.ch2_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown3 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.radButton3 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList3 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch3_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch3_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch3_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh3 = new Bulb.LedBulb();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel37 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel38 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel39 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel40 = new Telerik.WinControls.UI.RadLabel();
            this.ch3_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown4 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList5 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch4_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch4_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch4_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh4 = new Bulb.LedBulb();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel41 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel42 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel43 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel44 = new Telerik.WinControls.UI.RadLabel();
            this.ch4_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown5 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.radButton5 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox6 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList6 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch5_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch5_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch5_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh5 = new Bulb.LedBulb();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel45 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel46 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel47 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel48 = new Telerik.WinControls.UI.RadLabel();
            this.ch5_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown6 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.radButton6 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox7 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList7 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch6_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch6_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch6_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh6 = new Bulb.LedBulb();
            this.radLabel19 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel21 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel20 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel49 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel50 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel51 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel52 = new Telerik.WinControls.UI.RadLabel();
            this.ch6_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown7 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown7 = new System.Windows.Forms.NumericUpDown();
            this.radButton7 = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox8 = new Telerik.WinControls.UI.RadGroupBox();
            this.radDropDownList8 = new Telerik.WinControls.UI.RadDropDownList();
            this.ch7_PPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch7_DPC = new Telerik.WinControls.UI.RadRadioButton();
            this.ch7_off = new Telerik.WinControls.UI.RadRadioButton();
            this.ledBCh7 = new Bulb.LedBulb();
            this.radLabel22 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel24 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel23 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel53 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel54 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel55 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel56 = new Telerik.WinControls.UI.RadLabel();
            this.ch7_output = new Telerik.WinControls.UI.RadSpinEditor();
            this.hexNumericUpdown8 = new HexNumUpDown.HexNumericUpdown();
            this.numericUpDown8 = new System.Windows.Forms.NumericUpDown();
            this.radButton8 = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.ch0_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch3_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch4_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch5_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch6_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch7_output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).BeginInit();
            this.radPanel3.SuspendLayout();
            this.radGroupBox9.SuspendLayout();
            this.radGroupBox2.SuspendLayout();
            this.radGroupBox3.SuspendLayout();
            this.radGroupBox4.SuspendLayout();
            this.radGroupBox5.SuspendLayout();
            this.radGroupBox6.SuspendLayout();
            this.radGroupBox7.SuspendLayout();
            this.radGroupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // radApplicationMenu1
            // 
            this.radApplicationMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuComboItem1,
            this.radMenuItem1,
            this.radMenuItem2,
            this.radMenuItem6});
            this.radApplicationMenu1.Location = new System.Drawing.Point(0, 0);
            this.radApplicationMenu1.Name = "radApplicationMenu1";
            this.radApplicationMenu1.Size = new System.Drawing.Size(1256, 24);
            this.radApplicationMenu1.Text = "Menu";
            // 
            // radMenuComboItem1
            // 
            this.radMenuComboItem1.GotFocus += new System.EventHandler(this.comboBox1_GotFocus);
            this.radMenuComboItem1.MouseLeave += new System.EventHandler(this.RadMenuComboItem1_MouseLeave);
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.Text = "Connect";
            this.radMenuItem1.Click += new System.EventHandler(this.ConnecTo_Mouse_Click);
            // 
            // radMenuItem2
            // 
            this.radMenuItem2.Text = "Disconnect";
            this.radMenuItem2.Click += new System.EventHandler(this.Disconnect_MouseClick);
            // 
            // radMenuItem6
            // 
            this.radMenuItem6.Text = "About";
            this.radMenuItem6.Click += new System.EventHandler(this.radMenuItem6_Click);
            // 
            // radContextMenu1
            // 
            this.radContextMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem8});
            // 
            // radMenuItem8
            // 
            this.radMenuItem8.Text = "About";
            this.radMenuItem8.Click += new System.EventHandler(this.radMenuItem6_Click);
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement1,
            this.radLabelElement1,
            this.commandBarSeparator1,
            this.radLabelElement2,
            this.commandBarSeparator2,
            this.radLabelElement3});
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 624);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(1256, 24);
            // 
            // radButtonElement1
            // 
            this.radButtonElement1.Image = global::ad5758_8ch.Properties.Resources.ConnectUnplugged_16x;
            // 
            // radLabelElement1
            // 
            this.radLabelElement1.Text = "Disconnected";
            // 
            // radLabelElement2
            // 
            this.radLabelElement2.Text = "GUI version";
            // 
            // radLabelElement3
            // 
            this.radLabelElement3.Text = "FW version";
            // 
            // radPanel3
            // 
            this.radPanel3.Controls.Add(this.copyAll);
            this.radPanel3.Controls.Add(this.radButton1);
            this.radPanel3.Controls.Add(this.radButton2);
            this.radPanel3.Controls.Add(this.radButton3);
            this.radPanel3.Controls.Add(this.radButton4);
            this.radPanel3.Controls.Add(this.radButton5);
            this.radPanel3.Controls.Add(this.radButton6);
            this.radPanel3.Controls.Add(this.radButton7);
            this.radPanel3.Controls.Add(this.radButton8);
            this.radPanel3.Controls.Add(this.radGroupBox9);
            this.radPanel3.Controls.Add(this.radGroupBox2);
            this.radPanel3.Controls.Add(this.radGroupBox3);
            this.radPanel3.Controls.Add(this.radGroupBox4);
            this.radPanel3.Controls.Add(this.radGroupBox5);
            this.radPanel3.Controls.Add(this.radGroupBox6);
            this.radPanel3.Controls.Add(this.radGroupBox7);
            this.radPanel3.Controls.Add(this.radGroupBox8);
            this.radPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel3.Location = new System.Drawing.Point(0, 24);
            this.radPanel3.Name = "radPanel3";
            this.radPanel3.Size = new System.Drawing.Size(1256, 600);
            this.radPanel3.TabIndex = 0;
            this.radPanel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radPanel1MainForm_MouseClick);
            // 
            // copyAll
            // 
            this.copyAll.Location = new System.Drawing.Point(12, 8);
            this.copyAll.Name = "copyAll";
            this.copyAll.Size = new System.Drawing.Size(200, 26);
            this.copyAll.TabIndex = 1;
            this.copyAll.Text = "Copy channel 0 to all";
            this.copyAll.Click += new System.EventHandler(this.copyAll_Click);
            // 
            // radGroupBox9
            // 
            this.radGroupBox9.Controls.Add(this.radDropDownList9);
            this.radGroupBox9.Controls.Add(this.ch0_PPC);
            this.radGroupBox9.Controls.Add(this.ch0_DPC);
            this.radGroupBox9.Controls.Add(this.ch0_off);
            this.radGroupBox9.Controls.Add(this.ledBCh0);
            this.radGroupBox9.Controls.Add(this.radLabel25);
            this.radGroupBox9.Controls.Add(this.radLabel27);
            this.radGroupBox9.Controls.Add(this.radLabel26);
            this.radGroupBox9.Controls.Add(this.radLabel8);
            this.radGroupBox9.Controls.Add(this.radLabel9);
            this.radGroupBox9.Controls.Add(this.radLabel10);
            this.radGroupBox9.Controls.Add(this.radLabel28);
            this.radGroupBox9.Controls.Add(this.ch0_output);
            this.radGroupBox9.Controls.Add(this.hexNumericUpdown1);
            this.radGroupBox9.Controls.Add(this.numericUpDown1);
            this.radGroupBox9.Enabled = false;
            this.radGroupBox9.Location = new System.Drawing.Point(12, 42);
            this.radGroupBox9.Name = "radGroupBox9";
            this.radGroupBox9.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox9.TabIndex = 2;
            this.radGroupBox9.Text = "Channel 0";
            this.radGroupBox9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radGroupbox9_MouseMove);
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(10, 27);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.TabIndex = 0;
            this.radLabel8.Text = "Setup";
            // 
            // radDropDownList9
            // 
            this.radDropDownList9.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList9.Name = "radDropDownList9";
            this.radDropDownList9.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList9.TabIndex = 1;
            this.radDropDownList9.Tag = 0;
            this.radDropDownList9.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch0_PPC
            // 
            this.ch0_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch0_PPC.Name = "ch0_PPC";
            this.ch0_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch0_PPC.TabIndex = 2;
            this.ch0_PPC.Tag = 0;
            this.ch0_PPC.Text = "PPC";
            this.ch0_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch0_DPC
            // 
            this.ch0_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch0_DPC.Name = "ch0_DPC";
            this.ch0_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch0_DPC.TabIndex = 3;
            this.ch0_DPC.Tag = 0;
            this.ch0_DPC.Text = "DPC";
            this.ch0_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch0_off
            // 
            this.ch0_off.Checked = true;
            this.ch0_off.Location = new System.Drawing.Point(150, 56);
            this.ch0_off.Name = "ch0_off";
            this.ch0_off.Size = new System.Drawing.Size(60, 20);
            this.ch0_off.TabIndex = 4;
            this.ch0_off.Tag = 0;
            this.ch0_off.Text = "Off";
            this.ch0_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh0
            // 
            this.ledBCh0.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh0.On = true;
            this.ledBCh0.Location = new System.Drawing.Point(258, 52);
            this.ledBCh0.Name = "ledBCh0";
            this.ledBCh0.Size = new System.Drawing.Size(28, 28);
            this.ledBCh0.TabIndex = 5;
            // 
            // radLabel25
            // 
            this.radLabel25.Location = new System.Drawing.Point(10, 92);
            this.radLabel25.Name = "radLabel25";
            this.radLabel25.TabIndex = 6;
            this.radLabel25.Text = "Temperature";
            // 
            // radLabel27
            // 
            this.radLabel27.Location = new System.Drawing.Point(120, 92);
            this.radLabel27.Name = "radLabel27";
            this.radLabel27.TabIndex = 7;
            this.radLabel27.Text = "--.-- °C";
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(10, 126);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.TabIndex = 8;
            this.radLabel9.Text = "Output";
            // 
            // ch0_output
            // 
            this.ch0_output.DecimalPlaces = 4;
            this.ch0_output.Enabled = false;
            this.ch0_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch0_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch0_output.Location = new System.Drawing.Point(120, 123);
            this.ch0_output.Name = "ch0_output";
            this.ch0_output.Size = new System.Drawing.Size(90, 20);
            this.ch0_output.TabIndex = 9;
            this.ch0_output.Tag = 0;
            this.ch0_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel26
            // 
            this.radLabel26.Location = new System.Drawing.Point(216, 126);
            this.radLabel26.Name = "radLabel26";
            this.radLabel26.TabIndex = 10;
            this.radLabel26.Text = " - - mA";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(10, 160);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.TabIndex = 11;
            this.radLabel10.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown1
            // 
            this.hexNumericUpdown1.Enabled = false;
            this.hexNumericUpdown1.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown1.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown1.Name = "hexNumericUpdown1";
            this.hexNumericUpdown1.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown1.TabIndex = 12;
            this.hexNumericUpdown1.Tag = 0;
            this.hexNumericUpdown1.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel28
            // 
            this.radLabel28.Location = new System.Drawing.Point(10, 194);
            this.radLabel28.Name = "radLabel28";
            this.radLabel28.TabIndex = 13;
            this.radLabel28.Text = "Supply (V)";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown1.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown1.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown1.TabIndex = 14;
            this.numericUpDown1.Tag = 0;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton1
            // 
            this.radButton1.Location = new System.Drawing.Point(22, 268);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(150, 28);
            this.radButton1.TabIndex = 15;
            this.radButton1.Tag = 0;
            this.radButton1.Text = "Channel status";
            this.radButton1.Click += new System.EventHandler(this.radButton_Click);
            this.radButton1.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton1.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Controls.Add(this.radDropDownList1);
            this.radGroupBox2.Controls.Add(this.ch1_PPC);
            this.radGroupBox2.Controls.Add(this.ch1_DPC);
            this.radGroupBox2.Controls.Add(this.ch1_off);
            this.radGroupBox2.Controls.Add(this.ledBCh1);
            this.radGroupBox2.Controls.Add(this.radLabel1);
            this.radGroupBox2.Controls.Add(this.radLabel3);
            this.radGroupBox2.Controls.Add(this.radLabel2);
            this.radGroupBox2.Controls.Add(this.radLabel29);
            this.radGroupBox2.Controls.Add(this.radLabel30);
            this.radGroupBox2.Controls.Add(this.radLabel31);
            this.radGroupBox2.Controls.Add(this.radLabel32);
            this.radGroupBox2.Controls.Add(this.ch1_output);
            this.radGroupBox2.Controls.Add(this.hexNumericUpdown2);
            this.radGroupBox2.Controls.Add(this.numericUpDown2);
            this.radGroupBox2.Enabled = false;
            this.radGroupBox2.Location = new System.Drawing.Point(322, 42);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox2.TabIndex = 3;
            this.radGroupBox2.Text = "Channel 1";
            // 
            // radLabel29
            // 
            this.radLabel29.Location = new System.Drawing.Point(10, 27);
            this.radLabel29.Name = "radLabel29";
            this.radLabel29.TabIndex = 0;
            this.radLabel29.Text = "Setup";
            // 
            // radDropDownList1
            // 
            this.radDropDownList1.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList1.Name = "radDropDownList1";
            this.radDropDownList1.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList1.TabIndex = 1;
            this.radDropDownList1.Tag = 1;
            this.radDropDownList1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch1_PPC
            // 
            this.ch1_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch1_PPC.Name = "ch1_PPC";
            this.ch1_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch1_PPC.TabIndex = 2;
            this.ch1_PPC.Tag = 1;
            this.ch1_PPC.Text = "PPC";
            this.ch1_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch1_DPC
            // 
            this.ch1_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch1_DPC.Name = "ch1_DPC";
            this.ch1_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch1_DPC.TabIndex = 3;
            this.ch1_DPC.Tag = 1;
            this.ch1_DPC.Text = "DPC";
            this.ch1_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch1_off
            // 
            this.ch1_off.Checked = true;
            this.ch1_off.Location = new System.Drawing.Point(150, 56);
            this.ch1_off.Name = "ch1_off";
            this.ch1_off.Size = new System.Drawing.Size(60, 20);
            this.ch1_off.TabIndex = 4;
            this.ch1_off.Tag = 1;
            this.ch1_off.Text = "Off";
            this.ch1_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh1
            // 
            this.ledBCh1.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh1.On = true;
            this.ledBCh1.Location = new System.Drawing.Point(258, 52);
            this.ledBCh1.Name = "ledBCh1";
            this.ledBCh1.Size = new System.Drawing.Size(28, 28);
            this.ledBCh1.TabIndex = 5;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(10, 92);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.TabIndex = 6;
            this.radLabel1.Text = "Temperature";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(120, 92);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.TabIndex = 7;
            this.radLabel3.Text = "--.-- °C";
            // 
            // radLabel30
            // 
            this.radLabel30.Location = new System.Drawing.Point(10, 126);
            this.radLabel30.Name = "radLabel30";
            this.radLabel30.TabIndex = 8;
            this.radLabel30.Text = "Output";
            // 
            // ch1_output
            // 
            this.ch1_output.DecimalPlaces = 4;
            this.ch1_output.Enabled = false;
            this.ch1_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch1_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch1_output.Location = new System.Drawing.Point(120, 123);
            this.ch1_output.Name = "ch1_output";
            this.ch1_output.Size = new System.Drawing.Size(90, 20);
            this.ch1_output.TabIndex = 9;
            this.ch1_output.Tag = 1;
            this.ch1_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(216, 126);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.TabIndex = 10;
            this.radLabel2.Text = " - - mA";
            // 
            // radLabel31
            // 
            this.radLabel31.Location = new System.Drawing.Point(10, 160);
            this.radLabel31.Name = "radLabel31";
            this.radLabel31.TabIndex = 11;
            this.radLabel31.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown2
            // 
            this.hexNumericUpdown2.Enabled = false;
            this.hexNumericUpdown2.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown2.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown2.Name = "hexNumericUpdown2";
            this.hexNumericUpdown2.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown2.TabIndex = 12;
            this.hexNumericUpdown2.Tag = 1;
            this.hexNumericUpdown2.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel32
            // 
            this.radLabel32.Location = new System.Drawing.Point(10, 194);
            this.radLabel32.Name = "radLabel32";
            this.radLabel32.TabIndex = 13;
            this.radLabel32.Text = "Supply (V)";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 2;
            this.numericUpDown2.Enabled = false;
            this.numericUpDown2.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown2.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown2.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown2.TabIndex = 14;
            this.numericUpDown2.Tag = 1;
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton2
            // 
            this.radButton2.Location = new System.Drawing.Point(332, 268);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(150, 28);
            this.radButton2.TabIndex = 15;
            this.radButton2.Tag = 1;
            this.radButton2.Text = "Channel status";
            this.radButton2.Click += new System.EventHandler(this.radButton_Click);
            this.radButton2.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton2.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox3
            // 
            this.radGroupBox3.Controls.Add(this.radDropDownList2);
            this.radGroupBox3.Controls.Add(this.ch2_PPC);
            this.radGroupBox3.Controls.Add(this.ch2_DPC);
            this.radGroupBox3.Controls.Add(this.ch2_off);
            this.radGroupBox3.Controls.Add(this.ledBCh2);
            this.radGroupBox3.Controls.Add(this.radLabel4);
            this.radGroupBox3.Controls.Add(this.radLabel6);
            this.radGroupBox3.Controls.Add(this.radLabel5);
            this.radGroupBox3.Controls.Add(this.radLabel33);
            this.radGroupBox3.Controls.Add(this.radLabel34);
            this.radGroupBox3.Controls.Add(this.radLabel35);
            this.radGroupBox3.Controls.Add(this.radLabel36);
            this.radGroupBox3.Controls.Add(this.ch2_output);
            this.radGroupBox3.Controls.Add(this.hexNumericUpdown3);
            this.radGroupBox3.Controls.Add(this.numericUpDown3);
            this.radGroupBox3.Enabled = false;
            this.radGroupBox3.Location = new System.Drawing.Point(632, 42);
            this.radGroupBox3.Name = "radGroupBox3";
            this.radGroupBox3.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox3.TabIndex = 4;
            this.radGroupBox3.Text = "Channel 2";
            // 
            // radLabel33
            // 
            this.radLabel33.Location = new System.Drawing.Point(10, 27);
            this.radLabel33.Name = "radLabel33";
            this.radLabel33.TabIndex = 0;
            this.radLabel33.Text = "Setup";
            // 
            // radDropDownList2
            // 
            this.radDropDownList2.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList2.Name = "radDropDownList2";
            this.radDropDownList2.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList2.TabIndex = 1;
            this.radDropDownList2.Tag = 2;
            this.radDropDownList2.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch2_PPC
            // 
            this.ch2_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch2_PPC.Name = "ch2_PPC";
            this.ch2_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch2_PPC.TabIndex = 2;
            this.ch2_PPC.Tag = 2;
            this.ch2_PPC.Text = "PPC";
            this.ch2_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch2_DPC
            // 
            this.ch2_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch2_DPC.Name = "ch2_DPC";
            this.ch2_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch2_DPC.TabIndex = 3;
            this.ch2_DPC.Tag = 2;
            this.ch2_DPC.Text = "DPC";
            this.ch2_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch2_off
            // 
            this.ch2_off.Checked = true;
            this.ch2_off.Location = new System.Drawing.Point(150, 56);
            this.ch2_off.Name = "ch2_off";
            this.ch2_off.Size = new System.Drawing.Size(60, 20);
            this.ch2_off.TabIndex = 4;
            this.ch2_off.Tag = 2;
            this.ch2_off.Text = "Off";
            this.ch2_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh2
            // 
            this.ledBCh2.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh2.On = true;
            this.ledBCh2.Location = new System.Drawing.Point(258, 52);
            this.ledBCh2.Name = "ledBCh2";
            this.ledBCh2.Size = new System.Drawing.Size(28, 28);
            this.ledBCh2.TabIndex = 5;
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(10, 92);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.TabIndex = 6;
            this.radLabel4.Text = "Temperature";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(120, 92);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.TabIndex = 7;
            this.radLabel6.Text = "--.-- °C";
            // 
            // radLabel34
            // 
            this.radLabel34.Location = new System.Drawing.Point(10, 126);
            this.radLabel34.Name = "radLabel34";
            this.radLabel34.TabIndex = 8;
            this.radLabel34.Text = "Output";
            // 
            // ch2_output
            // 
            this.ch2_output.DecimalPlaces = 4;
            this.ch2_output.Enabled = false;
            this.ch2_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch2_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch2_output.Location = new System.Drawing.Point(120, 123);
            this.ch2_output.Name = "ch2_output";
            this.ch2_output.Size = new System.Drawing.Size(90, 20);
            this.ch2_output.TabIndex = 9;
            this.ch2_output.Tag = 2;
            this.ch2_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(216, 126);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.TabIndex = 10;
            this.radLabel5.Text = " - - mA";
            // 
            // radLabel35
            // 
            this.radLabel35.Location = new System.Drawing.Point(10, 160);
            this.radLabel35.Name = "radLabel35";
            this.radLabel35.TabIndex = 11;
            this.radLabel35.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown3
            // 
            this.hexNumericUpdown3.Enabled = false;
            this.hexNumericUpdown3.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown3.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown3.Name = "hexNumericUpdown3";
            this.hexNumericUpdown3.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown3.TabIndex = 12;
            this.hexNumericUpdown3.Tag = 2;
            this.hexNumericUpdown3.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel36
            // 
            this.radLabel36.Location = new System.Drawing.Point(10, 194);
            this.radLabel36.Name = "radLabel36";
            this.radLabel36.TabIndex = 13;
            this.radLabel36.Text = "Supply (V)";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.DecimalPlaces = 2;
            this.numericUpDown3.Enabled = false;
            this.numericUpDown3.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown3.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown3.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown3.TabIndex = 14;
            this.numericUpDown3.Tag = 2;
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton3
            // 
            this.radButton3.Location = new System.Drawing.Point(642, 268);
            this.radButton3.Name = "radButton3";
            this.radButton3.Size = new System.Drawing.Size(150, 28);
            this.radButton3.TabIndex = 15;
            this.radButton3.Tag = 2;
            this.radButton3.Text = "Channel status";
            this.radButton3.Click += new System.EventHandler(this.radButton_Click);
            this.radButton3.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton3.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox4
            // 
            this.radGroupBox4.Controls.Add(this.radDropDownList3);
            this.radGroupBox4.Controls.Add(this.ch3_PPC);
            this.radGroupBox4.Controls.Add(this.ch3_DPC);
            this.radGroupBox4.Controls.Add(this.ch3_off);
            this.radGroupBox4.Controls.Add(this.ledBCh3);
            this.radGroupBox4.Controls.Add(this.radLabel7);
            this.radGroupBox4.Controls.Add(this.radLabel12);
            this.radGroupBox4.Controls.Add(this.radLabel11);
            this.radGroupBox4.Controls.Add(this.radLabel37);
            this.radGroupBox4.Controls.Add(this.radLabel38);
            this.radGroupBox4.Controls.Add(this.radLabel39);
            this.radGroupBox4.Controls.Add(this.radLabel40);
            this.radGroupBox4.Controls.Add(this.ch3_output);
            this.radGroupBox4.Controls.Add(this.hexNumericUpdown4);
            this.radGroupBox4.Controls.Add(this.numericUpDown4);
            this.radGroupBox4.Enabled = false;
            this.radGroupBox4.Location = new System.Drawing.Point(942, 42);
            this.radGroupBox4.Name = "radGroupBox4";
            this.radGroupBox4.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox4.TabIndex = 5;
            this.radGroupBox4.Text = "Channel 3";
            // 
            // radLabel37
            // 
            this.radLabel37.Location = new System.Drawing.Point(10, 27);
            this.radLabel37.Name = "radLabel37";
            this.radLabel37.TabIndex = 0;
            this.radLabel37.Text = "Setup";
            // 
            // radDropDownList3
            // 
            this.radDropDownList3.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList3.Name = "radDropDownList3";
            this.radDropDownList3.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList3.TabIndex = 1;
            this.radDropDownList3.Tag = 3;
            this.radDropDownList3.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch3_PPC
            // 
            this.ch3_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch3_PPC.Name = "ch3_PPC";
            this.ch3_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch3_PPC.TabIndex = 2;
            this.ch3_PPC.Tag = 3;
            this.ch3_PPC.Text = "PPC";
            this.ch3_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch3_DPC
            // 
            this.ch3_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch3_DPC.Name = "ch3_DPC";
            this.ch3_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch3_DPC.TabIndex = 3;
            this.ch3_DPC.Tag = 3;
            this.ch3_DPC.Text = "DPC";
            this.ch3_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch3_off
            // 
            this.ch3_off.Checked = true;
            this.ch3_off.Location = new System.Drawing.Point(150, 56);
            this.ch3_off.Name = "ch3_off";
            this.ch3_off.Size = new System.Drawing.Size(60, 20);
            this.ch3_off.TabIndex = 4;
            this.ch3_off.Tag = 3;
            this.ch3_off.Text = "Off";
            this.ch3_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh3
            // 
            this.ledBCh3.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh3.On = true;
            this.ledBCh3.Location = new System.Drawing.Point(258, 52);
            this.ledBCh3.Name = "ledBCh3";
            this.ledBCh3.Size = new System.Drawing.Size(28, 28);
            this.ledBCh3.TabIndex = 5;
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(10, 92);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.TabIndex = 6;
            this.radLabel7.Text = "Temperature";
            // 
            // radLabel12
            // 
            this.radLabel12.Location = new System.Drawing.Point(120, 92);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.TabIndex = 7;
            this.radLabel12.Text = "--.-- °C";
            // 
            // radLabel38
            // 
            this.radLabel38.Location = new System.Drawing.Point(10, 126);
            this.radLabel38.Name = "radLabel38";
            this.radLabel38.TabIndex = 8;
            this.radLabel38.Text = "Output";
            // 
            // ch3_output
            // 
            this.ch3_output.DecimalPlaces = 4;
            this.ch3_output.Enabled = false;
            this.ch3_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch3_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch3_output.Location = new System.Drawing.Point(120, 123);
            this.ch3_output.Name = "ch3_output";
            this.ch3_output.Size = new System.Drawing.Size(90, 20);
            this.ch3_output.TabIndex = 9;
            this.ch3_output.Tag = 3;
            this.ch3_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(216, 126);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.TabIndex = 10;
            this.radLabel11.Text = " - - mA";
            // 
            // radLabel39
            // 
            this.radLabel39.Location = new System.Drawing.Point(10, 160);
            this.radLabel39.Name = "radLabel39";
            this.radLabel39.TabIndex = 11;
            this.radLabel39.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown4
            // 
            this.hexNumericUpdown4.Enabled = false;
            this.hexNumericUpdown4.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown4.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown4.Name = "hexNumericUpdown4";
            this.hexNumericUpdown4.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown4.TabIndex = 12;
            this.hexNumericUpdown4.Tag = 3;
            this.hexNumericUpdown4.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel40
            // 
            this.radLabel40.Location = new System.Drawing.Point(10, 194);
            this.radLabel40.Name = "radLabel40";
            this.radLabel40.TabIndex = 13;
            this.radLabel40.Text = "Supply (V)";
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.DecimalPlaces = 2;
            this.numericUpDown4.Enabled = false;
            this.numericUpDown4.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown4.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown4.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown4.TabIndex = 14;
            this.numericUpDown4.Tag = 3;
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton4
            // 
            this.radButton4.Location = new System.Drawing.Point(952, 268);
            this.radButton4.Name = "radButton4";
            this.radButton4.Size = new System.Drawing.Size(150, 28);
            this.radButton4.TabIndex = 15;
            this.radButton4.Tag = 3;
            this.radButton4.Text = "Channel status";
            this.radButton4.Click += new System.EventHandler(this.radButton_Click);
            this.radButton4.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton4.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox5
            // 
            this.radGroupBox5.Controls.Add(this.radDropDownList5);
            this.radGroupBox5.Controls.Add(this.ch4_PPC);
            this.radGroupBox5.Controls.Add(this.ch4_DPC);
            this.radGroupBox5.Controls.Add(this.ch4_off);
            this.radGroupBox5.Controls.Add(this.ledBCh4);
            this.radGroupBox5.Controls.Add(this.radLabel13);
            this.radGroupBox5.Controls.Add(this.radLabel15);
            this.radGroupBox5.Controls.Add(this.radLabel14);
            this.radGroupBox5.Controls.Add(this.radLabel41);
            this.radGroupBox5.Controls.Add(this.radLabel42);
            this.radGroupBox5.Controls.Add(this.radLabel43);
            this.radGroupBox5.Controls.Add(this.radLabel44);
            this.radGroupBox5.Controls.Add(this.ch4_output);
            this.radGroupBox5.Controls.Add(this.hexNumericUpdown5);
            this.radGroupBox5.Controls.Add(this.numericUpDown5);
            this.radGroupBox5.Enabled = false;
            this.radGroupBox5.Location = new System.Drawing.Point(12, 320);
            this.radGroupBox5.Name = "radGroupBox5";
            this.radGroupBox5.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox5.TabIndex = 6;
            this.radGroupBox5.Text = "Channel 4";
            // 
            // radLabel41
            // 
            this.radLabel41.Location = new System.Drawing.Point(10, 27);
            this.radLabel41.Name = "radLabel41";
            this.radLabel41.TabIndex = 0;
            this.radLabel41.Text = "Setup";
            // 
            // radDropDownList5
            // 
            this.radDropDownList5.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList5.Name = "radDropDownList5";
            this.radDropDownList5.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList5.TabIndex = 1;
            this.radDropDownList5.Tag = 4;
            this.radDropDownList5.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch4_PPC
            // 
            this.ch4_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch4_PPC.Name = "ch4_PPC";
            this.ch4_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch4_PPC.TabIndex = 2;
            this.ch4_PPC.Tag = 4;
            this.ch4_PPC.Text = "PPC";
            this.ch4_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch4_DPC
            // 
            this.ch4_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch4_DPC.Name = "ch4_DPC";
            this.ch4_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch4_DPC.TabIndex = 3;
            this.ch4_DPC.Tag = 4;
            this.ch4_DPC.Text = "DPC";
            this.ch4_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch4_off
            // 
            this.ch4_off.Checked = true;
            this.ch4_off.Location = new System.Drawing.Point(150, 56);
            this.ch4_off.Name = "ch4_off";
            this.ch4_off.Size = new System.Drawing.Size(60, 20);
            this.ch4_off.TabIndex = 4;
            this.ch4_off.Tag = 4;
            this.ch4_off.Text = "Off";
            this.ch4_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh4
            // 
            this.ledBCh4.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh4.On = true;
            this.ledBCh4.Location = new System.Drawing.Point(258, 52);
            this.ledBCh4.Name = "ledBCh4";
            this.ledBCh4.Size = new System.Drawing.Size(28, 28);
            this.ledBCh4.TabIndex = 5;
            // 
            // radLabel13
            // 
            this.radLabel13.Location = new System.Drawing.Point(10, 92);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.TabIndex = 6;
            this.radLabel13.Text = "Temperature";
            // 
            // radLabel15
            // 
            this.radLabel15.Location = new System.Drawing.Point(120, 92);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.TabIndex = 7;
            this.radLabel15.Text = "--.-- °C";
            // 
            // radLabel42
            // 
            this.radLabel42.Location = new System.Drawing.Point(10, 126);
            this.radLabel42.Name = "radLabel42";
            this.radLabel42.TabIndex = 8;
            this.radLabel42.Text = "Output";
            // 
            // ch4_output
            // 
            this.ch4_output.DecimalPlaces = 4;
            this.ch4_output.Enabled = false;
            this.ch4_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch4_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch4_output.Location = new System.Drawing.Point(120, 123);
            this.ch4_output.Name = "ch4_output";
            this.ch4_output.Size = new System.Drawing.Size(90, 20);
            this.ch4_output.TabIndex = 9;
            this.ch4_output.Tag = 4;
            this.ch4_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel14
            // 
            this.radLabel14.Location = new System.Drawing.Point(216, 126);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.TabIndex = 10;
            this.radLabel14.Text = " - - mA";
            // 
            // radLabel43
            // 
            this.radLabel43.Location = new System.Drawing.Point(10, 160);
            this.radLabel43.Name = "radLabel43";
            this.radLabel43.TabIndex = 11;
            this.radLabel43.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown5
            // 
            this.hexNumericUpdown5.Enabled = false;
            this.hexNumericUpdown5.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown5.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown5.Name = "hexNumericUpdown5";
            this.hexNumericUpdown5.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown5.TabIndex = 12;
            this.hexNumericUpdown5.Tag = 4;
            this.hexNumericUpdown5.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel44
            // 
            this.radLabel44.Location = new System.Drawing.Point(10, 194);
            this.radLabel44.Name = "radLabel44";
            this.radLabel44.TabIndex = 13;
            this.radLabel44.Text = "Supply (V)";
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.DecimalPlaces = 2;
            this.numericUpDown5.Enabled = false;
            this.numericUpDown5.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown5.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown5.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown5.TabIndex = 14;
            this.numericUpDown5.Tag = 4;
            this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton5
            // 
            this.radButton5.Location = new System.Drawing.Point(22, 546);
            this.radButton5.Name = "radButton5";
            this.radButton5.Size = new System.Drawing.Size(150, 28);
            this.radButton5.TabIndex = 15;
            this.radButton5.Tag = 4;
            this.radButton5.Text = "Channel status";
            this.radButton5.Click += new System.EventHandler(this.radButton_Click);
            this.radButton5.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton5.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox6
            // 
            this.radGroupBox6.Controls.Add(this.radDropDownList6);
            this.radGroupBox6.Controls.Add(this.ch5_PPC);
            this.radGroupBox6.Controls.Add(this.ch5_DPC);
            this.radGroupBox6.Controls.Add(this.ch5_off);
            this.radGroupBox6.Controls.Add(this.ledBCh5);
            this.radGroupBox6.Controls.Add(this.radLabel16);
            this.radGroupBox6.Controls.Add(this.radLabel18);
            this.radGroupBox6.Controls.Add(this.radLabel17);
            this.radGroupBox6.Controls.Add(this.radLabel45);
            this.radGroupBox6.Controls.Add(this.radLabel46);
            this.radGroupBox6.Controls.Add(this.radLabel47);
            this.radGroupBox6.Controls.Add(this.radLabel48);
            this.radGroupBox6.Controls.Add(this.ch5_output);
            this.radGroupBox6.Controls.Add(this.hexNumericUpdown6);
            this.radGroupBox6.Controls.Add(this.numericUpDown6);
            this.radGroupBox6.Enabled = false;
            this.radGroupBox6.Location = new System.Drawing.Point(322, 320);
            this.radGroupBox6.Name = "radGroupBox6";
            this.radGroupBox6.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox6.TabIndex = 7;
            this.radGroupBox6.Text = "Channel 5";
            // 
            // radLabel45
            // 
            this.radLabel45.Location = new System.Drawing.Point(10, 27);
            this.radLabel45.Name = "radLabel45";
            this.radLabel45.TabIndex = 0;
            this.radLabel45.Text = "Setup";
            // 
            // radDropDownList6
            // 
            this.radDropDownList6.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList6.Name = "radDropDownList6";
            this.radDropDownList6.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList6.TabIndex = 1;
            this.radDropDownList6.Tag = 5;
            this.radDropDownList6.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch5_PPC
            // 
            this.ch5_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch5_PPC.Name = "ch5_PPC";
            this.ch5_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch5_PPC.TabIndex = 2;
            this.ch5_PPC.Tag = 5;
            this.ch5_PPC.Text = "PPC";
            this.ch5_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch5_DPC
            // 
            this.ch5_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch5_DPC.Name = "ch5_DPC";
            this.ch5_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch5_DPC.TabIndex = 3;
            this.ch5_DPC.Tag = 5;
            this.ch5_DPC.Text = "DPC";
            this.ch5_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch5_off
            // 
            this.ch5_off.Checked = true;
            this.ch5_off.Location = new System.Drawing.Point(150, 56);
            this.ch5_off.Name = "ch5_off";
            this.ch5_off.Size = new System.Drawing.Size(60, 20);
            this.ch5_off.TabIndex = 4;
            this.ch5_off.Tag = 5;
            this.ch5_off.Text = "Off";
            this.ch5_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh5
            // 
            this.ledBCh5.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh5.On = true;
            this.ledBCh5.Location = new System.Drawing.Point(258, 52);
            this.ledBCh5.Name = "ledBCh5";
            this.ledBCh5.Size = new System.Drawing.Size(28, 28);
            this.ledBCh5.TabIndex = 5;
            // 
            // radLabel16
            // 
            this.radLabel16.Location = new System.Drawing.Point(10, 92);
            this.radLabel16.Name = "radLabel16";
            this.radLabel16.TabIndex = 6;
            this.radLabel16.Text = "Temperature";
            // 
            // radLabel18
            // 
            this.radLabel18.Location = new System.Drawing.Point(120, 92);
            this.radLabel18.Name = "radLabel18";
            this.radLabel18.TabIndex = 7;
            this.radLabel18.Text = "--.-- °C";
            // 
            // radLabel46
            // 
            this.radLabel46.Location = new System.Drawing.Point(10, 126);
            this.radLabel46.Name = "radLabel46";
            this.radLabel46.TabIndex = 8;
            this.radLabel46.Text = "Output";
            // 
            // ch5_output
            // 
            this.ch5_output.DecimalPlaces = 4;
            this.ch5_output.Enabled = false;
            this.ch5_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch5_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch5_output.Location = new System.Drawing.Point(120, 123);
            this.ch5_output.Name = "ch5_output";
            this.ch5_output.Size = new System.Drawing.Size(90, 20);
            this.ch5_output.TabIndex = 9;
            this.ch5_output.Tag = 5;
            this.ch5_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(216, 126);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.TabIndex = 10;
            this.radLabel17.Text = " - - mA";
            // 
            // radLabel47
            // 
            this.radLabel47.Location = new System.Drawing.Point(10, 160);
            this.radLabel47.Name = "radLabel47";
            this.radLabel47.TabIndex = 11;
            this.radLabel47.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown6
            // 
            this.hexNumericUpdown6.Enabled = false;
            this.hexNumericUpdown6.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown6.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown6.Name = "hexNumericUpdown6";
            this.hexNumericUpdown6.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown6.TabIndex = 12;
            this.hexNumericUpdown6.Tag = 5;
            this.hexNumericUpdown6.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel48
            // 
            this.radLabel48.Location = new System.Drawing.Point(10, 194);
            this.radLabel48.Name = "radLabel48";
            this.radLabel48.TabIndex = 13;
            this.radLabel48.Text = "Supply (V)";
            // 
            // numericUpDown6
            // 
            this.numericUpDown6.DecimalPlaces = 2;
            this.numericUpDown6.Enabled = false;
            this.numericUpDown6.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown6.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown6.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown6.TabIndex = 14;
            this.numericUpDown6.Tag = 5;
            this.numericUpDown6.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton6
            // 
            this.radButton6.Location = new System.Drawing.Point(332, 546);
            this.radButton6.Name = "radButton6";
            this.radButton6.Size = new System.Drawing.Size(150, 28);
            this.radButton6.TabIndex = 15;
            this.radButton6.Tag = 5;
            this.radButton6.Text = "Channel status";
            this.radButton6.Click += new System.EventHandler(this.radButton_Click);
            this.radButton6.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton6.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox7
            // 
            this.radGroupBox7.Controls.Add(this.radDropDownList7);
            this.radGroupBox7.Controls.Add(this.ch6_PPC);
            this.radGroupBox7.Controls.Add(this.ch6_DPC);
            this.radGroupBox7.Controls.Add(this.ch6_off);
            this.radGroupBox7.Controls.Add(this.ledBCh6);
            this.radGroupBox7.Controls.Add(this.radLabel19);
            this.radGroupBox7.Controls.Add(this.radLabel21);
            this.radGroupBox7.Controls.Add(this.radLabel20);
            this.radGroupBox7.Controls.Add(this.radLabel49);
            this.radGroupBox7.Controls.Add(this.radLabel50);
            this.radGroupBox7.Controls.Add(this.radLabel51);
            this.radGroupBox7.Controls.Add(this.radLabel52);
            this.radGroupBox7.Controls.Add(this.ch6_output);
            this.radGroupBox7.Controls.Add(this.hexNumericUpdown7);
            this.radGroupBox7.Controls.Add(this.numericUpDown7);
            this.radGroupBox7.Enabled = false;
            this.radGroupBox7.Location = new System.Drawing.Point(632, 320);
            this.radGroupBox7.Name = "radGroupBox7";
            this.radGroupBox7.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox7.TabIndex = 8;
            this.radGroupBox7.Text = "Channel 6";
            // 
            // radLabel49
            // 
            this.radLabel49.Location = new System.Drawing.Point(10, 27);
            this.radLabel49.Name = "radLabel49";
            this.radLabel49.TabIndex = 0;
            this.radLabel49.Text = "Setup";
            // 
            // radDropDownList7
            // 
            this.radDropDownList7.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList7.Name = "radDropDownList7";
            this.radDropDownList7.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList7.TabIndex = 1;
            this.radDropDownList7.Tag = 6;
            this.radDropDownList7.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch6_PPC
            // 
            this.ch6_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch6_PPC.Name = "ch6_PPC";
            this.ch6_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch6_PPC.TabIndex = 2;
            this.ch6_PPC.Tag = 6;
            this.ch6_PPC.Text = "PPC";
            this.ch6_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch6_DPC
            // 
            this.ch6_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch6_DPC.Name = "ch6_DPC";
            this.ch6_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch6_DPC.TabIndex = 3;
            this.ch6_DPC.Tag = 6;
            this.ch6_DPC.Text = "DPC";
            this.ch6_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch6_off
            // 
            this.ch6_off.Checked = true;
            this.ch6_off.Location = new System.Drawing.Point(150, 56);
            this.ch6_off.Name = "ch6_off";
            this.ch6_off.Size = new System.Drawing.Size(60, 20);
            this.ch6_off.TabIndex = 4;
            this.ch6_off.Tag = 6;
            this.ch6_off.Text = "Off";
            this.ch6_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh6
            // 
            this.ledBCh6.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh6.On = true;
            this.ledBCh6.Location = new System.Drawing.Point(258, 52);
            this.ledBCh6.Name = "ledBCh6";
            this.ledBCh6.Size = new System.Drawing.Size(28, 28);
            this.ledBCh6.TabIndex = 5;
            // 
            // radLabel19
            // 
            this.radLabel19.Location = new System.Drawing.Point(10, 92);
            this.radLabel19.Name = "radLabel19";
            this.radLabel19.TabIndex = 6;
            this.radLabel19.Text = "Temperature";
            // 
            // radLabel21
            // 
            this.radLabel21.Location = new System.Drawing.Point(120, 92);
            this.radLabel21.Name = "radLabel21";
            this.radLabel21.TabIndex = 7;
            this.radLabel21.Text = "--.-- °C";
            // 
            // radLabel50
            // 
            this.radLabel50.Location = new System.Drawing.Point(10, 126);
            this.radLabel50.Name = "radLabel50";
            this.radLabel50.TabIndex = 8;
            this.radLabel50.Text = "Output";
            // 
            // ch6_output
            // 
            this.ch6_output.DecimalPlaces = 4;
            this.ch6_output.Enabled = false;
            this.ch6_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch6_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch6_output.Location = new System.Drawing.Point(120, 123);
            this.ch6_output.Name = "ch6_output";
            this.ch6_output.Size = new System.Drawing.Size(90, 20);
            this.ch6_output.TabIndex = 9;
            this.ch6_output.Tag = 6;
            this.ch6_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel20
            // 
            this.radLabel20.Location = new System.Drawing.Point(216, 126);
            this.radLabel20.Name = "radLabel20";
            this.radLabel20.TabIndex = 10;
            this.radLabel20.Text = " - - mA";
            // 
            // radLabel51
            // 
            this.radLabel51.Location = new System.Drawing.Point(10, 160);
            this.radLabel51.Name = "radLabel51";
            this.radLabel51.TabIndex = 11;
            this.radLabel51.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown7
            // 
            this.hexNumericUpdown7.Enabled = false;
            this.hexNumericUpdown7.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown7.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown7.Name = "hexNumericUpdown7";
            this.hexNumericUpdown7.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown7.TabIndex = 12;
            this.hexNumericUpdown7.Tag = 6;
            this.hexNumericUpdown7.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel52
            // 
            this.radLabel52.Location = new System.Drawing.Point(10, 194);
            this.radLabel52.Name = "radLabel52";
            this.radLabel52.TabIndex = 13;
            this.radLabel52.Text = "Supply (V)";
            // 
            // numericUpDown7
            // 
            this.numericUpDown7.DecimalPlaces = 2;
            this.numericUpDown7.Enabled = false;
            this.numericUpDown7.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown7.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown7.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown7.Name = "numericUpDown7";
            this.numericUpDown7.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown7.TabIndex = 14;
            this.numericUpDown7.Tag = 6;
            this.numericUpDown7.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton7
            // 
            this.radButton7.Location = new System.Drawing.Point(642, 546);
            this.radButton7.Name = "radButton7";
            this.radButton7.Size = new System.Drawing.Size(150, 28);
            this.radButton7.TabIndex = 15;
            this.radButton7.Tag = 6;
            this.radButton7.Text = "Channel status";
            this.radButton7.Click += new System.EventHandler(this.radButton_Click);
            this.radButton7.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton7.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // radGroupBox8
            // 
            this.radGroupBox8.Controls.Add(this.radDropDownList8);
            this.radGroupBox8.Controls.Add(this.ch7_PPC);
            this.radGroupBox8.Controls.Add(this.ch7_DPC);
            this.radGroupBox8.Controls.Add(this.ch7_off);
            this.radGroupBox8.Controls.Add(this.ledBCh7);
            this.radGroupBox8.Controls.Add(this.radLabel22);
            this.radGroupBox8.Controls.Add(this.radLabel24);
            this.radGroupBox8.Controls.Add(this.radLabel23);
            this.radGroupBox8.Controls.Add(this.radLabel53);
            this.radGroupBox8.Controls.Add(this.radLabel54);
            this.radGroupBox8.Controls.Add(this.radLabel55);
            this.radGroupBox8.Controls.Add(this.radLabel56);
            this.radGroupBox8.Controls.Add(this.ch7_output);
            this.radGroupBox8.Controls.Add(this.hexNumericUpdown8);
            this.radGroupBox8.Controls.Add(this.numericUpDown8);
            this.radGroupBox8.Enabled = false;
            this.radGroupBox8.Location = new System.Drawing.Point(942, 320);
            this.radGroupBox8.Name = "radGroupBox8";
            this.radGroupBox8.Size = new System.Drawing.Size(300, 270);
            this.radGroupBox8.TabIndex = 9;
            this.radGroupBox8.Text = "Channel 7";
            // 
            // radLabel53
            // 
            this.radLabel53.Location = new System.Drawing.Point(10, 27);
            this.radLabel53.Name = "radLabel53";
            this.radLabel53.TabIndex = 0;
            this.radLabel53.Text = "Setup";
            // 
            // radDropDownList8
            // 
            this.radDropDownList8.Location = new System.Drawing.Point(90, 24);
            this.radDropDownList8.Name = "radDropDownList8";
            this.radDropDownList8.Size = new System.Drawing.Size(196, 21);
            this.radDropDownList8.TabIndex = 1;
            this.radDropDownList8.Tag = 7;
            this.radDropDownList8.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDropDownList_SelectedIndexChanged);
            // 
            // ch7_PPC
            // 
            this.ch7_PPC.Location = new System.Drawing.Point(10, 56);
            this.ch7_PPC.Name = "ch7_PPC";
            this.ch7_PPC.Size = new System.Drawing.Size(60, 20);
            this.ch7_PPC.TabIndex = 2;
            this.ch7_PPC.Tag = 7;
            this.ch7_PPC.Text = "PPC";
            this.ch7_PPC.CheckStateChanged += new System.EventHandler(this.ch_PPC_CheckedStateChanged);
            // 
            // ch7_DPC
            // 
            this.ch7_DPC.Location = new System.Drawing.Point(80, 56);
            this.ch7_DPC.Name = "ch7_DPC";
            this.ch7_DPC.Size = new System.Drawing.Size(60, 20);
            this.ch7_DPC.TabIndex = 3;
            this.ch7_DPC.Tag = 7;
            this.ch7_DPC.Text = "DPC";
            this.ch7_DPC.CheckStateChanged += new System.EventHandler(this.ch_DPC_CheckedStateChanged);
            // 
            // ch7_off
            // 
            this.ch7_off.Checked = true;
            this.ch7_off.Location = new System.Drawing.Point(150, 56);
            this.ch7_off.Name = "ch7_off";
            this.ch7_off.Size = new System.Drawing.Size(60, 20);
            this.ch7_off.TabIndex = 4;
            this.ch7_off.Tag = 7;
            this.ch7_off.Text = "Off";
            this.ch7_off.CheckStateChanged += new System.EventHandler(this.ch_off_CheckStateChanged);
            // 
            // ledBCh7
            // 
            this.ledBCh7.Color = System.Drawing.Color.DarkGreen;
            this.ledBCh7.On = true;
            this.ledBCh7.Location = new System.Drawing.Point(258, 52);
            this.ledBCh7.Name = "ledBCh7";
            this.ledBCh7.Size = new System.Drawing.Size(28, 28);
            this.ledBCh7.TabIndex = 5;
            // 
            // radLabel22
            // 
            this.radLabel22.Location = new System.Drawing.Point(10, 92);
            this.radLabel22.Name = "radLabel22";
            this.radLabel22.TabIndex = 6;
            this.radLabel22.Text = "Temperature";
            // 
            // radLabel24
            // 
            this.radLabel24.Location = new System.Drawing.Point(120, 92);
            this.radLabel24.Name = "radLabel24";
            this.radLabel24.TabIndex = 7;
            this.radLabel24.Text = "--.-- °C";
            // 
            // radLabel54
            // 
            this.radLabel54.Location = new System.Drawing.Point(10, 126);
            this.radLabel54.Name = "radLabel54";
            this.radLabel54.TabIndex = 8;
            this.radLabel54.Text = "Output";
            // 
            // ch7_output
            // 
            this.ch7_output.DecimalPlaces = 4;
            this.ch7_output.Enabled = false;
            this.ch7_output.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.ch7_output.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.ch7_output.Location = new System.Drawing.Point(120, 123);
            this.ch7_output.Name = "ch7_output";
            this.ch7_output.Size = new System.Drawing.Size(90, 20);
            this.ch7_output.TabIndex = 9;
            this.ch7_output.Tag = 7;
            this.ch7_output.ValueChanged += new System.EventHandler(this.ch_output_ValueChanged);
            // 
            // radLabel23
            // 
            this.radLabel23.Location = new System.Drawing.Point(216, 126);
            this.radLabel23.Name = "radLabel23";
            this.radLabel23.TabIndex = 10;
            this.radLabel23.Text = " - - mA";
            // 
            // radLabel55
            // 
            this.radLabel55.Location = new System.Drawing.Point(10, 160);
            this.radLabel55.Name = "radLabel55";
            this.radLabel55.TabIndex = 11;
            this.radLabel55.Text = "DAC code (hex)";
            // 
            // hexNumericUpdown8
            // 
            this.hexNumericUpdown8.Enabled = false;
            this.hexNumericUpdown8.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.hexNumericUpdown8.Location = new System.Drawing.Point(120, 157);
            this.hexNumericUpdown8.Name = "hexNumericUpdown8";
            this.hexNumericUpdown8.Size = new System.Drawing.Size(90, 20);
            this.hexNumericUpdown8.TabIndex = 12;
            this.hexNumericUpdown8.Tag = 7;
            this.hexNumericUpdown8.ValueChanged += new System.EventHandler(this.hexNumericUpdown_ValueChanged);
            // 
            // radLabel56
            // 
            this.radLabel56.Location = new System.Drawing.Point(10, 194);
            this.radLabel56.Name = "radLabel56";
            this.radLabel56.TabIndex = 13;
            this.radLabel56.Text = "Supply (V)";
            // 
            // numericUpDown8
            // 
            this.numericUpDown8.DecimalPlaces = 2;
            this.numericUpDown8.Enabled = false;
            this.numericUpDown8.Increment = new decimal(new int[] {743, 0, 0, 196608});
            this.numericUpDown8.Maximum = new decimal(new int[] {375, 0, 0, 65536});
            this.numericUpDown8.Location = new System.Drawing.Point(120, 191);
            this.numericUpDown8.Name = "numericUpDown8";
            this.numericUpDown8.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown8.TabIndex = 14;
            this.numericUpDown8.Tag = 7;
            this.numericUpDown8.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // radButton8
            // 
            this.radButton8.Location = new System.Drawing.Point(952, 546);
            this.radButton8.Name = "radButton8";
            this.radButton8.Size = new System.Drawing.Size(150, 28);
            this.radButton8.TabIndex = 15;
            this.radButton8.Tag = 7;
            this.radButton8.Text = "Channel status";
            this.radButton8.Click += new System.EventHandler(this.radButton_Click);
            this.radButton8.MouseEnter += new System.EventHandler(this.changeCursorFinger);
            this.radButton8.MouseLeave += new System.EventHandler(this.changeCursorDefault);
            // 
            // TestTimer
            // 
            this.TestTimer.Tick += new System.EventHandler(this.TestTimer_Tick);
            // 
            // RadForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1256, 648);
            this.Controls.Add(this.radPanel3);
            this.Controls.Add(this.radStatusStrip1);
            this.Controls.Add(this.radApplicationMenu1);
            this.MainMenuStrip = this.radApplicationMenu1;
            this.Name = "RadForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AD5758 8 Channel";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ch0_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch3_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch4_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch5_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch6_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch7_output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hexNumericUpdown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).EndInit();
            this.radGroupBox9.ResumeLayout(false);
            this.radGroupBox9.PerformLayout();
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            this.radGroupBox3.ResumeLayout(false);
            this.radGroupBox3.PerformLayout();
            this.radGroupBox4.ResumeLayout(false);
            this.radGroupBox4.PerformLayout();
            this.radGroupBox5.ResumeLayout(false);
            this.radGroupBox5.PerformLayout();
            this.radGroupBox6.ResumeLayout(false);
            this.radGroupBox6.PerformLayout();
            this.radGroupBox7.ResumeLayout(false);
            this.radGroupBox7.PerformLayout();
            this.radGroupBox8.ResumeLayout(false);
            this.radGroupBox8.PerformLayout();
            this.radPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
