using System;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

namespace Charge_Display
{

    /// <summary>
    /// A class that manages a worker thread which detects when COM ports
    /// arrive or are removed from the system.  Raises an event when a change
    /// is detected, passing the name of the affected port.
    /// </summary>
    public class ComPortChangeEvents : IDisposable
    {
        #region Imports
        /// <summary>
        /// Filters for registry change notifications.
        /// </summary>
        [Flags]
        public enum REG_NOTIFY_CHANGE : uint
        {
            NAME = 0x1u,
            ATTRIBUTES = 0x2u,
            LAST_SET = 0x4u,
            SECURITY = 0x8u
        }
        
        [DllImport("Advapi32.dll")]
        static extern int RegNotifyChangeKeyValue(
            IntPtr hKey,
            bool watchSubtree,
            REG_NOTIFY_CHANGE notifyFilter,
            IntPtr hEvent,
            bool asynchronous);

        const int KEY_READ = 131097;

        // For convenience.
        static String m_ComPortsRegistryPath = "HARDWARE\\DEVICEMAP\\SERIALCOMM";
        /// <summary>
        /// Predefined root key values, passed as is and never opened or closed.
        /// </summary>
        static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        static extern int RegOpenKeyEx(
            UIntPtr hKey,
            string subKey,
            int ulOptions,
            int samDesired,
            out UIntPtr hkResult);
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegCloseKey(
            UIntPtr hKey);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int RegQueryValueEx(
            UIntPtr hKey,
            string lpValueName,
            int lpReserved,
            out uint lpType,
            System.Text.StringBuilder lpData,
            ref uint lpcbData);
        #endregion


        #region Instance Fields
        /// <summary>
        /// LAST_SET reports values added, removed or changed. SERIALCOMM holds one value per port,
        /// so a port appearing or going changes it.
        /// </summary>
        private REG_NOTIFY_CHANGE m_filter = REG_NOTIFY_CHANGE.LAST_SET;
        private Thread m_monitorThread = null;
        private RegistryKey m_monitorKey = null;
        /// <summary>
        /// Written only by the monitor thread. It is first filled before the first wait, so ports
        /// present at Start raise no arrival.
        /// </summary>
        private String[] m_ports_prev;
        #endregion


        #region Constructors
        public ComPortChangeEvents()
        {
        }

        ~ComPortChangeEvents()
        {
            Dispose(false);
        }
        #endregion

        
        #region Instance Functions
        /// <summary>
        /// Dispose properly
        /// </summary>
        /// <param name="disposing">Are we currently disposing our object?</param>
        private void Dispose(Boolean disposing)
        {
            // Only an explicit Dispose suppresses the finalizer. Both paths stop the thread and
            // close the key.
            if (disposing)
                GC.SuppressFinalize(this);

            Stop();
        }

        /// <summary>
        /// Properly suppress finalization
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion


        #region Static Functions
        /// <summary>
        /// Returns a list of the system's COM ports.
        /// </summary>
        /// <returns>Array of Strings with port names.</returns>
        public static String[] GetPortNames()
        {
            List<String> ports = new List<String>();

            // The managed key supplies only the value names, and the data is read through the
            // native handle opened below.
            RegistryKey tmpkey = Registry.LocalMachine.OpenSubKey(m_ComPortsRegistryPath);
            // No SERIALCOMM key gives an empty array, not null.
            if (tmpkey == null)
                return ports.ToArray();

            // Any exception below is swallowed, and the ports gathered before it are still
            // returned.
            UIntPtr hKey = UIntPtr.Zero;
            try
            {
                // Open the key.
                int ret = RegOpenKeyEx(
                    HKEY_LOCAL_MACHINE,
                    m_ComPortsRegistryPath,
                    0,
                    KEY_READ,
                    out hKey);
                // The finally block still closes the managed key on this early return.
                if (ret != 0)
                    return ports.ToArray();

                // Read each value.
                String[] valueNames = tmpkey.GetValueNames();
                for (int valueIndex = 0; valueIndex < valueNames.Length; valueIndex++)
                {
                    // Buckets for return data.
                    uint len = 1024;
                    uint type;
                    String strVal = null;
                    StringBuilder data = new StringBuilder((int)len);

                    // Each value's data is the port name, e.g. "COM3".
                    if (RegQueryValueEx(hKey, valueNames[valueIndex], 0, out type, data, ref len) == 0)
                        strVal = data.ToString();

                    // Keep only port names.
                    if (strVal != null && strVal.StartsWith("COM")) {
                        ports.Add(strVal);
                    }
                }
            }
            catch
            {
                // do nothing.
            }
            finally
            {
                // Runs on every exit path, including the early return.
                if (tmpkey != null)
                    tmpkey.Close();
                // Close.
                if (hKey != UIntPtr.Zero)
                    RegCloseKey(hKey);
            }

            return ports.ToArray();
        }
        #endregion


