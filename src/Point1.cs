/*
 * Holds a mutable 2D point and builds one from text, either as space-separated "x y" or as
 * comma-separated values that may be wrapped in square brackets. Both parsers return null for null
 * input.
 */
using System;

namespace TorveNex
{
    public class Point1
    {
        public double X;
        public double Y;

        public Point1() { }
        public Point1(double x, double y)
            : this()
        {
            X = x;
            Y = y;
        }

        public static Point1 Parse(string source)
        {
            Point1 da = new Point1();
            if (source == null)
                return null;
            // Needs exactly two parts, so "1 2 3" or "1  2" leaves the point at (0,0); non-numeric
            // parts make Double.Parse throw.
            string[] s = source.Split(' ');
            if (s.Length == 2)
            {
                da.X = Double.Parse(s[0]);
                da.Y = Double.Parse(s[1]);
            }
            return da;
        }

        public static Point1 ParsePoint2(string source)
        {
            Point1 da = new Point1();
            if (source == null)
                return null;
            source = source.Replace("[", "");
            source = source.Replace("]", "");

            // Extra parts are ignored, so "[1,2,3]" gives (1,2); a single part leaves (0,0).
            string[] s = source.Split(',');
            if (s.Length > 1)
            {
                da.X = Double.Parse(s[0]);
                da.Y = Double.Parse(s[1]);
            }
            return da;
        }

        public override string ToString()
        {
            return $"X:{X} Y:{Y}";
        }
    }


}
