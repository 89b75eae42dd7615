/*
 * Checks the ground and profile calculations against a tilted plane, where every expected level
 * can be worked out by hand. Ground builds a 7 x 7 grid of points on that plane. Request turns an
 * L-shaped pipe and that grid into the JSON request that CalZDData.cal reads, and the tests
 * compare the profile it returns with hand-traced mileages and levels. The remaining tests call
 * GndCalculator's path, ground-line and vertex methods directly, including a point outside a
 * single triangle. Tol lets the sequence asserts compare doubles within a tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using CalService;
using devDept.Geometry;
using MxDrawXLib;
using Newtonsoft.Json;
using Public;
using Xunit;

namespace HpipeCAD.Tests
{
    /// <summary>profile (纵断) and ground-level calculations on a planar ground z = 100 + 0.01x + 0.02y</summary>
    public class GroundTests
    {
        /// <summary>
        /// Levels follow a plane, so interpolation on any triangulation of these points gives the
        /// exact value; e.g. Plane(100, 100) = 100 + 1 + 2 = 103.
        /// </summary>
        static double Plane(double x, double y) => 100 + 0.01 * x + 0.02 * y;

        static List<Point3D> Ground()
        {
            // x and y each run -50, 0, ..., 250 (7 values), giving 49 points that enclose the
            // whole pipe.
            var pts = new List<Point3D>();
            for (int x = -50; x <= 250; x += 50)
                for (int y = -50; y <= 250; y += 50)
                    pts.Add(new Point3D(x, y, Plane(x, y)));
            return pts;
        }

        static MxDrawPoint Pt(double x, double y) => new MxDrawPoint { x = x, y = y };

        // the pipe A(0,0) - B(100,0) - C(100,100), built into a request the way FormMain.CreateZD does
        static JsonPipe Request()
        {
            // The mileages below are checked at baseScale 0.001; the second test doubles it.
            var json = new JsonPipe { baseScale = 0.001, GndLineType = 0, needReCal = true };
            var names = new[] { "J1", "J2", "J3" };
            var vertices = new List<MxDrawPoint> { Pt(0, 0), Pt(100, 0), Pt(100, 100) };
            for (int i = 0; i < 3; i++)
                json.jsonNodes.Add(new JsonNode { name = names[i], position = new Point3D(vertices[i].x, vertices[i].y, 0), diameter = 200, dw = 50, designGroundLevel = 10000 });
            json.gndPts.groundPointDist = 10;
            json.gndPts.g_Pts = Ground().ToArray();
            var calculator = new GndCalculator();
            // The three ground-derived lists are filled here with depth 1, so the request carries
            // them alongside the raw ground points.
            json.gndPts.lstPt = calculator.Get_3D_Path(json.gndPts.g_Pts.ToList(), vertices, 1);
            json.gndPts.lst_GroundPt = calculator.Get_GroundLine(json.gndPts.g_Pts.ToList(), vertices, 1, json.gndPts.groundPointDist);
            json.gndPts.lst_PipeVertsOnGround = calculator.Get_PipeVertsOnGround(json.gndPts.g_Pts.ToList(), vertices, 1);
            return json;
        }

        [Fact]
        public void ProfileGivesMileagesAnglesAndGroundLevels()
        {
            string result = new CalZDData().cal(JsonConvert.SerializeObject(Request()));
            var zd = JsonConvert.DeserializeObject<JsonZDPipe>(result);

            // Mileage is cumulative plan length: A-B is 100 and B-C is 100. Dist is the length to
            // the next node, and 0 on the last node.
            Assert.Equal(new[] { 0.0, 100, 200 }, zd.zdNodes.Select(n => n.Mileage).ToArray());
            Assert.Equal(new[] { 100.0, 100, 0 }, zd.zdNodes.Select(n => n.Dist).ToArray());
            // Only the bend at B turns; the sign of the angle is not checked.
            Assert.Equal(new[] { 0.0, 90, 0 }, zd.zdNodes.Select(n => System.Math.Abs(n.Angle)).ToArray(), new Tol(1e-9));
            // Plane gives 100 at A, 101 at B (0.01 x 100) and 103 at C (101 + 0.02 x 100).
            Assert.Equal(new[] { 100.0, 101, 103 }, zd.zdNodes.Select(n => n.CurrentGroundLevel).ToArray(), new Tol(1e-9));
            Assert.Equal(zd.zdNodes.Select(n => n.CurrentGroundLevel), zd.zdNodes.Select(n => n.DesignGroundLevel));
            Assert.Equal("DN200", zd.zdNodes[1].Type);
            // 200 of pipe sampled every 10 gives 0, 10, ..., 200, which is 21 points; the last is
            // (200, 103) at C.
            Assert.Equal(21, zd.CurrentGroundLevels.Count);
            Assert.Equal(new[] { 200.0, 103 }, zd.CurrentGroundLevels.Last(), new Tol(1e-9));
            // One 100-long segment at spacing 10 gives 11 samples.
            Assert.Equal(11, zd.zdNodes[1].CurPipeGroundLevels.Count);
        }

        [Fact]
        public void GroundUnderASegmentIsInTheMileageOfTheNodesAtAnyPlaneScale()
        {
            var json = Request();
            json.baseScale = 0.002;     // 1:500
            var zd = JsonConvert.DeserializeObject<JsonZDPipe>(new CalZDData().cal(JsonConvert.SerializeObject(json)));
            // At 0.002 the mileages halve, so 100 of pipe reads 50. The samples stay at 11 because
            // the spacing is in plan units, and the last one reads 50 in the same halved units.
            Assert.Equal(new[] { 0.0, 50, 100 }, zd.zdNodes.Select(n => n.Mileage).ToArray(), new Tol(1e-9));
            Assert.Equal(11, zd.zdNodes[1].CurPipeGroundLevels.Count);
            Assert.Equal(50, zd.zdNodes[1].CurPipeGroundLevels.Last()[0], 9);
        }

        [Fact]
        public void DesignLevelSetOnANodeIsKept()
        {
            var json = Request();
            json.GndLineType = 1;
            json.jsonNodes[1].designGroundLevel = 99.5;
            var zd = JsonConvert.DeserializeObject<JsonZDPipe>(new CalZDData().cal(JsonConvert.SerializeObject(json)));
            // Node B's own 99.5 is kept. A and C, still at 10000, take their ground levels 100 and
            // 103.
            Assert.Equal(99.5, zd.zdNodes[1].DesignGroundLevel);
            Assert.Equal(new[] { 100.0, 99.5, 103 }, zd.DesignGroundLevels.Select(p => p[1]).ToArray(), new Tol(1e-9));
        }

        [Fact]
        public void NodeGroundLevelIsReadOnTheTriangulatedGround()
        {
            var json = new JsonPipe();
            json.jsonNodes.Add(new JsonNode { position = new Point3D(30, 40, 0) });
            json.gndPts.g_Pts = Ground().ToArray();
            double z = JsonConvert.DeserializeObject<double>(new CalZDData().CalNodeGroundLevel(JsonConvert.SerializeObject(json)));
            // Plane(30, 40) = 100 + 0.3 + 0.8 = 101.1.
            Assert.Equal(Plane(30, 40), z, 9);
        }

        [Fact]
        public void PipePathLiesTheDepthBelowTheGround()
        {
            var path = new GndCalculator().Get_3D_Path(Ground(), new List<MxDrawPoint> { Pt(10, 20), Pt(200, 150) }, 1.5);
            // Z is the ground level minus the depth: 100.5 - 1.5 = 99 and 105 - 1.5 = 103.5.
            Assert.Equal(new[] { Plane(10, 20) - 1.5, Plane(200, 150) - 1.5 }, path.Select(p => p.Z).ToArray(), new Tol(1e-9));
        }

        [Fact]
        public void GroundLineIsSampledAlongThePipe()
        {
            var line = new GndCalculator().Get_GroundLine(Ground(), new List<MxDrawPoint> { Pt(0, 0), Pt(25, 0) }, 1, 10);
            // Samples fall every 10 from the start, and the end at 25 is added even though it is
            // off the spacing.
            Assert.Equal(new[] { 0.0, 10, 20, 25 }, line.Select(p => p.X).ToArray(), new Tol(1e-9));
            Assert.All(line, p => Assert.Equal(Plane(p.X, p.Y), p.Z, 9));
        }

        [Fact]
        public void PointOutsideTheGroundTakesTheHighestCornerOfTheNearestTriangle()
        {
            var ground = new List<Point3D> { new Point3D(0, 0, 1), new Point3D(10, 0, 2), new Point3D(0, 10, 3) };
            var pts = new List<MxDrawPoint> { Pt(2, 2), Pt(20, 20) };
            var onGround = new GndCalculator().Get_PipeVertsOnGround(ground, pts, 0);
            // (2, 2) lies inside the triangle, whose plane z = 1 + 0.1x + 0.2y gives 1.6. (20, 20)
            // lies outside and takes 3, the highest corner.
            Assert.Equal(new[] { 1.6, 3 }, onGround.Select(p => p.Z).ToArray(), new Tol(1e-9));
            // The level found is also written back into the input point's z.
            Assert.Equal(3, pts[1].z);
        }
    }

    /// <summary>
    /// Equality within eps, used by xUnit's sequence asserts.
    /// </summary>
    class Tol : IEqualityComparer<double>
    {
        readonly double eps;
        public Tol(double eps) { this.eps = eps; }
        public bool Equals(double a, double b) => System.Math.Abs(a - b) <= eps;
        /// <summary>
        /// A constant hash keeps values that are equal within eps from landing in different
        /// buckets, so the decision is left to Equals.
        /// </summary>
        public int GetHashCode(double d) => 0;
    }
}
