using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using System.Windows.Forms.DataVisualization.Charting;
using Charge_Display;
using MySerialPort = Charge_Display.SerialPort;
using MySerialPortSettings = Charge_Display.SerialPortSettings;


namespace ChargeDisplay
{
    public partial class BatteryChargerUI : Form
    {
        /// <summary>
        /// Set by the Disconnect button and consumed by the worker, both under m_PortLock.
        /// </summary>
        bool    m_closePort;        //Close Port
        bool    m_portConnected;    //Port open status
     
        // Charger States
        string[] m_stateList = new string[]
        {
            "Initialization",
            "Activation",
            "Rapid Charge",
            "Constant Voltage",
            "Wait for Temperature",
            "No Battery",
            "Charge Complete",
            "Battery Error"
        };

        // Error States
        string[] m_errorList = new string[]
        {
            "No Error",
            "Over Voltage Error",
            "Over Current Error",
            "Activation Timeout",
            "Rapid Timeout",
            "Full Timeout",
            "Start Timeout",
            "Temperature Error",
            "Constant Voltage Timeout"
        };


        //Voltage measuremnt parameters
        double m_referenceV;
        double m_resistorDividerV;
        int    m_adcResolutionV;

        //ADC Voltage channel reference list     
        double[] m_referenceList = new double [] {0.256, 0.512, 1.024, 2.048};
       
        // Current measurement parameters
        double m_senseResistor;
        double m_referenceC;
        int    m_adcResolutionC;
        /// <summary>
        /// Index n holds the count for the (n+8)-bit combo item, e.g. index 8, "16 bits", is 65536.
        /// </summary>
        int[]  m_resolutionList = new int[]
        {
            256,
            512,
            1024,
            2048,
            4096,
            8192,
            16384,
            32768,
            65536,
            131072,
            262144,
            524288,
            1048576
        };

        /// <summary>
        /// Divides the measured sense voltage before the sense resistor does.
        /// </summary>
        double m_currentGain;

        //Temperature measurement parameters
        double m_temperatureScale;
        
        /// <summary>
        /// Frame layout as parsed by the worker: offset 0 is '\n', 1 is the state hex digit, 2 is
        /// the error hex digit, 3-6 are current, 7-10 are voltage and 11-14 are temperature, each
        /// as 4 hex digits.
        /// </summary>
        private struct MyData       // Descritpion of input data structure
        {
            public string StartMarker;      // '\n' - character that indicates the beggining of the data structure
            public string State;            // charger state
            public string Error;            // charger error
            public string Current;          // charge current
            public string Voltage;          // battery voltage
            public string Temperature;      // battery temperature
        };

        /// <summary>
        /// The fields stay null until the first frame with a start marker arrives.
        /// </summary>
        MyData m_inputData;                 // local copy of of input data structure

        double m_iValue;                //Instantaneous current value
        double m_vValue;                //Instantaneous voltage value
        double m_avgiValue;             //Filtered current value
        double m_avgvValue;             //Filtered voltage value
        ulong  m_xindex = 0;            //Chart Index
        /// <summary>
        /// A byte counter, reset on each full packet and on connect. It only needs to reach 9.
        /// </summary>
        byte m_timeout;                // timeout counter

        private BackgroundWorker    m_bwReadSerialPort = new BackgroundWorker();    // Background worker for reading serial port
        
        private MySerialPort m_mySerialPort = new MySerialPort();   // Create serial port object
        /// <summary>
        /// Guards m_inputData between the worker writing a frame and DisplayText copying it.
        /// </summary>
        private object m_inputDataLock = new object();              // Input Data synchronization object
        /// <summary>
        /// Guards m_closePort and the close sequence between the Connect button and the worker.
        /// </summary>
        private object m_PortLock = new object();                   // Port synchronization object
        private ComPortChangeEvents m_msgRS232;

