// Stand-in for Microsoft.WindowsMobile.Samples.Location, the pocket PC's GPS driver, which this host
// lacks. No device is read: once Open() is called, it reports a device state and, if there is one,
// the current fix, at once and then once a second on a background thread until Close(). The current
// fix is the last non-empty line of the text file named by the environment variable GPS_FIX:
// "latitude longitude heading speed satellites", dot decimals, speed in knots. No file or no line:
// no fix is reported.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Microsoft.WindowsMobile.Samples.Location
{
    public delegate void LocationChangedEventHandler(object sender, LocationChangedEventArgs args);
    public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs args);

    public class Gps
    {
        private volatile bool opened;
        private Thread thread;

        public event LocationChangedEventHandler LocationChanged;
        public event DeviceStateChangedEventHandler DeviceStateChanged;

        public bool Opened
        {
            get { return opened; }
        }

        public void Open()
        {
            thread = new Thread(Run);
            thread.IsBackground = true;
            opened = true;
            thread.Start();
        }

        // Does not wait for the thread: it may be waiting on the form's thread, which calls this.
        public void Close()
        {
            opened = false;
        }

        private void Run()
        {
            Thread current = Thread.CurrentThread;
            while (opened && thread == current)
            {
                string path = Environment.GetEnvironmentVariable("GPS_FIX");
                GpsPosition position = ReadFix(path);
                try
                {
                    if (DeviceStateChanged != null)
                    {
                        DeviceStateChanged(this, new DeviceStateChangedEventArgs(new GpsDeviceState(path, position != null ? "On" : "Off")));
                    }
                    if (position != null && opened && LocationChanged != null)
                    {
                        LocationChanged(this, new LocationChangedEventArgs(position));
                    }
                }
                catch (Exception) when (!opened)
                {
                    // A report racing with Close(): the form it went to may be gone already.
                    return;
                }
                Thread.Sleep(1000);
            }
        }

        private static GpsPosition ReadFix(string path)
        {
            if (path == null || !File.Exists(path))
            {
                return null;
            }
            string last = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() != "")
                {
                    last = line;
                }
            }
            if (last == null)
            {
                return null;
            }
            string[] f = last.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            CultureInfo c = CultureInfo.InvariantCulture;
            return new GpsPosition(double.Parse(f[0], c), double.Parse(f[1], c), double.Parse(f[2], c),
                double.Parse(f[3], c), int.Parse(f[4], c));
        }
    }

    public class GpsDeviceState
    {
        private string friendlyName;
        private string state;

        public GpsDeviceState(string friendlyName, string state)
        {
            this.friendlyName = friendlyName;
            this.state = state;
        }

        public string FriendlyName { get { return friendlyName; } }
        public string ServiceState { get { return "On"; } }
        public string DeviceState { get { return state; } }
    }

    // Every value of a fix read from the file is valid; the time is the current UTC time.
    public class GpsPosition
    {
        private DateTime time = DateTime.UtcNow;
        private double latitude;
        private double longitude;
        private double heading;
        private double speed;
        private int satellites;

        public GpsPosition(double latitude, double longitude, double heading, double speed, int satellites)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.heading = heading;
            this.speed = speed;
            this.satellites = satellites;
        }

        public bool TimeValid { get { return true; } }
        public DateTime Time { get { return time; } }
        public bool LatitudeValid { get { return true; } }
        public double Latitude { get { return latitude; } }
        public bool LongitudeValid { get { return true; } }
        public double Longitude { get { return longitude; } }
        public bool HeadingValid { get { return true; } }
        public double Heading { get { return heading; } }
        public bool SpeedValid { get { return true; } }
        // In knots.
        public double Speed { get { return speed; } }
        public bool SatellitesInSolutionValid { get { return true; } }
        public bool SatellitesInViewValid { get { return true; } }
        public bool SatelliteCountValid { get { return true; } }
        public int SatelliteCount { get { return satellites; } }

        public object[] GetSatellitesInSolution()
        {
            return new object[satellites];
        }

        public object[] GetSatellitesInView()
        {
            return new object[satellites];
        }
    }

    public class LocationChangedEventArgs : EventArgs
    {
        private GpsPosition position;

        public LocationChangedEventArgs(GpsPosition position)
        {
            this.position = position;
        }

        public GpsPosition Position { get { return position; } }
    }

    public class DeviceStateChangedEventArgs : EventArgs
    {
        private GpsDeviceState deviceState;

        public DeviceStateChangedEventArgs(GpsDeviceState deviceState)
        {
            this.deviceState = deviceState;
        }

        public GpsDeviceState DeviceState { get { return deviceState; } }
    }
}