        #region Thread Functions
        /// <summary>
        /// Starts the thread monitoring COM port changes.
        /// </summary>
        public void Start()
        {
            lock (this)
            {
                // Create our event thread
                if (m_monitorThread == null)
                {
                    // The thread object is created once per Start after Stop. The lock keeps
                    // Start, Stop and the thread's key setup from interleaving.
                    ThreadStart thread_start = new ThreadStart(MonitorThread);
                    m_monitorThread = new Thread(thread_start);
                    // Background, so a running monitor does not keep the process alive at exit.
                    m_monitorThread.IsBackground = true;
                }

                // Make sure we don't already have an active thread
                if (!m_monitorThread.IsAlive)
                {
                    // Start our event thread
                    m_monitorThread.Start();
                }
            }
        }


        /// <summary>
        /// Stops the thread monitoring COM port changes.
        /// </summary>
        public void Stop()
        {
            lock (this)
            {
	            // Stop our thread if we have one going
	            if(m_monitorThread != null)
	            {
		            // The thread may be blocked in native code, where the abort is delivered only
		            // once it returns to managed code. Join gives up after 1000 ms so Stop cannot
		            // hang.
		            m_monitorThread.Abort();
		            m_monitorThread.Join(1000);
                    // A finished Thread cannot be started again, so clearing it lets the next
                    // Start build a fresh one.
                    m_monitorThread = null;
	            }
	            
                // close our monitoring key
                if(m_monitorKey != null)
                {
	                m_monitorKey.Close();
	                m_monitorKey = null;
                }
	        }
        }


