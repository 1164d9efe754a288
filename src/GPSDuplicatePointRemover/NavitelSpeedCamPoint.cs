/*
 * Holds one speed-camera or road-hazard record read from a comma-separated line and writes it back
 * out in the same seven-field order: number, longitude, latitude, type code, speed code, direction
 * code, heading. Type, speed and direction are kept as code strings. Paired properties convert
 * those codes to list indexes and, for type and direction, to display names. DistanceInMetres
 * gives a flat-plane distance between two records.
 */
using System;

namespace GPSDuplicatePointRemover
{
    class NavitelSpeedCamPoint
    {
        private long mNum;
        private double mLat;
        private double mLong;
        private double mHead;
        private string mType;
        private int iType;
        private string mDir;
        private int iDir;
        private string mSpeed;
        private int iSpeed;

        /// <summary>
        /// Expects at least seven comma-separated fields; fewer makes the array indexing throw.
        /// Numbers go through Convert, which uses the current culture, so each period is swapped
        /// for a comma to be read as the decimal separator where the culture uses one.
        /// </summary>
        public NavitelSpeedCamPoint(string Ini)
        {
            string[] data;
            int i;
            string index;

            data = Ini.Split(',');
            index = data[0];
            // Parsed as an unsigned 32-bit value, so a negative or oversized number throws even
            // though the field is a long.
            mNum = (System.Convert.ToUInt32(index));

            // Longitude comes before latitude in the line.
            index = data[1];
            index = index.Replace(".", ",");
            mLong = (System.Convert.ToDouble(index));

            index = data[2];
            index = index.Replace(".", ",");
            mLat = (System.Convert.ToDouble(index));

            mType = data[3];
            mSpeed = data[4];
            mDir = data[5];
            index = data[6];
            index = index.Replace(".", ",");
            // Anything after the first space in the heading field is dropped before parsing, e.g.
            // "90.5 x" becomes "90,5".
            i = index.IndexOf(" ");
            if (i>=0)
            {
                index = index.Substring(0, i);
            }
            mHead = (System.Convert.ToDouble(index));
        }
        /// <summary>
        /// Defaults keep each code string and its index field set as a pair.
        /// </summary>
        public NavitelSpeedCamPoint()
        {
            mNum = 0;
            mLong = 0;
            mLat = 0;
            mType = "5";
            iType = 5;
            mSpeed = "3";
            iSpeed = 3;
            mDir = "1";
            iDir = 1;
            mHead = 0;
        }

        public double Latitude
        {
            get { return mLat; }
            set { mLat = value; }
        }

        /// <summary>
        /// Turns the comma back into a period so the text matches the line format.
        /// </summary>
        public String LatitudeToString
        {
            get 
            {
                string index = mLat.ToString();
                index = index.Replace(",", ".");
                return index; 
            }
            set { mLat = System.Convert.ToDouble(value); }
        }

        public double Longtitude
        {
            get { return mLong; }
            set { mLong = value; }
        }

        public String LongtitudeToString
        {
            get { return mLong.ToString(); }
            set { mLong = System.Convert.ToDouble(value); }
        }

        public double Heading
        {
            get { return mHead; }
            set 
            { 
                mHead = value;
                // The int cast truncates toward zero: 45.7 becomes 45 and -3.9 becomes -3.
                mHead = (int)mHead;
            }
        }

        public String HeadingToString
        {
            get { return mHead.ToString(); }
            set { mHead = System.Convert.ToDouble(value); }
        }

        public string Type
        {
            get { return mType; }
            set{ mType = value; }
        }

        public int TypeToInt
        {
            get { return System.Convert.ToInt32(mType); }
            set { mType = value.ToString(); }
        }

        /// <summary>
        /// The getter maps codes "1"–"5" to indexes 0–4 and "101"–"106" to 5–10. For any other code
        /// it returns the last cached iType. The setter always stores the index, but it only
        /// rewrites mType for 0–10.
        /// </summary>
        public int IndexOfType
        {
            get { if (mType == "1") { iType = 0; return iType; }; if (mType == "2") { iType = 1; return iType; }; if (mType == "3") { iType = 2; return iType; }; if (mType == "4") { iType = 3; return iType; }; if (mType == "5") { iType = 4; return iType; }; if (mType == "101") { iType = 5; return iType; }; if (mType == "102") { iType = 6; return iType; }; if (mType == "103") { iType = 7; return iType; }; if (mType == "104") { iType = 8; return iType; }; if (mType == "105") { iType = 9; return iType; }; if (mType == "106") { iType = 10; return iType; }; return iType; }
            set { iType = value; if (value == 0) { mType = "1"; }; if (value == 1) { mType = "2"; }; if (value == 2) { mType = "3"; }; if (value == 3) { mType = "4"; }; if (value == 4) { mType = "5"; }; if (value == 5) { mType = "101"; }; if (value == 6) { mType = "102"; }; if (value == 7) { mType = "103"; }; if (value == 8) { mType = "104"; }; if (value == 9) { mType = "105"; }; if (value == 10) { mType = "106"; } }
        }

