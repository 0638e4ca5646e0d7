using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace ChargeDisplay.Tests
{
    /// <summary>
    /// Every test run gets a registry store of its own, so the port list holds only its chargers.
    /// </summary>
    [SetUpFixture]
    public class Store
    {
        string m_path;

        [SetUp]
        public void CreateStore()
        {
            m_path = Path.Combine(Path.GetTempPath(), "charge-display-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_path);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", m_path);
        }

        [TearDown]
        public void DeleteStore()
        {
            Directory.Delete(m_path, true);
        }
    }

    /// <summary>
    /// The charger stand-in of stubs/charger, sending the given packet lines under a COM name.
    /// </summary>
    class Charger : IDisposable
    {
        // With the default settings: current 0C80 is 1000 mA, voltage 7000 is 4.050 V, temperature 0BB8 is 30.
        public const string Packet = "2 0 0C80 7000 0BB8";

        [DllImport("libc")]
        static extern int kill(int pid, int signal);

        public static readonly string Bin = Path.GetDirectoryName(typeof(Charger).Assembly.Location);
        readonly Process m_process;
        readonly string m_data = Path.GetTempFileName();
        public readonly string Tty;

        public Charger(string com, params string[] packets)
        {
            File.WriteAllLines(m_data, packets);
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Bin, "charger"), com + " " + m_data);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            m_process = Process.Start(start);
            // It prints its port and tty once the port is listed.
            string line = m_process.StandardOutput.ReadLine();
            StringAssert.StartsWith(com + " /dev/", line);
            Tty = line.Substring(com.Length + 1);
        }

        /// <summary>
        /// Stops the board sending, with the port still there, or lets it go on.
        /// </summary>
        public void Pause(bool paused)
        {
            kill(m_process.Id, paused ? 19 : 18);
        }

        /// <summary>
        /// Ends the board as a person would, so that it takes its port off the list.
        /// </summary>
        public void Dispose()
        {
            if (!m_process.HasExited)
            {
                kill(m_process.Id, 15);
                Pause(false);
                m_process.WaitForExit();
            }
            File.Delete(m_data);
        }
    }

    /// <summary>
    /// Drives a form through its controls, as the Designer names them.
    /// </summary>
    static class UI
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static string Text(Form form, string name)
        {
            return Find<Control>(form, name).Text;
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        public static string Status(Form form)
        {
            return Find<StatusStrip>(form, "statusStrip1").Items["toolStripStatusLabel"].Text;
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds; false after the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Pumps the window's messages for a while.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            WaitFor(() => false, milliseconds);
        }

        /// <summary>
        /// Runs the action, closing each message box that it shows; returns their texts.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer())
            {
                closer.Interval = 20;
                closer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open.GetType() == text.DeclaringType && open.Visible)
                        {
                            texts.Add((string)text.GetValue(open));
                            open.Close();
                        }
                    }
                };
                closer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// The main window as Program.Main opens it.
        /// </summary>
        public static BatteryChargerUI Open()
        {
            BatteryChargerUI form = new BatteryChargerUI();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Selects the port in the list and clicks Connect.
        /// </summary>
        public static void Connect(Form form, string com)
        {
            Find<ComboBox>(form, "comboboxCom").SelectedItem = com;
            Click(form, "buttonConnect");
        }
    }

    /// <summary>
    /// Tests of the main window, which each test opens and which is closed after it.
    /// </summary>
    public abstract class WindowTests
    {
        protected BatteryChargerUI m_form;

        [TearDown]
        public void CloseWindow()
        {
            if (m_form == null)
                return;
            m_form.Close();
            m_form.Dispose();
            m_form = null;
        }

        /// <summary>
        /// Connects to the port and waits for the field to show a packet.
        /// </summary>
        protected string ShownAfterConnect(string com, string field)
        {
            UI.Connect(m_form, com);
            Assert.IsTrue(UI.WaitFor(() => UI.Text(m_form, field) != ""), "no packet shown");
            return UI.Text(m_form, field);
        }
    }
}
