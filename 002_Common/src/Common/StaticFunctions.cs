/*
 * Independent static helpers with no shared state: an odd-number test, coordinate conversions
 * between MxDrawXLib points and devDept Point3D values, local IP and MAC lookup, and simple HTTP
 * POST and DELETE calls built on HttpWebRequest. The point conversions copy x, y and z one to one,
 * with no scaling or axis change; only ConvertToPointXY alters a coordinate. The network helpers
 * catch every exception and return a fallback instead: "unknown" for the IP and MAC lookups, and
 * null for the HTTP calls, so callers must check for null before using a response body.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;
using System.Management;
using System.Data;
using MxDrawXLib;

namespace Public
{
    public static class StaticFunctions
    {
        /// <summary>
        /// 判断x/y是否为奇数
        /// </summary>
        /// <param name="nSource"></param>
        /// <returns></returns>
        public static bool IsOdd(int nSource)
        {
            bool flag = false;
            // Integer division truncates toward zero, so n/2*2 equals n only for even n: 7/2*2 is
            // 6, which gives true; -3/2*2 is -2, which also gives true; 8/2*2 is 8, which gives
            // false.
            if (nSource / 2 * 2 == nSource)
            {
                flag = false;
            }
            else { flag = true; }
            return flag;
        }

        /// <summary>
        /// 将三维点转换成二维点（只有X，Y）
        /// </summary>
        /// <returns></returns>
        public static MxDrawPoint ConvertToPointXY(this MxDrawPoint ptSrc)
        {
            // Builds a new point instead of editing ptSrc, so the caller's point keeps its
            // original z.
            var ptDst = (MxDrawPoint)new MxDrawXLib.MxDrawPoint();
            ptDst.x = ptSrc.x;
            ptDst.y = ptSrc.y;
            ptDst.z = 0;
            return ptDst;
        }

        public static devDept.Geometry.Point3D MxPointToDevPoint(MxDrawPoint pt)
        {
            return new devDept.Geometry.Point3D(pt.x, pt.y, pt.z);
        }

        public static MxDrawPoint DevPointToMxPoint(devDept.Geometry.Point3D pt)
        {
            var mxPt = (MxDrawPoint)new MxDrawXLib.MxDrawPoint();
            mxPt.x = pt.X;
            mxPt.y = pt.Y;
            mxPt.z = pt.Z;
            return mxPt;
        }

        public static Point3D[] GetdevDeptPoints(this IList<MxDrawPoint> mxpts)
        {
            // The array is sized from Count, so an empty list gives an empty array; called on a
            // null list, it throws at Count because extension methods accept a null receiver.
            Point3D[] devpts = new Point3D[mxpts.Count];
            for (int i = 0; i < mxpts.Count; i++)
            {
                var mxPt = mxpts[i];
                Point3D pt = new Point3D(mxPt.x, mxPt.y, mxPt.z);
                devpts[i] = pt;
            }
            return devpts;
        }

        public static IList<MxDrawPoint> GetMXDrawPoints(Point3D[] devPts)
        {
            List<MxDrawPoint> pts = new List<MxDrawPoint>();
            for (int i = 0; i < devPts.Count(); i++)
            {
                var point = (MxDrawPoint)new MxDrawXLib.MxDrawPoint();
                point.x = devPts[i].X;
                point.y = devPts[i].Y;
                point.z = devPts[i].Z;
                pts.Add(point);
            }
            return pts;
        }
        public static string GetClientLocalIPv4Address()
        {
            string ip = string.Empty;
            try
            {
                // Returns the first address of the resolved host list; any resolution failure
                // gives "unknown" instead of an exception.
                return Dns.Resolve(Dns.GetHostName()).AddressList[0].ToString();
            }
            catch
            {
                return "unknown";
            }
        }

        public static string GetMacAdd()
        {
            try
            {
                string mac = string.Empty;
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Each IP-enabled adapter overwrites mac, so with several adapters the last
                    // one enumerated wins; with none, an empty string is returned.
                    if ((bool)mo["IPEnabled"])
                    {
                        mac = mo["MacAddress"].ToString();
                    }
                }
                return mac;
            }
            catch
            {
                return "unknown";
            }
        }

        /// <summary>
        /// HTTP POST方式请求数据。
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="data">POST的数据，格式：name=test&amp;age=22。对于未赋值的key，写为：name=&amp;age=</param>
        /// <returns></returns>
        public static string HttpPost(string url, string data)
        {
            string result = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                // The caller's text is wrapped as the value of a single form field named data and
                // is not URL-encoded here, so the caller must encode any & or = it contains.
                string postData = string.Format("data={0}", data);
                byte[] postdatabytes = Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                // The length is the UTF-8 byte count, not the character count; for example, one
                // Chinese character adds 3 bytes.
                request.ContentLength = postdatabytes.Length;
                request.Method = "POST";
                request.Timeout = 60000;//修改超时时间
                request.GetRequestStream().Write(postdatabytes, 0, postdatabytes.Length);
                // GetResponse throws WebException for error status codes as well as network
                // failures, and both end in the catch, so null covers either case.
                HttpWebResponse response = (HttpWebResponse)(request.GetResponse());
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                result = reader.ReadToEnd();
                reader.Close();
                response.Close();
                request.Abort();
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }

        public static string HttpPost(string url, string data, string token)
        {
            string result = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                // "{0}" passes data through unchanged, so the body is the caller's raw JSON text.
                string postData = string.Format("{0}", data);
                byte[] postdatabytes = Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/json";
                // Sends the token as a Bearer credential; the caller passes the token without the
                // "Bearer " prefix.
                request.Headers.Add("Authorization", "Bearer " + token);
                request.Method = "POST";
                request.Timeout = 60000;

                request.GetRequestStream().Write(postdatabytes, 0, postdatabytes.Length);
                request.ServicePoint.Expect100Continue = false;
                request.ProtocolVersion = HttpVersion.Version11;
                HttpWebResponse response = (HttpWebResponse)(request.GetResponse());
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                result = reader.ReadToEnd();
                reader.Close();
                response.Close();
                request.Abort();
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }

        public static string Delete(string url, string token)
        {
            string result = "";
            try
            {
                // A DELETE request with no body and no Timeout setting, so it uses the
                // HttpWebRequest default of 100 seconds.
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(string.Format("{0}", url));

                request.Headers.Add("Authorization", "Bearer " + token);
                request.Method = "DELETE";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                result = reader.ReadToEnd();
                reader.Close();
                response.Close();
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// A form POST that sends postData exactly as given, with a 30-second timeout; the using
        /// block closes the response stream once the body is read, and any failure gives null.
        /// </summary>
        public static string HttpPostData(string url, string postData)
        {
            try
            {
                Encoding encoding = Encoding.UTF8;
                HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
                request.Method = "POST";
                request.Accept = "*";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Timeout = 30000;
                byte[] postBytes = encoding.GetBytes(postData);
                request.ContentLength = postBytes.Length;
                request.GetRequestStream().Write(postBytes, 0, postBytes.Length);
                using (StreamReader reader = new StreamReader((request.GetResponse() as HttpWebResponse).GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
