/*
 * Drives the main window through the UI helpers. Each test opens the form, sets combo boxes, check
 * boxes and text boxes by control name, clicks an Apply button, and then checks the status line,
 * the message boxes raised and the values shown once a port is connected. Tests that need readings
 * run their steps inside a Charger on a COM port that no other test uses. Invalid entries are
 * checked through UI.Messages, which collects the texts of the message boxes a click raises. The
 * Chart Settings window is reached through OpenChartSettings and is checked against the strip
 * lines of chart1.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NUnit.Framework;

namespace ChargeDisplay.Tests
{
    /// <summary>
    /// The main window's start, its measurement settings and the Chart Settings window.
    /// </summary>
    [TestFixture]
    public class MainWindowTests : WindowTests
    {
        [Test]
        public void Start_OpensWithDefaultsAndThePortList()
        {
            using (new Charger("COM11", Charger.Packet))
            {
                m_form = UI.Open();
                Assert.AreEqual("Charge Display", m_form.Text);
                Assert.AreEqual("Select the COM port", UI.Status(m_form));
                // CollectionAssert.AreEqual compares in order and by count, so the list must hold
                // this one port and nothing else.
                CollectionAssert.AreEqual(new[] { "COM11" }, UI.Find<ComboBox>(m_form, "comboboxCom").Items);
                Assert.AreEqual("16 bits", UI.Text(m_form, "ADCRescomboBox1"));
                Assert.AreEqual("+/- 2.048V", UI.Text(m_form, "ADCRangeCurrcomboBox1"));
                Assert.AreEqual("0.4425", UI.Text(m_form, "VoltageDividerTextBox"));
                // The settings are applied, not only shown
                Assert.AreEqual("4.050", ShownAfterConnect("COM11", "textBox_Voltage"));
            }
        }

        [Test]
        public void VoltageSettings_TakeResolutionRangeModeAndDivider()
        {
            using (new Charger("COM12", "2 0 0C80 0800 0BB8"))
            {
                m_form = UI.Open();
                UI.Find<ComboBox>(m_form, "ADCRescomboBox1").SelectedIndex = 4;         // 12 bits
                UI.Find<ComboBox>(m_form, "ADCRangecomboBox1").SelectedIndex = 2;       // 1.024 V
                UI.Find<CheckBox>(m_form, "DifferentialcheckBox1").Checked = false;
                UI.Find<TextBox>(m_form, "VoltageDividerTextBox").Text = "0.5";
                UI.Click(m_form, "ApplyVSettings");
                Assert.AreEqual("Voltage settings are applied", UI.Status(m_form));
                // 2048 of 4096 counts of 1.024 V, over the divider
                Assert.AreEqual("1.024", ShownAfterConnect("COM12", "textBox_Voltage"));
            }
        }

        [Test]
        public void VoltageSettings_DividerThatIsNoNumber()
        {
            m_form = UI.Open();
            // The trailing unit makes the text no number, even though its digits alone would
            // parse.
            UI.Find<TextBox>(m_form, "VoltageDividerTextBox").Text = "0.44V";
            CollectionAssert.AreEqual(new[] { "Enter a valid voltage divider value" },
                UI.Messages(() => UI.Click(m_form, "ApplyVSettings")));
            // A divider that fails to parse is cleared rather than kept, and the status line names
            // the failure after the message box.
            Assert.AreEqual("", UI.Text(m_form, "VoltageDividerTextBox"));
            Assert.AreEqual("Invalid voltage divider value", UI.Status(m_form));
        }

        [Test]
        public void CurrentSettings_TakeResolutionRangeModeResistorAndGain()
        {
            using (new Charger("COM13", "2 0 0800 7000 0BB8"))
            {
                m_form = UI.Open();
                UI.Find<ComboBox>(m_form, "ADCResCurrcomboBox2").SelectedIndex = 4;     // 12 bits
                UI.Find<ComboBox>(m_form, "ADCRangeCurrcomboBox1").SelectedIndex = 2;   // 1.024 V
                UI.Find<CheckBox>(m_form, "DifferentialCurrcheckBox1").Checked = false;
                UI.Find<TextBox>(m_form, "SenseRestextBox1").Text = "0.5";
                UI.Find<TextBox>(m_form, "CurrentGaintextBox1").Text = "2";
                UI.Click(m_form, "ApplyCSettings");
                Assert.AreEqual("Current settings are applied", UI.Status(m_form));
                // The current box is parsed as a number because the filtered value is not a round
                // figure to compare as text.
                double shown = double.Parse(ShownAfterConnect("COM13", "textBox_Current"));
                // 2048 of 4096 counts of 1.024 V, over the gain and the resistor: 512 mA, low-pass
                // filtered over the packets shown so far
                int packets = UI.Find<Chart>(m_form, "chart1").Series[1].Points.Count - 1;
                // With gain 2 and 0.5 Ω, 0.512 V gives 0.256 V over the resistor, which is 512 mA.
                // The expected value starts at zero and closes 35% of the remaining gap on each
                // packet, so after 1 packet it is 179.2 and after 3 it is about 371.4. The chart's
                // second series holds one point more than the packets counted.
                Assert.AreEqual(512 * (1 - System.Math.Pow(0.65, packets)), shown, 0.001);
            }
        }

        [Test]
        public void CurrentSettings_EachBadNumberGetsItsOwnMessage()
        {
            m_form = UI.Open();
            UI.Find<TextBox>(m_form, "SenseRestextBox1").Text = "abc";
            UI.Find<TextBox>(m_form, "CurrentGaintextBox1").Text = "1.0x";
            CollectionAssert.AreEqual(new[] { "Enter a valid sense resistor value", "Enter a valid current gain value" },
                UI.Messages(() => UI.Click(m_form, "ApplyCSettings")));
            // Each bad field is cleared on its own, not only the first one found.
            Assert.AreEqual("", UI.Text(m_form, "SenseRestextBox1"));
            Assert.AreEqual("", UI.Text(m_form, "CurrentGaintextBox1"));
            // Both bad fields raise a message, in field order, but the status line keeps only the
            // last failure, the gain.
            Assert.AreEqual("Invalid current gain value", UI.Status(m_form));
        }

        [Test]
        public void TemperatureSetting_TakesTheScale()
        {
            using (new Charger("COM14", Charger.Packet))
            {
                m_form = UI.Open();
                UI.Find<TextBox>(m_form, "textBox1_TempScale").Text = "0.1";
                UI.Click(m_form, "ApplyTSettings");
                Assert.AreEqual("Temperature setting is applied", UI.Status(m_form));
                // A scale of 0.1 giving 300 means a raw reading of 3000, the same reading that the
                // default 0.01 turns into 30 in the defaults test.
                Assert.AreEqual("300", ShownAfterConnect("COM14", "textBox_Temperature"));
            }
        }

        [Test]
        public void TemperatureSetting_BadScaleShowsZero()
        {
            using (new Charger("COM15", Charger.Packet))
            {
                m_form = UI.Open();
                UI.Find<TextBox>(m_form, "textBox1_TempScale").Text = "abc";
                CollectionAssert.AreEqual(new[] { "Enter a valid temperature scale factor" },
                    UI.Messages(() => UI.Click(m_form, "ApplyTSettings")));
                // A bad scale is replaced by 0.00 rather than cleared, unlike the voltage and
                // current fields, and that zero scale is what makes the reading 0 below.
                Assert.AreEqual("0.00", UI.Text(m_form, "textBox1_TempScale"));
                Assert.AreEqual("Invalid temperature scale factor", UI.Status(m_form));
                Assert.AreEqual("0", ShownAfterConnect("COM15", "textBox_Temperature"));
            }
        }

        [Test]
        public void Defaults_RestoreAndApplyTheDefaultSettings()
        {
            using (new Charger("COM16", Charger.Packet))
            {
                m_form = UI.Open();
                // Every setting is moved off its default first so that the restore has something
                // to undo; this includes a failed divider entry whose message box UI.Messages
                // absorbs.
                UI.Find<ComboBox>(m_form, "ADCRescomboBox1").SelectedIndex = 0;
                UI.Find<ComboBox>(m_form, "ADCRangeCurrcomboBox1").SelectedIndex = 0;
                UI.Find<TextBox>(m_form, "VoltageDividerTextBox").Text = "four";
                UI.Messages(() => UI.Click(m_form, "ApplyVSettings"));
                UI.Find<TextBox>(m_form, "textBox1_TempScale").Text = "1";
                UI.Click(m_form, "ApplyTSettings");

                UI.Click(m_form, "button_DefaultParams");
                Assert.AreEqual("Default parameters are loaded", UI.Status(m_form));
                Assert.AreEqual("16 bits", UI.Text(m_form, "ADCRescomboBox1"));
                Assert.AreEqual("+/- 2.048V", UI.Text(m_form, "ADCRangeCurrcomboBox1"));
                Assert.AreEqual("0.4425", UI.Text(m_form, "VoltageDividerTextBox"));
                Assert.AreEqual("0.01", UI.Text(m_form, "textBox1_TempScale"));
                Assert.AreEqual("4.050", ShownAfterConnect("COM16", "textBox_Voltage"));
                // Temperature is read straight from its box, relying on the connection made for
                // the voltage check having delivered a packet, so this check must stay after that
                // one.
                Assert.AreEqual("30", UI.Text(m_form, "textBox_Temperature"));
            }
        }

        /// <summary>
        /// Clicks the settings button, lets the message loop run so the new window gets created,
        /// and returns it. Single throws if no such window is open, or if more than one is.
        /// </summary>
        ChargerParametersUI OpenChartSettings()
        {
            UI.Click(m_form, "button_ChooseSettings");
            Application.DoEvents();
            return Application.OpenForms.OfType<ChargerParametersUI>().Single();
        }

        [Test]
        public void ChartSettings_MoveAndRelabelTheStripLines()
        {
            m_form = UI.Open();
            using (ChargerParametersUI settings = OpenChartSettings())
            {
                // The nine fields in the window's order, matched by position against their default
                // values below.
                string[] fields = { "Vmax", "Vfull", "Vrech", "Vrap", "Vact", "Imax", "Irap", "Iterm", "Iact" };
                CollectionAssert.AreEqual(new[] { "4350", "4200", "4100", "3000", "2800", "1200", "1000", "30", "60" },
                    fields.Select(field => UI.Text(settings, "textBox_" + field)));
                UI.Find<TextBox>(settings, "textBox_Vmax").Text = "4300";
                UI.Find<TextBox>(settings, "textBox_Imax").Text = "1100";
                UI.Click(settings, "button_Apply");

                ChartArea area = UI.Find<Chart>(m_form, "chart1").ChartAreas[0];
                // The label is polled with UI.WaitFor rather than read at once, and on a timeout
                // the text it holds becomes the failure message.
                Assert.IsTrue(UI.WaitFor(() => area.AxisY.StripLines[0].Text == "VMAX (4.3V)"), area.AxisY.StripLines[0].Text);
                // The entered 4300 becomes an offset of 4.3, the volts shown in the label, and it
                // is compared with a tolerance because that value is a double.
                Assert.AreEqual(4.3, area.AxisY.StripLines[0].IntervalOffset, 1e-9);
                // Current strip lines sit on AxisY2 and keep the entered value unscaled; IMAX is
                // the fourth of them and IACT the first.
                Assert.AreEqual("IMAX (1100mA)", area.AxisY2.StripLines[3].Text);
                Assert.AreEqual(1100, area.AxisY2.StripLines[3].IntervalOffset);
                // Fields left alone keep their default labels after the apply.
                Assert.AreEqual("VFULL (4.2V)", area.AxisY.StripLines[1].Text);
                Assert.AreEqual("IACT (60mA)", area.AxisY2.StripLines[0].Text);
            }
        }

        [Test]
        public void ChartSettings_BadValueIsNamedAndNothingApplied()
        {
            m_form = UI.Open();
            using (ChargerParametersUI settings = OpenChartSettings())
            {
                UI.Find<TextBox>(settings, "textBox_Vmax").Text = "4300";
                UI.Find<TextBox>(settings, "textBox_Iterm").Text = "abc";
                CollectionAssert.AreEqual(new[] { "Enter a valid ITERM value" },
                    UI.Messages(() => UI.Click(settings, "button_Apply")));
                Assert.AreEqual("", UI.Text(settings, "textBox_Iterm"));
                // UI.Pump(200) gives any update from the click time to land before the checks
                // confirm that none did.
                UI.Pump(200);
                // One bad field stops the whole apply: the valid Vmax entered beside it reaches
                // neither GraphParams nor the chart.
                Assert.AreEqual("4350", GraphParams.Vmax);
                Assert.AreEqual("VMAX (4.35V)", UI.Find<Chart>(m_form, "chart1").ChartAreas[0].AxisY.StripLines[0].Text);
            }
        }
    }
}
