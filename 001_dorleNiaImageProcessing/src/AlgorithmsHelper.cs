/*
 * Provides geometric helpers for the contour search: a Bresenham walk that stops at the first
 * bright pixel of an edge image, a pass that drops contour points failing a triangle test against
 * their two neighbours, and a filter that merges Hough circle centres lying closer than the radius
 * plus 5. The class is reached through a lazily created single instance and holds no other state,
 * so each result depends only on the arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AForge.Imaging;

namespace dorleNia.ImageProcessing
{
    public class AlgorithmsHelper
    {
        private static AlgorithmsHelper _instance = null;

        private AlgorithmsHelper() { }

        public static AlgorithmsHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AlgorithmsHelper();
                }
                return _instance;
            }
        }

        //------------------------------------------------------------

        #region Bresenham - Algorithm

        public List<Point> BresenhamLine(Bitmap cannyImg, Point start, Point end)
        {
            // Walks the integer line from start towards end, one pixel per step along the longer
            // axis. It returns a one-element list with the first pixel whose blue value is at
            // least 230, or an empty list if none is found. Pixels from start up to but not
            // including end are tested. Example: start (0,0) and end (5,2) give dx 5, dy 2, pdx
            // 10, pdy 4, and d starts at -5, so the walk visits (0,0), (1,0), (2,1), (3,1) and
            // (4,2).
            var retList = new List<Point>();

            int dx = end.X - start.X;
            int dy = end.Y - start.Y;

            int step_x = 1;
            int step_y = 1;

            if (dx < 0)
            {
                dx = -dx;
                step_x = -1;
            }
            if (dy < 0)
            {
                dy = -dy;
                step_y = -1;
            }

            // Doubled deltas keep the error term in whole numbers; d rising above 0 means the
            // shorter axis must advance one step.
            int pdx = dx << 1;
            int pdy = dy << 1;

            if (dy <= dx)
            {
                var d = -dx;
                while (start.X != end.X)
                {
                    if (cannyImg.GetPixel(start.X, start.Y).B >= 230)
                    {
                        retList.Add(start);
                        return retList;
                    }

                    d += pdy;
                    if (d > 0)
                    {
                        start.Y += step_y;
                        d -= pdx;
                    }

                    start.X += step_x;
                }
            }
            else
            {
                var d = -dy;
                while (start.Y != end.Y)
                {
                    if (cannyImg.GetPixel(start.X, start.Y).B >= 230)
                    {
                        retList.Add(start);
                        return retList;
                    }

                    d += pdx;
                    if (d > 0)
                    {
                        start.X += step_x;
                        d -= pdy;
                    }

                    start.Y += step_y;
                }
            }

            return retList;
        }

        public HashSet<Point> OutlierDelete(HashSet<Point> pointSet)
        {
            // arr is a fixed snapshot in the set's enumeration order, so a point removed from
            // pointSet inside the loop still serves as a corner of later triples.
            var arr = pointSet.ToArray();
            var n = arr.Length;
            // A triple needs three points, so a smaller set is returned unchanged. The indices wrap
            // around, so the last point is the neighbour of the first.
            if (n < 3) return pointSet;

            for (int i = 0; i < n; i++)
            {
                var dista = (int)Math.Sqrt((arr[i].X - arr[(i + 1) % n].X) * (arr[i].X - arr[(i + 1) % n].X) + (arr[i].Y - arr[(i + 1) % n].Y) * (arr[i].Y - arr[(i + 1) % n].Y));
                var distb = (int)Math.Sqrt((arr[(i + 1) % n].X - arr[(i + 2) % n].X) * (arr[(i + 1) % n].X - arr[(i + 2) % n].X) + (arr[(i + 1) % n].Y - arr[(i + 2) % n].Y) * (arr[(i + 1) % n].Y - arr[(i + 2) % n].Y));
                var distc = (int)Math.Sqrt((arr[i].X - arr[(i + 2) % n].X) * (arr[i].X - arr[(i + 2) % n].X) + (arr[i].Y - arr[(i + 2) % n].Y) * (arr[i].Y - arr[(i + 2) % n].Y));

                //https://de.wikipedia.org/wiki/Dreiecksungleichung
                if (distc <= dista || !(distc > distb))
                {
                    // For the triple a, b, c at indices i, i+1 and i+2, the side lengths are
                    // truncated to whole pixels. The middle point b is removed unless a–c is
                    // longer than both a–b and b–c. Example: a (0,0), b (10,8), c (2,0) give sides
                    // 12, 11 and 2, so b goes; b (10,0) with c (20,0) give 10, 10 and 20, so b
                    // stays.
                    pointSet.Remove(arr[(i + 1) % n]);
                }
            }

            return pointSet;
        }

        #endregion

        //------------------------------------------------------------

        #region Punkte filtern

        public List<Point> SearchMiddlePoints(int radius, HoughCircle[] circles)
        {
            var middlePoints = new List<Point>();

            foreach (var circle in circles)
            {
                middlePoints.Add(new Point(circle.X, circle.Y));
            }

            if (middlePoints.Count <= 1) return middlePoints;

            for (int i = 0; i <= middlePoints.Count - 2; i++)
            {
                for (int j = i + 1; j <= middlePoints.Count - 1; j++)
                {
                    var dist = (int)Math.Sqrt((middlePoints[i].X - middlePoints[j].X) * (middlePoints[i].X - middlePoints[j].X) + (middlePoints[i].Y - middlePoints[j].Y) * (middlePoints[i].Y - middlePoints[j].Y));
                    if (dist < radius + 5)
                    {
                        // RemoveAt shifts later points down one slot, so j is decremented to test
                        // the point that moved into it. Example: with radius 35, centres (100,100)
                        // and (130,120) are 36 apart, under 40, so the second is dropped and the
                        // earlier-listed one survives.
                        middlePoints.RemoveAt(j);
                        j--;
                    }
                }
            }

            return middlePoints;
        }
        #endregion
    }
}
