/*
 * Checks that a first start with no Cfg.cfg writes eight default lines and an empty SpeedCam.txt.
 * It then checks that a later start keeps Cfg.cfg, loads the points and saves the changed type
 * index on Exit.
 */
using System.IO;
using Xunit;

namespace SpeedCamFillerUp.Tests
{
    public class StartTests : FormTests
    {
        [Fact]
        public void FirstStartWritesDefaultsAndLaterStartLoadsPoints()
        {
            form = Program.Start(null);
            Assert.Equal(new string[] { Program.Dir + "\\Cfg.cfg", Program.Dir + "\\SpeedCam.txt",
                "\\Program Files\\Navitel\\SpeedCam.txt", "5", "3", "1", "25", "API" }, Program.Lines(Program.Cfg));
            Assert.Equal("", File.ReadAllText(Program.SpeedCam));
            form.Close();

            // The blank line between the two points is skipped, so the status reports 2 points.
            form = Program.Restart("0,131.5,43.5,1,60,1,210\n\n0,131.6,43.6,101,40,0,90\n");
            Program.Menu(form, 0);
            Program.SetFix(form, "43.5 131.5 30 10 7", "Количество точек: 2");
            // Exit closes the GPS and saves the config, as points were loaded.
            Program.Click(form, "bNewPoint");
            Program.Click(form, "nType");
            Program.Click(form, "Cansel");
            form.Menu.MenuItems[0].PerformClick();
            Assert.True(form.IsDisposed);
            // Default type index 5, stepped once, is the 6 that Exit saved.
            Assert.Equal("6", Program.Lines(Program.Cfg)[3]);
        }
    }
}
