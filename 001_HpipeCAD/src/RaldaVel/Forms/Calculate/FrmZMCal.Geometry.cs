/*
 * Geometry helpers for an MxDraw CAD control: tolerance comparison and angle conversion, a label
 * incrementer that carries like an odometer, point and vector wrappers over the MxDraw COM
 * classes, a polyline reversal and an erased-object query. CVector3d and CPoint3d convert into
 * each other and combine through operators that always return new objects. Each class holds its
 * own static MxDrawUtility for WCS/UCS conversion. ToUcs/ToWcs overwrite the instance and return
 * it, while GetUcs/GetWcs convert a copy and leave the original as it was.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using MxDrawXLib;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Windows.Forms;

namespace RaldaVel
{
    public partial class FrmZMCal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        static FrmZMCal()
        {
        }
    }
    public static class MathX
    {
        /// <summary>
        /// Absolute tolerance, used by default in IsZero and IsEqual, so it suits coordinates of
        /// ordinary size rather than very large or very small magnitudes.
        /// </summary>
        public const double EPS = 1E-06;
        public const double PI = Math.PI;
        public static bool IsZero(double val, double tol = EPS)
        {
            // Strict comparison: a value exactly equal to tol does not count as zero.
            return Math.Abs(val) < tol;
        }
        public static bool IsEqual(double val1, double val2, double tol = EPS)
        {
            return MathX.IsZero(val1 - val2, tol);
        }
        public static double AsDegree(double radian)
        {
            return radian / PI * 180.0;
        }
        public static double AsRadian(double degree)
        {
            return degree / 180.0 * PI;
        }
        /// <summary>
        /// mix is a bit set of the character classes that may carry: 1 digits, 2 lowercase, 4
        /// uppercase. Example with mix 7: "A9" gives "B0", and "Z9" gives "1A0".
        /// </summary>
        public static string IncreaseString(string text, char stop = '\0', int mix = 7)
        {
            bool carry = true;
            StringBuilder sb = new StringBuilder(text);
            int pos = sb.Length - 1;
            // kind starts from the last character only. Each later pass tests mix against the kind
            // of the character just incremented, not the one about to be changed.
            int kind = 0;
            if (pos >= 0)
            {
                if (char.IsDigit(sb[pos]))
                    kind = 1;
                else if (char.IsLower(sb[pos]))
                    kind = 2;
                else if (char.IsUpper(sb[pos]))
                    kind = 4;
            }
            // Stops when the carry is used up, at the stop character, or at the front. A character
            // outside 0-9, a-z and A-Z is passed over unchanged with carry kept, so "A-9" gives
            // "B-0".
            while (pos >= 0 && carry && sb[pos] != stop && (mix & kind) > 0)
            {
                char next;
                if (sb[pos] >= '0' && sb[pos] <= '9')
                {
                    kind = 1;
                    next = (char)(sb[pos] + 1);
                    sb[pos] = next;
                    // Incrementing '9' gives ':', which is past '9', so the digit wraps to '0' and
                    // the carry moves left; the letter branches wrap 'z' to 'a' and 'Z' to 'A' the
                    // same way.
                    carry = next > '9';
                    if (carry)
                        sb[pos] = '0';
                }
                else if (sb[pos] >= 'a' && sb[pos] <= 'z')
                {
                    kind = 2;
                    next = (char)(sb[pos] + 1);
                    sb[pos] = next;
                    carry = next > 'z';
                    if (carry)
                        sb[pos] = 'a';
                }
                else if (sb[pos] >= 'A' && sb[pos] <= 'Z')
                {
                    kind = 4;
                    next = (char)(sb[pos] + 1);
                    sb[pos] = next;
                    carry = next > 'Z';
                    if (carry)
                        sb[pos] = 'A';
                }
                pos--;
            }
            if (carry)
            {
                // pos now points just after where the loop stopped, so a new leading character
                // lands there. With stop '-', "X-9" gives "X-10". An empty string with mix 7 gives
                // "1", and a string whose last character is not alphanumeric, such as "A-", gives
                // "A-1".
                pos++;
                // The inserted character follows the lowest bit set in mix, not the class that
                // overflowed. "Z" with mix 7 gives "1A", and with mix 4 it gives "AA". With mix 0
                // nothing is inserted.
                char first = (mix & 1) > 0 ? '1' : (mix & 2) > 0 ? 'a' : (mix & 4) > 0 ? 'A' : '\0';
                if (first > '\0')
                    sb.Insert(pos, first);
            }
            return sb.ToString();
        }
    }
    public class CVector3d : MxDrawVector3dClass
    {
        /// <summary>
        /// These axes are single shared instances; Set, ToUcs or ToWcs on them would change them
        /// for every caller, so use Normal, GetUcs or GetWcs to get copies.
        /// </summary>
        public static CVector3d XAxis = new CVector3d(1.0, 0.0, 0.0);
        public static CVector3d YAxis = new CVector3d(0.0, 1.0, 0.0);
        public static CVector3d ZAxis = new CVector3d(0.0, 0.0, 1.0);
        public static MxDrawUtility Utl = new MxDrawUtilityClass();
        public CVector3d()
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
        }
        public CVector3d(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }
        public CVector3d(MxDrawVector3d vt)
        {
            x = vt.x;
            y = vt.y;
            z = vt.z;
        }
        /// <summary>
        /// The vector points from start to end (end minus start).
        /// </summary>
        public CVector3d(MxDrawPoint start, MxDrawPoint end)
        {
            x = end.x - start.x;
            y = end.y - start.y;
            z = end.z - start.z;
        }
        public CVector3d(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            x = x2 - x1;
            y = y2 - y1;
            z = z2 - z1;
        }

        public void Set(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }
        public void Set(MxDrawVector3d vt)
        {
            x = vt.x;
            y = vt.y;
            z = vt.z;
        }
        public void Set(MxDrawPoint start, MxDrawPoint end)
        {
            x = end.x - start.x;
            y = end.y - start.y;
            z = end.z - start.z;
        }
        public CPoint3d AsPoint3d()
        {
            return new CPoint3d(x, y, z);
        }
        /// <summary>
        /// Returns a unit-length copy through the base class Normalize; this vector is unchanged.
        /// </summary>
        public CVector3d Normal()
        {
            CVector3d result = new CVector3d(x, y, z);
            result.Normalize();
            return result;
        }
        /// <summary>
        /// Maps both the origin and the vector tip as points, then subtracts, so the UCS
        /// translation cancels and only its rotation remains. If the UCS is only shifted by
        /// (10,0,0), the origin maps to (-10,0,0) and tip (1,0,0) to (-9,0,0), giving (1,0,0)
        /// again.
        /// </summary>
        public CVector3d ToUcs()
        {
            MxDrawPoint pt = Utl.WcsToUcs(CPoint3d.Origin);
            MxDrawPoint pt2 = Utl.WcsToUcs(AsPoint3d());
            Set(pt2.x - pt.x, pt2.y - pt.y, pt2.z - pt.z);
            return this;
        }
        public CVector3d ToWcs()
        {
            MxDrawPoint pt = Utl.UcsToWcs(CPoint3d.Origin);
            MxDrawPoint pt2 = Utl.UcsToWcs(AsPoint3d());
            Set(pt2.x - pt.x, pt2.y - pt.y, pt2.z - pt.z);
            return this;
        }
        public CVector3d GetUcs()
        {
            // Copies through the MxDrawVector3d constructor first so that ToUcs changes the copy,
            // not this vector.
            CVector3d vt = new CVector3d(this) { };
            return vt.ToUcs();
        }
        public CVector3d GetWcs()
        {
            CVector3d vt = new CVector3d(this) { };
            return vt.ToWcs();
        }
        public static CVector3d From(MxDrawPoint start, MxDrawPoint end)
        {
            return new CVector3d(start, end);
        }
        /// <summary>
        /// Both z values are dropped, giving the direction as seen in the XY plane.
        /// </summary>
        public static CVector3d FromXY(MxDrawPoint start, MxDrawPoint end)
        {
            return new CVector3d(start.x, start.y, 0.0, end.x, end.y, 0.0);
        }
        public static CVector3d FromNormalize(MxDrawPoint start, MxDrawPoint end)
        {
            CVector3d result = new CVector3d(start, end);
            result.Normalize();
            return result;
        }
        public static CVector3d FromXYNormalize(MxDrawPoint start, MxDrawPoint end)
        {
            CVector3d result = new CVector3d(start.x, start.y, 0.0, end.x, end.y, 0.0);
            result.Normalize();
            return result;
        }
        /// <summary>
        /// Same origin-and-tip mapping as ToUcs, but for any MxDrawVector3d, returning a new object
        /// and leaving the input as it was.
        /// </summary>
        public static MxDrawVector3d WcsToUcs(MxDrawVector3d vt)
        {
            MxDrawPoint pt = Utl.WcsToUcs(CPoint3d.Origin);
            MxDrawPoint pt2 = Utl.WcsToUcs(CVector3d.AsPoint3d(vt));
            return CVector3d.AsVector3d(pt2.x - pt.x, pt2.y - pt.y, pt2.z - pt.z);
        }
        public static MxDrawVector3d UcsToWcs(MxDrawVector3d vt)
        {
            MxDrawPoint pt = Utl.UcsToWcs(CPoint3d.Origin);
            MxDrawPoint pt2 = Utl.UcsToWcs(CVector3d.AsPoint3d(vt));
            return CVector3d.AsVector3d(pt2.x - pt.x, pt2.y - pt.y, pt2.z - pt.z);
        }
        public static MxDrawPoint AsPoint3d(MxDrawVector3d vt)
        {
            return new MxDrawPointClass
            {
                x = vt.x,
                y = vt.y,
                z = vt.z
            };
        }
        public static MxDrawVector3d AsVector3d(double x, double y, double z)
        {
            return new MxDrawVector3dClass
            {
                x = x,
                y = y,
                z = z
            };
        }
        public static CVector3d operator -(CVector3d vt)
        {
            return new CVector3d(-vt.x, -vt.y, -vt.z);
        }
        /// <summary>
        /// The right operand is typed MxDrawVector3d, so either a CVector3d or a plain COM vector
        /// can be added.
        /// </summary>
        public static CVector3d operator +(CVector3d vt1, MxDrawVector3d vt2)
        {
            return new CVector3d(vt1.x + vt2.x, vt1.y + vt2.y, vt1.z + vt2.z);
        }
        public static CVector3d operator -(CVector3d vt1, MxDrawVector3d vt2)
        {
            return new CVector3d(vt1.x - vt2.x, vt1.y - vt2.y, vt1.z - vt2.z);
        }
        public static CVector3d operator *(CVector3d vt, double scale)
        {
            return new CVector3d(vt.x * scale, vt.y * scale, vt.z * scale);
        }
        public static CVector3d operator /(CVector3d vt, double scale)
        {
            return new CVector3d(vt.x / scale, vt.y / scale, vt.z / scale);
        }
    }
    public class CPoint3d : MxDrawPointClass
    {
        /// <summary>
        /// Shared origin that the vector conversions in CVector3d map to find the UCS translation.
        /// </summary>
        public static CPoint3d Origin = new CPoint3d(0.0, 0.0, 0.0);
        public static MxDrawUtility Utl = new MxDrawUtilityClass();
        public CPoint3d()
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
        }
        public CPoint3d(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }
        public CPoint3d(MxDrawPoint pt)
        {
            x = pt.x;
            y = pt.y;
            z = pt.z;
        }

        public void Set(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }
        public void Set(MxDrawPoint pt)
        {
            x = pt.x;
            y = pt.y;
            z = pt.z;
        }
        public CVector3d AsVector3d()
        {
            return new CVector3d(x, y, z);
        }
        public CPoint3d MidOf(MxDrawPoint pt)
        {
            return new CPoint3d((x + pt.x) / 2.0, (y + pt.y) / 2.0, (z + pt.z) / 2.0);
        }
        /// <summary>
        /// Replaces this point's coordinates with the converted ones and returns this, so chained
        /// calls act on the same object.
        /// </summary>
        public CPoint3d ToUcs()
        {
            Set(Utl.WcsToUcs(this));
            return this;
        }
        public CPoint3d ToWcs()
        {
            Set(Utl.UcsToWcs(this));
            return this;
        }
        public CPoint3d GetUcs()
        {
            CPoint3d pt = new CPoint3d(this) { };
            return pt.ToUcs();
        }
        public CPoint3d GetWcs()
        {
            CPoint3d pt = new CPoint3d(this) { };
            return pt.ToWcs();
        }
        public static MxDrawPoint WcsToUcs(MxDrawPoint pt)
        {
            return Utl.WcsToUcs(pt);
        }
        public static MxDrawPoint UcsToWcs(MxDrawPoint pt)
        {
            return Utl.UcsToWcs(pt);
        }
        public static MxDrawVector3d AsVector3d(MxDrawPoint pt)
        {
            return new MxDrawVector3dClass
            {
                x = pt.x,
                y = pt.y,
                z = pt.z
            };
        }
        public static MxDrawPoint AsPoint3d(double x, double y, double z)
        {
            return new MxDrawPointClass
            {
                x = x,
                y = y,
                z = z
            };
        }
        /// <summary>
        /// Projects the point onto the z = 0 plane as a new point.
        /// </summary>
        public static MxDrawPoint FromXY(MxDrawPoint pt)
        {
            return new MxDrawPointClass
            {
                x = pt.x,
                y = pt.y,
                z = 0.0
            };
        }
        /// <summary>
        /// Plan distance that ignores height: (0,0,5) to (3,4,-2) gives 5.
        /// </summary>
        public static double DistanceOfXY(MxDrawPoint pt1, MxDrawPoint pt2)
        {
            return FromXY(pt1).DistanceTo(FromXY(pt2));
        }
        public static MxDrawPoint MidOf(MxDrawPoint pt1, MxDrawPoint pt2)
        {
            return CPoint3d.AsPoint3d((pt1.x + pt2.x) / 2.0, (pt1.y + pt2.y) / 2.0, (pt1.z + pt2.z) / 2.0);
        }
        public static CPoint3d operator +(CPoint3d pt, MxDrawVector3d vt)
        {
            return new CPoint3d(pt.x + vt.x, pt.y + vt.y, pt.z + vt.z);
        }
        public static CPoint3d operator -(CPoint3d pt, MxDrawVector3d vt)
        {
            return new CPoint3d(pt.x - vt.x, pt.y - vt.y, pt.z - vt.z);
        }
        /// <summary>
        /// Difference of two points is the vector from pt2 to pt1.
        /// </summary>
        public static CVector3d operator -(CPoint3d pt1, MxDrawPoint pt2)
        {
            return new CVector3d(pt1.x - pt2.x, pt1.y - pt2.y, pt1.z - pt2.z);
        }
    }
    public static class GeUtility
    {
        /// <summary>
        /// Reverses vertex order in place. Segment i runs from vertex i to i+1 and carries bulge i
        /// and widths i, so the segment that lands at new index k is old segment n-2-k, with its
        /// bulge negated and its start and end widths swapped. Example with three vertices p0, p1,
        /// p2: the result is p2, p1, p0 with bulges -b1, -b0, 0.
        /// </summary>
        public static void ReversePline(MxDrawPolyline pline)
        {
            // The prev values keep the original data of vertex front-1, which the previous pass
            // has already overwritten but which the back vertex now needs.
            double prevBulge = 0.0;
            double prevStartWidth = 0.0;
            double prevEndWidth = 0.0;
            int front = 0;
            int back = pline.NumVerts - 1;
            int half = pline.NumVerts / 2;
            while (front < half)
            {
                MxDrawPoint frontPoint = pline.GetPointAt(front);
                double frontBulge = pline.GetBulgeAt(front);
                double frontStartWidth;
                double frontEndWidth;
                pline.GetWidthsAt(front, out frontStartWidth, out frontEndWidth);
                MxDrawPoint backPoint = pline.GetPointAt(back);
                // The segment ending at back starts at back-1. That index is at least front and
                // has not yet been written, so reading it here still sees original data.
                double backBulge = pline.GetBulgeAt(back - 1);
                double backStartWidth;
                double backEndWidth;
                pline.GetWidthsAt(back - 1, out backStartWidth, out backEndWidth);
                pline.SetPointAt(front, backPoint);
                pline.SetBulgeAt(front, -backBulge);
                pline.SetWidthsAt(front, backEndWidth, backStartWidth);
                pline.SetPointAt(back, frontPoint);
                // On the first pass back is the last vertex, which gets bulge 0 and widths 0
                // because prev starts at zero.
                pline.SetBulgeAt(back, -prevBulge);
                pline.SetWidthsAt(back, prevEndWidth, prevStartWidth);
                prevBulge = frontBulge;
                prevStartWidth = frontStartWidth;
                prevEndWidth = frontEndWidth;
                front++;
                back--;
            }
            // With an odd vertex count the middle vertex keeps its point but takes the negated
            // bulge and swapped widths of the segment before it. The front > 0 guard skips a
            // single-vertex polyline, and an empty one never reaches here because back is -1.
            if (front == back && front > 0)
            {
                pline.SetBulgeAt(front, -prevBulge);
                pline.SetWidthsAt(front, prevEndWidth, prevStartWidth);
            }
        }
        /// <summary>
        /// Sends the object id through the control's Mx_IsErased command and returns true only when
        /// the first string of the reply is "Ok"; any other reply gives false.
        /// </summary>
        public static bool IsErased(long idObj)
        {
            MxDrawResbuf mxDrawResbuf = new MxDrawResbufClass();
            mxDrawResbuf.AddObjectId(idObj);
            MxDrawApplication application = new MxDrawApplicationClass();
            MxDrawResbuf mxDrawResbuf2 = application.CallEx("Mx_IsErased", mxDrawResbuf);
            return mxDrawResbuf2.AtString(0) == "Ok";
        }
    }
}