        /// <summary>
        /// Thread that monitors COM port changes, and raises events when they
        /// are detected.
        /// </summary>
        private void MonitorThread()
        {
            IntPtr registry_hkey = IntPtr.Zero;

            try
            {
                lock (this)
                {
                    // Open registry.
                    m_monitorKey = Registry.LocalMachine.OpenSubKey(m_ComPortsRegistryPath);
                    if (m_monitorKey != null)
                    {
                        // Get "safe" registry handle
                        Object safe_handle = typeof(RegistryKey).InvokeMember("hkey", BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Instance, null, m_monitorKey, null);
                        registry_hkey = (IntPtr)typeof(SafeHandle).InvokeMember("handle", BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Instance, null, safe_handle, null);
                    }
                }
            }
            catch
            {
                // Any failure here leaves the handle zero, so the thread returns without watching
                // and Monitoring then reads false.
                registry_hkey = IntPtr.Zero;
            }

            // Loop for as long as the monitor is operational
            if (registry_hkey != IntPtr.Zero)
            {
                // Get the current ports.
                m_ports_prev = ComPortChangeEvents.GetPortNames();
                // Each pass blocks in RegNotifyChangeKeyValue, with no event and no timeout, until
                // a value under the key changes. The shutdown check runs only after such a change.
                while (true)
                {
                    // Make sure things haven't been shutdown
                    if (m_monitorThread == null || m_monitorKey == null)
                        break;

                    // Wait for the new event
                    int retval = RegNotifyChangeKeyValue(registry_hkey, true, m_filter, IntPtr.Zero, false);

                    // We got an event, see what changed
                    if (0 == retval)
                    {
                        // Get the new ports.
                        String[] ports_changed = ComPortChangeEvents.GetPortNames();

                        // See which ports we got.
                        foreach (String s1 in ports_changed)
                        {
                            // Arrivals are new names missing from the previous list, and removals
                            // are the reverse. With previous {COM1, COM3} and new {COM1, COM4},
                            // COM4 arrives and COM3 is removed, in that order.
                            Boolean found = false;
                            // Make sure this is a new device
                            for(int j=0; j<m_ports_prev.Length; j++)
                            {
                                if(m_ports_prev[j] == s1)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            if(!found)
                            {
                                // Handlers run on the monitor thread, so Windows Forms code must
                                // marshal to the UI thread before touching controls.
                                if(m_deviceArrived != null)
                                    m_deviceArrived(s1);
                            }
                        }

                        // See which devices were removed.
                        foreach (String s2 in m_ports_prev)
                        {
                            Boolean found = false;
                            // Make sure this device is gone
                            for(int j=0; j<ports_changed.Length; j++)
                            {
                                if(ports_changed[j] == s2)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            if(!found)
                            {
                                if(m_deviceRemoved != null)
                                    m_deviceRemoved(s2);
                            }
                        }

                        // Store for next time.
                        m_ports_prev = ports_changed;
                    }
                }
            }
        }
        #endregion


        #region Events
        /// <summary>
        /// Raised when a COM port has been added to the system.
        /// </summary>
        public event DeviceChangedHandler DeviceArrived
        {
            // Delegate.Combine builds a new invocation list, and CompareExchange publishes it only
            // if the field is unchanged since it was read. Otherwise the loop retries with the
            // newer list, so concurrent subscribers are not lost.
            add
            {
                DeviceChangedHandler current = m_deviceArrived;
                DeviceChangedHandler original = default(DeviceChangedHandler);
                do
                {
                    original = current;
                    DeviceChangedHandler updated = (DeviceChangedHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref m_deviceArrived, updated, original);
                }
                while (!(ReferenceEquals(current, original))); //Loop until our changes are atomic...
            }
            // Same retry scheme as add, using Delegate.Remove.
            remove
            {
                DeviceChangedHandler current = m_deviceArrived;
                DeviceChangedHandler original = default(DeviceChangedHandler);
                do
                {
                    original = current;
                    DeviceChangedHandler updated = (DeviceChangedHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref m_deviceArrived, updated, original);
                }
                while (!(ReferenceEquals(current, original)));
            }
        }
 
        /// <summary>
        /// Raised when a COM port has been removed from the system.
        /// </summary>
        public event DeviceChangedHandler DeviceRemoved
        {
            add
            {
                DeviceChangedHandler current = m_deviceRemoved;
                DeviceChangedHandler original = default(DeviceChangedHandler);
                do
                {
                    original = current;
                    DeviceChangedHandler updated = (DeviceChangedHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref m_deviceRemoved, updated, original);
                }
                while (!(ReferenceEquals(current, original))); //Loop until our changes are atomic...
            }
            remove
            {
                DeviceChangedHandler current = m_deviceRemoved;
                DeviceChangedHandler original = default(DeviceChangedHandler);
                do
                {
                    original = current;
                    DeviceChangedHandler updated = (DeviceChangedHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref m_deviceRemoved, updated, original);
                }
                while (!(ReferenceEquals(current, original)));
            }
        }

        private DeviceChangedHandler m_deviceArrived;
        private DeviceChangedHandler m_deviceRemoved;
        #endregion


        #region Properties
        public bool Monitoring
        {
            get
            {
                // True only while the thread runs, which is false before Start, after Stop, or
                // once the thread quit because the key could not be read.
                if (m_monitorThread != null)
                    return m_monitorThread.IsAlive;
                return false;
            }
        }
        #endregion
    }
}
