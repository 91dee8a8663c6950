/*
 * Dialog where the user types echo-train settings for a CMREchoForm: a gradient count plus
 * comma-separated lists of echo numbers, TW and TE. Apply parses the lists into the form's NoG,
 * NoE, Tw and Te arrays and closes, while Cancel closes without touching them. The caller reads
 * isuserset after the dialog closes to learn which button ended it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using System.Linq;

namespace TelvaNor.NMR1D_CMR
{
    public class UserParsSeter : Form
    {
        // Methods
        public UserParsSeter()
        {
            this.isuserset = true;
            this.InitializeComponent();
        }

        /// <summary>
        /// cmrEchoFormAL must be set before Apply is pressed; with the parameterless constructor it
        /// stays null and Apply only shows the caught exception.
        /// </summary>
        public UserParsSeter(CMREchoForm cmrEchoFormAL)
        {
            this.isuserset = true;
            this.cmrEchoFormAL = cmrEchoFormAL;
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs for button2, which is labelled Cancel.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            this.isuserset = false;
            base.Close();
        }

        /// <summary>
        /// Runs for button1, which is labelled Apply; isuserset becomes true even when parsing
        /// failed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.getUserSet();
            this.isuserset = true;
            base.Close();
        }

        private void getUserSet()
        {
            try
            {
                this.cmrEchoFormAL.NoG = (int)upDown1.Value;
                this.cmrEchoFormAL.NoE = new int[this.cmrEchoFormAL.NoG];
                this.cmrEchoFormAL.Te = new float[this.cmrEchoFormAL.NoG];
                this.cmrEchoFormAL.Tw = new float[this.cmrEchoFormAL.NoG];
                // Each list needs at least NoG entries; with fewer, or with an entry that won't
                // parse, the exception is shown and the arrays keep what was filled so far.
                string[] strArray = textBox1.Text.Trim().Split(",".ToArray<char>(), StringSplitOptions.RemoveEmptyEntries);
                string[] strArray2 = TBEcho2.Text.Trim().Split(",".ToArray<char>(), StringSplitOptions.RemoveEmptyEntries);
                string[] strArray3 = TBEcho3.Text.Trim().Split(",".ToArray<char>(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < this.cmrEchoFormAL.NoG; i++)
                {
                    this.cmrEchoFormAL.NoE[i] = int.Parse(strArray[i].Trim());
                    this.cmrEchoFormAL.Te[i] = float.Parse(strArray3[i].Trim());
                    // TW is entered in seconds and scaled by 1000 to match TE's milliseconds, so
                    // 0.5 becomes 500.
                    this.cmrEchoFormAL.Tw[i] = float.Parse(strArray2[i].Trim()) * 1000f;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Your settings are not availble:\n" + ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.upDown1 = new NumericUpDown();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.TBEcho2 = new TextBox();
            this.label4 = new Label();
            this.TBEcho3 = new TextBox();
            this.label5 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.groupBox1.SuspendLayout();
            this.upDown1.BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.TBEcho3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.TBEcho2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.upDown1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(14, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x174, 0xc4);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "The Settings For The First Two Set Echos:";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 0x1f);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "The Gradient No.:";
            this.upDown1.Location = new System.Drawing.Point(0x74, 0x1d);
            int[] bits = new int[4];
            bits[0] = 0x18;
            this.upDown1.Maximum = new decimal(bits);
            bits = new int[4];
            bits[0] = 1;
            this.upDown1.Minimum = new decimal(bits);
            this.upDown1.Name = "UpDown1";
            this.upDown1.Size = new System.Drawing.Size(120, 0x15);
            this.upDown1.TabIndex = 1;
            bits = new int[4];
            bits[0] = 2;
            this.upDown1.Value = new decimal(bits);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 0x49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x4d, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Echo Numbers:";
            this.textBox1.Location = new System.Drawing.Point(0x74, 0x47);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(250, 0x15);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "5043,20680";
            this.TBEcho2.Location = new System.Drawing.Point(0x74, 0x71);
            this.TBEcho2.Name = "TBEcho2";
            this.TBEcho2.Size = new System.Drawing.Size(250, 0x15);
            this.TBEcho2.TabIndex = 5;
            this.TBEcho2.Text = "0.5,0.5";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 0x73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x41, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "TW (in s):";
            this.TBEcho3.Location = new System.Drawing.Point(0x74, 0x9b);
            this.TBEcho3.Name = "TBEcho3";
            this.TBEcho3.Size = new System.Drawing.Size(250, 0x15);
            this.TBEcho3.TabIndex = 7;
            this.TBEcho3.Text = "1.2,1.2";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 0x9d);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x41, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "TE (in ms):";
            this.button1.Location = new System.Drawing.Point(0xad, 0xe5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 0x22);
            this.button1.TabIndex = 1;
            this.button1.Text = "Apply";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button2_Click);
            this.button2.Location = new System.Drawing.Point(0x11e, 0xe5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 0x22);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.Button1_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x18d, 276);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "UserParsSeter";
            this.Text = "User Settings For The First Two Echos";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.upDown1.EndInit();
            base.ResumeLayout(false);
        }


        // Fields
        public bool isuserset;
        /// <summary>
        /// Form whose fields Apply overwrites; Dispose releases only components, so this form is
        /// not disposed with the dialog.
        /// </summary>
        public CMREchoForm cmrEchoFormAL;
        private IContainer components;
        private GroupBox groupBox1;
        private NumericUpDown upDown1;
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private TextBox TBEcho3;
        private Label label5;
        private TextBox TBEcho2;
        private Label label4;
        private Button button1;
        private Button button2;
    }
}
