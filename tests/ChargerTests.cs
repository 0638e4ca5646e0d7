/*
 * Each test opens the main window against one or more simulated charger ports and drives it
 * through the UI helpers, then reads the result back from the window's controls, its status text,
 * the message boxes it raised or the chart's series. A Charger is built with a port name and the
 * packet text it sends, and disposing it takes that port away, so each test's using block also
 * bounds the port's lifetime. Every test uses its own port names, so a port left behind by one
 * test cannot be picked up by another.
 */
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Charge_Display;
using NUnit.Framework;

namespace ChargeDisplay.Tests
{
    /// <summary>
    /// The main window on a port of the charger stand-in: the port list, connecting, the data, the
    /// graph and disconnecting.
    /// </summary>
    [TestFixture]
    public class ChargerTests : WindowTests
    {
        /// <summary>
        /// Looked up by control name on every access, so it always reads the currently open form in
        /// m_form.
        /// </summary>
        ComboBox Ports
        {
            get { return UI.Find<ComboBox>(m_form, "comboboxCom"); }
        }

        Chart Chart
        {
            get { return UI.Find<Chart>(m_form, "chart1"); }
        }

        [Test]
        public void PortList_ListsTheSystemsComPorts()
        {
            // LPT1 is created as well, but the expected list holds only the two COM names, so the
            // form must list COM ports alone.
            using (new Charger("COM21", Charger.Packet))
            using (Charger second = new Charger("COM22", Charger.Packet))
            using (new Charger("LPT1", Charger.Packet))
            {
                m_form = UI.Open();
                CollectionAssert.AreEquivalent(new[] { "COM21", "COM22" }, Ports.Items);
                second.Dispose();
                // Checked straight after the dispose, so GetPortNames must reflect the removal at
                // once.
                CollectionAssert.AreEquivalent(new[] { "COM21" }, ComPortChangeEvents.GetPortNames());
            }
        }

