using System.Windows.Forms;

namespace ChargeDisplay
{
    partial class BatteryChargerUI : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine5 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine6 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine7 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine8 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine9 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatteryChargerUI));
            this.buttonConnect = new System.Windows.Forms.Button();
            this.comboboxCom = new System.Windows.Forms.ComboBox();
            this.labelVbat = new System.Windows.Forms.Label();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.VoltageDividerTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ADCRescomboBox1 = new System.Windows.Forms.ComboBox();
            this.DifferentialcheckBox1 = new System.Windows.Forms.CheckBox();
            this.VoltageGroupBox = new System.Windows.Forms.GroupBox();
            this.ApplyVSettings = new System.Windows.Forms.Button();
            this.ADCRangecomboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DifferentialCurrcheckBox1 = new System.Windows.Forms.CheckBox();
            this.ApplyCSettings = new System.Windows.Forms.Button();
            this.ADCRangeCurrcomboBox1 = new System.Windows.Forms.ComboBox();
            this.ADCResCurrcomboBox2 = new System.Windows.Forms.ComboBox();
            this.SenseRestextBox1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CurrentGaintextBox1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox_State = new System.Windows.Forms.TextBox();
            this.textBox_Error = new System.Windows.Forms.TextBox();
            this.textBox_Temperature = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBox1_TempScale = new System.Windows.Forms.TextBox();
            this.ApplyTSettings = new System.Windows.Forms.Button();
            this.labelChargeCurrent = new System.Windows.Forms.Label();
            this.ClearButton = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_Current = new System.Windows.Forms.TextBox();
            this.textBox_Voltage = new System.Windows.Forms.TextBox();
            this.button_ChooseSettings = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.button_DefaultParams = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.VoltageGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(133, 17);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 2;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // comboboxCom
            // 
            this.comboboxCom.FormattingEnabled = true;
            this.comboboxCom.Location = new System.Drawing.Point(10, 18);
            this.comboboxCom.Name = "comboboxCom";
            this.comboboxCom.Size = new System.Drawing.Size(117, 21);
            this.comboboxCom.TabIndex = 1;
            // 
            // labelVbat
            // 
            this.labelVbat.AutoSize = true;
            this.labelVbat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVbat.Location = new System.Drawing.Point(53, 15);
            this.labelVbat.Name = "labelVbat";
            this.labelVbat.Size = new System.Drawing.Size(128, 17);
            this.labelVbat.TabIndex = 2;
            this.labelVbat.Text = "Battery Voltage (V)";
            // 
            // labelTemperature
            // 
            this.labelTemperature.AutoSize = true;
            this.labelTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemperature.Location = new System.Drawing.Point(609, 16);
            this.labelTemperature.Name = "labelTemperature";
            this.labelTemperature.Size = new System.Drawing.Size(130, 16);
            this.labelTemperature.TabIndex = 4;
            this.labelTemperature.Text = "Temperature (degC)";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelState.Location = new System.Drawing.Point(53, 20);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(93, 16);
            this.labelState.TabIndex = 6;
            this.labelState.Text = "Charger State:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(330, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Error:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "ADC Resolution:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "ADC Range:";
            // 
            // VoltageDividerTextBox
            // 
            this.VoltageDividerTextBox.Location = new System.Drawing.Point(105, 115);
            this.VoltageDividerTextBox.Name = "VoltageDividerTextBox";
            this.VoltageDividerTextBox.Size = new System.Drawing.Size(100, 20);
            this.VoltageDividerTextBox.TabIndex = 6;
            this.VoltageDividerTextBox.Text = "0.4425";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Voltage Divider:";
            // 
            // ADCRescomboBox1
            // 
            this.ADCRescomboBox1.FormattingEnabled = true;
            this.ADCRescomboBox1.Items.AddRange(new object[] {
            "8 bits",
            "9 bits",
            "10 bits",
            "11 bits",
            "12 bits",
            "13 bits",
            "14 bits",
            "15 bits",
            "16 bits",
            "17 bits",
            "18 bits",
            "19 bits",
            "20 bits"});
            this.ADCRescomboBox1.Location = new System.Drawing.Point(105, 55);
            this.ADCRescomboBox1.Name = "ADCRescomboBox1";
            this.ADCRescomboBox1.Size = new System.Drawing.Size(100, 21);
            this.ADCRescomboBox1.TabIndex = 4;
            // 
            // DifferentialcheckBox1
            // 
            this.DifferentialcheckBox1.AutoSize = true;
            this.DifferentialcheckBox1.Checked = true;
            this.DifferentialcheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DifferentialcheckBox1.Location = new System.Drawing.Point(9, 25);
            this.DifferentialcheckBox1.Name = "DifferentialcheckBox1";
            this.DifferentialcheckBox1.Size = new System.Drawing.Size(143, 17);
            this.DifferentialcheckBox1.TabIndex = 3;
            this.DifferentialcheckBox1.Text = "Differential Measurement";
            this.DifferentialcheckBox1.UseVisualStyleBackColor = true;
            // 
            // VoltageGroupBox
            // 
            this.VoltageGroupBox.Controls.Add(this.ApplyVSettings);
            this.VoltageGroupBox.Controls.Add(this.ADCRangecomboBox1);
            this.VoltageGroupBox.Controls.Add(this.DifferentialcheckBox1);
            this.VoltageGroupBox.Controls.Add(this.ADCRescomboBox1);
            this.VoltageGroupBox.Controls.Add(this.VoltageDividerTextBox);
            this.VoltageGroupBox.Controls.Add(this.label7);
            this.VoltageGroupBox.Controls.Add(this.label6);
            this.VoltageGroupBox.Controls.Add(this.label5);
            this.VoltageGroupBox.Location = new System.Drawing.Point(950, 70);
            this.VoltageGroupBox.Name = "VoltageGroupBox";
            this.VoltageGroupBox.Size = new System.Drawing.Size(221, 178);
            this.VoltageGroupBox.TabIndex = 2;
            this.VoltageGroupBox.TabStop = false;
            this.VoltageGroupBox.Text = "Voltage Measurement";
            // 
            // ApplyVSettings
            // 
            this.ApplyVSettings.Location = new System.Drawing.Point(13, 145);
            this.ApplyVSettings.Name = "ApplyVSettings";
            this.ApplyVSettings.Size = new System.Drawing.Size(194, 23);
            this.ApplyVSettings.TabIndex = 7;
            this.ApplyVSettings.Text = "Apply Voltage Settings";
            this.ApplyVSettings.UseVisualStyleBackColor = true;
            this.ApplyVSettings.Click += new System.EventHandler(this.ApplyVSettings_Click);
            // 
            // ADCRangecomboBox1
            // 
            this.ADCRangecomboBox1.FormattingEnabled = true;
            this.ADCRangecomboBox1.Items.AddRange(new object[] {
            "+/- .256V",
            "+/- .512V",
            "+/- 1.024V",
            "+/- 2.048V"});
            this.ADCRangecomboBox1.Location = new System.Drawing.Point(105, 85);
            this.ADCRangecomboBox1.Name = "ADCRangecomboBox1";
            this.ADCRangecomboBox1.Size = new System.Drawing.Size(100, 21);
            this.ADCRangecomboBox1.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboboxCom);
            this.groupBox2.Controls.Add(this.buttonConnect);
            this.groupBox2.Location = new System.Drawing.Point(948, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 50);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "COM Port";
            // 
            // DifferentialCurrcheckBox1
            // 
            this.DifferentialCurrcheckBox1.AutoSize = true;
            this.DifferentialCurrcheckBox1.Checked = true;
            this.DifferentialCurrcheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DifferentialCurrcheckBox1.Location = new System.Drawing.Point(9, 25);
            this.DifferentialCurrcheckBox1.Name = "DifferentialCurrcheckBox1";
            this.DifferentialCurrcheckBox1.Size = new System.Drawing.Size(143, 17);
            this.DifferentialCurrcheckBox1.TabIndex = 8;
            this.DifferentialCurrcheckBox1.Text = "Differential Measurement";
            this.DifferentialCurrcheckBox1.UseVisualStyleBackColor = true;
            // 
            // ApplyCSettings
            // 
            this.ApplyCSettings.Location = new System.Drawing.Point(13, 170);
            this.ApplyCSettings.Name = "ApplyCSettings";
            this.ApplyCSettings.Size = new System.Drawing.Size(192, 23);
            this.ApplyCSettings.TabIndex = 13;
            this.ApplyCSettings.Text = "Apply Current Settings";
            this.ApplyCSettings.UseVisualStyleBackColor = true;
            this.ApplyCSettings.Click += new System.EventHandler(this.ApplyCSettings_Click);
            // 
            // ADCRangeCurrcomboBox1
            // 
            this.ADCRangeCurrcomboBox1.FormattingEnabled = true;
            this.ADCRangeCurrcomboBox1.Items.AddRange(new object[] {
            "+/- .256V",
            "+/- .512V",
            "+/- 1.024V",
            "+/- 2.048V"});
            this.ADCRangeCurrcomboBox1.Location = new System.Drawing.Point(105, 80);
            this.ADCRangeCurrcomboBox1.Name = "ADCRangeCurrcomboBox1";
            this.ADCRangeCurrcomboBox1.Size = new System.Drawing.Size(100, 21);
            this.ADCRangeCurrcomboBox1.TabIndex = 10;
            // 
            // ADCResCurrcomboBox2
            // 
            this.ADCResCurrcomboBox2.FormattingEnabled = true;
            this.ADCResCurrcomboBox2.Items.AddRange(new object[] {
            "8 bits",
            "9 bits",
            "10 bits",
            "11 bits",
            "12 bits",
            "13 bits",
            "14 bits",
            "15 bits",
            "16 bits",
            "17 bits",
            "18 bits",
            "19 bits",
            "20 bits"});
            this.ADCResCurrcomboBox2.Location = new System.Drawing.Point(105, 50);
            this.ADCResCurrcomboBox2.Name = "ADCResCurrcomboBox2";
            this.ADCResCurrcomboBox2.Size = new System.Drawing.Size(100, 21);
            this.ADCResCurrcomboBox2.TabIndex = 9;
            // 
            // SenseRestextBox1
            // 
            this.SenseRestextBox1.Location = new System.Drawing.Point(105, 140);
            this.SenseRestextBox1.Name = "SenseRestextBox1";
            this.SenseRestextBox1.Size = new System.Drawing.Size(100, 20);
            this.SenseRestextBox1.TabIndex = 12;
            this.SenseRestextBox1.Text = "0.2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Sense Resistor:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(36, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "ADC Range:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "ADC Resolution:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.CurrentGaintextBox1);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.ApplyCSettings);
            this.groupBox3.Controls.Add(this.ADCRangeCurrcomboBox1);
            this.groupBox3.Controls.Add(this.DifferentialCurrcheckBox1);
            this.groupBox3.Controls.Add(this.ADCResCurrcomboBox2);
            this.groupBox3.Controls.Add(this.SenseRestextBox1);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(950, 255);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(220, 202);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Current Measurement";
            // 
            // CurrentGaintextBox1
            // 
            this.CurrentGaintextBox1.Location = new System.Drawing.Point(105, 110);
            this.CurrentGaintextBox1.Name = "CurrentGaintextBox1";
            this.CurrentGaintextBox1.Size = new System.Drawing.Size(100, 20);
            this.CurrentGaintextBox1.TabIndex = 11;
            this.CurrentGaintextBox1.Text = "1.000";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(35, 113);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Current Gain:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox_State);
            this.groupBox4.Controls.Add(this.textBox_Error);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.labelState);
            this.groupBox4.Location = new System.Drawing.Point(3, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(939, 50);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "State";
            // 
            // textBox_State
            // 
            this.textBox_State.Location = new System.Drawing.Point(152, 19);
            this.textBox_State.Name = "textBox_State";
            this.textBox_State.ReadOnly = true;
            this.textBox_State.Size = new System.Drawing.Size(118, 20);
            this.textBox_State.TabIndex = 13;
            // 
            // textBox_Error
            // 
            this.textBox_Error.Location = new System.Drawing.Point(396, 18);
            this.textBox_Error.Name = "textBox_Error";
            this.textBox_Error.ReadOnly = true;
            this.textBox_Error.Size = new System.Drawing.Size(147, 20);
            this.textBox_Error.TabIndex = 12;
            // 
            // textBox_Temperature
            // 
            this.textBox_Temperature.Location = new System.Drawing.Point(745, 13);
            this.textBox_Temperature.Name = "textBox_Temperature";
            this.textBox_Temperature.ReadOnly = true;
            this.textBox_Temperature.Size = new System.Drawing.Size(100, 23);
            this.textBox_Temperature.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(36, 33);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 33;
            this.label13.Text = "Temp Scale:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBox1_TempScale);
            this.groupBox6.Controls.Add(this.ApplyTSettings);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Location = new System.Drawing.Point(950, 464);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(222, 90);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Temperature Measurement";
            // 
            // textBox1_TempScale
            // 
            this.textBox1_TempScale.Location = new System.Drawing.Point(105, 30);
            this.textBox1_TempScale.Name = "textBox1_TempScale";
            this.textBox1_TempScale.Size = new System.Drawing.Size(100, 20);
            this.textBox1_TempScale.TabIndex = 14;
            this.textBox1_TempScale.Text = "0.01";
            // 
            // ApplyTSettings
            // 
            this.ApplyTSettings.Location = new System.Drawing.Point(13, 60);
            this.ApplyTSettings.Name = "ApplyTSettings";
            this.ApplyTSettings.Size = new System.Drawing.Size(194, 23);
            this.ApplyTSettings.TabIndex = 15;
            this.ApplyTSettings.Text = "Apply Temperature Settings";
            this.ApplyTSettings.UseVisualStyleBackColor = true;
            this.ApplyTSettings.Click += new System.EventHandler(this.ApplyTSettings_Click);
            // 
            // labelChargeCurrent
            // 
            this.labelChargeCurrent.AutoSize = true;
            this.labelChargeCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChargeCurrent.Location = new System.Drawing.Point(330, 15);
            this.labelChargeCurrent.Name = "labelChargeCurrent";
            this.labelChargeCurrent.Size = new System.Drawing.Size(139, 17);
            this.labelChargeCurrent.TabIndex = 3;
            this.labelChargeCurrent.Text = "Charge Current (mA)";
            // 
            // ClearButton
            // 
            this.ClearButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearButton.Location = new System.Drawing.Point(711, 531);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(105, 23);
            this.ClearButton.TabIndex = 16;
            this.ClearButton.Text = "Clear Graph";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // chart1
            // 
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Title = "Sample";
            chartArea1.AxisY.Interval = 0.5D;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Maximum = 4.5D;
            chartArea1.AxisY.Minimum = 0D;
            stripLine1.BackColor = System.Drawing.Color.Red;
            stripLine1.BorderColor = System.Drawing.Color.Red;
            stripLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine1.IntervalOffset = 4.35D;
            stripLine1.StripWidth = 0.01D;
            stripLine1.Text = "VMAX (4.35V)";
            stripLine1.TextAlignment = System.Drawing.StringAlignment.Near;
            stripLine1.TextLineAlignment = System.Drawing.StringAlignment.Far;
            stripLine2.BackColor = System.Drawing.Color.Black;
            stripLine2.BorderColor = System.Drawing.Color.Black;
            stripLine2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine2.IntervalOffset = 4.2D;
            stripLine2.StripWidth = 0.01D;
            stripLine2.Text = "VFULL (4.2V)";
            stripLine2.TextAlignment = System.Drawing.StringAlignment.Near;
            stripLine2.TextLineAlignment = System.Drawing.StringAlignment.Far;
            stripLine3.BackColor = System.Drawing.Color.Black;
            stripLine3.BorderColor = System.Drawing.Color.Black;
            stripLine3.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine3.IntervalOffset = 4.0999999999999996D;
            stripLine3.StripWidth = 0.01D;
            stripLine3.Text = "VRE-CH (4.1V)";
            stripLine3.TextAlignment = System.Drawing.StringAlignment.Near;
            stripLine4.BackColor = System.Drawing.Color.Black;
            stripLine4.BorderColor = System.Drawing.Color.Black;
            stripLine4.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine4.IntervalOffset = 3D;
            stripLine4.StripWidth = 0.01D;
            stripLine4.Text = "VRAP (3V)";
            stripLine4.TextAlignment = System.Drawing.StringAlignment.Near;
            stripLine4.TextLineAlignment = System.Drawing.StringAlignment.Far;
            stripLine5.BackColor = System.Drawing.Color.Black;
            stripLine5.BorderColor = System.Drawing.Color.Black;
            stripLine5.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine5.IntervalOffset = 2.7999999999999998D;
            stripLine5.StripWidth = 0.01D;
            stripLine5.Text = "VACT (2.8V)";
            stripLine5.TextAlignment = System.Drawing.StringAlignment.Near;
            stripLine5.TextLineAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY.StripLines.Add(stripLine2);
            chartArea1.AxisY.StripLines.Add(stripLine3);
            chartArea1.AxisY.StripLines.Add(stripLine4);
            chartArea1.AxisY.StripLines.Add(stripLine5);
            chartArea1.AxisY.Title = "Battery Voltage (V)";
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.AxisY2.Maximum = 1500D;
            chartArea1.AxisY2.Minimum = 0D;
            stripLine6.BackColor = System.Drawing.Color.Black;
            stripLine6.BorderColor = System.Drawing.Color.Black;
            stripLine6.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine6.IntervalOffset = 60D;
            stripLine6.StripWidth = 0.01D;
            stripLine6.Text = "IACT (60mA)";
            stripLine6.TextLineAlignment = System.Drawing.StringAlignment.Far;
            stripLine7.BackColor = System.Drawing.Color.Black;
            stripLine7.BorderColor = System.Drawing.Color.Black;
            stripLine7.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine7.IntervalOffset = 1000D;
            stripLine7.StripWidth = 0.01D;
            stripLine7.Text = "IRAP (1000mA)";
            stripLine7.TextLineAlignment = System.Drawing.StringAlignment.Far;
            stripLine8.BackColor = System.Drawing.Color.Black;
            stripLine8.BorderColor = System.Drawing.Color.Black;
            stripLine8.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            stripLine8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine8.IntervalOffset = 30D;
            stripLine8.StripWidth = 0.01D;
            stripLine8.Text = "ITERM (30mA)";
            stripLine9.BackColor = System.Drawing.Color.Red;
            stripLine9.BorderColor = System.Drawing.Color.Red;
            stripLine9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            stripLine9.IntervalOffset = 1200D;
            stripLine9.StripWidth = 0.01D;
            stripLine9.Text = "IMAX (1200mA)";
            stripLine9.TextLineAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.AxisY2.StripLines.Add(stripLine6);
            chartArea1.AxisY2.StripLines.Add(stripLine7);
            chartArea1.AxisY2.StripLines.Add(stripLine8);
            chartArea1.AxisY2.StripLines.Add(stripLine9);
            chartArea1.AxisY2.Title = "Charge Current (mA)";
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(6, 42);
            this.chart1.Name = "chart1";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Blue;
            series1.Legend = "Legend1";
            series1.Name = "Battery Voltage";
            series1.Points.Add(dataPoint1);
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            series2.Legend = "Legend1";
            series2.Name = "Charge Current";
            series2.Points.Add(dataPoint2);
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Size = new System.Drawing.Size(928, 485);
            this.chart1.TabIndex = 38;
            this.chart1.TabStop = false;
            this.chart1.Text = "chart1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_Current);
            this.groupBox1.Controls.Add(this.textBox_Voltage);
            this.groupBox1.Controls.Add(this.textBox_Temperature);
            this.groupBox1.Controls.Add(this.button_ChooseSettings);
            this.groupBox1.Controls.Add(this.chart1);
            this.groupBox1.Controls.Add(this.ClearButton);
            this.groupBox1.Controls.Add(this.labelTemperature);
            this.groupBox1.Controls.Add(this.labelVbat);
            this.groupBox1.Controls.Add(this.labelChargeCurrent);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(940, 562);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // textBox_Current
            // 
            this.textBox_Current.Location = new System.Drawing.Point(475, 12);
            this.textBox_Current.Name = "textBox_Current";
            this.textBox_Current.ReadOnly = true;
            this.textBox_Current.Size = new System.Drawing.Size(100, 23);
            this.textBox_Current.TabIndex = 39;
            // 
            // textBox_Voltage
            // 
            this.textBox_Voltage.Location = new System.Drawing.Point(184, 13);
            this.textBox_Voltage.Name = "textBox_Voltage";
            this.textBox_Voltage.ReadOnly = true;
            this.textBox_Voltage.Size = new System.Drawing.Size(100, 23);
            this.textBox_Voltage.TabIndex = 12;
            // 
            // button_ChooseSettings
            // 
            this.button_ChooseSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button_ChooseSettings.Location = new System.Drawing.Point(822, 531);
            this.button_ChooseSettings.Name = "button_ChooseSettings";
            this.button_ChooseSettings.Size = new System.Drawing.Size(112, 23);
            this.button_ChooseSettings.TabIndex = 17;
            this.button_ChooseSettings.Text = "Chart Settings";
            this.button_ChooseSettings.UseVisualStyleBackColor = true;
            this.button_ChooseSettings.Click += new System.EventHandler(this.button_ChartSettings_Click);
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // button_DefaultParams
            // 
            this.button_DefaultParams.Location = new System.Drawing.Point(963, 601);
            this.button_DefaultParams.Name = "button_DefaultParams";
            this.button_DefaultParams.Size = new System.Drawing.Size(194, 23);
            this.button_DefaultParams.TabIndex = 18;
            this.button_DefaultParams.Text = "Set Default Parameters";
            this.button_DefaultParams.UseVisualStyleBackColor = true;
            this.button_DefaultParams.Click += new System.EventHandler(this.button_DefaultParams_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 640);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1180, 22);
            this.statusStrip1.TabIndex = 34;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel.Text = "toolStripStatusLabel2";
            // 
            // BatteryChargerUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1180, 662);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button_DefaultParams);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.VoltageGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Charge Display";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.VoltageGroupBox.ResumeLayout(false);
            this.VoltageGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Button buttonConnect;
        private ComboBox comboboxCom;
        private Label labelVbat;
        private Label labelTemperature;
        private Label labelState;
        private Label label3;
        private Label label5;
        private Label label6;
        private TextBox VoltageDividerTextBox;
        private Label label7;
        private ComboBox ADCRescomboBox1;
        private CheckBox DifferentialcheckBox1;
        private GroupBox VoltageGroupBox;
        private ComboBox ADCRangecomboBox1;
        private GroupBox groupBox2;
        private Button ApplyVSettings;
        private CheckBox DifferentialCurrcheckBox1;
        private Button ApplyCSettings;
        private ComboBox ADCRangeCurrcomboBox1;
        private ComboBox ADCResCurrcomboBox2;
        private TextBox SenseRestextBox1;
        private Label label8;
        private Label label9;
        private Label label10;
        private GroupBox groupBox3;
        private TextBox CurrentGaintextBox1;
        private Label label12;
        private GroupBox groupBox4;
        private Label label13;
        private GroupBox groupBox6;
        private Button ApplyTSettings;
        private Label labelChargeCurrent;
        private Button ClearButton;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private GroupBox groupBox1;
        private Timer timer;
        private Button button_ChooseSettings;
        private TextBox textBox1_TempScale;
        private Button button_DefaultParams;
        private TextBox textBox_State;
        private TextBox textBox_Error;
        private TextBox textBox_Temperature;
        private TextBox textBox_Current;
        private TextBox textBox_Voltage;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel;
    }
}
