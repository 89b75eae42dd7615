/*
 * Holds a fitting's name, an offset and an integer type code.
 */
using System;

namespace RaldaVel
{
    public class Calfittings
    {
        
        public string name { get; set;}
        public double offset { get; set;}
        public int Type;
        

    }
}
