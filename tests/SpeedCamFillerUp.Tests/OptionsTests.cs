/*
 * Sets paths in the Options dialog and checks what Cfg.cfg and the Navitel file then hold. Options
 * and message boxes are modal and block the menu click, so each handler is armed through OnDialog
 * first; its form timer still ticks inside the modal loop. Files are compared as CP1251 bytes.
 */
using GpsTest;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SpeedCamFillerUp.Tests
{
    public class OptionsTests : FormTests
    {
        private static readonly string Navitel = Path.Combine(Program.Dir, "Navitel.txt");

        private void SetNavitel()
        {
            Program.OnDialog(f =>
            {
                // Only the path after the prefix ending in @@ reaches Cfg.cfg's third line, and
                // the region goes to its seventh.
                Program.Get<TextBox>(f, "tbNavSCEditPath").Text = "Navitel SpeedCam: @@" + Navitel;
                Program.Get<TextBox>(f, "tbRegion").Text = "Приморье";
                Program.Click(f, "bSave");
            });
            Program.Menu(form, 2);
        }

        [Fact]
        public void SavedOptionsAreKeptByTheMainForm()
        {
            form = Program.Start(null);
            SetNavitel();
            Assert.Equal(Navitel, Program.Lines(Program.Cfg)[2]);
            Assert.Equal("Приморье", Program.Lines(Program.Cfg)[6]);
            Program.Menu(form, 0);
            // Starting and then stopping the GPS rewrites Cfg.cfg without losing either value.
            Program.Menu(form, 1);
            Assert.Equal(Navitel, Program.Lines(Program.Cfg)[2]);
            Assert.Equal("Приморье", Program.Lines(Program.Cfg)[6]);
        }

        [Fact]
        public void CopyToNavitelAppendsTheLocalPoints()
        {
            string local = "0,131,43.001,1,60,1,0\n";
            form = Program.Start(local);
            SetNavitel();
            File.Delete(Navitel);
            string told = null;
            // A missing Navitel file brings up an error box, whose title is kept before it is
            // closed. The copy still creates the file as a line break plus the local points.
            Program.OnDialog(f => { told = f.Text; f.Close(); });
            Program.Menu(form, 3);
            Assert.Equal("Ошибка:", told);
            Assert.Equal("\n" + local, File.ReadAllText(Navitel));

            // Text with no final line break gets one before the appended points.
            File.WriteAllBytes(Navitel, Program.Cp1251.GetBytes("Старые камеры"));
            Program.Menu(form, 3);
            Assert.Equal(Program.Cp1251.GetBytes("Старые камеры\n" + local), File.ReadAllBytes(Navitel));
            // A second copy adds no point twice.
            Program.Menu(form, 3);
            Assert.Equal(Program.Cp1251.GetBytes("Старые камеры\n" + local), File.ReadAllBytes(Navitel));
        }
    }
}
