/*
 * Describes one pipe node with position, angle, DN, heights, bend ratio rr defaulting to 1.5, and
 * two fitting lists; the two static node lists are shared by all instances.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using MxDrawXLib;

namespace RaldaVel
{
    public class Calnode
    {
        //2025配管ステップ追加用
        public static List<Calnode> AllPipeNodes = new List<Calnode>();
        //配管ステップ追加用
        public static List<Calnode> PipeNodes = new List<Calnode>();
        public string FSType;
        public int index {get; set;}

        public string name { get; set; }

        public MxDrawPoint position { get; set; }

        public double LC { get; set; }

        public double angle { get; set; }

        public double HoriZ { get; set; }

        public double DN { get; set; }
        public double h1 { get; set; }

        public double h2 { get; set; }

        public double rr = 1.5;

        public List<Calfittings> fits = new List<Calfittings>();
        public List<Calfittings> Ufits = new List<Calfittings>();

        /// <summary>
        /// Appends each PipeNodes entry to AllPipeNodes as the same object without clearing either
        /// list, so repeated calls add duplicates.
        /// </summary>
        public static void nodeclone()
        {
            foreach(Calnode calnode in PipeNodes)
            {
                AllPipeNodes.Add(calnode);
            }
        }
    }
}
