/*
 * Simulates weather readings by writing one formatted line to a chosen text file every three
 * seconds. The four combo boxes share one handler that copies the selected index into the cloud,
 * wind, rain or dark field, picked by the box's Tag. The numeric boxes are read only when a line
 * is written. The file path and numeric values are bound to user settings, while the combo
 * selections are restored in the constructor and saved on close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace BoltwoodSimulator
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBoxLight;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxRain;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxWind;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxCloud;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button buttonDataFile;
		private System.Windows.Forms.TextBox textBoxDataFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownHumidity;
		private System.Windows.Forms.NumericUpDown numericUpDownSkyTemp;
		private System.Windows.Forms.Label labelSkyTemp;
		private System.Windows.Forms.NumericUpDown numericUpDownAmbTemp;
		private System.Windows.Forms.Label labelAmbTemp;
		private System.Windows.Forms.NumericUpDown numericUpDownWindVel;
		private System.Windows.Forms.Label labelWindvel;
		/// <summary>
		/// Time of the last successful write; each line reports the whole seconds since then.
		/// </summary>
		private DateTime lastTime;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Selected combo indexes, written as the status fields of each line.
		/// </summary>
		internal int cloud, wind, rain, dark;


		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			lastTime = DateTime.Now;

			// Each assignment raises SelectedIndexChanged, so the matching status field is filled
			// before the first tick.
			comboBoxCloud.SelectedIndex = Properties.Settings.Default.Cloud;
			comboBoxWind.SelectedIndex = Properties.Settings.Default.Wind;
			comboBoxRain.SelectedIndex = Properties.Settings.Default.Rain;
			comboBoxLight.SelectedIndex = Properties.Settings.Default.Light;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

			timer.Tick += new System.EventHandler(this.timer_Tick);
			// Milliseconds, so a new line is written every 3 seconds.
			timer.Interval = 3000;
			timer.Enabled = true;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			UpdateFile();
		}

		private void buttonDataFile_Click(object sender, System.EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.CheckFileExists = true;
				dialog.DefaultExt = ".txt";
				dialog.Filter = "text files|*.txt";
				dialog.FileName = textBoxDataFile.Text;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					textBoxDataFile.Text = dialog.FileName;
					// The text box is bound to the DataFile setting, so this save keeps the chosen
					// path.
					Properties.Settings.Default.Save();
				}
			}
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox box = sender as ComboBox;
			if (box == null) return;
			// A Tag that matches no case leaves every field unchanged.
			switch (box.Tag.ToString())
			{
				case "cloud":
					cloud = box.SelectedIndex;
					break;
				case "wind":
					wind = box.SelectedIndex;
					break;
				case "rain":
					rain = box.SelectedIndex;
					break;
				case "dark":
					dark = box.SelectedIndex;
					break;
            }
		}

		private void UpdateFile()
		{
			// A bare file name has an empty directory part, which Directory.Exists rejects, so no
			// file is written until a full path is chosen.
			if (string.IsNullOrEmpty(textBoxDataFile.Text) ||
				!Directory.Exists(Path.GetDirectoryName(textBoxDataFile.Text)))
				return;

			// The format rounds to whole seconds, so 3.6 seconds becomes "00004".
			string elapsed = (DateTime.Now - lastTime).TotalSeconds.ToString("00000");

			string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ff");
			// OLE Automation date, the days since 1899-12-30 with five decimals, always using a
			// period as the decimal sign.
			string dateJul = DateTime.Now.ToOADate().ToString("000000.00000", CultureInfo.InvariantCulture);
			
			double skyTemp = (double)this.numericUpDownSkyTemp.Value;
			double humidity = (double)this.numericUpDownHumidity.Value;
			double ambTemp = (double)this.numericUpDownAmbTemp.Value;
			double dewPoint;
			using (ASCOM.Utilities.Util ut = new ASCOM.Utilities.Util())
			{
				dewPoint = ut.Humidity2DewPoint(humidity, ambTemp);
			}
			double windVel = (double)numericUpDownWindVel.Value;
			

			// Fixed-width fields, so a sky temperature of -10 becomes " -10.0". The field after
			// ambient temperature is ambient plus 5.
			string str = string.Format(CultureInfo.InvariantCulture,
				"{0} C K {1,6:F1} {2,6:F1} {3,6:F1} {4,6:F1} {5,3:F0} {6,6:F1} {7,3:F0} {8} {9} {10} {11} {12} {13} {14} {15} {16} {17}",
					date, skyTemp, ambTemp, ambTemp + 5, windVel, humidity, dewPoint,
					3, "0", "0", elapsed, dateJul, cloud, wind, rain, dark,
					0, 0);
			// FileMode.Create truncates the file, so it only ever holds the latest line. If the
			// write fails, the error is ignored and lastTime is not updated, so elapsed keeps
			// growing.
			try
			{
				using (TextWriter writer = new StreamWriter(
					new FileStream(textBoxDataFile.Text, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
				{
					writer.WriteLine(str);
				}
				lastTime = DateTime.Now;
			}
			catch
			{ }
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only the combo selections need copying here because the other controls update their
			// settings through bindings.
			Properties.Settings.Default.Cloud = comboBoxCloud.SelectedIndex;
			Properties.Settings.Default.Light = comboBoxLight.SelectedIndex;
			Properties.Settings.Default.Rain = comboBoxRain.SelectedIndex;
			Properties.Settings.Default.Wind = comboBoxWind.SelectedIndex;

			Properties.Settings.Default.Save();
		}
		#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		private void InitializeComponent()
		{
            this.comboBoxLight = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxRain = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxWind = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxCloud = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonDataFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSkyTemp = new System.Windows.Forms.Label();
            this.labelAmbTemp = new System.Windows.Forms.Label();
            this.labelWindvel = new System.Windows.Forms.Label();
            this.numericUpDownWindVel = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAmbTemp = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSkyTemp = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHumidity = new System.Windows.Forms.NumericUpDown();
            this.textBoxDataFile = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWindVel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAmbTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkyTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHumidity)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxLight
            // 
            this.comboBoxLight.FormattingEnabled = true;
            this.comboBoxLight.Items.AddRange(new object[] {
            "Unknown",
            "Dark",
            "Light",
            "Very Light"});
            this.comboBoxLight.Location = new System.Drawing.Point(48, 188);
            this.comboBoxLight.Name = "comboBoxLight";
            this.comboBoxLight.Size = new System.Drawing.Size(95, 21);
            this.comboBoxLight.TabIndex = 46;
            this.comboBoxLight.Tag = "dark";
            this.comboBoxLight.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 189);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 45;
            this.label6.Text = "Light";
            // 
            // comboBoxRain
            // 
            this.comboBoxRain.FormattingEnabled = true;
            this.comboBoxRain.Items.AddRange(new object[] {
            "Unknown",
            "Dry",
            "Wet",
            "Raining"});
            this.comboBoxRain.Location = new System.Drawing.Point(48, 159);
            this.comboBoxRain.Name = "comboBoxRain";
            this.comboBoxRain.Size = new System.Drawing.Size(95, 21);
            this.comboBoxRain.TabIndex = 43;
            this.comboBoxRain.Tag = "rain";
            this.comboBoxRain.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 162);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "Rain";
            // 
            // comboBoxWind
            // 
            this.comboBoxWind.FormattingEnabled = true;
            this.comboBoxWind.Items.AddRange(new object[] {
            "Unknown",
            "Calm",
            "Windy",
            "Very Windy"});
            this.comboBoxWind.Location = new System.Drawing.Point(48, 132);
            this.comboBoxWind.Name = "comboBoxWind";
            this.comboBoxWind.Size = new System.Drawing.Size(95, 21);
            this.comboBoxWind.TabIndex = 40;
            this.comboBoxWind.Tag = "wind";
            this.comboBoxWind.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Wind";
            // 
            // comboBoxCloud
            // 
            this.comboBoxCloud.FormattingEnabled = true;
            this.comboBoxCloud.Items.AddRange(new object[] {
            "Unknown",
            "Clear",
            "Cloudy",
            "Very Cloudy"});
            this.comboBoxCloud.Location = new System.Drawing.Point(48, 105);
            this.comboBoxCloud.Name = "comboBoxCloud";
            this.comboBoxCloud.Size = new System.Drawing.Size(95, 21);
            this.comboBoxCloud.TabIndex = 37;
            this.comboBoxCloud.Tag = "cloud";
            this.comboBoxCloud.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Cloud";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(198, 21);
            this.label7.TabIndex = 35;
            this.label7.Text = "Set the state for each parameter.";
            // 
            // buttonDataFile
            // 
            this.buttonDataFile.Location = new System.Drawing.Point(237, 14);
            this.buttonDataFile.Name = "buttonDataFile";
            this.buttonDataFile.Size = new System.Drawing.Size(25, 20);
            this.buttonDataFile.TabIndex = 50;
            this.buttonDataFile.Text = "...";
            this.buttonDataFile.UseVisualStyleBackColor = true;
            this.buttonDataFile.Click += new System.EventHandler(this.buttonDataFile_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 48;
            this.label2.Text = "Transfer file";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(173, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Humidity";
            // 
            // labelSkyTemp
            // 
            this.labelSkyTemp.AutoSize = true;
            this.labelSkyTemp.Location = new System.Drawing.Point(165, 135);
            this.labelSkyTemp.Name = "labelSkyTemp";
            this.labelSkyTemp.Size = new System.Drawing.Size(55, 13);
            this.labelSkyTemp.TabIndex = 53;
            this.labelSkyTemp.Text = "Sky Temp";
            // 
            // labelAmbTemp
            // 
            this.labelAmbTemp.AutoSize = true;
            this.labelAmbTemp.Location = new System.Drawing.Point(162, 162);
            this.labelAmbTemp.Name = "labelAmbTemp";
            this.labelAmbTemp.Size = new System.Drawing.Size(58, 13);
            this.labelAmbTemp.TabIndex = 55;
            this.labelAmbTemp.Text = "Amb Temp";
            // 
            // labelWindvel
            // 
            this.labelWindvel.AutoSize = true;
            this.labelWindvel.Location = new System.Drawing.Point(167, 191);
            this.labelWindvel.Name = "labelWindvel";
            this.labelWindvel.Size = new System.Drawing.Size(53, 13);
            this.labelWindvel.TabIndex = 57;
            this.labelWindvel.Text = "Wind Vel.";
            // 
            // numericUpDownWindVel
            // 
            this.numericUpDownWindVel.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BoltwoodSimulator.Properties.Settings.Default, "WindVel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownWindVel.DecimalPlaces = 1;
            this.numericUpDownWindVel.Location = new System.Drawing.Point(224, 189);
            this.numericUpDownWindVel.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownWindVel.Name = "numericUpDownWindVel";
            this.numericUpDownWindVel.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownWindVel.TabIndex = 58;
            this.numericUpDownWindVel.Value = global::BoltwoodSimulator.Properties.Settings.Default.WindVel;
            // 
            // numericUpDownAmbTemp
            // 
            this.numericUpDownAmbTemp.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BoltwoodSimulator.Properties.Settings.Default, "AmbTemp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownAmbTemp.DecimalPlaces = 1;
            this.numericUpDownAmbTemp.Location = new System.Drawing.Point(226, 160);
            this.numericUpDownAmbTemp.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownAmbTemp.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.numericUpDownAmbTemp.Name = "numericUpDownAmbTemp";
            this.numericUpDownAmbTemp.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownAmbTemp.TabIndex = 56;
            this.numericUpDownAmbTemp.Value = global::BoltwoodSimulator.Properties.Settings.Default.AmbTemp;
            // 
            // numericUpDownSkyTemp
            // 
            this.numericUpDownSkyTemp.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BoltwoodSimulator.Properties.Settings.Default, "SkyTemp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownSkyTemp.DecimalPlaces = 1;
            this.numericUpDownSkyTemp.Location = new System.Drawing.Point(226, 134);
            this.numericUpDownSkyTemp.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownSkyTemp.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.numericUpDownSkyTemp.Name = "numericUpDownSkyTemp";
            this.numericUpDownSkyTemp.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownSkyTemp.TabIndex = 54;
            this.numericUpDownSkyTemp.Value = global::BoltwoodSimulator.Properties.Settings.Default.SkyTemp;
            // 
            // numericUpDownHumidity
            // 
            this.numericUpDownHumidity.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BoltwoodSimulator.Properties.Settings.Default, "Humidity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownHumidity.Location = new System.Drawing.Point(226, 105);
            this.numericUpDownHumidity.Name = "numericUpDownHumidity";
            this.numericUpDownHumidity.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownHumidity.TabIndex = 52;
            this.numericUpDownHumidity.Value = global::BoltwoodSimulator.Properties.Settings.Default.Humidity;
            // 
            // textBoxDataFile
            // 
            this.textBoxDataFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BoltwoodSimulator.Properties.Settings.Default, "DataFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxDataFile.Location = new System.Drawing.Point(12, 37);
            this.textBoxDataFile.Name = "textBoxDataFile";
            this.textBoxDataFile.Size = new System.Drawing.Size(260, 20);
            this.textBoxDataFile.TabIndex = 49;
            this.textBoxDataFile.Text = global::BoltwoodSimulator.Properties.Settings.Default.DataFile;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 219);
            this.Controls.Add(this.numericUpDownWindVel);
            this.Controls.Add(this.labelWindvel);
            this.Controls.Add(this.numericUpDownAmbTemp);
            this.Controls.Add(this.labelAmbTemp);
            this.Controls.Add(this.numericUpDownSkyTemp);
            this.Controls.Add(this.labelSkyTemp);
            this.Controls.Add(this.numericUpDownHumidity);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDataFile);
            this.Controls.Add(this.textBoxDataFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxLight);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxRain);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxWind);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxCloud);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Name = "Form1";
            this.Text = "Boltwood Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWindVel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAmbTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkyTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHumidity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