        //Defult graph parameters
        private const string ACTIVATION_CURRENT     = "60";     // Activation phase current value, mA
        private const string RAPID_CHARGE_CURRENT   = "1000";   // Rapid Charge current value, mA
        private const string MAXIMUM_CURRENT        = "1200";   // maximum current value, mA
        private const string TERMINATION_CURRENT    = "30";     // Termination current value when charger is disabled, mA
        private const string ACTIVATION_VOLTAGE     = "2800";   // Activation phase voltage value, mV
        private const string RAPID_CHARGE_VOLTAGE   = "3000";   // Rapid Charge voltage value, mV
        private const string FULL_VOLTAGE           = "4200";   // Fully charged voltage value, mV
        private const string MAXIMUM_VOLTAGE        = "4350";   // Maximum Voltage Value, mV
        private const string RECHARGE_VOLTAGE       = "4100";   // Voltage threshold to recharge when Constant Voltage phase is done, mV

        public BatteryChargerUI()
        {
            InitializeComponent();

            // GraphParams takes mV and mA values as strings. timer_Tick converts them when
            // ParamsUpdated is set.
            GraphParams.Iact  = ACTIVATION_CURRENT;
            GraphParams.Irap  = RAPID_CHARGE_CURRENT;
            GraphParams.Imax  = MAXIMUM_CURRENT;
            GraphParams.Iterm = TERMINATION_CURRENT;
            GraphParams.Vact  = ACTIVATION_VOLTAGE;
            GraphParams.Vrap  = RAPID_CHARGE_VOLTAGE;
            GraphParams.Vfull = FULL_VOLTAGE;
            GraphParams.Vmax  = MAXIMUM_VOLTAGE;
            GraphParams.Vrech = RECHARGE_VOLTAGE;
 
            m_bwReadSerialPort.DoWork += new DoWorkEventHandler(bwReadSerialPort_DoWork);

             m_msgRS232 = new ComPortChangeEvents();
             m_msgRS232.DeviceArrived += new DeviceChangedHandler(m_msgRS232_DeviceArrived);
             m_msgRS232.DeviceRemoved += new DeviceChangedHandler(m_msgRS232_DeviceRemoved);
             m_msgRS232.Start();
        }

        ~BatteryChargerUI()
        {

            m_msgRS232.Stop();
            m_msgRS232 = null;
        }

        void bwReadSerialPort_DoWork(object sender, DoWorkEventArgs e)
        {

            // Local variables 
            Byte[] buffer = new Byte[Marshal.SizeOf(m_inputData) * 2];  // Buffer

            string tempBuffer;        // Received data as text
            bool hitNewLine = false;
            bool localclosePort = false;

            m_mySerialPort.Read(out buffer);      // Read bytes from serial port

            try
            {
                tempBuffer = Encoding.ASCII.GetString(buffer);        // Convert bytes to string

                lock (m_inputDataLock)
                {
                    
                    // Fewer than 15 characters makes a Substring call throw. The empty catch then
                    // drops the frame and also skips the close-port check below until a later
                    // worker run gets that far.
                    m_inputData.StartMarker = tempBuffer.Substring(0,1);    // Detect the beggining of the data structure
                    if (m_inputData.StartMarker.Equals("\n"))               // If the beggining of the data structure detected
                    {
                        m_inputData.State = tempBuffer.Substring(1,1);       // Read Charger State
                        m_inputData.Error = tempBuffer.Substring(2,1);       // Read Charger Error
                        m_inputData.Current = tempBuffer.Substring(3,4);     // Read Charge Current
                        m_inputData.Voltage = tempBuffer.Substring(7,4);     // Read Battery Voltage
                        m_inputData.Temperature = tempBuffer.Substring(11,4);// Read Battery Temperature
                        hitNewLine = true;          // indicate that a message was received
                    }
                    else
                    {
                        // A frame that does not start with the marker is discarded along with
                        // pending input. The timer starts the worker again only after 16 more
                        // bytes are waiting.
                        m_mySerialPort.Flush();     // Synchronize reading of data
                    }   
                }

                if (hitNewLine)
                {
                    // Invoke runs DisplayText on the UI thread and blocks until it returns. It
                    // must stay outside the lock above, because DisplayText takes m_inputDataLock
                    // itself and would wait forever.
                    this.Invoke(new EventHandler(DisplayText)); // Display received data
                }
         

                // The port is closed on the worker thread because this thread does the reads. The
                // Disconnect button only raises m_closePort, so the close waits until enough data
                // starts a worker run.
                lock (m_PortLock)
                {
                    if (m_closePort)
                    {
                        m_mySerialPort.ClosePort();     // Close serial port
                        m_closePort = false;            // Reset close port flag
                        m_portConnected = false;        // Reset connection flag 
                        localclosePort = true;
                    }
                }
               
                if(localclosePort)
                    this.Invoke(new EventHandler(UpdateStatusStrip));
            }
            catch
            {
                
            }

        }

        

