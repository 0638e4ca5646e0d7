namespace Charge_Display
{
    /// <summary>
    /// Line settings that SerialPort.SetSerialPortSettings applies to an open port
    /// </summary>
    public class SerialPortSettings
    {
        public SerialPort.LineSpeed baud;
        public SerialPort.ByteSize dataBits;
        public SerialPort.Parity parity;
        public SerialPort.StopBits stopBit;
    }
}
