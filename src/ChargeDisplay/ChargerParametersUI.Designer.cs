using System.Windows.Forms;

namespace ChargeDisplay
{
    partial class ChargerParametersUI : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxVoltage = new System.Windows.Forms.GroupBox();
            this.groupBoxCurrent = new System.Windows.Forms.GroupBox();
            this.label_Vmax = new System.Windows.Forms.Label();
            this.textBox_Vmax = new System.Windows.Forms.TextBox();
            this.label_Vfull = new System.Windows.Forms.Label();
            this.textBox_Vfull = new System.Windows.Forms.TextBox();
            this.label_Vrech = new System.Windows.Forms.Label();
            this.textBox_Vrech = new System.Windows.Forms.TextBox();
            this.label_Vrap = new System.Windows.Forms.Label();
            this.textBox_Vrap = new System.Windows.Forms.TextBox();
            this.label_Vact = new System.Windows.Forms.Label();
            this.textBox_Vact = new System.Windows.Forms.TextBox();
            this.label_Imax = new System.Windows.Forms.Label();
            this.textBox_Imax = new System.Windows.Forms.TextBox();
            this.label_Irap = new System.Windows.Forms.Label();
            this.textBox_Irap = new System.Windows.Forms.TextBox();
            this.label_Iterm = new System.Windows.Forms.Label();
            this.textBox_Iterm = new System.Windows.Forms.TextBox();
            this.label_Iact = new System.Windows.Forms.Label();
            this.textBox_Iact = new System.Windows.Forms.TextBox();
            this.button_Apply = new System.Windows.Forms.Button();
            this.groupBoxVoltage.SuspendLayout();
            this.groupBoxCurrent.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVoltage
            // 
            this.groupBoxVoltage.Controls.Add(this.textBox_Vmax);
            this.groupBoxVoltage.Controls.Add(this.label_Vmax);
            this.groupBoxVoltage.Controls.Add(this.textBox_Vfull);
            this.groupBoxVoltage.Controls.Add(this.label_Vfull);
            this.groupBoxVoltage.Controls.Add(this.textBox_Vrech);
            this.groupBoxVoltage.Controls.Add(this.label_Vrech);
            this.groupBoxVoltage.Controls.Add(this.textBox_Vrap);
            this.groupBoxVoltage.Controls.Add(this.label_Vrap);
            this.groupBoxVoltage.Controls.Add(this.textBox_Vact);
            this.groupBoxVoltage.Controls.Add(this.label_Vact);
            this.groupBoxVoltage.Location = new System.Drawing.Point(12, 12);
            this.groupBoxVoltage.Name = "groupBoxVoltage";
            this.groupBoxVoltage.Size = new System.Drawing.Size(220, 175);
            this.groupBoxVoltage.TabIndex = 0;
            this.groupBoxVoltage.TabStop = false;
            this.groupBoxVoltage.Text = "Voltage Limits (mV)";
            // 
            // groupBoxCurrent
            // 
            this.groupBoxCurrent.Controls.Add(this.textBox_Imax);
            this.groupBoxCurrent.Controls.Add(this.label_Imax);
            this.groupBoxCurrent.Controls.Add(this.textBox_Irap);
            this.groupBoxCurrent.Controls.Add(this.label_Irap);
            this.groupBoxCurrent.Controls.Add(this.textBox_Iterm);
            this.groupBoxCurrent.Controls.Add(this.label_Iterm);
            this.groupBoxCurrent.Controls.Add(this.textBox_Iact);
            this.groupBoxCurrent.Controls.Add(this.label_Iact);
            this.groupBoxCurrent.Location = new System.Drawing.Point(12, 195);
            this.groupBoxCurrent.Name = "groupBoxCurrent";
            this.groupBoxCurrent.Size = new System.Drawing.Size(220, 145);
            this.groupBoxCurrent.TabIndex = 1;
            this.groupBoxCurrent.TabStop = false;
            this.groupBoxCurrent.Text = "Current Limits (mA)";
            // 
            // label_Vmax
            // 
            this.label_Vmax.AutoSize = true;
            this.label_Vmax.Location = new System.Drawing.Point(19, 25);
            this.label_Vmax.Name = "label_Vmax";
            this.label_Vmax.Size = new System.Drawing.Size(80, 13);
            this.label_Vmax.Text = "VMAX:";
            // 
            // textBox_Vmax
            // 
            this.textBox_Vmax.Location = new System.Drawing.Point(105, 22);
            this.textBox_Vmax.Name = "textBox_Vmax";
            this.textBox_Vmax.Size = new System.Drawing.Size(100, 20);
            this.textBox_Vmax.TabIndex = 2;
            // 
            // label_Vfull
            // 
            this.label_Vfull.AutoSize = true;
            this.label_Vfull.Location = new System.Drawing.Point(19, 55);
            this.label_Vfull.Name = "label_Vfull";
            this.label_Vfull.Size = new System.Drawing.Size(80, 13);
            this.label_Vfull.Text = "VFULL:";
            // 
            // textBox_Vfull
            // 
            this.textBox_Vfull.Location = new System.Drawing.Point(105, 52);
            this.textBox_Vfull.Name = "textBox_Vfull";
            this.textBox_Vfull.Size = new System.Drawing.Size(100, 20);
            this.textBox_Vfull.TabIndex = 3;
            // 
            // label_Vrech
            // 
            this.label_Vrech.AutoSize = true;
            this.label_Vrech.Location = new System.Drawing.Point(19, 85);
            this.label_Vrech.Name = "label_Vrech";
            this.label_Vrech.Size = new System.Drawing.Size(80, 13);
            this.label_Vrech.Text = "VRE-CH:";
            // 
            // textBox_Vrech
            // 
            this.textBox_Vrech.Location = new System.Drawing.Point(105, 82);
            this.textBox_Vrech.Name = "textBox_Vrech";
            this.textBox_Vrech.Size = new System.Drawing.Size(100, 20);
            this.textBox_Vrech.TabIndex = 4;
            // 
            // label_Vrap
            // 
            this.label_Vrap.AutoSize = true;
            this.label_Vrap.Location = new System.Drawing.Point(19, 115);
            this.label_Vrap.Name = "label_Vrap";
            this.label_Vrap.Size = new System.Drawing.Size(80, 13);
            this.label_Vrap.Text = "VRAP:";
            // 
            // textBox_Vrap
            // 
            this.textBox_Vrap.Location = new System.Drawing.Point(105, 112);
            this.textBox_Vrap.Name = "textBox_Vrap";
            this.textBox_Vrap.Size = new System.Drawing.Size(100, 20);
            this.textBox_Vrap.TabIndex = 5;
            // 
            // label_Vact
            // 
            this.label_Vact.AutoSize = true;
            this.label_Vact.Location = new System.Drawing.Point(19, 145);
            this.label_Vact.Name = "label_Vact";
            this.label_Vact.Size = new System.Drawing.Size(80, 13);
            this.label_Vact.Text = "VACT:";
            // 
            // textBox_Vact
            // 
            this.textBox_Vact.Location = new System.Drawing.Point(105, 142);
            this.textBox_Vact.Name = "textBox_Vact";
            this.textBox_Vact.Size = new System.Drawing.Size(100, 20);
            this.textBox_Vact.TabIndex = 6;
            // 
            // label_Imax
            // 
            this.label_Imax.AutoSize = true;
            this.label_Imax.Location = new System.Drawing.Point(19, 25);
            this.label_Imax.Name = "label_Imax";
            this.label_Imax.Size = new System.Drawing.Size(80, 13);
            this.label_Imax.Text = "IMAX:";
            // 
            // textBox_Imax
            // 
            this.textBox_Imax.Location = new System.Drawing.Point(105, 22);
            this.textBox_Imax.Name = "textBox_Imax";
            this.textBox_Imax.Size = new System.Drawing.Size(100, 20);
            this.textBox_Imax.TabIndex = 7;
            // 
            // label_Irap
            // 
            this.label_Irap.AutoSize = true;
            this.label_Irap.Location = new System.Drawing.Point(19, 55);
            this.label_Irap.Name = "label_Irap";
            this.label_Irap.Size = new System.Drawing.Size(80, 13);
            this.label_Irap.Text = "IRAP:";
            // 
            // textBox_Irap
            // 
            this.textBox_Irap.Location = new System.Drawing.Point(105, 52);
            this.textBox_Irap.Name = "textBox_Irap";
            this.textBox_Irap.Size = new System.Drawing.Size(100, 20);
            this.textBox_Irap.TabIndex = 8;
            // 
            // label_Iterm
            // 
            this.label_Iterm.AutoSize = true;
            this.label_Iterm.Location = new System.Drawing.Point(19, 85);
            this.label_Iterm.Name = "label_Iterm";
            this.label_Iterm.Size = new System.Drawing.Size(80, 13);
            this.label_Iterm.Text = "ITERM:";
            // 
            // textBox_Iterm
            // 
            this.textBox_Iterm.Location = new System.Drawing.Point(105, 82);
            this.textBox_Iterm.Name = "textBox_Iterm";
            this.textBox_Iterm.Size = new System.Drawing.Size(100, 20);
            this.textBox_Iterm.TabIndex = 9;
            // 
            // label_Iact
            // 
            this.label_Iact.AutoSize = true;
            this.label_Iact.Location = new System.Drawing.Point(19, 115);
            this.label_Iact.Name = "label_Iact";
            this.label_Iact.Size = new System.Drawing.Size(80, 13);
            this.label_Iact.Text = "IACT:";
            // 
            // textBox_Iact
            // 
            this.textBox_Iact.Location = new System.Drawing.Point(105, 112);
            this.textBox_Iact.Name = "textBox_Iact";
            this.textBox_Iact.Size = new System.Drawing.Size(100, 20);
            this.textBox_Iact.TabIndex = 10;
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(25, 348);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(194, 23);
            this.button_Apply.TabIndex = 11;
            this.button_Apply.Text = "Apply Chart Settings";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // ChargerParametersUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 383);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.groupBoxCurrent);
            this.Controls.Add(this.groupBoxVoltage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ChargerParametersUI";
            this.Text = "Chart Settings";
            this.Load += new System.EventHandler(this.ChargerParametersUI_Load);
            this.groupBoxVoltage.ResumeLayout(false);
            this.groupBoxVoltage.PerformLayout();
            this.groupBoxCurrent.ResumeLayout(false);
            this.groupBoxCurrent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private GroupBox groupBoxVoltage;
        private GroupBox groupBoxCurrent;
        private Label label_Vmax;
        private TextBox textBox_Vmax;
        private Label label_Vfull;
        private TextBox textBox_Vfull;
        private Label label_Vrech;
        private TextBox textBox_Vrech;
        private Label label_Vrap;
        private TextBox textBox_Vrap;
        private Label label_Vact;
        private TextBox textBox_Vact;
        private Label label_Imax;
        private TextBox textBox_Imax;
        private Label label_Irap;
        private TextBox textBox_Irap;
        private Label label_Iterm;
        private TextBox textBox_Iterm;
        private Label label_Iact;
        private TextBox textBox_Iact;
        private Button button_Apply;
    }
}