        /// <summary>
        /// Update serial ports combo box  with available ports
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DevicesUpdateinComboBox(object sender, EventArgs e)
        {    
            //Reset combobox
            comboboxCom.Items.Clear();
            // Clearing Items leaves the old text behind, so it is blanked to avoid showing a port
            // that may be gone.
            comboboxCom.Text = "";

            //Find and update available serial ports
            String[] ports = MySerialPort.GetPorts();
            foreach (String port in ports)
            {
                 comboboxCom.Items.Add(port);
            }    
        }

        /// <summary>
        /// Update status strip with the message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateStatusStrip(object sender, EventArgs e)
        {
            toolStripStatusLabel.Text = "Port disconnected";   
        }

        /// <summary>
        /// Initialize form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Initialize form default parameters
            ADCRescomboBox1.SelectedIndex = 8;          // Select 16-bit ADC resolution
            // These indices select m_referenceList[3] = 2.048 and m_resolutionList[8] = 65536.
            // They must be set before the Apply clicks below read them.
            ADCRangecomboBox1.SelectedIndex = 3;        // Select 2.048V ADC range
            ADCResCurrcomboBox2.SelectedIndex = 8;      // Select 16-bit ADC resolution
            ADCRangeCurrcomboBox1.SelectedIndex = 3;    // Select 2.048V ADC range

            //Display default voltage divider, current gain and sense resistor values
            VoltageDividerTextBox.Text = "0.4425";      // Default voltage divider
            CurrentGaintextBox1.Text = "1.000";         // Default current gain
            SenseRestextBox1.Text = "0.2";              // Default sense resistor

            //Display default temperature scale value
            textBox1_TempScale.Text = "0.01";           // Default temperature value

            //Apply default settings - voltage, current, temperature
            ApplyVSettings.PerformClick();
            // The Apply handlers fill the scaling fields that DisplayText divides by, so they run
            // before the timer starts.
            ApplyCSettings.PerformClick();
            ApplyTSettings.PerformClick();
            
            //Find and update available serial ports
            this.Invoke(new EventHandler(DevicesUpdateinComboBox));
            toolStripStatusLabel.Text = "Select the COM port";

            //Start timer
            timer.Start();
        }

        // When device is connected, update available ports
        private void m_msgRS232_DeviceArrived(string portName)
        {
            // Invoke moves the combo box refresh onto the UI thread and waits for it to finish.
            this.Invoke(new EventHandler(DevicesUpdateinComboBox));
        }

        // When device is removed, update available ports
        private void m_msgRS232_DeviceRemoved(string portName)
        {          
             this.Invoke(new EventHandler(DevicesUpdateinComboBox));
         }


