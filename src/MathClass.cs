/*
 * Geometry helpers for WPF Point and Point1 values. One helper samples points around an ellipse
 * and then flattens their Y values onto evenly spaced levels using the segment-splitting helper.
 * The Point1 methods that take strings parse each argument with Point1.ParsePoint2 and pass the
 * results to private overloads of the same name, which compute a center and rotate four corners
 * about it. Coordinates are treated with Y growing downward, as on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace TorveNex
{
    public class MathClass
    {
        /// <summary>
        /// 椭圆取点
        /// </summary>
        /// <param name="width">椭圆长轴</param>
        /// <param name="height">椭圆短轴</param>
        /// <param name="count">点个数</param>
        /// <returns>返回点集合</returns>
        public static List<Point> GetEllipsePoint(int width, int height, int count)
        {
            // Samples count points by stepping a fixed angle of 360/count degrees, converted to
            // radians. X uses sine and Y uses cosine around the center (width/2, height/2),
            // computed with integer division, so point 0 is at (width/2, height) and width 101
            // gives center X 50. count must be at least 2, since a smaller count leaves too few
            // points for the index lookups below, which then throw ArgumentOutOfRangeException.
            List<Point> list = new List<Point>();
            //要取的点的弧度
            double Hudu = Math.PI / 180.0 * (360.00 / count);
            //椭圆中心X坐标
            int PointCenterX = width / 2;
            //椭圆中心Y坐标
            int PointCenterY = height / 2;
            //依次取点
            for (int i = 0; i < count; i++)
            {
                //正弦位置= 椭圆中心加上椭圆中心乘 Math.Sin(弧度 * i) = 1.57度角对应的椭圆上的点的X坐标相对于原点坐标（0，0）的实际位置
                double PointX = PointCenterX + PointCenterX * Math.Sin(Hudu * i);
                // 余弦位置 = 椭圆中心加上椭圆中心乘 Math.Cos(弧度 * i) = 1.57度角对应的椭圆上的点的Y坐标相对于原点坐标（0，0）的实际位置
                double PointY = PointCenterY + PointCenterY * Math.Cos(Hudu * i);             
                list.Add(new Point(PointX,PointY));
            }
            //修改点的分布位置，让其效果更佳明显，分布更加均匀！
            //第64个和第128个X坐标位置不变，Y坐标位置变为第一个点的坐标，其余点则根据第一个点和第64个点求出直线并根据其直线原点位置修改点的位置，紧贴着直线。从而让点的分布符合正态分布
            double exactHalf = list.Count / 2.0;
            // For an even count, the line from point 0 to point half is vertical at X = width/2.
            // Every other point keeps its X but takes a Y spaced evenly along that line. With
            // width 100, height 100 and count 8, the Y values go from 100, 85.4, 50, 14.6, 0,
            // 14.6, 50, 85.4 to 100, 75, 50, 25, 0, 25, 50, 75.
            int half = list.Count / 2;
            if (exactHalf == half)
            {
                List<Point> pointsq1 = GetLinePoints(list[0], list[half], half - 1, false);
                for (int j = 0; j < pointsq1.Count; j++)
                {
                    list[j + 1] = new Point(list[j + 1].X, pointsq1[j].Y);
                }
                List<Point> pointsq2 = GetLinePoints(list[half], list[0], half - 1, false);
                // For a vertical line, GetLinePoints returns descending Y whichever end comes
                // first. This reversal makes the second half's Y values rise back toward point 0.
                pointsq2.Reverse();
                for (int j = 0; j < pointsq2.Count; j++)
                {
                    list[j + half + 1] = new Point(list[j + half + 1].X, pointsq2[j].Y);
                }
            }
            else
            {
                // For an odd count, the second line runs from point half+1 back to point 0 and
                // fills points half+2 onward. Point half+1 then copies point half's Y, so with
                // count 7 points 1–2 and 5–6 come from the two lines and point 4 copies point 3.
                List<Point> pointsq1 = GetLinePoints(list[0], list[half], half - 1, false);
                for (int j = 0; j < pointsq1.Count; j++)
                {
                    list[j + 1] = new Point(list[j + 1].X, pointsq1[j].Y);
                }
                List<Point> pointsq2 = GetLinePoints(list[half+1], list[0], half - 1, false);
                for (int j = 0; j < pointsq2.Count; j++)
                {
                    list[j + half + 2] = new Point(list[j + half + 2].X, pointsq2[j].Y);
                }
                list[half + 1] = new Point(list[half + 1].X, list[half].Y);
            }
            return list;
        }
        /// <summary>
        /// 直线取点
        /// </summary>
        /// <param name="startPoint">起点</param>
        /// <param name="endPoint">终点</param>
        /// <param name="cutNumber">等分的份数</param>
        /// <param name="isAddStartEndPoint">返回的集合否包含起点与终点</param>
        /// <returns>计算结果</returns>
        /// <example>
        /// //取这条线上的点
        ///    Point start = new Point(20, 60);//起点
        ///    Point end = new Point(190, 30);//终点
        ///    int count = 5;//等分的份数
        ///    List<Point> list1 = TorveNex.MathClass.GetLinePoints(start, end, count);
        ///    //把线画到bmp画纸上
        ///    foreach (Point point in list1)
        ///    {
        ///        Draw.DrawLine(bmp, (int)start.X, (int)start.Y,(int) point.X, (int)point.Y);
        ///        Draw.DrawPoint(bmp, (int)point.X, (int)point.Y);
        ///    }
        /// </example>
        public static List<Point> GetLinePoints(System.Windows.Point startPoint, System.Windows.Point endPoint, int cutNumber, bool isAddStartEndPoint = true)
        {
            //参考公式获取两点间phan
            cutNumber++;
            // After the increment above, cutNumber counts equal parts, one more than the number of
            // interior points the loops produce. An argument of 5 splits the segment into 6 parts
            // and yields 5 points.
            List<Point> list = new List<Point>();
            double k = 0.0;
            double PointX1 = startPoint.X;
            // Each coordinate is rounded to float precision through a string round trip. X values
            // that differ only by tiny trigonometric error, such as 50 and 50 plus about 6e-15
            // from sine near 180 degrees, become equal and take the vertical branch below.
            PointX1 = float.Parse(PointX1.ToString());
            double PointY1 = startPoint.Y;
            PointY1 = float.Parse(PointY1.ToString());
            double PointX2 = endPoint.X;
            PointX2 = float.Parse(PointX2.ToString());
            double PointY2 = endPoint.Y;
            PointY2 = float.Parse(PointY2.ToString());
            //需要“切割”的间隔数
            double CutWidth = 0.0;
            int m = 1;

            // For a vertical segment the slope would divide by zero, so points are spaced along Y
            // from the lower end and then reversed. The result is descending Y whichever of start
            // and end is lower.
            if (Math.Abs(PointX1 - PointX2) < double.Epsilon)
            {
                CutWidth = Math.Abs(PointY1 - PointY2) / cutNumber;
                double minY = Math.Min(PointY1, PointY2);
                //等间隔 循环
                for (int i = 0; i < (cutNumber - 1); i++)
                {
                    double X = PointX1;
                    double Y = minY + m * CutWidth;
                    list.Add(new Point(X, Y));
                    m++;
                }
                list.Reverse();
            }
            else
            {
                // Each point's Y comes from its X through the slope and endPoint, and points run
                // from the smaller X upward whatever the direction. For start (20,60), end
                // (190,30) and an argument of 5: k = 30/-170 ≈ -0.176 and the spacing is 170/6 ≈
                // 28.33. The X values are 48.33, 76.67, 105, 133.33 and 161.67, and at X = 105, Y
                // = -0.176 × (105 - 190) + 30 = 45.
                k = (PointY1 - PointY2) / (PointX1 - PointX2);
                //需要“切割”的间隔数
                CutWidth = Math.Abs(PointX1 - PointX2) / cutNumber;
                double minX = Math.Min(PointX1, PointX2);
                //等间隔 循环
                for (int i = 0; i < (cutNumber - 1); i++)
                {
                    double X = minX + m * CutWidth;
                    double Y = k * (X - PointX2) + PointY2;
                    list.Add(new Point(X, Y));
                    m++;
                }
            }
            //把起点与终点放到刚填充的集合中
            List<Point> list1 = new List<Point>();
            // With isAddStartEndPoint set, the start and end points come first, in that order,
            // followed by the interior points, so the list is not ordered along the line.
            if (isAddStartEndPoint)
            {
                list1.Add(startPoint);
                list1.Add(endPoint);
                foreach (Point point in list)
                {
                    list1.Add(point);
                }
                return list1;
            }
            else
            {
                return list;
            }
        }
        /// <summary>
        /// 判断一个点是否在一个矩形区域内
        /// </summary>
        /// <param name="point">输入的点</param>
        /// <param name="rect">输入的矩形区域</param>
        /// <returns>返回区域判断结果</returns>
        public static bool PointIsAtRect(Point point, Api.REct rect)
        {
            bool result = false;
            // All four comparisons are inclusive, so points on an edge count as inside. The test
            // needs Left ≤ Right and Top ≤ Bottom; otherwise no point passes.
            if (point.X >= rect.Left && point.X <= rect.Right && point.Y >= rect.Top && point.Y <= rect.Bottom)
            {
                result = true;
            }
            return result;
        }
        private static Point1 GetPoint4CenterPoint(Point1 p1, Point1 p2, Point1 p3, Point1 p4)
        {
            // Only p1 and p3 enter the result: the center is their midpoint, which is correct when
            // they are opposite corners. For example, p1 (0,0) and p3 (10,4) give (5,2).
            Point1 pf = new Point1();
            double pCenterX = p1.X + p3.X;
            double pCenterY = p1.Y + p3.Y;
            pf.X = pCenterX / 2;
            pf.Y = pCenterY / 2;
            return pf;
        }
        /// <summary>
        /// 生成一个矩形的中心店
        /// </summary>
        /// <param name="p1">坐标面，例"x|y"</param>
        /// <returns>得到中心点</returns>
        public static Point1 GetPoint4CenterPoint(string p1, string p2, string p3, string p4)
        {
            return GetPoint4CenterPoint(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), Point1.ParsePoint2(p3), Point1.ParsePoint2(p4));
        }
        private static List<Point1> RotatePoint4(Point1 p1, Point1 p2, Point1 p3, Point1 p4, double angle)
        {
            List<Point1> pl = new List<Point1>();
            // Each corner is turned about the center by x' = dx·cos − dy·sin + cx and y' = dy·cos
            // + dx·sin + cy, with the angle converted from degrees to radians. With Y growing
            // downward, a positive angle turns clockwise on screen. For center (5,2), corner (0,0)
            // and 90 degrees: dx = -5 and dy = -2, which gives (7, -3).
            Point1 pC = GetPoint4CenterPoint(p1, p2, p3, p4);
            Point1 pf1 = new Point1();
            pf1.X = ((p1.X - pC.X) * Math.Cos(Math.PI / 180 * angle)) - ((p1.Y - pC.Y) * Math.Sin(Math.PI / 180 * angle)) + pC.X;
            pf1.Y = ((p1.Y - pC.Y) * Math.Cos(Math.PI / 180 * angle)) + ((p1.X - pC.X) * Math.Sin(Math.PI / 180 * angle)) + pC.Y;
            pl.Add(pf1);

            Point1 pf2 = new Point1();
            pf2.X = ((p2.X - pC.X) * Math.Cos(Math.PI / 180 * angle)) - ((p2.Y - pC.Y) * Math.Sin(Math.PI / 180 * angle)) + pC.X;
            pf2.Y = ((p2.Y - pC.Y) * Math.Cos(Math.PI / 180 * angle)) + ((p2.X - pC.X) * Math.Sin(Math.PI / 180 * angle)) + pC.Y;
            pl.Add(pf2);

            Point1 pf3 = new Point1();
            pf3.X = ((p3.X - pC.X) * Math.Cos(Math.PI / 180 * angle)) - ((p3.Y - pC.Y) * Math.Sin(Math.PI / 180 * angle)) + pC.X;
            pf3.Y = ((p3.Y - pC.Y) * Math.Cos(Math.PI / 180 * angle)) + ((p3.X - pC.X) * Math.Sin(Math.PI / 180 * angle)) + pC.Y;
            pl.Add(pf3);

            Point1 pf4 = new Point1();
            pf4.X = ((p4.X - pC.X) * Math.Cos(Math.PI / 180 * angle)) - ((p4.Y - pC.Y) * Math.Sin(Math.PI / 180 * angle)) + pC.X;
            pf4.Y = ((p4.Y - pC.Y) * Math.Cos(Math.PI / 180 * angle)) + ((p4.X - pC.X) * Math.Sin(Math.PI / 180 * angle)) + pC.Y;
            pl.Add(pf4);

            // The rotated corners are returned in the order p1, p2, p3, p4.
            return pl;
        }
        /// <summary>
        /// 旋转图形
        /// </summary>
        /// <param name="p1">p1坐标，例"x|y"</param>
        /// <param name="p2">p2坐标，例"x|y"</param>
        /// <param name="p3">p3坐标，例"x|y"</param>
        /// <param name="p4">p4坐标，例"x|y"</param>
        /// <param name="angle">角度（顺时针）</param>
        /// <returns>返回旋转后的点</returns>
        public static List<Point1> RotatePoint4(string p1, string p2, string p3, string p4, double angle)
        { 
            return RotatePoint4(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), Point1.ParsePoint2(p3), Point1.ParsePoint2(p4), angle);
        }

    }
}
