using System.Collections.Generic;
using System.Windows;
using Xunit;

namespace TorveNex.Tests
{
    public class MathTests
    {
        static void AssertNear(Point expected, Point actual)
        {
            // Comparing to 9 decimal places allows for sine and cosine not giving exact values.
            Assert.Equal(expected.X, actual.X, 9);
            Assert.Equal(expected.Y, actual.Y, 9);
        }

        [Fact]
        public void ParsesPoints()
        {
            Assert.Equal("X:3 Y:4", Point1.Parse("3 4").ToString());
            Point1 p = Point1.ParsePoint2("[1.5,2]");
            Assert.Equal(1.5, p.X);
            Assert.Equal(2, p.Y);
        }

        [Fact]
        public void TextThatIsNotAPointGivesOrigin()
        {
            Assert.Equal("X:0 Y:0", Point1.Parse("7").ToString());
            Assert.Equal("X:0 Y:0", Point1.ParsePoint2("[5]").ToString());
        }

        [Fact]
        public void EllipsePointsLieOnTheEllipse()
        {
            List<Point> even = MathClass.GetEllipsePoint(100, 50, 8);
            Assert.Equal(8, even.Count);
            // With 8 points, every two steps is a quarter turn.
            AssertNear(new Point(50, 50), even[0]);
            AssertNear(new Point(100, 25), even[2]);
            AssertNear(new Point(50, 0), even[4]);
            AssertNear(new Point(0, 25), even[6]);

            List<Point> odd = MathClass.GetEllipsePoint(100, 50, 5);
            Assert.Equal(5, odd.Count);
            // With an odd count, points 2 and 3 mirror each other at the same height.
            Assert.Equal(odd[2].Y, odd[3].Y);

            List<Point> hundred = MathClass.GetEllipsePoint(100, 50, 100);
            // With 100 points, index 25 is a quarter turn on, at the right edge, and index 75 is
            // at the left edge.
            Assert.Equal(100, hundred[25].X, 9);
            Assert.Equal(0, hundred[75].X, 9);
        }

        [Fact]
        public void LinePointsCutTheLineEvenly()
        {
            List<Point> sloped = MathClass.GetLinePoints(new Point(0, 0), new Point(10, 10), 4);
            // The ends come first, then the inner points, 2 apart for 4 cuts of 0..10.
            Assert.Equal(new[] { new Point(0, 0), new Point(10, 10), new Point(2, 2), new Point(4, 4), new Point(6, 6), new Point(8, 8) }, sloped);

            // Passing false leaves out the ends, so one cut gives just the midpoint.
            List<Point> upright = MathClass.GetLinePoints(new Point(3, 0), new Point(3, 10), 1, false);
            Assert.Equal(new[] { new Point(3, 5) }, upright);
        }

        [Fact]
        public void PointIsAtRectIncludesTheEdges()
        {
            Api.REct rect = new Api.REct { Left = 0, Top = 0, Right = 10, Bottom = 10 };
            Assert.True(MathClass.PointIsAtRect(new Point(5, 5), rect));
            // A corner counts as inside.
            Assert.True(MathClass.PointIsAtRect(new Point(10, 0), rect));
            Assert.False(MathClass.PointIsAtRect(new Point(5, 11), rect));
        }

        [Fact]
        public void CentreAndRotationOfFourPoints()
        {
            Assert.Equal("X:5 Y:5", MathClass.GetPoint4CenterPoint("[0,0]", "[10,0]", "[10,10]", "[0,10]").ToString());

            // A turn of 90 about the centre 5,5 moves [0,0] to 10,0 and [0,10] to 0,0.
            List<Point1> turned = MathClass.RotatePoint4("[0,0]", "[10,0]", "[10,10]", "[0,10]", 90);
            AssertNear(new Point(10, 0), new Point(turned[0].X, turned[0].Y));
            AssertNear(new Point(0, 0), new Point(turned[3].X, turned[3].Y));
        }
    }
}