        /// <summary>
        /// Display text - update status panel and GUI text boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayText(object sender, EventArgs e)
        {
            // The copy is taken under the lock so that all fields come from the same frame.
            // Parsing and display then run without holding it.
            MyData inputDataLocal = new MyData();      // Local copy of Input Data
            lock (m_inputDataLock)
            {
                inputDataLocal.State = m_inputData.State;
                inputDataLocal.Error = m_inputData.Error;
                inputDataLocal.Voltage = m_inputData.Voltage;
                inputDataLocal.Current = m_inputData.Current;
                inputDataLocal.Temperature = m_inputData.Temperature;
            }


            //Update state
            try
            {   
                // The digit is parsed as hex and used as an index. A value past the last entry,
                // such as 'A' (10), throws and shows "No Data".
                textBox_State.Text = m_stateList[Convert.ToInt32(inputDataLocal.State, 16)];
            }
            catch
            {
                textBox_State.Text = "No Data";
            }

            //Update Error
            try
            {   
                textBox_Error.Text = m_errorList[Convert.ToInt32(inputDataLocal.Error, 16)];
            }
            catch
            {
                textBox_Error.Text = "No Data";
            }     


            //Update Battery Voltage Value
            if (inputDataLocal.Voltage != null)
            {
                int iVoltage;
                // Example with defaults: "7000" is 28672. Then 28672 / 32768 = 0.875, times 2.048
                // gives 1.792 V at the ADC, and 1.792 / 0.4425 shows 4.050 V.
                iVoltage = Convert.ToInt32(inputDataLocal.Voltage, 16);                 // Convert to integer
                m_vValue = (double)iVoltage / m_adcResolutionV;                         // Calculate voltage value
                m_vValue = m_vValue * m_referenceV;
                // A divider of 0 passes TryParse. The double division then gives Infinity rather
                // than an exception.
                m_vValue = m_vValue / m_resistorDividerV;

                // Voltage is shown and plotted unfiltered; only current goes through the low-pass
                // filter.
                m_avgvValue = m_vValue;                                                 // No filtering for voltage
          
                textBox_Voltage.Text = m_avgvValue.ToString("F3");                      // Update textbox
                
            }
           
            //Update Charge Current Value
            if (inputDataLocal.Current != null)
            {
                int iCurrent;
                // Example with defaults: "0C80" is 3200. Then 3200 / 32768 times 2.048 gives 0.2
                // V, divided by gain 1.000 and by 0.2 ohm gives 1 A, shown as 1000 mA.
                iCurrent = Convert.ToInt32(inputDataLocal.Current, 16);                 // Convert to integer
                m_iValue = (double)iCurrent / m_adcResolutionC;                         // Calculate current value
                m_iValue = m_iValue * m_referenceC;
                m_iValue = m_iValue / m_currentGain;
                m_iValue = m_iValue / m_senseResistor;
                m_iValue = m_iValue * 1000;

                // The filter state starts at 0 and is kept across disconnects and graph clears. A
                // steady 1000 mA shows as 350, then 577.5, then 725.4.
                m_avgiValue = ((m_avgiValue * 0.65) + (m_iValue * 0.35));               // Low pass filter
                textBox_Current.Text = m_avgiValue.ToString("F3");                      // Update textbox
               
            }

            // Update temperature
            if (inputDataLocal.Temperature != null)
            {
                // The raw count is multiplied by the scale. With 0.01, "0BB8" (3000) shows as 30.
                textBox_Temperature.Text = (Convert.ToString(Convert.ToInt32(inputDataLocal.Temperature, 16) * m_temperatureScale));
            }

            //Draw graph
            DrawGraph();

        }

