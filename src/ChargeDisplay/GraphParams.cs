namespace ChargeDisplay
{
    /// <summary>
    /// Charge limits marked on the chart, shared by the main window and the Chart Settings window.
    /// Voltages are mV and currents mA, as text. ParamsUpdated asks timer_Tick to move the strip lines.
    /// </summary>
    public static class GraphParams
    {
        public static string Vmax;      // Maximum voltage, mV
        public static string Vfull;     // Fully charged voltage, mV
        public static string Vrech;     // Recharge voltage, mV
        public static string Vrap;      // Rapid charge voltage, mV
        public static string Vact;      // Activation voltage, mV
        public static string Imax;      // Maximum current, mA
        public static string Irap;      // Rapid charge current, mA
        public static string Iterm;     // Termination current, mA
        public static string Iact;      // Activation current, mA
        public static bool ParamsUpdated;
    }
}
