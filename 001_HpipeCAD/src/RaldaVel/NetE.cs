/*
 * Exposes one shared NetDog through the static ProjectManage.netDog field. NetDog offers read-only
 * views of a connection flag, a count, two dates and an error message.
 */
using System;
using System.Windows;
using System.Data.SQLite;

namespace RaldaVel
{
    public static class ProjectManage
    {
        public static NetDog netDog;
    }

    public class NetDog
    {
        private bool isConnected;
        private int clnCount;
        private DateTime endData;
        private DateTime localLastDate;
        private int resultValue;
        private string errorStr = "";
        public NetDog()
        {
        }

        public bool IsConnected { get { return isConnected; } }
        public int ClnCount { get { return clnCount; } }
        public DateTime EndDate { get { return endData; } }
        /// <summary>
        /// Not stored: reads the system clock on every access.
        /// </summary>
        public DateTime CurDate { get { return DateTime.Now; } }
        public DateTime LocalLastDate { get { return localLastDate; } }
        public string ErrorStr { get { return errorStr; } }
        /// <summary>
        /// Resets the error message to an empty string.
        /// </summary>
        public void EmptyErrStr()
        {
            errorStr = "";
        }
    }
}
