/*
 * Checks what the main screen shows once the GPS reports a fix at 43° N, 131° E, heading 30, 10
 * knots and 7 satellites: the status text, the distances in the three nearest-point rows, and that
 * Stop GPS writes the editor's current indexes to Cfg.cfg.
 */
using GpsTest;
using System.Windows.Forms;
using Xunit;

namespace SpeedCamFillerUp.Tests
{
    public class GpsTests : FormTests
    {
        [Fact]
        public void StatusAndNearestRowsFollowTheFix()
        {
            // 333, 111, 444 and 222 metres north of the fix.
            form = Program.Start("0,131,43.003,1,60,1,0\n0,131,43.001,2,50,0,0\n0,131,43.004,3,40,2,0\n0,131,43.002,4,30,1,0\n");
            Program.Menu(form, 0);
            Program.SetFix(form, "43 131 30 10 7", "Количество точек: 4");
            string status = Program.Get<Label>(form, "status").Text;
            Assert.Contains("N43º 0' 0'' E131º 0' 0''", status);
            // 10 knots × 1.852 = 18.52 km/h, shown to one decimal with a comma.
            Assert.Contains("18,5 км/ч. Азимут: 30º", status);
            Assert.Contains("Спутники: 7/7 (7)", status);
            // Rows go by distance, not by file order, and the fourth point at 444 m gets no row.
            Assert.Equal("111 м.", Program.Get<Label>(form, "l1").Text);
            Assert.Equal("222 м.", Program.Get<Label>(form, "l2").Text);
            Assert.Equal("333 м.", Program.Get<Label>(form, "l3").Text);
        }

        [Fact]
        public void RowsWithoutAPointStayEmpty()
        {
            form = Program.Start("0,131,43.001,1,60,1,0\n");
            Program.Menu(form, 0);
            Program.SetFix(form, "43 131 30 10 7", "Количество точек: 1");
            Assert.Equal("111 м.", Program.Get<Label>(form, "l1").Text);
            // A row beyond the loaded points reads Отсутствует.
            Assert.Equal("Отсутствует", Program.Get<Label>(form, "l2").Text);
            Assert.Equal("Отсутствует", Program.Get<Label>(form, "l3").Text);
        }

        [Fact]
        public void StopGpsSavesTheCurrentIndexes()
        {
            form = Program.Start(null);
            Program.Menu(form, 0);
            Program.SetFix(form, "43 131 30 10 7", "Количество точек: 0");
            Program.Click(form, "bNewPoint");
            Program.Click(form, "nType");
            Program.Click(form, "nSpeed");
            Program.Click(form, "pDir");
            Program.Click(form, "Cansel");
            Program.Menu(form, 1);
            string[] cfg = Program.Lines(Program.Cfg);
            Assert.Equal(new string[] { "6", "4", "0" }, new string[] { cfg[3], cfg[4], cfg[5] });
        }
    }
}
