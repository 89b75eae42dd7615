/*
 * Stores a polyline vertex; the constructor that takes a point and Set both copy its coordinates
 * into a new point, so later changes to the caller's point do not reach the vertex.
 */
using MxDrawXLib;

namespace RaldaVel
{
    public class Vertex
    {
        public MxDrawPoint position; //!< Position of the vertex.
        public double bulge;         //!< Bulge of the polyline portion starting from this vertex.

        public Vertex()
        {
            // Position stays null here until Set is called.
            this.bulge = 0.0;
        }

        public Vertex(MxDrawPoint pt, double _bulge = 0.0)
        {
            position = new MxDrawPoint();
            position.x = pt.x;
            position.y = pt.y;
            position.z = pt.z;
            bulge = _bulge;
        }

        public void Set(MxDrawPoint pt, double _bulge = 0.0)
        {
            position = new MxDrawPoint();
            position.x = pt.x;
            position.y = pt.y;
            position.z = pt.z;
            bulge = _bulge;
        }
    }
}