        /// <summary>
        /// Returns an empty string for any code outside the eleven listed.
        /// </summary>
        public string NameOfType
        {
            get
            { string name=""; if (mType == "1") { name = "Статическая камера"; return name; }; if (mType == "2") { name = "Камера в светофоре"; return name; }; if (mType == "3") { name = "Камера красного света"; return name; }; if (mType == "4") { name = "Камера скорости"; return name; }; if (mType == "5") { name = "Мобильная камера или засада"; return name; }; if (mType == "101") { name = "Ограничение скорости"; return name; }; if (mType == "102") { name = "Лежачий полицейский"; return name; }; if (mType == "103") { name = "Плохая дорога"; return name; }; if (mType == "104") { name = "Опасный поворот"; return name; }; if (mType == "105") { name = "Опасный перекресток"; return name; }; if (mType == "106") { name = "Другая опасность"; return name; }; return name; 
            }
        }

        public string Speed
        {
            get { return mSpeed; }
            set { mSpeed = value; }
        }

        public int SpeedToInt
        {
            get { return System.Convert.ToInt32(mSpeed); }
            set { mSpeed = value.ToString(); }
        }

        /// <summary>
        /// The getter maps "10", "20" … "110" to indexes 0–10; for example, "60" gives 5. For any
        /// other string it returns the cached iSpeed. The setter only rewrites mSpeed for 0–10.
        /// </summary>
        public int IndexOfSpeed
        {
            get { if (mSpeed == "10") { iSpeed = 0; return iSpeed; }; if (mSpeed == "20") { iSpeed = 1; return iSpeed; }; if (mSpeed == "30") { iSpeed = 2; return iSpeed; }; if (mSpeed == "40") { iSpeed = 3; return iSpeed; }; if (mSpeed == "50") { iSpeed = 4; return iSpeed; }; if (mSpeed == "60") { iSpeed = 5; return iSpeed; }; if (mSpeed == "70") { iSpeed = 6; return iSpeed; }; if (mSpeed == "80") { iSpeed = 7; return iSpeed; }; if (mSpeed == "90") { iSpeed = 8; return iSpeed; }; if (mSpeed == "100") { iSpeed = 9; return iSpeed; }; if (mSpeed == "110") { iSpeed = 10; return iSpeed; }; return iSpeed; }
            set { iSpeed = value; if (value == 0) { mSpeed = "10"; }; if (value == 1) { mSpeed = "20"; }; if (value == 2) { mSpeed = "30"; }; if (value == 3) { mSpeed = "40"; }; if (value == 4) { mSpeed = "50"; }; if (value == 5) { mSpeed = "60"; }; if (value == 6) { mSpeed = "70"; }; if (value == 7) { mSpeed = "80"; }; if (value == 8) { mSpeed = "90"; }; if (value == 9) { mSpeed = "100"; }; if (value == 10) { mSpeed = "110"; } }
        }
        public string Direction
        {
            get { return  mDir;  }
            set { mDir = value; }
        }
        public int DirectionToInt
        {
            get { return System.Convert.ToInt32(mDir); }
            set { mDir = value.ToString(); }
        }
        /// <summary>
        /// The codes "0"–"2" map to the same index numbers; other values behave as in IndexOfType.
        /// </summary>
        public int IndexOfDir
        {
            get { if (mDir == "0") { iDir = 0; return iDir; }; if (mDir == "1") { iDir = 1; return iDir; }; if (mDir == "2") { iDir = 2; return iDir; }; return iDir; }
            set { iDir = value; if (value == 0) { mDir = "0"; }; if (value == 1) { mDir = "1"; }; if (value == 2) { mDir = "2"; } }
        }

        /// <summary>
        /// Returns an empty string for any code other than "0", "1" or "2".
        /// </summary>
        public string NameOfDir
        {
            get
            { string name=""; if (mDir == "0") { name = "Во всех направлениях"; return name; }; if (mDir == "1") { name = "В одном направлении"; return name; }; if (mDir == "2") { name = "В двух направлениях"; return name; }; return name; }
        }


        /// <summary>
        /// Builds the line in the same field order the string constructor reads, so its output can
        /// be parsed again. Commas in the numbers are turned into periods so that they cannot be
        /// mistaken for field separators.
        /// </summary>
        public string PointToString
        {
            get 
            {
                string index="";
                string s="";
                index = mNum.ToString()+",";
                s = mLong.ToString();
                s = s.Replace(",", ".");
                index = index + s + ",";
                s = mLat.ToString();
                s = s.Replace(",", ".");
                index = index + s + ",";
                index = index + mType + ",";
                index = index + mSpeed + ",";
                index = index + mDir + ",";
                s = mHead.ToString();
                s = s.Replace(",", ".");
                index = index + s;
                return index;
            }
        }

        /// <summary>
        /// Treats the coordinate differences as sides of a flat right triangle, with 111120 m per
        /// degree on both axes; longitude is not scaled by latitude. Example: a latitude gap of
        /// 0.001 and no longitude gap gives 111.12 m, and gaps of 0.001 on both axes give about
        /// 157.15 m.
        /// </summary>
        public double DistanceInMetres(NavitelSpeedCamPoint other_point)
        {
            double meters_in_1_degree;
            double d;
            double d_long;
            double d_lat;


            d = 0.0;
            meters_in_1_degree = 111120;

            d_lat = other_point.mLat;
            d_long = other_point.Longtitude;

            d_lat = d_lat - mLat;
            d_long = d_long - mLong;

            d = Math.Sqrt(d_lat * d_lat * meters_in_1_degree * meters_in_1_degree + d_long * d_long * meters_in_1_degree * meters_in_1_degree);

            return d;
        }
    }
}
