// Stand-in for the FEAModel finite-element model library (an outside library that cannot be had here).
// Written from the callers (CJJT81 FEMModelBuilder, StraightPipe, BendingPipe, FrmZMCal): the model keeps what is
// created; Build splits each beam into nodes and line elements from its seed (arcs along their centre).
// Positions and vectors are WPF Media3D types, as the callers use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace FEAModel
{
    public static class Factory
    {
        public static IModel CreateModel()
        {
            return new FEModel();
        }
    }

    public enum Constraint { X }

    public class DOFD3
    {
        public DOFD3() { }

        public DOFD3(double x, double y, double z)
        {
            Vector = new Vector3D(x, y, z);
        }

        public Vector3D Vector { get; set; }
    }

    public class DOFD6
    {
        public DOFD3 Translation { get; set; } = new DOFD3();
    }

    /// <summary>an arc of radius R tangent to the lines corner-p1 and corner-p2</summary>
    public class TangentLineIntersectionArc
    {
        private readonly Point3D start, end, center;

        public TangentLineIntersectionArc(double R, Point3D corner, Point3D p1, Point3D p2)
        {
            Vector3D u1 = p1 - corner, u2 = p2 - corner;
            u1.Normalize(); u2.Normalize();
            double half = Math.Acos(Math.Max(-1, Math.Min(1, Vector3D.DotProduct(u1, u2)))) / 2;
            start = corner + u1 * (R / Math.Tan(half));
            end = corner + u2 * (R / Math.Tan(half));
            Vector3D bisector = u1 + u2;
            bisector.Normalize();
            center = corner + bisector * (R / Math.Sin(half));
        }

        public Point3D GetStartTangent() => start;
        public Point3D GetEndTangent() => end;
        public Point3D GetCenter() => center;
    }

    public interface IModel
    {
        ILoadCase CreateLoadCase();
        IKeyNode CreateKeyNode(Point3D position);
        IBeam CreateBeam(IKeyNode start, IKeyNode end);
        ISupportMode CreateSupportMode();
        IKeyNodeSupport CreateKeyNodeSupport();
        IElasticBeamColumnMaterial CreateElasticBeamColumnMaterial();
        IElasticBeamColumnSection CreateElasticBeamColumnSection();
        INullBeamColumnSection CreateNullBeamColumnSection();
        IGeomTransf CreateGeomTransf();
        ILengthSeed CreateLengthSeed();
        IDensitySeed CreateDensitySeed();
        IBeamSpring CreateBeamSpring();
        IElasticPerfectlyPlasticMaterial CreateElasticPerfectlyPlasticMaterial();
        IConcForce CreateConcForce();
        IKeyNodeLoad CreateKeyNodeLoad();
        IBeamThermalLoad CreateBeamThermalLoad();
        ICompensatorMaterial CreateCompensatorMaterial();
        void Build();
        IReadOnlyList<IBeam> Beams { get; }
        IReadOnlyList<IBeamSpring> BeamSprings { get; }
    }

    public interface ILoadCase { }

    public interface IKeyNode
    {
        Point3D Position { get; }
    }

    public interface IBeamEnd
    {
        IKeyNode KeyNode { get; }
    }

    public interface IBeam
    {
        IBeamEnd Start { get; }
        IBeamEnd End { get; }
        Point3D? ArcCenter { get; set; }
        IGeomTransf GeomTransf { get; set; }
        ISection Section { get; set; }
        ISeed Seed { get; set; }
        IReadOnlyList<INode> Nodes { get; }
        IReadOnlyList<INode> TrunkNodes { get; }
        IReadOnlyList<IElement> Elements { get; }
        IReadOnlyList<ILineElement> TrunkElements { get; }
    }

    public interface INodeDisplacement
    {
        DOFD3 Displacement { get; }
    }

    public interface INode
    {
        IReadOnlyList<INodeDisplacement> Displacements { get; }
    }

    public interface IElement { }

    public interface ILineElement : IElement
    {
        Vector3D Axis { get; }
        double Length { get; }
        INode Start { get; }
        INode End { get; }
    }

    public class ConstraintCondition
    {
        internal ConstraintCondition() { }

        internal readonly HashSet<Constraint> Fixed = new HashSet<Constraint>();

        public void Set(Constraint c)
        {
            Fixed.Add(c);
        }
    }

    public interface ISupportMode
    {
        ConstraintCondition Condition { get; }
    }

    public interface IKeyNodeSupport
    {
        ISupportMode Mode { get; set; }
        IKeyNode KeyNode { get; set; }
    }

    public interface IMaterial { }

    public interface IElasticBeamColumnMaterial : IMaterial
    {
        double E { get; set; }
        double Nu { get; set; }
        double Alpha { get; set; }
    }

    public interface IElasticPerfectlyPlasticMaterial : IMaterial
    {
        double Xb { get; set; }
        double Fxb { get; set; }
        double Yb { get; set; }
        double Fyb { get; set; }
        double Zb1 { get; set; }
        double Fzb1 { get; set; }
        double Zb2 { get; set; }
        double Fzb2 { get; set; }
    }

    public interface ICompensatorMaterial : IMaterial
    {
        string Type { get; set; }
        double Kx { get; set; }
        double F { get; set; }
    }

    public interface ISection
    {
        IMaterial Material { get; set; }
    }

    public interface IElasticBeamColumnSection : ISection
    {
        double A { get; set; }
        double Iy { get; set; }
        double Iz { get; set; }
    }

    public interface INullBeamColumnSection : ISection { }

    public interface IGeomTransf
    {
        Vector3D Normal { get; set; }
    }

    public interface ISeed { }

    public interface ILengthSeed : ISeed
    {
        double Length { get; set; }
    }

    public interface IDensitySeed : ISeed
    {
        int Count { get; set; }
    }

    public interface IBeamSpring
    {
        IBeam Beam { get; set; }
        Func<IMaterial> SartMaterialFunc { get; set; }
        Func<IMaterial> EndMaterialFunc { get; set; }
        IMaterial Material { get; set; }
        DOFD6 Value { get; set; }
    }

    public interface IConcForce
    {
        DOFD6 Value { get; set; }
    }

    public interface IKeyNodeLoad
    {
        IConcForce Force { get; set; }
        IKeyNode KeyNode { get; set; }
        ILoadCase LoadCase { get; set; }
    }

    public interface IBeamThermalLoad
    {
        double Value { get; set; }
        IBeam Beam { get; set; }
        ILoadCase LoadCase { get; set; }
    }

    internal class FEModel : IModel
    {
        private readonly List<IBeam> beams = new List<IBeam>();
        private readonly List<IBeamSpring> springs = new List<IBeamSpring>();
        internal readonly List<object> Items = new List<object>(); // load cases, supports, materials, loads...

        private T Keep<T>(T item)
        {
            Items.Add(item);
            return item;
        }

        public ILoadCase CreateLoadCase() => Keep(new LoadCase());
        public IKeyNode CreateKeyNode(Point3D position) => Keep(new KeyNode { Position = position });
        public IBeam CreateBeam(IKeyNode start, IKeyNode end)
        {
            var beam = new Beam(start, end);
            beams.Add(beam);
            return beam;
        }
        public ISupportMode CreateSupportMode() => Keep(new SupportMode());
        public IKeyNodeSupport CreateKeyNodeSupport() => Keep(new KeyNodeSupport());
        public IElasticBeamColumnMaterial CreateElasticBeamColumnMaterial() => Keep(new ElasticBeamColumnMaterial());
        public IElasticBeamColumnSection CreateElasticBeamColumnSection() => Keep(new ElasticBeamColumnSection());
        public INullBeamColumnSection CreateNullBeamColumnSection() => Keep(new NullBeamColumnSection());
        public IGeomTransf CreateGeomTransf() => Keep(new GeomTransf());
        public ILengthSeed CreateLengthSeed() => Keep(new LengthSeed());
        public IDensitySeed CreateDensitySeed() => Keep(new DensitySeed());
        public IBeamSpring CreateBeamSpring()
        {
            var spring = new BeamSpring();
            springs.Add(spring);
            return spring;
        }
        public IElasticPerfectlyPlasticMaterial CreateElasticPerfectlyPlasticMaterial() => Keep(new ElasticPerfectlyPlasticMaterial());
        public IConcForce CreateConcForce() => Keep(new ConcForce());
        public IKeyNodeLoad CreateKeyNodeLoad() => Keep(new KeyNodeLoad());
        public IBeamThermalLoad CreateBeamThermalLoad() => Keep(new BeamThermalLoad());
        public ICompensatorMaterial CreateCompensatorMaterial() => Keep(new CompensatorMaterial());

        public IReadOnlyList<IBeam> Beams => beams;
        public IReadOnlyList<IBeamSpring> BeamSprings => springs;

        /// <summary>splits every beam into nodes and elements; beams meeting at a key node share its node</summary>
        public void Build()
        {
            var keyNodes = new Dictionary<IKeyNode, Node>();
            foreach (Beam beam in beams) beam.Split(keyNodes);
        }
    }

    // the model's plain records
    internal class LoadCase : ILoadCase { }

    internal class SupportMode : ISupportMode
    {
        public ConstraintCondition Condition { get; } = new ConstraintCondition();
    }

    internal class KeyNodeSupport : IKeyNodeSupport
    {
        public ISupportMode Mode { get; set; }
        public IKeyNode KeyNode { get; set; }
    }

    internal class ElasticBeamColumnMaterial : IElasticBeamColumnMaterial
    {
        public double E { get; set; }
        public double Nu { get; set; }
        public double Alpha { get; set; }
    }

    internal class ElasticPerfectlyPlasticMaterial : IElasticPerfectlyPlasticMaterial
    {
        public double Xb { get; set; }
        public double Fxb { get; set; }
        public double Yb { get; set; }
        public double Fyb { get; set; }
        public double Zb1 { get; set; }
        public double Fzb1 { get; set; }
        public double Zb2 { get; set; }
        public double Fzb2 { get; set; }
    }

    internal class CompensatorMaterial : ICompensatorMaterial
    {
        public string Type { get; set; }
        public double Kx { get; set; }
        public double F { get; set; }
    }

    internal class ElasticBeamColumnSection : IElasticBeamColumnSection
    {
        public IMaterial Material { get; set; }
        public double A { get; set; }
        public double Iy { get; set; }
        public double Iz { get; set; }
    }

    internal class NullBeamColumnSection : INullBeamColumnSection
    {
        public IMaterial Material { get; set; }
    }

    internal class GeomTransf : IGeomTransf
    {
        public Vector3D Normal { get; set; }
    }

    internal class LengthSeed : ILengthSeed
    {
        public double Length { get; set; }
    }

    internal class DensitySeed : IDensitySeed
    {
        public int Count { get; set; }
    }

    internal class BeamSpring : IBeamSpring
    {
        public IBeam Beam { get; set; }
        public Func<IMaterial> SartMaterialFunc { get; set; }
        public Func<IMaterial> EndMaterialFunc { get; set; }
        public IMaterial Material { get; set; }
        public DOFD6 Value { get; set; }
    }

    internal class ConcForce : IConcForce
    {
        public DOFD6 Value { get; set; }
    }

    internal class KeyNodeLoad : IKeyNodeLoad
    {
        public IConcForce Force { get; set; }
        public IKeyNode KeyNode { get; set; }
        public ILoadCase LoadCase { get; set; }
    }

    internal class BeamThermalLoad : IBeamThermalLoad
    {
        public double Value { get; set; }
        public IBeam Beam { get; set; }
        public ILoadCase LoadCase { get; set; }
    }

    internal class KeyNode : IKeyNode, IBeamEnd
    {
        public Point3D Position { get; set; }
        IKeyNode IBeamEnd.KeyNode => this;
    }

    internal class NodeDisplacement : INodeDisplacement
    {
        public DOFD3 Displacement { get; } = new DOFD3(0, 0, 0);
    }

    internal class Node : INode
    {
        internal Point3D Position;
        public IReadOnlyList<INodeDisplacement> Displacements { get; } = new[] { new NodeDisplacement() };
    }

    internal class LineElement : ILineElement
    {
        public LineElement(Node start, Node end)
        {
            Start = start; End = end;
            Vector3D v = end.Position - start.Position;
            Length = v.Length;
            v.Normalize();
            Axis = v;
        }

        public Vector3D Axis { get; }
        public double Length { get; }
        public INode Start { get; }
        public INode End { get; }
    }

    internal class Beam : IBeam
    {
        private readonly KeyNode start, end;
        private List<INode> nodes = new List<INode>();
        private List<ILineElement> elements = new List<ILineElement>();

        public Beam(IKeyNode start, IKeyNode end)
        {
            this.start = (KeyNode)start; this.end = (KeyNode)end;
        }

        public IBeamEnd Start => start;
        public IBeamEnd End => end;
        public Point3D? ArcCenter { get; set; }
        public IGeomTransf GeomTransf { get; set; }
        public ISection Section { get; set; }
        public ISeed Seed { get; set; }
        public IReadOnlyList<INode> Nodes => nodes;
        public IReadOnlyList<INode> TrunkNodes => nodes;
        public IReadOnlyList<IElement> Elements => elements;
        public IReadOnlyList<ILineElement> TrunkElements => elements;

        /// <summary>nodes at the seed's spacing (straight) or angle steps (arc about ArcCenter)</summary>
        internal void Split(Dictionary<IKeyNode, Node> keyNodes)
        {
            Point3D a = start.Position, b = end.Position;
            Vector3D r0 = ArcCenter.HasValue ? a - ArcCenter.Value : new Vector3D(), r1 = ArcCenter.HasValue ? b - ArcCenter.Value : new Vector3D();
            double theta = ArcCenter.HasValue ? Vector3D.AngleBetween(r0, r1) * Math.PI / 180 : 0;
            double length = theta > 1e-9 ? theta * r0.Length : (b - a).Length;
            int n = Seed is IDensitySeed d ? d.Count : Seed is ILengthSeed l && l.Length > 0 ? (int)Math.Ceiling(length / l.Length - 1e-9) : 1;
            n = Math.Max(1, n);

            nodes = new List<INode>();
            for (int i = 0; i <= n; i++)
            {
                double t = (double)i / n;
                if (i == 0 || i == n)
                {
                    KeyNode key = i == 0 ? start : end;
                    if (!keyNodes.ContainsKey(key)) keyNodes[key] = new Node { Position = key.Position };
                    nodes.Add(keyNodes[key]);
                }
                else if (theta > 1e-9)
                    nodes.Add(new Node { Position = ArcCenter.Value + r0 * (Math.Sin((1 - t) * theta) / Math.Sin(theta)) + r1 * (Math.Sin(t * theta) / Math.Sin(theta)) });
                else
                    nodes.Add(new Node { Position = a + (b - a) * t });
            }
            elements = new List<ILineElement>();
            for (int i = 0; i < n; i++) elements.Add(new LineElement((Node)nodes[i], (Node)nodes[i + 1]));
        }
    }
}

namespace FEMSolverLinker
{
    /// <summary>stand-in for the link to the outside FE solver (FES\bin\Solver.exe): it runs no solver,
    /// so the nodes' displacements stay zero</summary>
    public class Linker
    {
        private string solverExe, workDir;

        public void Initialize(string exe, string workDir)
        {
            solverExe = exe;
            this.workDir = workDir;
        }

        public void Solve(FEAModel.IModel model) { }
    }
}
