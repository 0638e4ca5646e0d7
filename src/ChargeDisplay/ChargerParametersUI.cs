using System;
using System.Windows.Forms;

namespace ChargeDisplay
{
    /// <summary>
    /// Chart Settings window: edits the charge limits in GraphParams that the chart's strip lines mark
    /// </summary>
    public partial class ChargerParametersUI : Form
    {
        public ChargerParametersUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Show the current limits
        /// </summary>
        private void ChargerParametersUI_Load(object sender, EventArgs e)
        {
            textBox_Vmax.Text  = GraphParams.Vmax;
            textBox_Vfull.Text = GraphParams.Vfull;
            textBox_Vrech.Text = GraphParams.Vrech;
            textBox_Vrap.Text  = GraphParams.Vrap;
            textBox_Vact.Text  = GraphParams.Vact;
            textBox_Imax.Text  = GraphParams.Imax;
            textBox_Irap.Text  = GraphParams.Irap;
            textBox_Iterm.Text = GraphParams.Iterm;
            textBox_Iact.Text  = GraphParams.Iact;
        }

        /// <summary>
        /// Apply the limits when all of them are numbers; the main window's timer moves the strip lines
        /// </summary>
        private void button_Apply_Click(object sender, EventArgs e)
        {
            TextBox[] fields = { textBox_Vmax, textBox_Vfull, textBox_Vrech, textBox_Vrap, textBox_Vact,
                                 textBox_Imax, textBox_Irap, textBox_Iterm, textBox_Iact };
            string[] names = { "VMAX", "VFULL", "VRE-CH", "VRAP", "VACT", "IMAX", "IRAP", "ITERM", "IACT" };
            double value;

            // Check every value before any is applied
            for (int i = 0; i < fields.Length; i++)
            {
                if (!double.TryParse(fields[i].Text, out value))
                {
                    MessageBox.Show("Enter a valid " + names[i] + " value");
                    fields[i].Text = "";
                    return;
                }
            }

            GraphParams.Vmax  = textBox_Vmax.Text;
            GraphParams.Vfull = textBox_Vfull.Text;
            GraphParams.Vrech = textBox_Vrech.Text;
            GraphParams.Vrap  = textBox_Vrap.Text;
            GraphParams.Vact  = textBox_Vact.Text;
            GraphParams.Imax  = textBox_Imax.Text;
            GraphParams.Irap  = textBox_Irap.Text;
            GraphParams.Iterm = textBox_Iterm.Text;
            GraphParams.Iact  = textBox_Iact.Text;
            GraphParams.ParamsUpdated = true;
        }
    }
}
