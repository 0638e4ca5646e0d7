/*
 * Wraps a Win32 COM port handle through kernel32 calls and reports each result as S_OK or E_FAIL,
 * with a text in m_LastError. Open gets the handle from CreateFile on a name that already has the
 * \\.\ prefix added by OpenPort, and stores that name so IsOpen can try to reopen it. Read asks
 * ClearCommError how many bytes are queued, then reads exactly that many with ReadFile. The
 * constructor starts a ComPortChangeEvents watcher whose arrival and removal callbacks are passed
 * on through DeviceArrived and DeviceRemoved. The finalizer stops that watcher.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Specialized;

namespace Charge_Display
{
    /// <summary>
    /// Arguments for dispatching of COMM port-related Windows events
    /// </summary>
    public delegate void DeviceChangedHandler(string portName);

    public partial class SerialPort
    {
        #region Constants

        /// <summary>
        /// Every public operation returns one of these codes. SUCCEEDED counts any non-negative
        /// value as success, so 0 passes and -1 fails.
        /// </summary>
        protected const int S_OK = 0;
        protected const int E_FAIL = -1;

        /// <summary>
        /// Compared with Marshal.GetLastWin32Error after CreateFile fails. Open picks its message
        /// from them, and IsOpen treats access-denied as meaning the port is held.
        /// </summary>
        internal const uint ERROR_FILE_NOT_FOUND = 0x00000002;
        internal const uint ERROR_ACCESS_DENIED = 0x00000005;
        internal const uint ERROR_IO_PENDING = 0x000003E5;

        /// <summary>
        /// CreateFile signals failure with -1 cast to a handle, not zero. IntPtr.Zero in
        /// m_portHandle therefore means the port was never opened or was closed.
        /// </summary>
        internal const int
            INVALID_HANDLE_VALUE = -1;
        internal const uint
            FILE_FLAG_OVERLAPPED = 0x40000000;
        internal const uint
            CREATE_ALWAYS = 2;
        /// <summary>
        /// READ_WRITE is 0x80000000 | 0x40000000 = 0xC0000000, which requests both read and write
        /// access.
        /// </summary>
        internal const uint
            OPEN_EXISTING = 3,
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            READ_WRITE = GENERIC_READ | GENERIC_WRITE;

        /// <summary>
        /// Each flag is a single bit, so they can be ORed together. Flush passes all four to abort
        /// pending transfers and empty both queues.
        /// </summary>
        internal const uint
            PURGE_TXABORT = 0x0001,
            PURGE_RXABORT = 0x0002,
            PURGE_TXCLEAR = 0x0004,
            PURGE_RXCLEAR = 0x0008;

        #endregion

        /// <summary>
        /// The field order and sizes follow the native DCB, because BuildCommDCB and SetCommState
        /// take it by reference. SetSerialPortSettings sets DCBLength from Marshal.SizeOf before
        /// those calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct DCB
        {
            internal uint DCBLength;
            internal uint BaudRate;
            /// <summary>
            /// Holds the native 32-bit flag word. The chained masks give fBinary bit 0 and fParity
            /// bit 1, with each later mask one bit higher. fDummy and fDummy1 fall on bits 4-5 and
            /// fDummy3 and fDummy4 on bits 12-13, under the DTR and RTS sections, so fAbortOnError
            /// ends up at bit 14.
            /// </summary>
            BitVector32 Flags;
            private static readonly int
                fBinary = BitVector32.CreateMask(),
                fParity = BitVector32.CreateMask(fBinary),
                fOutxCtsFlow = BitVector32.CreateMask(fParity),
                fOutxDsrFlow = BitVector32.CreateMask(fOutxCtsFlow),
                fDummy = BitVector32.CreateMask(fOutxDsrFlow),
                fDummy1 = BitVector32.CreateMask(fDummy),
                fDsrSensitivity = BitVector32.CreateMask(fDummy1),
                fTXContinueOnXoff = BitVector32.CreateMask(fDsrSensitivity),
                fOutX = BitVector32.CreateMask(fTXContinueOnXoff),
                fInX = BitVector32.CreateMask(fOutX),
                fErrorChar = BitVector32.CreateMask(fInX),
                fNull = BitVector32.CreateMask(fErrorChar),
                fDummy3 = BitVector32.CreateMask(fNull),
                fDummy4 = BitVector32.CreateMask(fDummy3),
                fAbortOnError = BitVector32.CreateMask(fDummy4);

            // DTR control occupies bits 4-5, RTS control bits 12-13
            private static readonly BitVector32.Section
                fDtrControl = BitVector32.CreateSection(2, SkipBits(3, BitVector32.CreateSection(1))),
                fRtsControl = BitVector32.CreateSection(3, SkipBits(6, fDtrControl));

            /// <summary>
            /// Appends the given number of one-bit sections after a section
            /// </summary>
            private static BitVector32.Section SkipBits(int count, BitVector32.Section previous)
            {
                // Each pass appends a one-bit section, so the next section starts one bit higher.
                // Starting from the section at bit 0 with count 3, the result ends at bit 3, which
                // places fDtrControl at bits 4-5.
                for (int i = 0; i < count; i++)
                    previous = BitVector32.CreateSection(1, previous);
                return previous;
            }
            
            internal bool Binary
            {
                get { return Flags[fBinary]; }
                set { Flags[fBinary] = value; }
            }

            internal bool CheckParity
            {
                get { return Flags[fParity]; }
                set { Flags[fParity] = value; }
            }

            internal bool OutxCtsFlow
            {
                get { return Flags[fOutxCtsFlow]; }
                set { Flags[fOutxCtsFlow] = value; }
            }

            internal bool OutxDsrFlow
            {
                get { return Flags[fOutxDsrFlow]; }
                set { Flags[fOutxDsrFlow] = value; }
            }

            /// <summary>
            /// The two-bit section value, 0 to 2, is cast straight to DtrControl, so the enum
            /// numbering must match the native codes.
            /// </summary>
            internal DtrControl DtrControl
            {
                get { return (DtrControl) Flags[fDtrControl]; }
                set { Flags[fDtrControl] = (int) value; }
            }

            internal bool DsrSensitivity
            {
                get { return Flags[fDsrSensitivity]; }
                set { Flags[fDsrSensitivity] = value; }
            }

            internal bool TxContinueOnXoff
            {
                get { return Flags[fTXContinueOnXoff]; }
                set { Flags[fTXContinueOnXoff] = value; }
            }

            internal bool OutX
            {
                get { return Flags[fOutX]; }
                set { Flags[fOutX] = value; }
            }

            internal bool InX
            {
                get { return Flags[fInX]; }
                set { Flags[fInX] = value; }
            }

            internal bool ReplaceErrorChar
            {
                get { return Flags[fErrorChar]; }
                set { Flags[fErrorChar] = value; }
            }

            internal bool Null
            {
                get { return Flags[fNull]; }
                set { Flags[fNull] = value; }
            }

            /// <summary>
            /// Reads and writes the two-bit section at bits 12-13, which spans 0 to 3 to cover
            /// Toggle.
            /// </summary>
            internal RtsControl RtsControl
            {
                get { return (RtsControl) Flags[fRtsControl]; }
                set { Flags[fRtsControl] = (int) value; }
            }

            internal bool AbortOnError
            {
                get { return Flags[fAbortOnError]; }
                set { Flags[fAbortOnError] = value; }
            }
            /// <summary>
            /// Padding and reserved fields are kept even though nothing reads them, so that the
            /// following byte fields sit at their native offsets.
            /// </summary>
            ushort wReserved;
            internal ushort xonLimit;
            internal ushort xoffLimit;
            /// <summary>
            /// ByteSize, Parity and StopBits are each one byte, matching the byte-based enums.
            /// SetSerialPortSettings overwrites them after BuildCommDCB has filled in defaults.
            /// </summary>
            internal byte ByteSize;
            internal Parity Parity;
            internal StopBits StopBits;
            /// <summary>
            /// The special characters of the native structure are single 8-bit values, hence sbyte.
            /// </summary>
            internal sbyte xonChar;
            internal sbyte xoffChar;
            internal sbyte errorChar;
            internal sbyte eofChar;
            internal sbyte evtChar;
            ushort wReserved1;
        }

        /// <summary>
        /// COMSTAT data structure. Retrieves information about a communications error and reports the current status of a communications device
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMMSTAT
        {
            internal uint bitfield;
            /// <summary>
            /// Number of bytes waiting in the driver's input queue. GetNumOfBytesToRead returns it,
            /// and the public Read sizes its buffer by it.
            /// </summary>
            internal uint cbInQue;
            internal uint cbOutQue;
        }

        /// <summary>
        /// COMMTIMEOUTS data structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMMTIMEOUTS
        {
            /// <summary>
            /// SetReadTimeout sets only this interval and zeroes the other four fields.
            /// </summary>
            internal uint readIntervalTimeout;
            internal uint readTotalTimeoutMultiplier;
            internal uint readTotalTimeoutConstant;
            internal uint writeTotalTimeoutMultiplier;
            internal uint writeTotalTimeoutConstant;
        }


        #region Enumerations

        /// <summary>
        /// The values equal the number of data bits per character.
        /// </summary>
        public enum ByteSize : byte
        {
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
        }

        /// <summary>
        /// These values are what goes into the two-bit fDtrControl section.
        /// </summary>
        private enum DtrControl
        {
            Disable = 0,
            Enable = 1,
            Handshake = 2,
        }

        /// <summary>
        /// Defines possible communication speeds
        /// </summary>
        public enum LineSpeed
        {
            Baud_110 = 110,
            Baud_300 = 300,
            Baud_1200 = 1200,
            Baud_2400 = 2400,
            Baud_4800 = 4800,
            Baud_9600 = 9600,
            Baud_19200 = 19200,
            Baud_38400 = 38400,
            Baud_57600 = 57600,
            Baud_115200 = 115200,
            Baud_230400 = 230400,
            Baud_256000 = 256000,
            Baud_921600 = 921600,
        }

        /// <summary>
        /// The values are the raw bytes written to DCB.Parity, so the numbering 0 to 4 must not
        /// change.
        /// </summary>
        public enum Parity : byte
        {
            None = 0,
            Odd = 1,
            Even = 2,
            Mark = 3,
            Space = 4,
        }

        private enum RtsControl
        {
            Disable = 0,
            Enable = 1,
            Handshake = 2,
            Toggle = 3,
        }

        /// <summary>
        /// These are native codes, not counts: 0 means one stop bit, 1 one and a half, 2 two.
        /// </summary>
        public enum StopBits : byte
        {
            One = 0,
            OneAndHalf = 1,
            Two = 2,
        }

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// The port starts closed, with a zero handle and empty name and error. Both handlers are
        /// attached before Start, so every event the watcher raises afterwards is passed on.
        /// </summary>
        public SerialPort()
        {
            m_portHandle = IntPtr.Zero;
            m_portName = "";
            m_LastError = "";
            m_msgRS232 = new ComPortChangeEvents();
            m_msgRS232.DeviceArrived += new DeviceChangedHandler(m_msgRS232_DeviceArrived);
            m_msgRS232.DeviceRemoved += new DeviceChangedHandler(m_msgRS232_DeviceRemoved);
            //Start
            m_msgRS232.Start();
        }

        /// <summary>
        /// Only the device watcher is stopped and released here. The port handle is not touched.
        /// </summary>
        ~SerialPort()
        {
            //Stop
            m_msgRS232.Stop();
            m_msgRS232 = null;
        }

        #endregion

        #region External references

        bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        }

        /// <summary>
        /// SetLastError = true lets Marshal.GetLastWin32Error return the CreateFile failure code
        /// that Open and IsOpen check.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateFile(
            string lpFileName, uint dwDesiredAccess,
            uint dwShareMode, IntPtr lpSecurityAttributes,
            uint dwCreationDisposition, uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("kernel32.dll")]
        static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// With a zero lpOverlapped the call is synchronous. The count actually read comes back in
        /// nNumberOfBytesRead and may be lower than requested.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool ReadFile(IntPtr hFile, [Out] byte[] lpBuffer,
           uint nNumberOfBytesToRead, out uint nNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool WriteFile(
            IntPtr fFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToWrite,
            out uint lpNumberOfBytesWritten,
            IntPtr lpOverlapped);

        [DllImport("kernel32.dll")]
        static extern bool CancelIo(IntPtr hFile);

        [DllImport("kernel32.dll")]
        static extern bool PurgeComm(IntPtr hFile, uint flags);

        [DllImport("kernel32.dll")]
        static extern bool GetCommState(
            IntPtr hFile, [In, Out] ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        static extern bool SetCommState(
            IntPtr hFile, [In] ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        static extern bool BuildCommDCB(
            string lpDef, ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        static extern bool SetCommTimeouts(
            IntPtr hFile, [In] ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll")]
        static extern bool GetCommTimeouts(
            IntPtr hFile, [In, Out] ref COMMTIMEOUTS lpCommTimeouts);

        /// <summary>
        /// Also clears the device's error state. GetNumOfBytesToRead uses the COMMSTAT it fills,
        /// while ClosePort ignores its result.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool ClearCommError(IntPtr hFile,
            out uint lpErrors, out COMMSTAT cs);

        #endregion

        #region Events

        /// <summary>
        /// Raised when a new device is connected
        /// </summary>
        public event DeviceChangedHandler DeviceArrived;

        /// <summary>
        /// Raised when a device is removed
        /// </summary>
        public event DeviceChangedHandler DeviceRemoved;
        #endregion

        /// <summary>
        /// Queries available serial ports
        /// </summary>
        /// <returns>A list of available serial ports</returns>
        public static string[] GetPorts()
        {
            // Enumeration is handed to the watcher class, so the list matches what it reports.
            return ComPortChangeEvents.GetPortNames();
        }

        /// <summary>
        /// Reads data from serial port handle
        /// </summary>
        /// <param name="buffer">Output buffer in which data will be stored</param>
        /// <returns>
        /// A status code of the performed operation. It can be the following value:
        /// 0 - OK;
        /// -1 - Fail;
        /// </returns>
        public int Read(out byte[] buffer)
        {
            // Queries the byte count first, then reads exactly that many. If 12 bytes are queued,
            // buffer has length 12. If none are queued, a zero-length read is issued and buffer is
            // empty.
            uint bytesToRead = 0;
            uint bytesRead = 0;
            int hr = 0;
            buffer = null;

            try
            {
                if (!IsOpen())
                {
                    m_LastError = "COM-port is not available! Please check connection.";
                    return E_FAIL;
                }

                hr = GetNumOfBytesToRead(out bytesToRead);
                if (!SUCCEEDED(hr))
                {
                    // The failure code is passed through unchanged, and m_LastError already holds
                    // the text set by GetNumOfBytesToRead.
                    return hr;
                }

                hr = Read(out buffer, bytesToRead, out bytesRead, IntPtr.Zero);
                if (!SUCCEEDED(hr))
                    return E_FAIL;
            }
            catch
            {
                // Any exception thrown inside the block becomes E_FAIL with this generic text,
                // replacing any earlier message.
                m_LastError = "Communication failed!";
                return E_FAIL;
            }

            // When the inner Read succeeds, hr is S_OK here.
            return hr;
        }

        /// <summary>
        /// An open port is closed before reopening. Share mode 0 asks for exclusive access, the
        /// same condition IsOpen tests by attempting a second open.
        /// </summary>
        private bool Open(string portName, bool overlapped, out string strError)
        {
            strError = "";

            if (IsOpen())
                ClosePort();

            if (overlapped)
            {
                m_portHandle = CreateFile(portName, READ_WRITE, 0, IntPtr.Zero,
                    OPEN_EXISTING, FILE_FLAG_OVERLAPPED, IntPtr.Zero);
            }
            else
            {
                m_portHandle = CreateFile(portName, READ_WRITE, 0, IntPtr.Zero,
                     OPEN_EXISTING, 0, IntPtr.Zero);
            }

            // On failure m_portHandle is left at -1 and m_portName is not updated. The Win32 error
            // is turned into one of three messages, and any other code is appended as a number.
            if (m_portHandle == (IntPtr)INVALID_HANDLE_VALUE)
            {
                int err = Marshal.GetLastWin32Error();
                if (err == ERROR_ACCESS_DENIED)
                {
                    strError = "Access Denied. It can be used by another application.";
                    return false;
                }
                else if (err == ERROR_FILE_NOT_FOUND)
                {
                    strError = "Port is Unavailable Or Invalid.";
                    return false;
                }
                else
                {
                    strError = "CreateFile() for COM port failed. " + err;
                    return false;
                }
            }

            // The stored name includes the \\.\ prefix, which lets IsOpen reopen exactly this
            // device.
            m_portName = portName;
            return true;
        }

        private int Read(out byte[] buf, uint nToRead, out uint nRead,
            IntPtr olMem)
        {
            // A new array of the requested size is allocated on each call. The public overload
            // hands back the whole array and ignores nRead.
            buf = new byte[nToRead];
            if (!ReadFile(m_portHandle, buf, nToRead, out nRead, olMem))
            {
                m_LastError = "Failed to read data from COM port. Win Error code = " + Marshal.GetLastWin32Error();
                return E_FAIL;
            }

            return S_OK;
        }

        /// <summary>
        /// Gets the number of bytes that are available to read
        /// </summary>       
        /// <param name="numToRead">Number of bytes available</param>
        /// <returns>
        /// A status code of the performed operation. It can be the following value:
        /// 0 - OK;
        /// -1 - Fail; 
        /// </returns>
        public int GetNumOfBytesToRead(out uint numToRead)
        {
            COMMSTAT cs;
            uint iErrors = 0;
            numToRead = 0;

            //Check status of error and number of bytes available to be read
            if (!ClearCommError(m_portHandle, out iErrors, out cs))
            {
                m_LastError = "Cannot get number of bytes to read for COM port.";
                return E_FAIL;
            }

            // cbInQue counts bytes already received and not yet read. It is only set after
            // ClearCommError succeeds, so a failure leaves numToRead at 0.
            numToRead = cs.cbInQue;
            return S_OK;
        }

        /// <summary>
        /// Passes the watcher's notification to this object's subscribers. With no subscribers the
        /// event is dropped.
        /// </summary>
        private void m_msgRS232_DeviceArrived(string portName)
        {
            if (DeviceArrived != null)
                DeviceArrived(portName);
        }

        private void m_msgRS232_DeviceRemoved(string portName)
        {
            if (DeviceRemoved != null)
                DeviceRemoved(portName);
        }
    }
}