        // Connect/Disconnect COM Port
        private void buttonConnect_Click(object sender, EventArgs e)
        {
             int portStatus = 0;

            // With no port selected, SelectedItem is null. The resulting exception lands in the
            // catch below with the generic message.
            try
            {
                //Check if button is in Connect state
                if (buttonConnect.Text == "Connect")
                {
                    //Connect to selected COM port
                    portStatus = m_mySerialPort.OpenPort(comboboxCom.SelectedItem.ToString());
                    if (portStatus >= 0)
                    {
                        //Set serial port settings
                        MySerialPortSettings localSettings = new MySerialPortSettings();
                        localSettings.baud = MySerialPort.LineSpeed.Baud_115200;
                        localSettings.dataBits = MySerialPort.ByteSize.Eight;
                        localSettings.parity = MySerialPort.Parity.None;
                        localSettings.stopBit = MySerialPort.StopBits.One;
                        portStatus = m_mySerialPort.SetSerialPortSettings(localSettings);
                       
                        if (portStatus >= 0)
                        {
                            buttonConnect.Text = "Disconnect";
                            comboboxCom.Enabled = false;        // Disable potr selection
                            // The timeout is reset and stale input flushed before polling starts,
                            // so the first frame is read from fresh data.
                            m_timeout = 0;
                            m_mySerialPort.Flush(); 
                            toolStripStatusLabel.Text = "Port " + comboboxCom.SelectedItem.ToString() + " connected";
                            // Set last: the timer only polls the port once this is true.
                            m_portConnected = true;            // Port is connected
                        }
                        else
                        {
                            MessageBox.Show(m_mySerialPort.GetLastError());
                            m_mySerialPort.ClosePort();
                        }

                    }
                    else
                    {
                        MessageBox.Show("Cannot open the selected port");
                        toolStripStatusLabel.Text = "Cannot connect to " + comboboxCom.SelectedItem.ToString() + " port";
                    }

                }
                else //disconnect port
                {
                    // The worker reads m_closePort under the same lock. The button flips at once,
                    // but the port is closed later by the worker.
                    lock (m_PortLock)
                    {
                        m_closePort = true;                 // Disconnect serial port
                        buttonConnect.Text = "Connect";
                        comboboxCom.Enabled = true;         //Enable serial port selection
                    }
                }
            }
            catch
            {
                MessageBox.Show("An error occurred while connecting to the port. Ensure " +
                                "PSoC device is programmed and valid COM port is selected.");
                toolStripStatusLabel.Text = "Error occured while connecting to the port. " +
                                            "Select valid COM port.";
                comboboxCom.Focus();
            }

        }
  
        // Apply Voltage Settings
        private void ApplyVSettings_Click(object sender, EventArgs e)
        {
            // Read ADC reference voltage value
            m_referenceV = m_referenceList[ADCRangecomboBox1.SelectedIndex];

            // Read ADR resolution value
            m_adcResolutionV = m_resolutionList[ADCRescomboBox1.SelectedIndex];

            // Chack if it is differential mode
            if (DifferentialcheckBox1.Checked == true)
            {
                // In differential mode the codes span ±reference, so one reference span gets half
                // the counts: 16 bits gives 32768.
                m_adcResolutionV = m_adcResolutionV / 2;
            }

            // Read voltage divider value and convert it to float
            if (!double.TryParse(VoltageDividerTextBox.Text, out m_resistorDividerV))
            {
                MessageBox.Show("Enter a valid voltage divider value");
                VoltageDividerTextBox.Text = "";
                toolStripStatusLabel.Text = "Invalid voltage divider value";
                return;
            }

            toolStripStatusLabel.Text = "Voltage settings are applied";     // Announce that the settings are applied having valid parameters entered
        }

        // Apply Current Settings
        private void ApplyCSettings_Click(object sender, EventArgs e)
        {
            // Both fields are parsed even after one fails, so every bad value gets its own message
            // box. The status strip keeps the last message.
            bool successCurrParams = true;      // Indicates that current parameters entered value

            // Read ADC reference voltage value
            m_referenceC = m_referenceList[ADCRangeCurrcomboBox1.SelectedIndex];

            // Read ADR resolution value
            m_adcResolutionC = m_resolutionList[ADCResCurrcomboBox2.SelectedIndex];

            // Chack if it is differential mode
            if (DifferentialCurrcheckBox1.Checked == true)
            {
                m_adcResolutionC = m_adcResolutionC / 2;
            }

            // Read sense resistor value and convert it to float
            if (!double.TryParse(SenseRestextBox1.Text, out m_senseResistor))
            {
                MessageBox.Show("Enter a valid sense resistor value");
                SenseRestextBox1.Text = "";
                toolStripStatusLabel.Text = "Invalid resistor value";
                successCurrParams = false;
            }

            // Read current gain value and convert it to float
            if (!double.TryParse(CurrentGaintextBox1.Text, out m_currentGain))
            {
                MessageBox.Show("Enter a valid current gain value");
                CurrentGaintextBox1.Text = "";
                toolStripStatusLabel.Text = "Invalid current gain value";
                successCurrParams = false;
            }

            // Announce that the settings are applied having valid parameters entered
            if (successCurrParams == true)
            {
                toolStripStatusLabel.Text = "Current settings are applied";
            }

        }

