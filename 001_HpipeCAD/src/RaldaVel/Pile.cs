/*
 * Holds a pile's name, offset, angle, radius, dimension id and position; position starts null, so
 * callers must set it before use.
 */
using MxDrawXLib;

namespace RaldaVel
{
    public class Pile
    {
        public string name;
        public double offset;
        public double angle;
        public double radius;
        public ObjectId dimension;
        public MxDrawPoint position;

        public Pile()
        {
            name = "";
            offset = 0;
            angle = 0;
            radius = 0;
            position = null;
            dimension = ObjectId.kNull;
        }
    }
}
