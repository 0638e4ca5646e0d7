using System;
using System.Runtime.InteropServices;

namespace Charge_Display
{
    public partial class SerialPort
    {
        #region Fields

        IntPtr m_portHandle;
        string m_portName;
        string m_LastError;
        ComPortChangeEvents m_msgRS232;

        #endregion

        /// <summary>
        /// Gets last error description
        /// </summary>
        /// <returns>Last error description</returns>
        public string GetLastError()
        {
            return m_LastError;
        }

        /// <summary>
        /// Gets a value indicating whether COM port is opened 
        /// </summary>
        /// <returns>Value indicating whether COM port is opened</returns>
        public bool IsOpen()
        {
            bool isPortOpened = false;
            if (m_portHandle != IntPtr.Zero)
            {
                // The port is probed by opening it again. Because the real handle is exclusive,
                // the probe succeeding means nothing holds the port.
                IntPtr testHandle = CreateFile(m_portName, READ_WRITE, 0, IntPtr.Zero,
                    OPEN_EXISTING, 0, IntPtr.Zero);

                if (testHandle == (IntPtr)INVALID_HANDLE_VALUE)
                {
                    int err = Marshal.GetLastWin32Error();
                    if (err == ERROR_FILE_NOT_FOUND)
                    {
                        // File not found means the device is gone, for example unplugged, even
                        // though a handle is still stored.
                        isPortOpened = false;
                    }
                    else if (err == ERROR_ACCESS_DENIED)
                    {
                        // Access denied is taken to mean this instance still holds the port. Any
                        // other error leaves the result false.
                        isPortOpened = true;
                    }
                }
                CloseHandle(testHandle);
            }
            return isPortOpened;
        }

        /// <summary>
        /// Set timeout parameters for reading from the serial port.
        /// </summary>
        /// <param name="timeout">Receive data timeout</param>
        /// <returns>
        /// A status code of the performed operation. It can be the following value:
        /// 0 - OK;
        /// -1 - Fail; 
        /// </returns>
        public int SetReadTimeout(uint timeout)
        {
            if (!IsOpen())
            {
                m_LastError = "Failed to set timeout. Port is not opened.";
                return E_FAIL;
            }

            COMMTIMEOUTS cto;
            //Note that the value in millisecond 
            //The time allowed to elapse between the Receiving of two characters 
            //if it exceeds, the operation will be Returning with information received so far
            cto.readIntervalTimeout = timeout;
            cto.readTotalTimeoutConstant = cto.readTotalTimeoutMultiplier = 0;
            // Write timeouts are disabled.
            cto.writeTotalTimeoutMultiplier = cto.writeTotalTimeoutConstant = 0;
            if (!SetCommTimeouts(m_portHandle, ref cto))
            {
                m_LastError = "Failed to set timeout.";
                return E_FAIL;
            }
            return S_OK;
        }

        /// <summary>
        /// Applies DCB-structure specific parameters 
        /// </summary>
        /// <param name="serSettings">Settings to apply to the COM port</param>
        public int SetSerialPortSettings(SerialPortSettings serSettings)
        {
            if (!IsOpen())
            {
                m_LastError = "Failed to apply settings to port. Port is not opened.";
                return E_FAIL;
            }

            DCB dcb = new DCB();
            // DCBLength must be set from the marshaled size before BuildCommDCB uses the
            // structure.
            dcb.DCBLength = (uint)Marshal.SizeOf(dcb);
            //Initializes the DCB structure for a communications device
            if (!BuildCommDCB(c_DefDCBStr, ref dcb))
            {
                m_LastError = "Can not build DCB settings for current port. Please, check COM port settings.";
                return E_FAIL;
            }

            dcb.BaudRate = (uint)serSettings.baud;
            dcb.ByteSize = (byte)serSettings.dataBits;
            dcb.StopBits = serSettings.stopBit;
            dcb.Parity = serSettings.parity;
            if (!SetCommState(m_portHandle, ref dcb))
            {
                m_LastError = "Can not apply settings for current port. Please, check COM port settings.";
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Opens communication COM-port
        /// </summary>
        /// <param name="portName">Name of the port</param>
        /// <returns>
        /// A status code of the performed operation. It can be the following value:
        /// 0 - OK;
        /// -1 - Fail;
        /// </returns>
        public int OpenPort(string portName)
        {
            // The \\.\ prefix opens the port through the device namespace, which names like COM10
            // and above require. On success m_LastError is set to an empty string.
            if (!Open(@"\\.\" + portName, false, out m_LastError))
                return E_FAIL;

            return S_OK;
        }

        /// <summary>
        /// Default device-control definition used to initialise the DCB structure.
        /// </summary>
        const string c_DefDCBStr = "baud=1200 parity=N data=8 stop=1";

        /// <summary>
        /// Closes communication COM-port handle
        /// </summary>
        /// <returns>
        /// A status code of the performed operation. It can be the following value:
        /// 0 - OK;
        /// -1 - Fail; 
        /// </returns>
        public int ClosePort()
        {
            uint iError = 0;
            COMMSTAT cs;

            //the function recovers the communications device identified 
            //by the handle described in hFile from an error condition. 
            ClearCommError(m_portHandle, out iError, out cs);

            //abort all pending overlapped ReadFile, WriteFile operations on the specified file handle
            if (!CancelIo(m_portHandle))
            {
                m_LastError = "Failed to close port.";
                return E_FAIL;
            }

            //close handle
            if (!CloseHandle(m_portHandle))
            {
                m_LastError = "Failed to close port.";
                return E_FAIL;
            }

            m_portName = "";
            // Resetting to Zero makes IsOpen return false without probing the device.
            m_portHandle = IntPtr.Zero;
            return S_OK;
        }

        /// <summary>
        /// Discards all characters from the output or input buffer 
        /// of a specified Serial-Port Port
        /// </summary>
        /// <returns>
        /// A status code of the performed operation. It can be the following value:
        /// 0 - OK;
        /// -1 - Fail; 
        /// </returns>
        public int Flush()
        {
            if (!IsOpen())
            {
                m_LastError = "Can not discard COM port I/O buffers. Port is not opened.";
                return E_FAIL;
            }

            // The abort flags end pending reads and writes, and the clear flags discard both
            // driver buffers.
            if (!PurgeComm(m_portHandle, PURGE_TXCLEAR | PURGE_TXABORT | PURGE_RXCLEAR | PURGE_RXABORT))
            {
                m_LastError = "Can not discard COM port I/O buffers.";
                return E_FAIL;
            }

            return S_OK;
        }
    }
}