        // Apply Temperature Settings
        private void ApplyTSettings_Click(object sender, EventArgs e)
        {
            // Read temperature scale value and convert it to float
            if (!double.TryParse(textBox1_TempScale.Text, out m_temperatureScale))
            {
                MessageBox.Show("Enter a valid temperature scale factor");
                // m_temperatureScale is now 0, matching the text reset here, so temperatures
                // display as 0.
                textBox1_TempScale.Text = "0.00";
                toolStripStatusLabel.Text = "Invalid temperature scale factor";
                return;
            }

            toolStripStatusLabel.Text = "Temperature setting is applied";     // Announce that the settings are applied having valid parameters entered
        }

        // Clear Button Action
        private void ClearButton_Click(object sender, EventArgs e)
        {

            chart1.Series[0].Points.Clear();    // Clear voltage series  
            chart1.Series[1].Points.Clear();    // Clear current series 
        }

        // Timer callback
        private void timer_Tick(object sender, EventArgs e)
        {
            UInt32 numBytes = 0;    // Number of bytes to read
            // Strip lines are refreshed only when ParamsUpdated is set, and on the UI thread.
            // Voltage limits are mV strings divided to volts for AxisY, e.g. "4350" gives 4.35.
            // Current limits stay in mA on AxisY2.
            if(GraphParams.ParamsUpdated!= false)
            {
                GraphParams.ParamsUpdated = false;

                // Update chart parameters
                chart1.ChartAreas[0].AxisY.StripLines[0].IntervalOffset = (Convert.ToDouble(GraphParams.Vmax)) / 1000;
                chart1.ChartAreas[0].AxisY.StripLines[0].Text = ("VMAX (" + chart1.ChartAreas[0].AxisY.StripLines[0].IntervalOffset.ToString() + "V)");
                chart1.ChartAreas[0].AxisY.StripLines[1].IntervalOffset = (Convert.ToDouble(GraphParams.Vfull)) / 1000;
                chart1.ChartAreas[0].AxisY.StripLines[1].Text = ("VFULL (" + chart1.ChartAreas[0].AxisY.StripLines[1].IntervalOffset.ToString() + "V)");
                chart1.ChartAreas[0].AxisY.StripLines[2].IntervalOffset = (Convert.ToDouble(GraphParams.Vrech)) / 1000;
                chart1.ChartAreas[0].AxisY.StripLines[2].Text = ("VRE-CH (" + chart1.ChartAreas[0].AxisY.StripLines[2].IntervalOffset.ToString() + "V)");
                chart1.ChartAreas[0].AxisY.StripLines[3].IntervalOffset = (Convert.ToDouble(GraphParams.Vrap)) / 1000;
                chart1.ChartAreas[0].AxisY.StripLines[3].Text = ("VRAP (" + chart1.ChartAreas[0].AxisY.StripLines[3].IntervalOffset.ToString() + "V)");
                chart1.ChartAreas[0].AxisY.StripLines[4].IntervalOffset = (Convert.ToDouble(GraphParams.Vact)) / 1000;
                chart1.ChartAreas[0].AxisY.StripLines[4].Text = ("VACT (" + chart1.ChartAreas[0].AxisY.StripLines[4].IntervalOffset.ToString() + "V)");
                chart1.ChartAreas[0].AxisY2.StripLines[0].IntervalOffset = (Convert.ToDouble(GraphParams.Iact));
                chart1.ChartAreas[0].AxisY2.StripLines[0].Text = ("IACT (" + chart1.ChartAreas[0].AxisY2.StripLines[0].IntervalOffset.ToString() + "mA)");
                chart1.ChartAreas[0].AxisY2.StripLines[1].IntervalOffset = (Convert.ToDouble(GraphParams.Irap));
                chart1.ChartAreas[0].AxisY2.StripLines[1].Text = ("IRAP (" + chart1.ChartAreas[0].AxisY2.StripLines[1].IntervalOffset.ToString() + "mA)");
                chart1.ChartAreas[0].AxisY2.StripLines[2].IntervalOffset = (Convert.ToDouble(GraphParams.Iterm));
                chart1.ChartAreas[0].AxisY2.StripLines[2].Text = ("ITERM (" + chart1.ChartAreas[0].AxisY2.StripLines[2].IntervalOffset.ToString() + "mA)");
                chart1.ChartAreas[0].AxisY2.StripLines[3].IntervalOffset = (Convert.ToDouble(GraphParams.Imax));
                chart1.ChartAreas[0].AxisY2.StripLines[3].Text = ("IMAX (" + chart1.ChartAreas[0].AxisY2.StripLines[3].IntervalOffset.ToString() + "mA)"); 
            }
            
            //Check if port is connected
            if (m_portConnected == true)
            {
                // At a 50 ms interval, more than 8 ticks in a row without 16 waiting bytes (about
                // 450 ms) ends the connection.
                m_timeout++;
                m_mySerialPort.GetNumOfBytesToRead(out numBytes);  // Get number of bytes waiting in the receiving buffer
                if (numBytes >= 16)                                // Wait for a full data packet
                {
                    m_timeout = 0;
                    // RunWorkerAsync throws while the worker is still running, so a busy worker
                    // just skips this tick.
                    if (m_bwReadSerialPort.IsBusy != true)
                    {
                        m_bwReadSerialPort.RunWorkerAsync();                             // If there are 16 bytes, then read the data
                    }
                }
                else if (m_timeout > 8)
                {
                    //Connection Error
                    m_mySerialPort.ClosePort();
                    // This is the path that also ends a Disconnect when no data arrives, because
                    // the worker then never runs to close the port; its close request ends here too.
                    m_portConnected = false;
                    m_closePort = false;
                    buttonConnect.Text = "Connect";
                    comboboxCom.Enabled = true;
                    comboboxCom.Text = "";
                    MessageBox.Show("Port Disconnected");
                }
            }
        }