        [Test]
        public void Connect_OpensTheSelectedPortAt115200_8N1()
        {
            using (Charger charger = new Charger("COM31", Charger.Packet))
            {
                m_form = UI.Open();
                UI.Connect(m_form, "COM31");
                Assert.AreEqual("Port COM31 connected", UI.Status(m_form));
                Assert.AreEqual("Disconnect", UI.Text(m_form, "buttonConnect"));
                Assert.IsFalse(Ports.Enabled);
                // stty prints the real line settings of the tty behind the port, so this checks
                // what the form actually set on the port rather than what it requested.
                Process stty = Process.Start(new ProcessStartInfo("stty", "-a -F " + charger.Tty)
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // Splitting on spaces, semicolons and newlines turns "speed 115200 baud;" into
                // separate tokens, so "115200" appears on its own; cs8, -parenb and -cstopb mean 8
                // data bits, no parity and one stop bit.
                string[] settings = stty.StandardOutput.ReadToEnd().Split(' ', ';', '\n');
                CollectionAssert.IsSubsetOf(new[] { "115200", "cs8", "-parenb", "-cstopb" }, settings);
            }
        }

        [Test]
        public void Connect_NoPortSelectedOrPortThatCannotBeOpened()
        {
            using (new Charger("COM32", Charger.Packet))
            {
                m_form = UI.Open();
                // Clicking Connect with no port chosen must show exactly this one message box and
                // set the status line below.
                CollectionAssert.AreEqual(new[] { "An error occurred while connecting to the port. Ensure " +
                                                  "PSoC device is programmed and valid COM port is selected." },
                    UI.Messages(() => UI.Click(m_form, "buttonConnect")));
                Assert.AreEqual("Error occured while connecting to the port. Select valid COM port.", UI.Status(m_form));

                SerialPort holder = new SerialPort();
                // Holding COM32 open here makes the form's own open fail; 0 is the value these
                // tests take to mean the open worked.
                Assert.AreEqual(0, holder.OpenPort("COM32"));
                CollectionAssert.AreEqual(new[] { "Cannot open the selected port" },
                    UI.Messages(() => UI.Connect(m_form, "COM32")));
                Assert.AreEqual("Cannot connect to COM32 port", UI.Status(m_form));
                Assert.AreEqual("Connect", UI.Text(m_form, "buttonConnect"));
                holder.ClosePort();
            }
        }

        [Test]
        public void ChargerData_ShowsNamesAndConvertedValues()
        {
            using (new Charger("COM41", "6 1 0C80 7000 0BB8"))
            {
                m_form = UI.Open();
                ShownAfterConnect("COM41", "textBox_State");
                Assert.AreEqual("Charge Complete", UI.Text(m_form, "textBox_State"));
                Assert.AreEqual("Over Voltage Error", UI.Text(m_form, "textBox_Error"));
                Assert.AreEqual("4.050", UI.Text(m_form, "textBox_Voltage"));
                Assert.AreEqual("30", UI.Text(m_form, "textBox_Temperature"));
                // 1000 mA through the low-pass filter: 350 after one packet, 577.5 after two
                int packets = Chart.Series[1].Points.Count - 1;
                Assert.AreEqual(1000 * (1 - System.Math.Pow(0.65, packets)), double.Parse(UI.Text(m_form, "textBox_Current")), 0.001);
            }
        }

        [Test]
        public void ChargerData_DigitPastTheListsShowsNoData()
        {
            // State 7 and error 8 still have names, while state 8 and error 9 are past the end of
            // the lists; both packets must be seen in turn.
            using (new Charger("COM42", "7 8 0C80 7000 0BB8", "8 9 0C80 7000 0BB8"))
            {
                m_form = UI.Open();
                UI.Connect(m_form, "COM42");
                Assert.IsTrue(UI.WaitFor(() => UI.Text(m_form, "textBox_State") == "Battery Error"
                                            && UI.Text(m_form, "textBox_Error") == "Constant Voltage Timeout"));
                Assert.IsTrue(UI.WaitFor(() => UI.Text(m_form, "textBox_State") == "No Data"
                                            && UI.Text(m_form, "textBox_Error") == "No Data"));
            }
        }

        [Test]
        public void ChargerData_PacketWithoutStartMarkerIsFlushed()
        {
            // The sixth field is the start byte: 'A' instead of '\n'
            using (new Charger("COM43", Charger.Packet + " 41"))
            {
                m_form = UI.Open();
                UI.Connect(m_form, "COM43");
                // A second of invalid packets must leave the state empty, add nothing past the
                // chart's first point and keep the port connected.
                UI.Pump(1000);
                Assert.AreEqual("", UI.Text(m_form, "textBox_State"));
                Assert.AreEqual(1, Chart.Series[0].Points.Count);
                Assert.AreEqual("Disconnect", UI.Text(m_form, "buttonConnect"));
            }
        }

        [Test]
        public void Graph_AddsVoltageAndCurrentPointsAndClears()
        {
            using (new Charger("COM51", Charger.Packet))
            {
                m_form = UI.Open();
                ShownAfterConnect("COM51", "textBox_State");
                Series voltage = Chart.Series[0], current = Chart.Series[1];
                // Voltage and current are plotted together, so both series grow in step.
                Assert.AreEqual(voltage.Points.Count, current.Points.Count);
                Assert.Greater(voltage.Points.Count, 1);
                Assert.AreEqual(4.0497, voltage.Points[voltage.Points.Count - 1].YValues[0], 0.0001);
                // The plotted current is the filtered value shown in the text box, not the raw
                // reading.
                Assert.AreEqual(double.Parse(UI.Text(m_form, "textBox_Current")),
                                current.Points[current.Points.Count - 1].YValues[0], 0.001);
                Assert.AreEqual(AxisType.Secondary, current.YAxisType);

                // Clear must empty both series.
                UI.Click(m_form, "ClearButton");
                Assert.AreEqual(0, voltage.Points.Count);
                Assert.AreEqual(0, current.Points.Count);
            }
        }

        [Test]
        public void Disconnect_ClosesThePort()
        {
            using (new Charger("COM61", Charger.Packet))
            {
                m_form = UI.Open();
                ShownAfterConnect("COM61", "textBox_State");
                UI.Click(m_form, "buttonConnect");
                Assert.AreEqual("Connect", UI.Text(m_form, "buttonConnect"));
                Assert.IsTrue(UI.WaitFor(() => UI.Status(m_form) == "Port disconnected"));
                // A second opener succeeding on the same name proves the form released the port;
                // GetLastError becomes the assertion message if it fails.
                SerialPort other = new SerialPort();
                Assert.AreEqual(0, other.OpenPort("COM61"), other.GetLastError());
                other.ClosePort();
            }
        }

        [Test]
        public void Disconnect_LostBoardClosesThePortWithAMessage()
        {
            using (Charger charger = new Charger("COM62", Charger.Packet))
            {
                m_form = UI.Open();
                ShownAfterConnect("COM62", "textBox_State");
                // Timed from removing the board, so the form must notice the loss and reset within
                // two seconds.
                Stopwatch silence = new Stopwatch();
                CollectionAssert.AreEqual(new[] { "Port Disconnected" }, UI.Messages(() =>
                {
                    charger.Dispose();
                    silence.Start();
                    UI.WaitFor(() => UI.Text(m_form, "buttonConnect") == "Connect");
                }));
                Assert.Less(silence.ElapsedMilliseconds, 2000);
                Assert.IsTrue(Ports.Enabled);
                // After the loss the port box is enabled again and left with no selection.
                Assert.AreEqual("", Ports.Text);
            }
        }

        [Test]
        public void Disconnect_WithNoDataEndsAtTheTimeoutAndTheNextConnectionStays()
        {
            using (Charger charger = new Charger("COM63", Charger.Packet))
            {
                m_form = UI.Open();
                // While paused the charger sends nothing, so the connection made below sees no
                // data.
                charger.Pause(true);
                CollectionAssert.AreEqual(new[] { "Port Disconnected" }, UI.Messages(() =>
                {
                    UI.Connect(m_form, "COM63");
                    UI.Click(m_form, "buttonConnect");
                    UI.Pump(1000);
                }));
                // After resuming, a fresh connection must receive data and still be connected 300
                // ms later.
                charger.Pause(false);
                ShownAfterConnect("COM63", "textBox_State");
                UI.Pump(300);
                Assert.AreEqual("Port COM63 connected", UI.Status(m_form));
                Assert.AreEqual("Disconnect", UI.Text(m_form, "buttonConnect"));
            }
        }

        static void Raise(ComPortChangeEvents events, string handler, string port)
        {
            // The handler field is private and read by name, so renaming it in ComPortChangeEvents
            // makes GetField return null and this line throw at run time.
            DeviceChangedHandler raise = (DeviceChangedHandler)typeof(ComPortChangeEvents)
                .GetField(handler, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(events);
            // The watcher raises its events on its own thread
            ThreadPool.QueueUserWorkItem(delegate { raise(port); });
        }

        [Test]
        public void PortArrivalAndRemoval_RefreshThePortList()
        {
            using (new Charger("COM71", Charger.Packet))
            {
                m_form = UI.Open();
                // The form's private port watcher, read by reflection so the test can raise its
                // events without real hardware changes.
                ComPortChangeEvents events = (ComPortChangeEvents)typeof(BatteryChargerUI)
                    .GetField("m_msgRS232", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
                using (new Charger("COM72", Charger.Packet))
                {
                    // Arrival is raised while COM72 exists, and removal only after it has been
                    // disposed, so each refresh sees the matching port set.
                    Raise(events, "m_deviceArrived", "COM72");
                    Assert.IsTrue(UI.WaitFor(() => Ports.Items.Contains("COM72")));
                }
                Raise(events, "m_deviceRemoved", "COM72");
                Assert.IsTrue(UI.WaitFor(() => !Ports.Items.Contains("COM72")));
                CollectionAssert.AreEqual(new[] { "COM71" }, Ports.Items);
            }
        }
    }
}
