// The tests share the program's folder: Cfg.cfg and SpeedCam.txt stand beside SpeedCamFillerUp.exe.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GpsTest;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpeedCamFillerUp.Tests
{
    // Closes the test's main window, and with it the GPS, whether the test passed or not.
    public class FormTests : IDisposable
    {
        protected Form1 form;

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
        }
    }

    public static class Program
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
        public static readonly string Cfg = Path.Combine(Dir, "Cfg.cfg");
        public static readonly string SpeedCam = Path.Combine(Dir, "SpeedCam.txt");
        public static readonly string Fix = Path.Combine(Dir, "fix.txt");
        public static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);

        // A new start: no GPS fix, and the given camera file (null: none) beside a missing Cfg.cfg.
        public static Form1 Start(string speedCam)
        {
            File.Delete(Cfg);
            return Restart(speedCam);
        }

        // A new start with Cfg.cfg as it is.
        public static Form1 Restart(string speedCam)
        {
            File.Delete(SpeedCam);
            File.Delete(Fix);
            Environment.SetEnvironmentVariable("GPS_FIX", Fix);
            if (speedCam != null)
            {
                File.WriteAllText(SpeedCam, speedCam);
            }
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Main's menu: Start GPS, Stop GPS, Options, Copy to Navitel.
        public static void Menu(Form1 form, int item)
        {
            form.Menu.MenuItems[1].MenuItems[item].PerformClick();
        }

        // Writes the fix file and waits until the main screen shows it.
        public static void SetFix(Form1 form, string fix, string shown)
        {
            File.WriteAllText(Fix, fix);
            WaitFor(() => Get<Label>(form, "status").Text.Contains(shown));
        }

        // Acts on the next modal dialog (Options, a message box) once it shows.
        public static void OnDialog(Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        timer.Dispose();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string name)
        {
            Control c = Get<Control>(form, name);
            Button b = c as Button;
            if (b != null)
            {
                b.PerformClick();
            }
            else
            {
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(c, new object[] { EventArgs.Empty });
            }
        }

        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static string[] Lines(string path)
        {
            return File.ReadAllLines(path, Cp1251);
        }
    }
}
