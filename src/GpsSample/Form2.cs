/*
 * An options dialog that reads an eight-line Cfg.cfg from the application's directory into its
 * controls, then writes the edited values back in the same line order and closes. The file holds
 * three paths, three integers, a region and a GPS driver setting, one per line. Form2_Load fills
 * the instance fields and controls, and bSave_Click rebuilds those fields from the controls before
 * rewriting the file, so both handlers depend on that same line layout. Each path box shows a
 * label followed by "@@", and save strips everything up to that marker.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace GpsSample
{
    public class Form2 : System.Windows.Forms.Form
    {
        protected string line;
        protected static int index;
        protected string this_speedcam;
        protected string cfg_path;
        protected string SC_Navitel;
        protected string region;
        protected string AppPath;
        protected string GPS_Driver;

        /// <summary>
        /// Parsed from lines four to six of Cfg.cfg. If any of those lines is not an integer,
        /// Int32.Parse throws during load.
        /// </summary>
        protected int iT;
        protected int iS;
        protected int iD;

        #region Form Stuff
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbAPI;
        private System.Windows.Forms.RadioButton rbCom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbRegion;
        private System.Windows.Forms.TextBox tbCom;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bCansel;
        private System.Windows.Forms.TextBox tbCFGEditPath;
        private System.Windows.Forms.TextBox tbSCEditPath;
        private System.Windows.Forms.TextBox tbNavSCEditPath;

        private System.Windows.Forms.MainMenu mainMenu1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object sender, System.EventArgs e)
        {
            // The folder of the running assembly's first module. Load reads Cfg.cfg from here and
            // save writes it here.
            AppPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            if (System.IO.File.Exists(AppPath + "\\Cfg.cfg"))
            {
                // Read and written in code page 1251, so Cyrillic paths and region text read back
                // the same.
                StreamReader sr = new StreamReader(AppPath + "\\Cfg.cfg", System.Text.Encoding.GetEncoding(1251));
                string data;
                // The array has a fixed size of eight. A file with more lines throws
                // IndexOutOfRangeException. A file with fewer leaves nulls, and a null at dt[3],
                // dt[4] or dt[5] makes Int32.Parse throw.
                string[] dt = new string[8];
                int i = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    dt[i] = data;
                    i++;
                }
                sr.Close();
                cfg_path = dt[0];
                this_speedcam = dt[1];
                SC_Navitel = dt[2];
                region = dt[6];
                GPS_Driver = dt[7];
                iT = Int32.Parse(dt[3]);
                iS = Int32.Parse(dt[4]);
                iD = Int32.Parse(dt[5]);
                // Only the exact value "API" selects the system driver. Any other value, including
                // null, selects COM mode.
                if (GPS_Driver == "API")
                {
                    rbAPI.Checked = true;
                    rbCom.Checked = false;
                    tbCom.Enabled = false;
                }
                else
                {
                    rbAPI.Checked = false;
                    rbCom.Checked = true;
                    tbCom.Enabled = true;
                    // A COM setting is stored as "COM," followed by the port, so "COM,COM3" is
                    // shown as "COM3". A value without that prefix is shown unchanged.
                    tbCom.Text = (GPS_Driver != null && GPS_Driver.StartsWith("COM,")) ? GPS_Driver.Substring(4) : GPS_Driver;
                }
                tbRegion.Text = region;
                // The "@@" marker is what bSave_Click searches for to separate the label from the
                // path.
                tbCFGEditPath.Text = "CFG: @@" + cfg_path;
                tbSCEditPath.Text = "SpeedCam: @@" + this_speedcam;
                tbNavSCEditPath.Text = "Navitel SpeedCam: @@" + SC_Navitel;
            }
        }
        private void bSave_Click(object sender, System.EventArgs e)
        {
            if (rbAPI.Checked == true)
            {
                GPS_Driver = "API";
            }
            else
            {
                // Adds the "COM," prefix that Form2_Load strips when it reads the setting back.
                GPS_Driver = "COM," + tbCom.Text;
            }
            region = tbRegion.Text;
            string path = tbCFGEditPath.Text;
            // Example: "CFG: @@\Storage\a.cfg" has its first '@' at index 5, so the substring
            // starts at 7 and gives "\Storage\a.cfg". If the marker is deleted, IndexOf returns -1
            // and the first character of the text is dropped.
            int at = path.IndexOf("@");
            path = path.Substring(at + 2, path.Length - (at + 2));
            cfg_path = path;


            path = tbSCEditPath.Text;
             at = path.IndexOf("@");
            path = path.Substring(at + 2, path.Length - (at + 2));
            this_speedcam = path;

            path = tbNavSCEditPath.Text;
            at = path.IndexOf("@");
            path = path.Substring(at + 2, path.Length - (at + 2));
            SC_Navitel = path;
            // Passing false overwrites the file. The lines are written in exactly the order
            // Form2_Load reads them.
            StreamWriter sWriter = new StreamWriter(AppPath + "\\Cfg.cfg", false, System.Text.Encoding.GetEncoding(1251));
            sWriter.WriteLine(cfg_path);
            sWriter.WriteLine(this_speedcam);
            sWriter.WriteLine(SC_Navitel);
            // iT, iS and iD are not editable on this form; they are written back as loaded. If
            // Cfg.cfg did not exist at load, they are saved as 0.
            sWriter.WriteLine(iT.ToString());
            sWriter.WriteLine(iS.ToString());
            sWriter.WriteLine(iD.ToString());
            sWriter.WriteLine(region);
            sWriter.WriteLine(GPS_Driver);
            sWriter.Close();
            Close();
        }
        private void bCansel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        { 
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbCom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbCom = new System.Windows.Forms.RadioButton();
            this.rbAPI = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.tbRegion = new System.Windows.Forms.TextBox();
            this.bSave = new System.Windows.Forms.Button();
            this.bCansel = new System.Windows.Forms.Button();
            this.tbCFGEditPath = new System.Windows.Forms.TextBox();
            this.tbSCEditPath = new System.Windows.Forms.TextBox();
            this.tbNavSCEditPath = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbCom);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.rbCom);
            this.panel1.Controls.Add(this.rbAPI);
            this.panel1.Location = new System.Drawing.Point(0, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 81);
            // 
            // tbCom
            // 
            this.tbCom.Location = new System.Drawing.Point(99, 53);
            this.tbCom.Name = "tbCom";
            this.tbCom.Size = new System.Drawing.Size(76, 21);
            this.tbCom.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 23);
            this.label1.Text = "Подключение к GPS:";
            // 
            // rbCom
            // 
            this.rbCom.Location = new System.Drawing.Point(3, 53);
            this.rbCom.Name = "rbCom";
            this.rbCom.Size = new System.Drawing.Size(90, 24);
            this.rbCom.TabIndex = 1;
            this.rbCom.Text = "COM-порт";
            // 
            // rbAPI
            // 
            this.rbAPI.Location = new System.Drawing.Point(3, 26);
            this.rbAPI.Name = "rbAPI";
            this.rbAPI.Size = new System.Drawing.Size(139, 21);
            this.rbAPI.TabIndex = 0;
            this.rbAPI.Text = "Cистема  (WM API)";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 207);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 21);
            this.label5.Text = "Регион:";
            // 
            // tbRegion
            // 
            this.tbRegion.Location = new System.Drawing.Point(55, 207);
            this.tbRegion.Name = "tbRegion";
            this.tbRegion.Size = new System.Drawing.Size(185, 21);
            this.tbRegion.TabIndex = 5;
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(2, 234);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(130, 30);
            this.bSave.TabIndex = 9;
            this.bSave.Text = "Save options";
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bCansel
            // 
            this.bCansel.Location = new System.Drawing.Point(180, 234);
            this.bCansel.Name = "bCansel";
            this.bCansel.Size = new System.Drawing.Size(58, 30);
            this.bCansel.TabIndex = 10;
            this.bCansel.Text = "Cansel";
            this.bCansel.Click += new System.EventHandler(this.bCansel_Click);
            // 
            // tbCFGEditPath
            // 
            this.tbCFGEditPath.Location = new System.Drawing.Point(0, 0);
            this.tbCFGEditPath.Multiline = true;
            this.tbCFGEditPath.Name = "tbCFGEditPath";
            this.tbCFGEditPath.Size = new System.Drawing.Size(240, 38);
            this.tbCFGEditPath.TabIndex = 11;
            // 
            // tbSCEditPath
            // 
            this.tbSCEditPath.Location = new System.Drawing.Point(0, 40);
            this.tbSCEditPath.Multiline = true;
            this.tbSCEditPath.Name = "tbSCEditPath";
            this.tbSCEditPath.Size = new System.Drawing.Size(240, 38);
            this.tbSCEditPath.TabIndex = 16;
            // 
            // tbNavSCEditPath
            // 
            this.tbNavSCEditPath.Location = new System.Drawing.Point(0, 80);
            this.tbNavSCEditPath.Multiline = true;
            this.tbNavSCEditPath.Name = "tbNavSCEditPath";
            this.tbNavSCEditPath.Size = new System.Drawing.Size(240, 38);
            this.tbNavSCEditPath.TabIndex = 17;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tbNavSCEditPath);
            this.Controls.Add(this.tbSCEditPath);
            this.Controls.Add(this.tbCFGEditPath);
            this.Controls.Add(this.bCansel);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.tbRegion);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "Form2";
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