        /// <summary>
        /// Opens chart form when button is clicked
        /// </summary>
        private void button_ChartSettings_Click(object sender, EventArgs e)
        {
             ChargerParametersUI chartSettings = new ChargerParametersUI();
             chartSettings.Show();
        }

        /// <summary>
        /// Reset and apply default parameters
        /// </summary>
        private void button_DefaultParams_Click(object sender, EventArgs e)
        {
            // Initialize form default parameters
            ADCRescomboBox1.SelectedIndex = 8;          // Select 16-bit ADC resolution
            // Same indices and values as in Form1_Load; keep the two lists in step.
            ADCRangecomboBox1.SelectedIndex = 3;        // Select 2.048V ADC range
            ADCResCurrcomboBox2.SelectedIndex = 8;      // Select 16-bit ADC resolution
            ADCRangeCurrcomboBox1.SelectedIndex = 3;    // Select 2.048V ADC range

            //Display default voltage divider, current gain and sense resistor values
            VoltageDividerTextBox.Text = "0.4425";      // Default voltage divider
            CurrentGaintextBox1.Text = "1.000";         // Default current gain
            SenseRestextBox1.Text = "0.2";              // Default sense resistor

            //Display default temperature scale value
            textBox1_TempScale.Text = "0.01";           // Default temperature value

            //Apply default settings - voltage, current, temperature
            ApplyVSettings.PerformClick();
            ApplyCSettings.PerformClick();
            ApplyTSettings.PerformClick();
            
            toolStripStatusLabel.Text = "Default parameters are loaded";
        }

        /// <summary>
        /// Draw voltage and current values after each measurement
        /// </summary>
        private void DrawGraph()
        {
            // X is a sample count, not time. Clearing the graph does not reset m_xindex, so new
            // points continue from the last index.
            chart1.Series[0].Points.AddXY(m_xindex, m_avgvValue); //Add new data point for voltage
            chart1.Series[1].Points.AddXY(m_xindex, m_avgiValue); //Add new data point for current
            m_xindex++;           
        }

    }
}
