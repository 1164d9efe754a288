/*
 * Records speed-camera points on a Windows Mobile device: the form takes GPS fixes, shows them
 * with the three nearest stored points, and lets the user add, edit or delete points kept in a
 * local text file. At load it reads Cfg.cfg, or writes defaults, and then reads the points file
 * named there into PA. GPS events reach UpdateData through Invoke, which ranks PA by distance into
 * i1, i2 and i3. New_point or a click on a row fills the shared point field and switches to the
 * editor. Commit and Delete rewrite the points file and the config and return to the main view;
 * Copy to Navitel merges the local lines into the navigator's file.
 */
namespace GpsTest
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using Microsoft.WindowsMobile.Samples.Location;
	using System.IO;
	using System.Text;
	using System.Reflection;
	using GPSDuplicatePointRemover;

    /// <summary>
    /// The only form shown here: show_controls swaps between the main view (status text, New_point
    /// and three nearest-point rows) and the editor view (type, speed and direction pickers with
    /// Commit, Delete and Cancel).
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        #region Variables and Properties

        //Menus
        private MenuItem exitMenuItem;
        private MainMenu mainMenu1;
        private Label status;
        private MenuItem mainMenuItem;
        private MenuItem startGpsMenuItem;
        private MenuItem stopGpsMenuItem;
        /// <summary>
        /// Delegate for UpdateData, created in Form1_Load before the GPS events are subscribed,
        /// because both event handlers pass it to Invoke.
        /// </summary>
        private EventHandler updateDataHandler;

        //GPS Variables
        private Gps gps = new Gps();
        /// <summary>
        /// Last values received from the GPS events; each stays null until the first event of its
        /// kind, and UpdateData checks for that.
        /// </summary>
        private GpsDeviceState device;
        private GpsPosition position;
        private Button bNewPoint;
        private ImageList ilType;
        private ImageList ilSpeed;
        private ImageList ilDir;
        private Button Cansel;
        private Button Commit;
        private PictureBox pbDir;
        private PictureBox pbSpeed;
        private Button nDir;
        private Button nSpeed;
        private Button pDir;
        private Button pSpeed;
        private Button nType;
        private Button pType;
        private Label lType;
        private Label lDir;
        private PictureBox pbDir1;
        private PictureBox pbSpeed1;
		private Panel pan2;
        private PictureBox pbDir2;
        private PictureBox pbSpeed2;
		private PictureBox pbType2;
		private Label l2;
		private Panel pan3;
        private PictureBox pbDir3;
        private PictureBox pbSpeed3;
		private PictureBox pbType3;
		private Label l3;
        private Panel pan1;
        private Label l1;
        private PictureBox pbType1;
        private PictureBox pbType;
        private MenuItem copyToNavitelMenuItem;
        private MenuItem optionsMenuItem;
        private Button bDelete;
		//NSC variables
        protected string line = "";
		/// <summary>
		/// Count of points read in Form1_Load; adding or deleting points later does not change it.
		/// </summary>
		protected int loaded_points;
		/// <summary>
		/// Path of the local points file, taken from the second line of Cfg.cfg.
		/// </summary>
		protected string this_speedcam;
		protected string cfg_path;
		/// <summary>
		/// Path of the navigator's points file that Copy to Navitel overwrites; the third config
		/// line.
		/// </summary>
		protected string SC_Navitel;
		/// <summary>
		/// region and GPS_Driver are only read and written back with the config in this form.
		/// </summary>
		protected string region;
		/// <summary>
		/// Folder of the running module; Cfg.cfg is kept there, and so is the points file when the
		/// defaults are written.
		/// </summary>
		protected string AppPath;
		protected string GPS_Driver;

		/// <summary>
		/// The point shown in the editor. It starts with the indices from the config and keeps the
		/// last used indices between edits; save_config writes them back.
		/// </summary>
		private NavitelSpeedCamPoint point = new NavitelSpeedCamPoint();
		/// <summary>
		/// Stored points in file order. i1, i2, i3 and t_p are indices into this list, so a removal
		/// shifts the points they refer to.
		/// </summary>
		private IList PA = new System.Collections.Generic.List<NavitelSpeedCamPoint>();
        /// <summary>
        /// Scratch distance in metres for the point being ranked in UpdateData.
        /// </summary>
        protected double Rast;
		// PA indexes of the three nearest rows; -1 while a row has no point to open.
		protected int i1 = -1;
		protected int i2 = -1;
		protected int i3 = -1;
		protected int t_p;

        #endregion

		
        #region Constructor and Destructor

        public Form1()
        {
            InitializeComponent();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

		
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.mainMenuItem = new System.Windows.Forms.MenuItem();
            this.startGpsMenuItem = new System.Windows.Forms.MenuItem();
            this.stopGpsMenuItem = new System.Windows.Forms.MenuItem();
            this.optionsMenuItem = new System.Windows.Forms.MenuItem();
            this.copyToNavitelMenuItem = new System.Windows.Forms.MenuItem();
            this.status = new System.Windows.Forms.Label();
            this.bNewPoint = new System.Windows.Forms.Button();
            this.ilType = new System.Windows.Forms.ImageList();
            this.ilSpeed = new System.Windows.Forms.ImageList();
            this.ilDir = new System.Windows.Forms.ImageList();
            this.Cansel = new System.Windows.Forms.Button();
            this.Commit = new System.Windows.Forms.Button();
            this.pbDir = new System.Windows.Forms.PictureBox();
            this.pbSpeed = new System.Windows.Forms.PictureBox();
            this.nDir = new System.Windows.Forms.Button();
            this.nSpeed = new System.Windows.Forms.Button();
            this.pDir = new System.Windows.Forms.Button();
            this.pSpeed = new System.Windows.Forms.Button();
            this.nType = new System.Windows.Forms.Button();
            this.pType = new System.Windows.Forms.Button();
            this.lType = new System.Windows.Forms.Label();
            this.lDir = new System.Windows.Forms.Label();
            this.pan1 = new System.Windows.Forms.Panel();
            this.pbDir1 = new System.Windows.Forms.PictureBox();
            this.pbSpeed1 = new System.Windows.Forms.PictureBox();
            this.pbType1 = new System.Windows.Forms.PictureBox();
            this.l1 = new System.Windows.Forms.Label();
            this.pbType = new System.Windows.Forms.PictureBox();
            this.pan2 = new System.Windows.Forms.Panel();
            this.pbDir2 = new System.Windows.Forms.PictureBox();
            this.pbSpeed2 = new System.Windows.Forms.PictureBox();
            this.pbType2 = new System.Windows.Forms.PictureBox();
            this.l2 = new System.Windows.Forms.Label();
            this.pan3 = new System.Windows.Forms.Panel();
            this.pbDir3 = new System.Windows.Forms.PictureBox();
            this.pbSpeed3 = new System.Windows.Forms.PictureBox();
            this.pbType3 = new System.Windows.Forms.PictureBox();
            this.l3 = new System.Windows.Forms.Label();
            this.bDelete = new System.Windows.Forms.Button();
            this.pan1.SuspendLayout();
            this.pan2.SuspendLayout();
            this.pan3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.exitMenuItem);
            this.mainMenu1.MenuItems.Add(this.mainMenuItem);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // mainMenuItem
            // 
            this.mainMenuItem.MenuItems.Add(this.startGpsMenuItem);
            this.mainMenuItem.MenuItems.Add(this.stopGpsMenuItem);
            this.mainMenuItem.MenuItems.Add(this.optionsMenuItem);
            this.mainMenuItem.MenuItems.Add(this.copyToNavitelMenuItem);
            this.mainMenuItem.Text = "Main";
            // 
            // startGpsMenuItem
            // 
            this.startGpsMenuItem.Text = "Start GPS";
            this.startGpsMenuItem.Click += new System.EventHandler(this.startGpsMenuItem_Click);
            // 
            // stopGpsMenuItem
            // 
            this.stopGpsMenuItem.Enabled = false;
            this.stopGpsMenuItem.Text = "Stop GPS";
            this.stopGpsMenuItem.Click += new System.EventHandler(this.stopGpsMenuItem_Click);
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Text = "Options";
            this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
            // 
            // copyToNavitelMenuItem
            // 
            this.copyToNavitelMenuItem.Text = "Copy to Navitel";
            this.copyToNavitelMenuItem.Click += new System.EventHandler(this.copyToNavitelMenuItem_Click);
            // 
            // status
            // 
            this.status.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.status.Location = new System.Drawing.Point(0, 0);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(237, 140);
            this.status.Text = "label1";
            // 
            // bNewPoint
            // 
            this.bNewPoint.Enabled = false;
            this.bNewPoint.Location = new System.Drawing.Point(67, 217);
            this.bNewPoint.Name = "bNewPoint";
            this.bNewPoint.Size = new System.Drawing.Size(100, 50);
            this.bNewPoint.TabIndex = 1;
            this.bNewPoint.Text = "New_point";
            this.bNewPoint.Click += new System.EventHandler(this.bNewPoint_Click);
            // 
            // ilType
            // 
            this.ilType.ImageSize = new System.Drawing.Size(46, 40);
            this.ilType.Images.Clear();
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.ilType.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            // 
            // ilSpeed
            // 
            this.ilSpeed.ImageSize = new System.Drawing.Size(46, 40);
            this.ilSpeed.Images.Clear();
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
            this.ilSpeed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
            // 
            // ilDir
            // 
            this.ilDir.ImageSize = new System.Drawing.Size(46, 40);
            this.ilDir.Images.Clear();
            this.ilDir.Images.Add(((System.Drawing.Image)(resources.GetObject("resource22"))));
            this.ilDir.Images.Add(((System.Drawing.Image)(resources.GetObject("resource23"))));
            this.ilDir.Images.Add(((System.Drawing.Image)(resources.GetObject("resource24"))));
            // 
            // Cansel
            // 
            this.Cansel.Location = new System.Drawing.Point(191, 209);
            this.Cansel.Name = "Cansel";
            this.Cansel.Size = new System.Drawing.Size(45, 45);
            this.Cansel.TabIndex = 23;
            this.Cansel.Text = "Cansel";
            this.Cansel.Click += new System.EventHandler(this.Cansel_Click);
            // 
            // Commit
            // 
            this.Commit.Location = new System.Drawing.Point(4, 211);
            this.Commit.Name = "Commit";
            this.Commit.Size = new System.Drawing.Size(100, 43);
            this.Commit.TabIndex = 22;
            this.Commit.Text = "Commit";
            this.Commit.Click += new System.EventHandler(this.Commit_Click);
            // 
            // pbDir
            // 
            this.pbDir.Location = new System.Drawing.Point(97, 148);
            this.pbDir.Name = "pbDir";
            this.pbDir.Size = new System.Drawing.Size(46, 40);
            this.pbDir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // pbSpeed
            // 
            this.pbSpeed.Location = new System.Drawing.Point(97, 75);
            this.pbSpeed.Name = "pbSpeed";
            this.pbSpeed.Size = new System.Drawing.Size(46, 40);
            this.pbSpeed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // nDir
            // 
            this.nDir.Location = new System.Drawing.Point(191, 148);
            this.nDir.Name = "nDir";
            this.nDir.Size = new System.Drawing.Size(45, 45);
            this.nDir.TabIndex = 21;
            this.nDir.Text = ">>";
            this.nDir.Click += new System.EventHandler(this.nDir_Click);
            // 
            // nSpeed
            // 
            this.nSpeed.Location = new System.Drawing.Point(191, 75);
            this.nSpeed.Name = "nSpeed";
            this.nSpeed.Size = new System.Drawing.Size(45, 45);
            this.nSpeed.TabIndex = 20;
            this.nSpeed.Text = ">>";
            this.nSpeed.Click += new System.EventHandler(this.nSpeed_Click);
            // 
            // pDir
            // 
            this.pDir.Location = new System.Drawing.Point(4, 148);
            this.pDir.Name = "pDir";
            this.pDir.Size = new System.Drawing.Size(45, 45);
            this.pDir.TabIndex = 19;
            this.pDir.Text = "<<";
            this.pDir.Click += new System.EventHandler(this.pDir_Click);
            // 
            // pSpeed
            // 
            this.pSpeed.Location = new System.Drawing.Point(4, 75);
            this.pSpeed.Name = "pSpeed";
            this.pSpeed.Size = new System.Drawing.Size(45, 45);
            this.pSpeed.TabIndex = 18;
            this.pSpeed.Text = "<<";
            this.pSpeed.Click += new System.EventHandler(this.pSpeed_Click);
            // 
            // nType
            // 
            this.nType.Location = new System.Drawing.Point(191, 24);
            this.nType.Name = "nType";
            this.nType.Size = new System.Drawing.Size(45, 45);
            this.nType.TabIndex = 17;
            this.nType.Text = ">>";
            this.nType.Click += new System.EventHandler(this.nType_Click);
            // 
            // pType
            // 
            this.pType.Location = new System.Drawing.Point(4, 24);
            this.pType.Name = "pType";
            this.pType.Size = new System.Drawing.Size(45, 45);
            this.pType.TabIndex = 16;
            this.pType.Text = "<<";
            this.pType.Click += new System.EventHandler(this.pType_Click);
            // 
            // lType
            // 
            this.lType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lType.Location = new System.Drawing.Point(0, 0);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(240, 21);
            this.lType.Text = "label1";
            this.lType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lDir
            // 
            this.lDir.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lDir.Location = new System.Drawing.Point(0, 123);
            this.lDir.Name = "lDir";
            this.lDir.Size = new System.Drawing.Size(239, 22);
            this.lDir.Text = "label1";
            this.lDir.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pan1
            // 
            this.pan1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.pan1.Controls.Add(this.pbDir1);
            this.pan1.Controls.Add(this.pbSpeed1);
            this.pan1.Controls.Add(this.pbType1);
            this.pan1.Controls.Add(this.l1);
            this.pan1.Location = new System.Drawing.Point(0, 90);
            this.pan1.Name = "pan1";
            this.pan1.Size = new System.Drawing.Size(240, 40);
            this.pan1.Click += new System.EventHandler(this.pan1_Click);
            // 
            // pbDir1
            // 
            this.pbDir1.Location = new System.Drawing.Point(92, 0);
            this.pbDir1.Name = "pbDir1";
            this.pbDir1.Size = new System.Drawing.Size(35, 35);
            this.pbDir1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDir1.Click += new System.EventHandler(this.pbDir1_Click);
            // 
            // pbSpeed1
            // 
            this.pbSpeed1.Location = new System.Drawing.Point(46, 0);
            this.pbSpeed1.Name = "pbSpeed1";
            this.pbSpeed1.Size = new System.Drawing.Size(35, 35);
            this.pbSpeed1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSpeed1.Click += new System.EventHandler(this.pbSpeed1_Click);
            // 
            // pbType1
            // 
            this.pbType1.Location = new System.Drawing.Point(0, 0);
            this.pbType1.Name = "pbType1";
            this.pbType1.Size = new System.Drawing.Size(35, 35);
            this.pbType1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbType1.Click += new System.EventHandler(this.pbType1_Click);
            // 
            // l1
            // 
            this.l1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l1.Location = new System.Drawing.Point(143, 3);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(94, 22);
            this.l1.Text = "Отсутствует";
            // 
            // pbType
            // 
            this.pbType.Location = new System.Drawing.Point(97, 24);
            this.pbType.Name = "pbType";
            this.pbType.Size = new System.Drawing.Size(46, 40);
            this.pbType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pan2
            // 
            this.pan2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.pan2.Controls.Add(this.pbDir2);
            this.pan2.Controls.Add(this.pbSpeed2);
            this.pan2.Controls.Add(this.pbType2);
            this.pan2.Controls.Add(this.l2);
            this.pan2.Location = new System.Drawing.Point(0, 132);
            this.pan2.Name = "pan2";
            this.pan2.Size = new System.Drawing.Size(240, 40);
            this.pan2.Click += new System.EventHandler(this.pan2_Click);
            // 
            // pbDir2
            // 
            this.pbDir2.Location = new System.Drawing.Point(92, 0);
            this.pbDir2.Name = "pbDir2";
            this.pbDir2.Size = new System.Drawing.Size(35, 35);
            this.pbDir2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDir2.Click += new System.EventHandler(this.pbDir2_Click);
            // 
            // pbSpeed2
            // 
            this.pbSpeed2.Location = new System.Drawing.Point(46, 0);
            this.pbSpeed2.Name = "pbSpeed2";
            this.pbSpeed2.Size = new System.Drawing.Size(35, 35);
            this.pbSpeed2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSpeed2.Click += new System.EventHandler(this.pbSpeed2_Click);
            // 
            // pbType2
            // 
            this.pbType2.Location = new System.Drawing.Point(0, 0);
            this.pbType2.Name = "pbType2";
            this.pbType2.Size = new System.Drawing.Size(35, 35);
            this.pbType2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbType2.Click += new System.EventHandler(this.pbType2_Click);
            // 
            // l2
            // 
            this.l2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l2.Location = new System.Drawing.Point(143, 3);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(94, 22);
            this.l2.Text = "Отсутствует";
            // 
            // pan3
            // 
            this.pan3.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.pan3.Controls.Add(this.pbDir3);
            this.pan3.Controls.Add(this.pbSpeed3);
            this.pan3.Controls.Add(this.pbType3);
            this.pan3.Controls.Add(this.l3);
            this.pan3.Location = new System.Drawing.Point(0, 174);
            this.pan3.Name = "pan3";
            this.pan3.Size = new System.Drawing.Size(240, 40);
            this.pan3.Click += new System.EventHandler(this.pan3_Click);
            // 
            // pbDir3
            // 
            this.pbDir3.Location = new System.Drawing.Point(92, 0);
            this.pbDir3.Name = "pbDir3";
            this.pbDir3.Size = new System.Drawing.Size(35, 35);
            this.pbDir3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDir3.Click += new System.EventHandler(this.pbDir3_Click);
            // 
            // pbSpeed3
            // 
            this.pbSpeed3.Location = new System.Drawing.Point(46, 0);
            this.pbSpeed3.Name = "pbSpeed3";
            this.pbSpeed3.Size = new System.Drawing.Size(35, 35);
            this.pbSpeed3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSpeed3.Click += new System.EventHandler(this.pbSpeed3_Click);
            // 
            // pbType3
            // 
            this.pbType3.Location = new System.Drawing.Point(0, 0);
            this.pbType3.Name = "pbType3";
            this.pbType3.Size = new System.Drawing.Size(35, 35);
            this.pbType3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbType3.Click += new System.EventHandler(this.pbType3_Click);
            // 
            // l3
            // 
            this.l3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l3.Location = new System.Drawing.Point(143, 3);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(94, 22);
            this.l3.Text = "Отсутствует";
            // 
            // bDelete
            // 
            this.bDelete.Location = new System.Drawing.Point(122, 209);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(45, 45);
            this.bDelete.TabIndex = 27;
            this.bDelete.Text = "Delete";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.pan3);
            this.Controls.Add(this.pan2);
            this.Controls.Add(this.pbType);
            this.Controls.Add(this.pan1);
            this.Controls.Add(this.lDir);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.Cansel);
            this.Controls.Add(this.Commit);
            this.Controls.Add(this.pbDir);
            this.Controls.Add(this.pbSpeed);
            this.Controls.Add(this.nDir);
            this.Controls.Add(this.nSpeed);
            this.Controls.Add(this.pDir);
            this.Controls.Add(this.pSpeed);
            this.Controls.Add(this.nType);
            this.Controls.Add(this.pType);
            this.Controls.Add(this.bNewPoint);
            this.Controls.Add(this.status);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "SpeedCamFillerUp";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.pan1.ResumeLayout(false);
            this.pan2.ResumeLayout(false);
            this.pan3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        static void Main()
        {
            // Runs the message loop until the form closes.
            Application.Run(new Form1());
        }

        /// <summary>
        /// Closes the GPS, saves the config only in the case below, then closes the form;
        /// Form1_Closed checks gps.Opened again, so the GPS is not closed a second time.
        /// </summary>
        private void exitMenuItem_Click(object sender, System.EventArgs e)
        {
            //Close any open GPS devices
            if (gps.Opened)
            {
                gps.Close();
            }
			// The config is saved on exit only when the camera file held points at launch.
			if (loaded_points > 0)
			{
				save_config();
			}

            //Close our Form object
            Close();
        }

        /// <summary>
        /// Order matters here: updateDataHandler must exist before any event can fire, AppPath must
        /// be set before load_config builds paths from it, and load_config must run before
        /// this_speedcam is used.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            //Initialize our eventhandler
            updateDataHandler = new System.EventHandler(this.UpdateData);

            //Size our status label to the size of the client rectangle
            status.Text = "";
            status.Width = Screen.PrimaryScreen.WorkingArea.Width;
            status.Height = Screen.PrimaryScreen.WorkingArea.Height;

            //Subscribe to the LocationChanged and DeviceStateChanged events
            gps.DeviceStateChanged += new DeviceStateChangedEventHandler(gps_DeviceStateChanged);
            gps.LocationChanged += new LocationChangedEventHandler(gps_LocationChanged);
			show_controls(true);
			//Get AppPath
			
			AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			load_config();

			// A missing points file is created empty, so PA starts empty; otherwise each non-blank
			// line becomes one point.
			if (!File.Exists(this_speedcam))
			{
				StreamWriter sw = new StreamWriter(this_speedcam);
				sw.Write("");
				sw.Close();
			}
			else
			{
				// Code page 1251 is also used for the config file and the navigator file.
				StreamReader sr = new StreamReader(this_speedcam, Encoding.GetEncoding(1251));
				string k = "";
				while ((k = sr.ReadLine()) != null)
				{
					if (k != "")
					{
						NavitelSpeedCamPoint q = new NavitelSpeedCamPoint(k);
						PA.Add(q);
					}
				}
				sr.Close();
			}
			loaded_points = PA.Count;
        }

        /// <summary>
        /// Stores the fix, then runs UpdateData on the form's thread through Invoke, which waits
        /// until UpdateData finishes; controls may only be touched from that thread.
        /// </summary>
        protected void gps_LocationChanged(object sender, LocationChangedEventArgs args)
        {
            position = args.Position;
            
            //Make sure to update the UI on the correct thread
            this.Invoke(updateDataHandler);
        }

        /// <summary>
        /// Same pattern as gps_LocationChanged, for changes in device state.
        /// </summary>
        private void gps_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            device = args.DeviceState;

            //Make sure to update the UI on the correct thread
            this.Invoke(updateDataHandler);
        }

        /// <summary>
        /// Builds the status text from the device state and each valid part of the fix, and
        /// refreshes the three nearest-point rows; nothing changes while the GPS is closed.
        /// </summary>
        private void UpdateData(object sender, EventArgs args)
        {
            //Check if the GPS device is opened
            if (gps.Opened)
            {
                string NS,EW;
                double Latitude,Longitude;
                string message = "";

                //Display the current device state info
                if (device != null)
                {
                    message = device.FriendlyName + " " + 
                        device.ServiceState + ", " + 
                        device.DeviceState + ". ";
                }

                //Check if we have position data
                if (position != null)
                {
                    // From the first fix on, New_point is enabled; bNewPoint_Click reads position
                    // and relies on it being set.
                    bNewPoint.Enabled = true;

                    if (position.TimeValid)
                    {
                        //Convert utc to local time and display
                        System.TimeZone localZone = System.TimeZone.CurrentTimeZone;
                        System.DateTime currentDate = localZone.ToLocalTime(position.Time);

                        message += currentDate.ToString() + "\n";
                    }
                    if (position.LatitudeValid)
                    {
                        Latitude = position.Latitude;

                        // Values at or below zero take the S branch and are made positive, so the
                        // degree, minute and second parts below are never negative.
                        if (Latitude > 0)
                        {
                            NS = "N";
                        }
                        else
                        {
                            NS = "S";
                            Latitude = -Latitude;
                        }
                        // Example: 55.7558 gives 55 degrees, (int)45.348 = 45 minutes and (0.7558
                        // − 0.75) × 3600 = 20.88 seconds; the int cast truncates to two decimals
                        // rather than rounding.
                        int latDeg = (int)Latitude;
                        int latMin = (int)((Latitude - latDeg) * 60);
                        double latSec = (Latitude - latDeg - latMin / 60d) * 3600;
                        latSec = (int)(latSec * 100) / 100d;
                        message += NS + latDeg + "º " + latMin + "' " + latSec + "'' ";
                    }
                    if (position.LongitudeValid)
                    {
                        Longitude = position.Longitude;

                        if (Longitude > 0)
                        {
                            EW = "E";
                        }
                        else
                        {
                            EW = "W";
                            Longitude = -Longitude;
                        }
                        // The same degree, minute and second split as for latitude.
                        int lonDeg = (int)Longitude;
                        int lonMin = (int)((Longitude - lonDeg) * 60);
                        double lonSec = (Longitude - lonDeg - lonMin / 60d) * 3600;
                        lonSec = (int)(lonSec * 100) / 100d;
                        message += EW + lonDeg + "º " + lonMin + "' " + lonSec + "''\n";
                    }
                    if (position.SpeedValid)
                    {
                        //knots to km/h
                        double speed = position.Speed * 1.852;
                        // Example: 10 knots × 1.852 = 18.52 km/h, and (int)185.2 / 10 = 18.5; the
                        // cast truncates.
                        speed = (int)(speed * 10) / 10d;
                        message += speed + " км/ч. ";
                    }
                    if (position.HeadingValid)
                    {
                        message += "Азимут: " + (int)position.Heading + "º\n";
                    }
                    // Shows satellites used / satellites in view, with the reported count in
                    // brackets; all three flags must be valid.
                    if (position.SatellitesInSolutionValid &&
                        position.SatellitesInViewValid &&
                        position.SatelliteCountValid)
                    {
                        message += "Спутники: " + 
                            position.GetSatellitesInSolution().Length + "/" +
                            position.GetSatellitesInView().Length + 
                            " (" + position.SatelliteCount + ")\n";          	
                    }
                    // After the point count, the rows are recomputed only when a coordinate is
                    // valid and PA has points; otherwise they keep what they showed before.
                    message += "Количество точек: " + PA.Count;
					//	вычисление инфы о ближайших видимых точках
					if  ((position.LongitudeValid || position.LatitudeValid) && PA.Count > 0)
					{
						// i2 and i3 stay -1 while fewer than two or three points are stored; such a
						// row keeps "Отсутствует".
						i1 =0;
						i2 = -1;
						i3 = -1;
						// Rmin, R2 and R3 are the distances of rows 1 to 3. R2 and R3 start at
						// MaxValue so any later point beats them. Example: distances 50, 20, 80
						// and 30 for PA[0..3] end with PA[1] at 20 m, PA[3] at 30 m and PA[0] at
						// 50 m.
						double Rmin = 0;
						double R2 = double.MaxValue;
						double R3 = double.MaxValue;
						// A temporary point that holds only the fix, so DistanceInMetres can
						// compare it with stored points.
						NavitelSpeedCamPoint here = new NavitelSpeedCamPoint();
						here.Latitude = position.Latitude;
						here.Longtitude = position.Longitude;
						Rmin = here.DistanceInMetres((NavitelSpeedCamPoint)PA[0]);
						// A point closer than a row takes that row, and the rows below it move
						// down by one. The loop starts at 1 because PA[0] already seeded Rmin.
						for(int i = 1; i <= PA.Count - 1; i++)
						{
							Rast = ((NavitelSpeedCamPoint)PA[i]).DistanceInMetres(here);
							// A distance equal to a row's does not displace that row, so among
							// equal distances the earlier PA index ranks higher.
							if (Rmin > Rast)
							{
								i3 = i2;
								R3 = R2;
								i2 = i1;
								R2 = Rmin;
								i1 = i;
								Rmin = Rast;
							}
							else if (R2 > Rast)
							{
								i3 = i2;
								R3 = R2;
								i2 = i;
								R2 = Rast;
							}
							else if (R3 > Rast)
							{
								i3 = i;
								R3 = Rast;
							}
						}

						// Row 1 always has a point here, because PA is non-empty and i1 starts at
						// 0.
						NavitelSpeedCamPoint nearest1 = (NavitelSpeedCamPoint)PA[i1];
						pbType1.Image = ilType.Images[nearest1.IndexOfType];
						pbSpeed1.Image = ilSpeed.Images[nearest1.IndexOfSpeed];
						pbDir1.Image = ilDir.Images[nearest1.IndexOfDir];
						// Distances are shown in whole metres; the cast truncates, so 37.9 shows
						// as 37.
						Rmin = (int)Rmin;
						l1.Text = Rmin.ToString() + " м.";

						if (i2 >= 0)
						{
							NavitelSpeedCamPoint nearest2 = (NavitelSpeedCamPoint)PA[i2];
							pbType2.Image = ilType.Images[nearest2.IndexOfType];
							pbSpeed2.Image = ilSpeed.Images[nearest2.IndexOfSpeed];
							pbDir2.Image = ilDir.Images[nearest2.IndexOfDir];
							R2 = (int)R2;
							l2.Text = R2.ToString() + " м.";
						}
						else
						{
							pbType2.Image = pbSpeed2.Image = pbDir2.Image = null;
							l2.Text = "Отсутствует";
						}

						if (i3 >= 0)
						{
							NavitelSpeedCamPoint nearest3 = (NavitelSpeedCamPoint)PA[i3];
							pbType3.Image = ilType.Images[nearest3.IndexOfType];
							pbSpeed3.Image = ilSpeed.Images[nearest3.IndexOfSpeed];
							pbDir3.Image = ilDir.Images[nearest3.IndexOfDir];
							R3 = (int)R3;
							l3.Text = R3.ToString() + " м.";
						}
						else
						{
							pbType3.Image = pbSpeed3.Image = pbDir3.Image = null;
							l3.Text = "Отсутствует";
						}
					}
                }
                
                //Update our status label
                status.Text = message;
            }
        }

        /// <summary>
        /// Runs on every close, including after Exit, where the GPS is already closed and the check
        /// skips it.
        /// </summary>
        private void Form1_Closed(object sender, System.EventArgs e)
        {
            //Close any open GPS devices
            if (gps.Opened)
            {
                gps.Close();
            }
        }

        /// <summary>
        /// Saves the config, closes the GPS and swaps which of Start and Stop is enabled;
        /// UpdateData stops refreshing while the GPS is closed.
        /// </summary>
        private void stopGpsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Save configuration
			save_config();
			//Close any open GPS devices
            if (gps.Opened)
            {
                gps.Close();
            }
            
            startGpsMenuItem.Enabled = true;
            stopGpsMenuItem.Enabled = false;
        }

        /// <summary>
        /// Once the GPS is open, its events start calling UpdateData; the menu state keeps Start
        /// and Stop from both being enabled.
        /// </summary>
        private void startGpsMenuItem_Click(object sender, System.EventArgs e)
        {
            //Open GPS device if it isn't already open
            if (!gps.Opened)
            {
                gps.Open();
            }
            
            startGpsMenuItem.Enabled = false;
            stopGpsMenuItem.Enabled = true;
        }

		/// <summary>
		/// Starts a new point at the current fix. Type, speed and direction keep the last values
		/// used, so repeated cameras of one kind need no changes.
		/// </summary>
		private void bNewPoint_Click(object sender, System.EventArgs e)
		{
			NavitelSpeedCamPoint last = point;
			point = new NavitelSpeedCamPoint();
			point.Type = last.Type;
			point.Speed = last.Speed;
			point.Direction = last.Direction;
			// A value of -1 makes Commit append the point and makes Delete remove nothing.
			t_p = -1;
			// Coordinates and heading come from the latest fix; position is set here because the
			// button is only enabled after a fix.
			point.Latitude = position.Latitude;
			point.Longtitude = position.Longitude;
			point.Heading = position.Heading;
			show_controls(false);
			// The editor pictures are looked up by the point's indices, against image lists of 11
			// type, 11 speed and 3 direction images.
			pbType.Image = ilType.Images[point.IndexOfType];
			pbSpeed.Image = ilSpeed.Images[point.IndexOfSpeed];
			pbDir.Image = ilDir.Images[point.IndexOfDir];
			lType.Text = point.NameOfType;
			lDir.Text = point.NameOfDir;

		}

		/// <summary>
		/// Each arrow steps an index by one and then redraws from the property, so the view shows
		/// whatever index the point kept.
		/// </summary>
		private void pType_Click(object sender, System.EventArgs e)
		{
			point.IndexOfType = point.IndexOfType - 1;
			pbType.Image = ilType.Images[point.IndexOfType];
			lType.Text = point.NameOfType;
		}

		private void nType_Click(object sender, System.EventArgs e)
		{
			point.IndexOfType = point.IndexOfType + 1;
			pbType.Image = ilType.Images[point.IndexOfType];
			lType.Text = point.NameOfType;
		}

		/// <summary>
		/// Speed has no text label; only the picture changes.
		/// </summary>
		private void pSpeed_Click(object sender, System.EventArgs e)
		{
			point.IndexOfSpeed = point.IndexOfSpeed - 1;
			pbSpeed.Image = ilSpeed.Images[point.IndexOfSpeed];
		}

		private void nSpeed_Click(object sender, System.EventArgs e)
		{
			point.IndexOfSpeed = point.IndexOfSpeed + 1;
			pbSpeed.Image = ilSpeed.Images[point.IndexOfSpeed];
        }

		private void pDir_Click(object sender, System.EventArgs e)
		{
			point.IndexOfDir = point.IndexOfDir - 1;
			pbDir.Image = ilDir.Images[point.IndexOfDir];
			lDir.Text = point.NameOfDir;
		}

		private void nDir_Click(object sender, System.EventArgs e)
		{
			point.IndexOfDir = point.IndexOfDir + 1;
			pbDir.Image = ilDir.Images[point.IndexOfDir];
			lDir.Text = point.NameOfDir;		
		}

		/// <summary>
		/// Stores the heading turned by 180°. For example, 90 becomes 270 and 200 becomes 20, so
		/// values from 0 up to 360 stay in that range.
		/// </summary>
		private void Commit_Click(object sender, System.EventArgs e)
		{
			//save point
			if (point.Heading < 180)
			{
				point.Heading = point.Heading + 180;
			}
			else
			{
				point.Heading = point.Heading - 180;
			}
			// New points are appended, and they are ranked like any other point on the next fix.
			if (t_p < 0)
			{
				PA.Add(point);
			}
			else
			{
				PA[t_p] = point;
			}
			// save_points also returns to the main view and saves the config.
			save_points();
		}

		/// <summary>
		/// Discards the edit: PA is untouched, and point keeps its changed indices for the next
		/// New_point.
		/// </summary>
		private void Cansel_Click(object sender, System.EventArgs e)
		{
			show_controls(true);
		}

		/// <summary>
		/// true shows the main view and false shows the editor; each of the form's 19 controls
		/// belongs to exactly one of the two groups.
		/// </summary>
		private void show_controls(bool show_first)
		{
			pbType.Visible = !show_first;
			pbSpeed.Visible = !show_first;
			pbDir.Visible = !show_first;
			pDir.Visible = !show_first;
			pSpeed.Visible = !show_first;
			pType.Visible = !show_first;
			nDir.Visible = !show_first;
            nSpeed.Visible = !show_first;
			nType.Visible = !show_first;
			Commit.Visible = !show_first;
			Cansel.Visible = !show_first;
			lDir.Visible = !show_first;
			lType.Visible = !show_first;
			bDelete.Visible = !show_first;
			
			bNewPoint.Visible = show_first;
			pan1.Visible = show_first;
			pan2.Visible = show_first;
			pan3.Visible = show_first;
			status.Visible = show_first;
		}

		/// <summary>
		/// Writes eight lines in the fixed order that load_config reads them, so changing one
		/// method means changing the other. The three indices come from point, so the next launch
		/// starts the editor with them.
		/// </summary>
		private void save_config()
		{
			StreamWriter sw = new StreamWriter(AppPath + "\\Cfg.cfg", false, Encoding.GetEncoding(1251));
			sw.WriteLine(cfg_path);
			sw.WriteLine(this_speedcam);
			sw.WriteLine(SC_Navitel);
			sw.WriteLine(point.IndexOfType);
			sw.WriteLine(point.IndexOfSpeed);
			sw.WriteLine(point.IndexOfDir);
			sw.WriteLine(region);
			sw.WriteLine(GPS_Driver);
			sw.Close();
		}

		/// <summary>
		/// Reads Cfg.cfg, or writes it with the defaults when it is missing. Form1_Load calls it,
		/// and the Options menu after the dialog, so the main form uses the saved settings.
		/// </summary>
		private void load_config()
		{
			if (File.Exists(AppPath + "\\Cfg.cfg"))

			{
				StreamReader sr = new StreamReader(AppPath + "\\Cfg.cfg", Encoding.GetEncoding(1251));
				string sr_str;
				// Lines are stored by position; entries 3 to 5 must parse as integers.
				string[] sr_mass = new string[8];
				int c = 0;
				while ((sr_str = sr.ReadLine()) != null)
				{
					sr_mass[c] = sr_str;
					c++;
				}
				sr.Close();
				cfg_path = sr_mass[0];
				this_speedcam = sr_mass[1];
				SC_Navitel = sr_mass[2];
				point.IndexOfType = Int32.Parse(sr_mass[3]);
				point.IndexOfSpeed = Int32.Parse(sr_mass[4]);
				point.IndexOfDir = Int32.Parse(sr_mass[5]);
				region = sr_mass[6];
				GPS_Driver = sr_mass[7];
			}
			else
			{
				
				// Defaults: the config and points file sit beside the program and the indices are
				// 5, 3 and 1. The same values are set on the fields, so the form can run without
				// reading the file again.
				StreamWriter sw = new StreamWriter(AppPath + "\\Cfg.cfg", false, Encoding.GetEncoding(1251));
				cfg_path = AppPath + "\\Cfg.cfg";
				sw.WriteLine(cfg_path);
				this_speedcam = AppPath + "\\SpeedCam.txt";
				sw.WriteLine(this_speedcam);
				SC_Navitel = "\\Program Files\\Navitel\\SpeedCam.txt";
				sw.WriteLine(SC_Navitel);
				sw.WriteLine(5);
				point.IndexOfType = 5;
				sw.WriteLine(3);
				point.IndexOfSpeed = 3;
				sw.WriteLine(1);
				point.IndexOfDir = 1;
                sw.WriteLine(25);
				region = "25";
				sw.WriteLine("API");
				GPS_Driver = "API";
				sw.Close();
			}
		}

        private void optionsMenuItem_Click(object sender, System.EventArgs e)
        {
            GpsSample.Form2 settings = new GpsSample.Form2(); 
           
            settings.ShowDialog();
            load_config();
        }

        private void copyToNavitelMenuItem_Click(object sender, System.EventArgs e)
        {
            string Navitel="";
            if (System.IO.File.Exists(SC_Navitel))
            {
                StreamReader str = new StreamReader(SC_Navitel, Encoding.GetEncoding(1251));
                Navitel = str.ReadToEnd();
                str.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Не могу найти файл Спикама Навитела",
                    "Ошибка:",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
            if (System.IO.File.Exists(this_speedcam))
            {
                StreamReader str = new StreamReader(this_speedcam, Encoding.GetEncoding(1251));
                line = str.ReadToEnd();
                str.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Не могу найти файл Спикама",
                    "Ошибка:",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }

            // The navigator file is overwritten with its previous contents, a "\n", then the local
            // points it does not hold yet, all in code page 1251, so a second copy adds nothing
            // twice. If the navigator file was missing, it is created holding only the local points.
            string add = "";
            // Both texts are split on \r and \n, so CRLF and LF files compare line by line. Each
            // local line is added only if no identical line is already in the navigator file; for
            // example, old lines A and B with local lines B and C append only C.
            string[] old = Navitel.Split('\r', '\n');
            foreach (string l in line.Split('\r', '\n'))
            {
                if (l != "" && Array.IndexOf(old, l) < 0)
                {
                    add = add + l + "\n";
                }
            }
            StreamWriter swr = new StreamWriter(SC_Navitel, false, Encoding.GetEncoding(1251));
            swr.Write(Navitel);
            if (add != "")
            {
                swr.Write("\n");
                swr.Write(add);
            }
            swr.Close();

        }
		
		//обработка клика на point2
		private void pan2_Click(object sender, System.EventArgs e)
		{
			if (i2 < 0)
			{
				return;
			}
			t_p = i2;
			point = new NavitelSpeedCamPoint(((NavitelSpeedCamPoint)PA[t_p]).PointToString);
			point.Latitude = position.Latitude;
			point.Longtitude = position.Longitude;
			point.Heading = position.Heading;
			show_controls(false);
			pbType.Image = ilType.Images[point.IndexOfType];
			pbSpeed.Image = ilSpeed.Images[point.IndexOfSpeed];
			pbDir.Image = ilDir.Images[point.IndexOfDir];
			lType.Text = point.NameOfType;
			lDir.Text = point.NameOfDir;

		}
		// point3
		private void pan3_Click(object sender, System.EventArgs e)
		{
			if (i3 < 0)
			{
				return;
			}
			t_p = i3;
			point = new NavitelSpeedCamPoint(((NavitelSpeedCamPoint)PA[t_p]).PointToString);
            point.Latitude = position.Latitude;
            point.Longtitude = position.Longitude;
			point.Heading = position.Heading;
			show_controls(false);
			pbType.Image = ilType.Images[point.IndexOfType];
			pbSpeed.Image = ilSpeed.Images[point.IndexOfSpeed];
			pbDir.Image = ilDir.Images[point.IndexOfDir];
			lType.Text = point.NameOfType;
			lDir.Text = point.NameOfDir;

		}
		//point1
		private void pan1_Click(object sender, System.EventArgs e)
		{
			// t_p records which PA entry is being edited so Commit replaces and Delete removes that
			// entry. The editor works on a copy of it that takes the current GPS fix, so Cancel
			// leaves the stored entry as it was.
			if (i1 < 0)
			{
				return;
			}
			t_p = i1;
			point = new NavitelSpeedCamPoint(((NavitelSpeedCamPoint)PA[t_p]).PointToString);
			// The opened point takes the current fix's coordinates and heading, so committing
			// moves the stored point to where the device is now.
			point.Latitude = position.Latitude;
			point.Longtitude = position.Longitude;
			point.Heading = position.Heading;
			show_controls(false);
			pbType.Image = ilType.Images[point.IndexOfType];
			pbSpeed.Image = ilSpeed.Images[point.IndexOfSpeed];
			pbDir.Image = ilDir.Images[point.IndexOfDir];
			lType.Text = point.NameOfType;
			lDir.Text = point.NameOfDir;
		}
		//point1 type speed dir
		private void pbType1_Click(object sender, System.EventArgs e)
		{
			pan1_Click(sender, e);
		}

		private void pbSpeed1_Click(object sender, System.EventArgs e)
		{
			pan1_Click(sender, e);
		}

		private void pbDir1_Click(object sender, System.EventArgs e)
		{
			pan1_Click(sender, e);
		}
		//point2
		private void pbType2_Click(object sender, System.EventArgs e)
		{
			pan2_Click(sender, e);
		}

		private void pbSpeed2_Click(object sender, System.EventArgs e)
		{
			pan2_Click(sender, e);
		}

		private void pbDir2_Click(object sender, System.EventArgs e)
		{
			pan2_Click(sender, e);
		}
		//point3
		private void pbType3_Click(object sender, System.EventArgs e)
		{
			pan3_Click(sender, e);
		}

		private void pbSpeed3_Click(object sender, System.EventArgs e)
		{
			pan3_Click(sender, e);
		}

		private void pbDir3_Click(object sender, System.EventArgs e)
		{
			pan3_Click(sender, e);
		}

		private void bDelete_Click(object sender, System.EventArgs e)
		{
			// t_p is the PA index set when a row was opened, or -1 for a new point, which removes
			// nothing; RemoveAt shifts every later point down by one, so no row opens a point
			// until the next fix ranks them again.
			if (t_p >= 0)
			{
				PA.RemoveAt(t_p);
				i1 = i2 = i3 = -1;
			}
			save_points();
		}
		
		/// <summary>
		/// Rewrites the whole points file from PA, one point per line in PA order, each ending with
		/// \n. It then returns to the main view and saves the config, so the indices of the last
		/// edited point are kept.
		/// </summary>
		private void save_points()
		{
			StreamWriter sw = new StreamWriter(this_speedcam);
			for (int i = 0; i <= PA.Count - 1; i++)
			{
				sw.Write(((NavitelSpeedCamPoint)PA[i]).PointToString);
				sw.Write("\n");
			}
			sw.Close();
			show_controls(true);
			save_config();

		}
    }
}
