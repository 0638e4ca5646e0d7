/*
 * Exercises SerialPort directly, without the window. Calls return 0 on success and -1 on failure,
 * and after a failure GetLastError holds a message naming the cause. Each test that needs a live
 * port gets it from a Charger on a COM port that no other test uses.
 */
using System.Text;
using Charge_Display;
using NUnit.Framework;

namespace ChargeDisplay.Tests
{
    /// <summary>
    /// SerialPort as a caller uses it, on a port of the charger stand-in.
    /// </summary>
    [TestFixture]
    public class SerialPortTests
    {
        [Test]
        public void SerialPort_OpensSetsReadsAndCloses()
        {
            using (new Charger("COM81", Charger.Packet))
            {
                SerialPort port = new SerialPort();
                Assert.AreEqual(0, port.OpenPort("COM81"));
                // A successful open leaves GetLastError empty.
                Assert.AreEqual("", port.GetLastError());
                Assert.IsTrue(port.IsOpen());
                SerialPortSettings settings = new SerialPortSettings();
                settings.baud = SerialPort.LineSpeed.Baud_115200;
                settings.dataBits = SerialPort.ByteSize.Eight;
                settings.parity = SerialPort.Parity.None;
                settings.stopBit = SerialPort.StopBits.One;
                // Each setup call passes GetLastError as the assertion message, so a failure shows
                // the port's own reason.
                Assert.AreEqual(0, port.SetSerialPortSettings(settings), port.GetLastError());
                Assert.AreEqual(0, port.SetReadTimeout(100), port.GetLastError());
                // Flush discards what arrived before it, so the 16 bytes checked below must be
                // data that came after the flush.
                Assert.AreEqual(0, port.Flush(), port.GetLastError());

                uint waiting = 0;
                // Waits until at least one 16-byte packet is pending. GetNumOfBytesToRead returns
                // 0 on success and gives the count through waiting.
                Assert.IsTrue(UI.WaitFor(() => port.GetNumOfBytesToRead(out waiting) == 0 && waiting >= 16));
                byte[] buffer;
                Assert.AreEqual(0, port.Read(out buffer), port.GetLastError());
                // More bytes can arrive between the count and the read, so the buffer may be
                // longer than the count but not shorter.
                Assert.GreaterOrEqual(buffer.Length, (int)waiting);
                // A packet is framed by a newline at the start and a carriage return at the end.
                Assert.AreEqual("\n200C8070000BB8\r", Encoding.ASCII.GetString(buffer, 0, 16));

                Assert.AreEqual(0, port.ClosePort());
                Assert.IsFalse(port.IsOpen());
            }
        }

        [Test]
        public void SerialPort_OpenIsExclusiveAndMissingPortsAreNamed()
        {
            using (new Charger("COM82", Charger.Packet))
            {
                SerialPort first = new SerialPort(), second = new SerialPort();
                Assert.AreEqual(0, first.OpenPort("COM82"));
                // A second open of a port that is already held fails, and its message differs from
                // the one for a port that does not exist.
                Assert.AreEqual(-1, second.OpenPort("COM82"));
                Assert.AreEqual("Access Denied. It can be used by another application.", second.GetLastError());
                Assert.AreEqual(-1, second.OpenPort("COM89"));
                Assert.AreEqual("Port is Unavailable Or Invalid.", second.GetLastError());
                first.ClosePort();
                // Closing the first instance frees the port, and the same second instance can then
                // open it despite its two earlier failures.
                Assert.AreEqual(0, second.OpenPort("COM82"));
                second.ClosePort();
            }
        }

        [Test]
        public void SerialPort_CallsOnAPortThatIsNotOpenFail()
        {
            // A port that was never opened fails every call with a message of its own, including
            // ClosePort.
            SerialPort port = new SerialPort();
            byte[] buffer;
            uint waiting;
            Assert.AreEqual(-1, port.Read(out buffer));
            Assert.AreEqual("COM-port is not available! Please check connection.", port.GetLastError());
            Assert.AreEqual(-1, port.SetReadTimeout(100));
            Assert.AreEqual("Failed to set timeout. Port is not opened.", port.GetLastError());
            Assert.AreEqual(-1, port.SetSerialPortSettings(new SerialPortSettings()));
            Assert.AreEqual("Failed to apply settings to port. Port is not opened.", port.GetLastError());
            Assert.AreEqual(-1, port.Flush());
            Assert.AreEqual("Can not discard COM port I/O buffers. Port is not opened.", port.GetLastError());
            Assert.AreEqual(-1, port.GetNumOfBytesToRead(out waiting));
            Assert.AreEqual("Cannot get number of bytes to read for COM port.", port.GetLastError());
            Assert.AreEqual(-1, port.ClosePort());
            Assert.AreEqual("Failed to close port.", port.GetLastError());
        }

        [Test]
        public void SerialPort_PortWhoseBoardIsGoneIsNotOpen()
        {
            using (Charger charger = new Charger("COM83", Charger.Packet))
            {
                SerialPort port = new SerialPort();
                Assert.AreEqual(0, port.OpenPort("COM83"));
                charger.Dispose();
                // Ending the Charger while the port is open makes IsOpen false, and Read then
                // fails with the same message as on a port never opened.
                Assert.IsFalse(port.IsOpen());
                byte[] buffer;
                Assert.AreEqual(-1, port.Read(out buffer));
                Assert.AreEqual("COM-port is not available! Please check connection.", port.GetLastError());
                // ClosePort still succeeds here, unlike on a port that was never opened.
                Assert.AreEqual(0, port.ClosePort());
            }
        }
    }
}
