/*
 * Drives the main form's point editor through the helper Program and checks the lines it writes to
 * SpeedCam.txt, then checks NavitelSpeedCamPoint's code tables and distance on its own. Each
 * editor test starts afresh, turns the GPS on with menu item 0 and waits for a fix before working
 * the rows. A written line holds, in order, a first field, longitude, latitude, type code, speed,
 * direction code and a last field taken from the heading.
 */
using GPSDuplicatePointRemover;
using GpsTest;
using System.Windows.Forms;
using Xunit;

namespace SpeedCamFillerUp.Tests
{
    public class EditorTests : FormTests
    {
        [Fact]
        public void NewPointsAreCommittedAtTheirOwnFixes()
        {
            form = Program.Start(null);
            Program.Menu(form, 0);
            Program.SetFix(form, "43.5 131.5 30 10 7", "Азимут: 30º");
            Program.Click(form, "bNewPoint");
            // One step from the default type index 5 gives index 6, code 102. Speed index 3 gives
            // 40, and direction index 1 gives 1.
            Program.Click(form, "nType");
            Assert.Equal("Лежачий полицейский", Program.Get<Label>(form, "lType").Text);
            Program.Click(form, "Commit");
            // This second point is not stepped, yet it keeps type 102, so the editor carries the
            // last chosen type over. Its last field is 250 + 180 - 360 = 70, as the first point's
            // is 30 + 180 = 210.
            Program.SetFix(form, "43.6 131.6 250 10 7", "Азимут: 250º");
            Program.Click(form, "bNewPoint");
            Program.Click(form, "Commit");
            // Longitude comes before latitude here, the reverse of the fix file's order.
            Assert.Equal(new string[] { "0,131.5,43.5,102,40,1,210", "0,131.6,43.6,102,40,1,70" }, Program.Lines(Program.SpeedCam));
        }

        [Fact]
        public void AnOpenedRowIsUpdatedDeletedOrLeftAsItWas()
        {
            // Against the fix at 43 131, b lies 222 m north and fills row 2. The other point lies
            // 111 m north and fills row 1.
            string b = "7,131,43.002,4,30,2,0";
            form = Program.Start("0,131,43.001,1,60,1,0\n" + b + "\n");
            // Before a fix no row holds a point, so a click opens nothing.
            Program.Click(form, "pan1");
            Program.Click(form, "pan2");
            Assert.False(Program.Get<Button>(form, "Commit").Visible);
            Program.Menu(form, 0);
            Program.SetFix(form, "43 131 30 10 7", "Количество точек: 2");
            // Row 1's type image opens the row as its panel does. Committing moves the point onto
            // the fix, steps type 1 to 2 and sets the last field to 210.
            Program.Click(form, "pbType1");
            Program.Click(form, "nType");
            Program.Click(form, "Commit");
            Assert.Equal(new string[] { "0,131,43,2,60,1,210", b }, Program.Lines(Program.SpeedCam));

            // The moved point now sits on the fix, and waiting for 0 м. makes sure the rows are
            // redrawn before row 2 is clicked.
            Program.WaitFor(() => Program.Get<Label>(form, "l1").Text == "0 м.");
            Program.Click(form, "pan2");
            Program.Click(form, "nType");
            // Cansel drops the type change, and deleting a new point that was never committed
            // writes nothing.
            Program.Click(form, "Cansel");
            Program.Click(form, "bNewPoint");
            Program.Click(form, "bDelete");
            Assert.Equal(new string[] { "0,131,43,2,60,1,210", b }, Program.Lines(Program.SpeedCam));

            // Row 1 still holds the moved point, so deleting it leaves only b.
            Program.Click(form, "pan1");
            Program.Click(form, "bDelete");
            Assert.Equal(new string[] { b }, Program.Lines(Program.SpeedCam));

            // With the last point deleted, row 1 opens nothing.
            Program.WaitFor(() => Program.Get<Label>(form, "l1").Text == "222 м.");
            Program.Click(form, "pan1");
            Program.Click(form, "bDelete");
            Program.Click(form, "pan1");
            Assert.False(Program.Get<Button>(form, "Commit").Visible);
            Assert.Empty(Program.Lines(Program.SpeedCam));
        }

        [Fact]
        public void PointLineCodesAndDistance()
        {
            // The line round-trips unchanged. Type 101 is index 5, speed 60 is index 5, and
            // direction 2 is the two-way entry.
            NavitelSpeedCamPoint p = new NavitelSpeedCamPoint("12,131.91,43.1234,101,60,2,210.5");
            Assert.Equal("12,131.91,43.1234,101,60,2,210.5", p.PointToString);
            Assert.Equal(5, p.IndexOfType);
            Assert.Equal("Ограничение скорости", p.NameOfType);
            Assert.Equal(5, p.IndexOfSpeed);
            Assert.Equal("В двух направлениях", p.NameOfDir);

            // The editor's << and >> stop at the lists' ends: an index past an end changes no code.
            p.IndexOfType = 10;
            // Type indexes 5 to 10 map to codes 101 to 106.
            p.IndexOfType = 11;
            Assert.Equal("106", p.Type);
            Assert.Equal(10, p.IndexOfType);
            p.IndexOfType = 0;
            p.IndexOfType = -1;
            Assert.Equal(0, p.IndexOfType);
            // A speed code is 10 × (index + 1): index 0 gives 10 and index 10 gives 110. Direction
            // indexes run from 0 to 2.
            p.IndexOfSpeed = 10;
            p.IndexOfSpeed = 11;
            Assert.Equal("110", p.Speed);
            p.IndexOfSpeed = 0;
            p.IndexOfSpeed = -1;
            Assert.Equal("10", p.Speed);
            p.IndexOfDir = 2;
            p.IndexOfDir = 3;
            Assert.Equal(2, p.IndexOfDir);
            p.IndexOfDir = 0;
            p.IndexOfDir = -1;
            Assert.Equal("Во всех направлениях", p.NameOfDir);

            NavitelSpeedCamPoint q = new NavitelSpeedCamPoint("0,131.911,43.1244,1,60,1,0");
            // Both coordinates differ by 0.001°, and 157.15 equals √2 × 111.12, the 111.12 m per
            // 0.001° that also yields the 111 m and 222 m rows.
            Assert.Equal(157.15, q.DistanceInMetres(p), 2);
        }
    }
}
