/*
 * Provides 2D geometry helpers over MxDraw points, vectors and curves for walking pipe lines. They
 * pick the curve endpoint near to or far from a point, build plane vectors, choose among candidate
 * curves the one whose far end best matches a desired direction, and give a unit tangent at a
 * curve end. GetCurveByDirection and GetNextSearchPoint both build on GetFarthestEndPoint, and the
 * direction checks build on VectorTo, which drops z. GetArcCenter stands apart: it returns the
 * circumcentre of three points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;




namespace RaldaVel
{
    /// <summary>
    /// 提供CAD，数学运算等方法
    /// </summary>
    static class CadUtility
    {
        /// <summary>
        /// Returns whichever endpoint is closer to pt. On equal distances the start point wins,
        /// because only a strictly greater start distance selects the end.
        /// </summary>
        public static MxDrawPoint GetNearestEndPoint(this MxDrawCurve curve, MxDrawPoint pt)
        {
            MxDrawPoint pt0 = curve.GetStartPoint();
            MxDrawPoint pt1 = curve.GetEndPoint();
            double distance0 = pt.DistanceTo(pt0);
            double distance1 = pt.DistanceTo(pt1);

            if (distance0 > distance1)
            {
                return pt1;
            }
            else
            {
                return pt0;
            }
        }

        /// <summary>
        /// Mirror of GetNearestEndPoint: returns the farther endpoint, and on a tie returns the end
        /// point. For a point exactly midway, the two methods therefore give different endpoints.
        /// </summary>
        public static MxDrawPoint GetFarthestEndPoint(this MxDrawCurve curve, MxDrawPoint pt)
        {
            MxDrawPoint pt0 = curve.GetStartPoint();
            MxDrawPoint pt1 = curve.GetEndPoint();
            double distance0 = pt.DistanceTo(pt0);
            double distance1 = pt.DistanceTo(pt1);

            if (distance0 > distance1)
            {
                return pt0;
            }
            else
            {
                return pt1;
            }
        }

        /// <summary>
        /// Only x and y are differenced and z is forced to 0, so later Angle and DotProduct calls
        /// compare directions in the drawing plane only.
        /// </summary>
        public static MxDrawVector3d VectorTo(this MxDrawPoint p0, MxDrawPoint p1)
        {
            MxDrawVector3d vect = new MxDrawVector3dClass();
            vect.x = p1.x - p0.x;
            vect.y = p1.y - p0.y;
            vect.z = 0;
            return vect;
        }

        /// <summary>
        /// Only x and y are set on the new point; z is not carried over from p or vec.
        /// </summary>
        public static MxDrawPoint AddVector(this MxDrawPoint p, MxDrawVector3d vec)
        {
            MxDrawPoint pt = new MxDrawPointClass();
            pt.x = p.x + vec.x;
            pt.y = p.y + vec.y;

            return pt;
        }

        /// <summary>
        /// Same as AddVector but subtracts; again only x and y are set.
        /// </summary>
        public static MxDrawPoint SubVector(this MxDrawPoint p, MxDrawVector3d vec)
        {
            MxDrawPoint pt = new MxDrawPointClass();
            pt.x = p.x - vec.x;
            pt.y = p.y - vec.y;

            return pt;
        }

        /// <summary>
        /// 选择最佳的出水方向的另一端点
        /// </summary>
        public static MxDrawPoint GetDirectionPoint(this MxDrawCurve curve, MxDrawPoint searchStartPoint, MxDrawPoint directionSelectPoint)
        {
            //首先获取线段2个端点
            MxDrawPoint ptCurveStart = curve.GetStartPoint();
            MxDrawPoint ptCurveEnd = curve.GetEndPoint();

            //获取给定线段的向量
            MxDrawVector3d vecCurve = ptCurveStart.VectorTo(ptCurveEnd);

            //给定向量与距离近的点到要计算的点的向量进行点乘
            MxDrawVector3d vecDirectionDesire = searchStartPoint.VectorTo(directionSelectPoint);
            // The sign says whether the curve's start-to-end direction agrees with the desired
            // one. For example, curve (0,0)->(5,0) and desired (1,1)->(3,1) give dot 10 > 0, so
            // the end point is returned. A perpendicular curve gives dot 0 and falls through to
            // the start point.
            double dot = vecDirectionDesire.DotProduct(vecCurve);


            //乘积>0,终点是期望的点，否则起点是期望的点
            if (dot > 0)
            {
                return ptCurveEnd;
            }
            else
            {
                return ptCurveStart;
            }
        }

        /// <summary>
        /// 从数组中选择满足与searchStartPoint接近的
        /// </summary>
        public static MxDrawCurve GetCurveByDirection(List<MxDrawCurve> curves, MxDrawPoint searchStartPoint, MxDrawPoint directionSelectPoint)
        {
            // A null or empty list yields null, and a single curve is returned without any angle
            // test.
            if (curves == null || curves.Count < 1)
                return null;

            if (1 == curves.Count)
            {
                return curves[0];
            }

            //获取点击位置点，形成的参考向量
            double vecDirectionDesireAngle = searchStartPoint.VectorTo(directionSelectPoint).Angle();

            // Holds the smallest angular gap seen so far; starting at MaxValue makes the first
            // curve always accepted.
            double resultBackAngleDelta = double.MaxValue;

            MxDrawCurve resultCurve = null;
            foreach (MxDrawCurve itemCurve in curves)
            {
                //我们知道                 
                //1 searchStartPoint为点中的前一个打断的点
                //2 directionSelectPoint为点中的时候的选取的point
                //首先获取远离searchStartPoint的点
                MxDrawPoint ptEnd = itemCurve.GetFarthestEndPoint(searchStartPoint);
                // Compares the direction from searchStartPoint to each curve's far end with the
                // desired direction. A raw gap above π is replaced by 2π minus it, which takes the
                // shorter way round: 5.9 becomes about 0.38.
                double dot = Math.Abs(searchStartPoint.VectorTo(ptEnd).Angle() - vecDirectionDesireAngle);
                if (dot > Math.PI)
                    dot = 2 * Math.PI - dot;
                // The strict comparison keeps the earlier curve when two gaps are equal.
                if (dot < resultBackAngleDelta)
                {
                    resultBackAngleDelta = dot;
                    resultCurve = itemCurve;
                }
            }

            return resultCurve;
        }

        public static MxDrawPoint GetNextSearchPoint(this MxDrawCurve curve, MxDrawPoint ptCurrent)
        {
            //用于遍历管线,返回离得远的点
            return curve.GetFarthestEndPoint(ptCurrent);
        }

        /// <summary>
        /// Takes the derivative at the endpoint nearer to searchPoint. With isStart true, the
        /// end-point derivative is negated and the start-point one is kept. With isStart false it
        /// is the reverse, so the flag flips the result between the two opposite directions along
        /// the curve.
        /// </summary>
        public static MxDrawVector3d GetDirectionAtSearchPoint(this MxDrawCurve curve, MxDrawPoint searchPoint, Boolean isStart = true)
        {
            //首先获取线段2个端点
            MxDrawPoint ptCurveStart = curve.GetStartPoint();
            MxDrawPoint ptCurveEnd = curve.GetEndPoint();

            MxDrawVector3d vect = null;

            //判断哪个远离，则计算方向
            if (ptCurveStart.DistanceTo(searchPoint) > ptCurveEnd.DistanceTo(searchPoint))
            {
                vect = curve.GetFirstDerivEx(ptCurveEnd);

                if(isStart)
                    vect.Negate();
            }
            else
            {
                vect = curve.GetFirstDerivEx(ptCurveStart);

                if (!isStart)
                    vect.Negate();
            }

            // Scales the tangent to unit length so callers get a direction only.
            vect.Normalize();
            return vect;
        }

        /// <summary>
        /// 计算一个三角形的外心
        /// </summary>
        /// <returns>圆心点</returns>
        internal static MxDrawPoint GetArcCenter(MxDrawPoint p1, MxDrawPoint p2, MxDrawPoint p3)
        {
            double x1 = p1.x, x2 = p2.x, x3 = p3.x;
            double y1 = p1.y, y2 = p2.y, y3 = p3.y;

            double A1 = 2 * (x2 - x1);
            double B1 = 2 * (y2 - y1);
            double C1 = x2 * x2 - x1 * x1 + y2 * y2 - y1 * y1;
            double A2 = 2 * (x3 - x2);
            double B2 = 2 * (y3 - y2);
            double C2 = x3 * x3 - x2 * x2 + y3 * y3 - y2 * y2;
            // Solves the two perpendicular-bisector equations A·x + B·y = C by Cramer's rule. For
            // p1 (0,0), p2 (2,0), p3 (0,2): A1 4, B1 0, C1 4, A2 −4, B2 4, C2 0, and the
            // determinant is 16, giving centre (1,1). Collinear points make the determinant 0, and
            // the double division then gives infinity or NaN.
            double x = (C1 * B2 - C2 * B1) / (A1 * B2 - A2 * B1);
            double y = (C2 * A1 - C1 * A2) / (A1 * B2 - A2 * B1);
            MxDrawPoint ptCenter = new MxDrawPointClass()
            {
                x = x,
                y = y
            };
            return ptCenter;
        }
    }
}
