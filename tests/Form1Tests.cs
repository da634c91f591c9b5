/*
 * xUnit tests that drive the simulator's form through its named controls and pump its message loop
 * so its timer runs, then check the data file it writes. Each test writes into a fresh, randomly
 * named temporary folder, so runs cannot see each other's files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BoltwoodSimulator.Tests
{
	public class Form1Tests
	{
		static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		// Pumps the form's messages, and so its 3-second timer, until done or the deadline.
		static bool PumpUntil(Func<bool> done, double seconds)
		{
			// Application.DoEvents is what lets timer ticks run on this test thread; sleeping
			// alone would block them.
			DateTime deadline = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < deadline)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			// Checks again after the loop so that a condition met during the last sleep still
			// counts as success.
			return done();
		}

		static void SetStates(Form1 form, int cloud, int wind, int rain, int light)
		{
			((ComboBox)form.Controls["comboBoxCloud"]).SelectedIndex = cloud;
			((ComboBox)form.Controls["comboBoxWind"]).SelectedIndex = wind;
			((ComboBox)form.Controls["comboBoxRain"]).SelectedIndex = rain;
			((ComboBox)form.Controls["comboBoxLight"]).SelectedIndex = light;
		}

		[Fact]
		public void TickWritesOneLineInTheDataFileFormat()
		{
			string file = Path.Combine(NewFolder(), "boltwood.txt");
			using (Form1 form = new Form1())
			{
				form.Show();
				((NumericUpDown)form.Controls["numericUpDownSkyTemp"]).Value = -12.5m;
				((NumericUpDown)form.Controls["numericUpDownAmbTemp"]).Value = 10.0m;
				((NumericUpDown)form.Controls["numericUpDownHumidity"]).Value = 80m;
				((NumericUpDown)form.Controls["numericUpDownWindVel"]).Value = 4.0m;
				SetStates(form, 1, 2, 3, 1);
				form.Controls["textBoxDataFile"].Text = file;

				Assert.True(PumpUntil(() => File.Exists(file), 5));
			}
			string[] lines = File.ReadAllLines(file);
			Assert.Single(lines);
			// Splitting on runs of spaces gives 21 fields however wide the padding between them
			// is.
			string[] c = lines[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(21, c.Length);

			DateTime written = DateTime.ParseExact(c[0] + " " + c[1], "yyyy-MM-dd HH:mm:ss.ff", CultureInfo.InvariantCulture);
			Assert.InRange((DateTime.Now - written).TotalSeconds, 0, 10);
			// The expected 6.7 agrees with the Magnus formula in Util for 80% humidity at 10 °C:
			// gamma = ln(0.8) + 17.62·10/253.12 ≈ 0.473, and 243.12·0.473/(17.62 − 0.473) ≈ 6.7.
			Assert.Equal(new[] { "C", "K", "-12.5", "10.0", "15.0", "4.0", "80", "6.7", "3", "0", "0" },
				new ArraySegment<string>(c, 2, 11));
			Assert.Matches(@"^\d{5}$", c[13]);
			Assert.Matches(@"^\d{6}\.\d{5}$", c[14]);
			// Field 14 must be the same instant as the timestamp, given as a day count; 0.0001 day
			// is about 8.6 seconds.
			Assert.InRange(double.Parse(c[14], CultureInfo.InvariantCulture), written.ToOADate() - 0.0001, written.ToOADate() + 0.0001);
			// These are the four states set above, in cloud, wind, rain, light order, followed by
			// two zeros.
			Assert.Equal(new[] { "1", "2", "3", "1", "0", "0" }, new ArraySegment<string>(c, 15, 6));
		}

		[Fact]
		public void MissingFolderWritesNothingAndKeepsTheSecondsCountGrowing()
		{
			string folder = Path.Combine(NewFolder(), "later");
			string file = Path.Combine(folder, "boltwood.txt");
			using (Form1 form = new Form1())
			{
				form.Show();
				form.Controls["textBoxDataFile"].Text = file;

				// Waits the full 4 seconds, which spans at least one 3-second tick while the
				// folder is missing.
				PumpUntil(() => false, 4);
				Assert.False(File.Exists(file));

				Directory.CreateDirectory(folder);
				Assert.True(PumpUntil(() => File.Exists(file), 5));
			}
			string[] c = File.ReadAllText(file).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// A count of 5 to 10 seconds shows that it kept running from the start through the
			// failed writes rather than restarting.
			Assert.InRange(int.Parse(c[13]), 5, 10);
		}

		[Fact]
		public void ClosingKeepsTheConditionStatesForTheNextStart()
		{
			Form1 form = new Form1();
			form.Show();
			SetStates(form, 3, 1, 2, 3);
			// Closing the form, without disposing it, is expected to carry the selections over to
			// the next instance.
			form.Close();

			using (Form1 next = new Form1())
			{
				next.Show();
				Assert.Equal(3, ((ComboBox)next.Controls["comboBoxCloud"]).SelectedIndex);
				Assert.Equal(1, ((ComboBox)next.Controls["comboBoxWind"]).SelectedIndex);
				Assert.Equal(2, ((ComboBox)next.Controls["comboBoxRain"]).SelectedIndex);
				Assert.Equal(3, ((ComboBox)next.Controls["comboBoxLight"]).SelectedIndex);
			}
		}
	}
}
