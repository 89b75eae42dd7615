/*
 * Models one straight run of pipe between bends: the BendingPipe at Start leads to the previous
 * pipe through Left, the one at End leads to the next through Right, and a null Start or End marks
 * the first or last pipe. The run's stagnation point, where axial displacement changes sign, is
 * found either from FEM displacements of its elements or by relaxing estimates across neighbouring
 * pipes until every location changes by under 10 %. From the stagnation point and the end forces
 * Fa and Fb it derives the peak axial force Nmax and any fully restrained section, which
 * GetDeltald then uses to give the axial displacement at a position. Results live in settable
 * properties, so later calls read what earlier ones stored, and Na must be set before the
 * fixed-end and Nmax steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;

namespace CJJT81
{
    internal class StraightPipe
    {
        public FEAModel.IMaterial SpringMaterial { get; set; }

        public PipeType PipeType { get; set; }

        public Point3D StartKeyPoint { get; set; }
        public Point3D EndKeyPoint { get; set; }
        public double length { get; set; }

        public List<Compensator> Compensators { get; set; }
        public List<double> FixedPositions { get; set; }


        public List<FEAModel.IBeam> FEMBeams { get; set; }
        /// <summary>
        /// Recomputed on every access: flattens the nodes of all beams and keeps each node once,
        /// using the nodes' own equality.
        /// </summary>
        public IReadOnlyList<FEAModel.INode> FEMNodes => FEMBeams.SelectMany(beam => beam.Nodes).Distinct().ToList();
        public IReadOnlyList<FEAModel.ILineElement> Elements => FEMBeams.SelectMany(beam => beam.Elements, (beam, element) => (FEAModel.ILineElement)element).ToList();
        /// <summary>
        /// With no Start bend, the first trunk element of the first beam supplies the start node;
        /// otherwise the bend's CenterNode is used, and FEMEndNode mirrors this at the other end.
        /// </summary>
        public FEAModel.INode FEMStartNode => Start == null ? FEMBeams.First().TrunkElements.First().Start : Start.CenterNode;
        public FEAModel.INode FEMEndNode => End == null ? FEMBeams.Last().TrunkElements.Last().End : End.CenterNode;
        /// <summary>
        /// Reads only the first displacement entry on the node.
        /// </summary>
        public FEAModel.DOFD3 StartDisplacement => FEMStartNode.Displacements.First().Displacement;
        public FEAModel.DOFD3 EndDisplacement => FEMEndNode.Displacements.First().Displacement;

        public double SpringSpacing { get; set; }

        public double KV { get; set; }
        public double Xb { get; set; }
        public double C { get; set; }
        public double Fmin { get; set; }
        public double Fmax { get; set; }
        public double H { get; set; }
        public double phi { get; set; }
        public bool IsFreeEnd { get; set; }

        public double ACompensator { get; set; }

        public BendingPipe Start { get; set; }
        public BendingPipe End { get; set; }


        //以下設計変数
        public double Na { get; set; }
        public double Fa { get; set; }
        public double Fb { get; set; }

        public bool HasStagnationPoint { get; set; }
        public double StagnationPointLocation { get; set; }
        public bool IsFullyrestrainedSection { get; set; }
        public double NaturalFixedPointLocationFromStart { get; set; }
        public double NaturalFixedPointLocationFromEnd { get; set; }
        public double Nmax { get; set; }
        public bool IsStability { get; set; }
        /// <summary>
        /// Both flags follow from a null bend, so a pipe with neither bend is both first and last.
        /// </summary>
        public bool IsFirst => Start == null;
        public bool IsLast => End == null;

        public StraightPipe NextPipe => End?.Right;

        public StraightPipe() : base()
        {
            Compensators = new List<Compensator>();
            FixedPositions = new List<double>();
        }

        /// <summary>
        /// A fixed-ended first pipe returns its own length and End.phi; any other pipe turns the
        /// accumulated vector into its length and an Atan2 angle. End is dereferenced either way,
        /// so End must not be null here.
        /// </summary>
        public (double EquivalentPipeLength, double EquivalentPipeEndAngle) GetEqPipe()
        {
            if (IsFirst && !IsFreeEnd)
            {
                return (length, End.phi);
            }
            else
            {
                var result = GetEqPipe(0);
                return (result.Length, Math.Atan2(result.Y, result.X));
            }
        }

        public void CalNa(LoadCase loadCase)
        {
            Na = Adapter.GetNa(this, loadCase);
        }

        public void TestStagnationIterPipe(LoadCase loadCase)
        {
            if (TestFixedEnd())
            {
                return;
            }
            var (hasStagnationPoint, stagnationPointLocation) = GetStagnationPointFromFEM();
            (HasStagnationPoint, StagnationPointLocation) = (hasStagnationPoint, stagnationPointLocation);
        }

        private static bool TestStagnationIterPipeMid(LoadCase loadCase, StraightPipe pipe)
        {
            var pipes = new List<StraightPipe>();
            // Initial guesses: mid-length for this pipe and the next one, or the full length for a
            // last pipe, before the first relaxation.
            pipe.Setl2Init();
            if (!pipe.IsLast)
            {
                pipe.NextPipe.Setl2Init();
            }
            pipes.Add(pipe);

            // Each later step appends the next pipe, reinitialises it and its successor, and
            // relaxes the whole growing list again.
            var prevping = TestStagnationIterla(loadCase, pipes);
            var prevla = Getlas(pipes);
            while (!pipe.IsLast)
            {
                pipe = pipe.NextPipe;
                pipe.Setl2Init();
                if (!pipe.IsLast)
                {
                    pipe.NextPipe.Setl2Init();
                }
                pipes.Add(pipe);
                var ping = TestStagnationIterla(loadCase, pipes);

                if (ping)
                {
                    var la = Getlas(pipes);
                    if (prevping)
                    {
                        // la has one more entry than prevla, and Zip stops at the shorter list, so
                        // only pipes present in both passes are compared; two converged passes in
                        // a row with every change under 0.1 return true.
                        if (GetRatings(la, prevla).All(item => item < 0.1))
                            return true;
                    }
                    prevping = ping;
                    prevla = la;
                }
            }
            return false;
        }

        private static bool TestStagnationIterla(LoadCase loadCase, List<StraightPipe> pipes)
        {
            var prevla = Getlas(pipes);
            // At most 50 rounds, each letting every pipe recompute its stagnation location;
            // returns false if the locations never settle.
            for (var i = 0; i < 50; i++)
            {
                pipes.ForEach(item => item.TestStagnation(loadCase));
                var la = Getlas(pipes);
                if (GetRatings(la, prevla).All(item => item < 0.1))
                    return true;
                prevla = la;
            }
            return false;
        }

        private void TestStagnation(LoadCase loadCase)
        {
            if (TestFixedEnd())
            {
                return;
            }
            CalFaFbForTestStagnation(loadCase);

            StagnationPointLocation = Adapter.Getla(this, Fa, Fb);
            // A location outside [0, length] means no stagnation point on this pipe, but the
            // computed value is still stored.
            HasStagnationPoint = StagnationPointLocation >= 0 && StagnationPointLocation <= length;
        }

        private bool TestFixedEnd()
        {
            // Only a first or last pipe with a fixed end takes this shortcut, with Lmin = Na/Fmax
            // measured from the bend side. Example: length 100, Na 300, Fmax 10 give Lmin 30,
            // stored as 70 for a first pipe and 30 for a last pipe; a shorter pipe gets no point
            // and keeps its old location.
            if ((IsFirst || IsLast) && !IsFreeEnd)
            {
                var Lmin = Specification.GetLmin(Na, Fmax);
                HasStagnationPoint = length >= Lmin;
                if (HasStagnationPoint)
                {
                    StagnationPointLocation = IsFirst ? (length - Lmin) : Lmin;
                }
                return true;
            }
            return false;
        }

        private void CalFaFbForTestStagnation(LoadCase loadCase)
        {
            // A free first end takes Fa from the pressure force, and a free last end takes Fb from
            // it; unless this pipe is last, the End bend then runs its own computation for this
            // load case before TestStagnation reads Fa and Fb.
            if (IsFirst && IsFreeEnd)
            {
                Fa = GetNPd(loadCase);
            }
            if (IsLast && IsFreeEnd)
            {
                Fb = GetNPd(loadCase);
            }
            if (!IsLast)
            {
                End.CalN1N2ForTestStagnation(loadCase);
            }
        }

        //配管すべてを取得するメソッドは一部重複している
        private static List<double> Getlas(List<StraightPipe> pipes)
        {
            return pipes.Select(item => item.StagnationPointLocation).ToList();
        }

        private static List<double> GetRatings(List<double> las, List<double> prevlas)
        {
            // Relative change per pipe, |la − old|/old, e.g. 45 after 50 gives 0.1, which fails
            // the < 0.1 test.
            return las.Zip(prevlas, (la, laOld) => Math.Abs(la - laOld) / laOld).ToList();
        }

        private void Setl2Init()
        {
            StagnationPointLocation = (IsLast ? length : 0.5 * length);
        }

        //再起の始点側、開始を始点・終点・向き
        //向きに沿って、移動したとしてホームポイントからの相対位置を計算
        //拡張・応用ができない
        private Vector GetEqPipe(double sumphi)
        {
            // Angles accumulate from this pipe's End bend toward the left, and Matrix.Rotate takes
            // degrees, hence the radian conversion.
            sumphi += End.phi;
            var matrix = new System.Windows.Media.Matrix();
            matrix.Rotate(sumphi * 180 / Math.PI);
            var lengthfromPipeStart = length;
            // A non-first pipe with a stagnation point contributes only the part from that point
            // to its end, and the walk stops there.
            if (!IsFirst && HasStagnationPoint)
            {
                lengthfromPipeStart -= StagnationPointLocation;
            }
            var result = new Vector(lengthfromPipeStart, 0);
            result = matrix.Transform(result);
            // Without a stagnation point, the walk continues with the pipe left of the Start bend
            // and the accumulated angle; reaching the first pipe always ends it.
            if (!HasStagnationPoint && !IsFirst)
            {
                result += Start.Left.GetEqPipe(sumphi);
            }
            return result;
        }

        public void CalNmaxFullyrestrainedSection(LoadCase loadCase)
        {
            // The End bend's computation runs before GetNmax reads Fa, Fb and the stagnation
            // fields, and CalFullyrestrainedSection reads Na and Fmin after that.
            if (!IsLast)
            {
                End.CalN1N2ForNmaxFullyrestrainedSection(loadCase);
            }
            Nmax = GetNmax(loadCase);
            CalFullyrestrainedSection();
        }

        /// <summary>
        /// A fixed end takes the larger of Na and the force at the other end, and a free end uses
        /// NPd in place of a bend force; with a stagnation point the larger of the two friction
        /// build-ups from each end is taken, without one the smaller end force plus the build-up
        /// over the full length.
        /// </summary>
        private double GetNmax(LoadCase loadCase)
        {
            if (IsFirst)
            {
                if (IsFreeEnd)
                {
                    var NPd = GetNPd(loadCase);
                    if (HasStagnationPoint)
                    {
                        return Math.Max(Fb + (length - StagnationPointLocation) * Fmax, NPd + StagnationPointLocation * Fmax);
                    }
                    else
                    {
                        return Math.Min(Fb, NPd) + length * Fmax;
                    }
                }
                else
                {
                    return Math.Max(Na, Fb);
                }
            }
            else if (IsLast)
            {
                if (IsFreeEnd)
                {
                    var NPd = GetNPd(loadCase);
                    if (HasStagnationPoint)
                    {
                        return Math.Max(NPd + (length - StagnationPointLocation) * Fmax, Fa + StagnationPointLocation * Fmax);
                    }
                    else
                    {
                        return Math.Min(NPd, Fa) + length * Fmax;
                    }
                }
                else
                {
                    return Math.Max(Na, Fa);
                }
            }
            else
            {
                if (HasStagnationPoint)
                {
                    // When the build-up from Fa at rate Fmin passes Na before the stagnation
                    // point, and Fa starts below Na, the force is capped at Na.
                    if (Fa + StagnationPointLocation * Fmin > Na && Fa < Na)
                    {
                        return Na;
                    }
                    else
                    {
                        return Math.Max(Fa + StagnationPointLocation * Fmax, Fb + (length - StagnationPointLocation) * Fmax);
                    }
                }
                else
                {
                    // Example: Fa = 200, Fb = 300, length 50, Fmax 4 give 200 + 50·4 = 400.
                    return Math.Min(Fb, Fa) + length * Fmax;
                }
            }
        }

        private void CalFullyrestrainedSection()
        {
            if (HasStagnationPoint)
            {
                // A first or last pipe with a fixed end and a stagnation point is always fully
                // restrained, with its natural fixed point Lmin from the bend side.
                if (IsFirst || IsLast)
                {
                    if (!IsFreeEnd)
                    {
                        IsFullyrestrainedSection = true;
                        var Lmin = Specification.GetLmin(Na, Fmax);
                        if (IsFirst)
                        {
                            NaturalFixedPointLocationFromEnd = Lmin;
                        }
                        else
                        {
                            NaturalFixedPointLocationFromStart = Lmin;
                        }
                        return;
                    }
                }
                // Otherwise the same cap test as GetNmax applies, e.g. Na = 500, Fa = 300, Fb =
                // 400, Fmin = 10 give 20 from the start and 10 from the end. The flag is only ever
                // set to true here, so a value stored by an earlier call stays.
                if (Fa + StagnationPointLocation * Fmin > Na && Fa < Na)
                {
                    IsFullyrestrainedSection = true;
                    NaturalFixedPointLocationFromStart = (Na - Fa) / Fmin;
                    NaturalFixedPointLocationFromEnd = (Na - Fb) / Fmin;
                }

            }

        }

        private double GetNPd(LoadCase loadCase)
        {
            // Pressure times ACompensator, scaled by 1e-6.
            return loadCase.Pd * 0.000001 * ACompensator;
        }

        public void CheckStability()
        {
            IsStability = Adapter.CheckStability(Adapter.GetQ(this), Adapter.GetQMin(this));
        }


        public double GetDeltald(LoadCase loadCase, double calLocation)
        {
            // fixedPoint is the length from the anchoring point to the end the position moves
            // toward, and calPoint is the distance of calLocation from that same end; both go to
            // GetDeltal.
            double fixedPoint, calPoint;
            if (IsFullyrestrainedSection)
            {
                if (calLocation < NaturalFixedPointLocationFromStart)
                {
                    fixedPoint = NaturalFixedPointLocationFromStart;
                    calPoint = calLocation;
                }
                else if (calLocation > (length - NaturalFixedPointLocationFromEnd))
                {
                    fixedPoint = NaturalFixedPointLocationFromEnd;
                    calPoint = length - calLocation;
                }
                else
                {
                    // Positions inside the fully restrained middle do not move. Example: length
                    // 100, 20 from the start and 15 from the end: calLocation 90 lies beyond 85,
                    // giving fixedPoint 15 and calPoint 10.
                    return 0;
                }
            }
            else if (HasStagnationPoint)
            {
                if (calLocation < StagnationPointLocation)
                {
                    fixedPoint = StagnationPointLocation;
                    calPoint = calLocation;
                }
                else
                {
                    fixedPoint = length - StagnationPointLocation;
                    calPoint = length - calLocation;
                }
            }
            else if (IsFirst && !IsFreeEnd)
            {
                fixedPoint = length;
                calPoint = length - calLocation;
            }
            else if (IsFirst && IsFreeEnd && !HasStagnationPoint)
            {
                fixedPoint = length;
                // Without a stagnation point, the comparison of end forces picks the end that
                // calPoint is measured from.
                if (GetNPd(loadCase) < Fb)
                {
                    calPoint = calLocation;
                }
                else
                {
                    calPoint = length - calLocation;
                }
            }
            else if (IsLast && !IsFreeEnd)
            {
                fixedPoint = length;
                calPoint = calLocation;
            }
            else if (IsLast && IsFreeEnd && !HasStagnationPoint)
            {
                fixedPoint = length;
                if (GetNPd(loadCase) > Fa)
                {
                    calPoint = calLocation;
                }
                else
                {
                    calPoint = length - calLocation;
                }
            }
            else
            {
                fixedPoint = length;
                if (Fa < Fb)
                {
                    calPoint = calLocation;
                }
                else
                {
                    calPoint = length - calLocation;
                }
            }

            return GetDeltald(loadCase, fixedPoint, calPoint);
        }

        private double GetDeltald(LoadCase loadCase, double fixedPoint, double calPoint)
        {
            // Lmin uses Nmax rather than Na, and the result is the expansion over fixedPoint minus
            // the expansion over calPoint.
            var Lmin = Specification.GetLmin(Nmax, Fmax);

            var Deltalfixed = Adapter.GetDeltal(this, loadCase, fixedPoint, Lmin);
            var Deltalfixedcal = Adapter.GetDeltal(this, loadCase, calPoint, Lmin);
            return Adapter.GetDeltald(Deltalfixed, Deltalfixedcal);
        }

        //2025配管ステップ対応
        private (bool hasStagnationPoint, double stagnationPointLocation) GetStagnationPointFromFEM()
        {
            // This local length is the distance walked along earlier elements, not the pipe's
            // length property.
            double length = 0;
            // Elements are scanned in beam order, and the first one with a sign change decides the
            // location.
            foreach (var element in Elements)
            {
                var (hasStagnationPoint, stagnationPointLocation) = GetStagnationPointFromFEM(element);
                if (hasStagnationPoint)
                {
                    return (true, stagnationPointLocation + length);
                }
                length += element.Length;
            }
            return (false, 0);
        }

        private (bool hasStagnationPoint, double stagnationPointLocation) GetStagnationPointFromFEM(FEAModel.ILineElement element)
        {
            double delta = 0.0001;
            var axis = element.Axis;
            var elementLength = element.Length;
            var deltaS = Vector3D.DotProduct(axis, element.Start.Displacements.First().Displacement.Vector);
            var deltaE = Vector3D.DotProduct(axis, element.End.Displacements.First().Displacement.Vector);
            // Axial displacements smaller than 0.0001 count as zero, so tiny values do not create
            // false sign changes.
            if (Math.Abs(deltaS) < delta)
            {
                deltaS = 0;
            }
            if (Math.Abs(deltaE) < delta)
            {
                deltaE = 0;
            }
            // Same sign or both zero means no point; opposite signs interpolate linearly to the
            // zero crossing, e.g. length 2, deltaS 0.3, deltaE −0.1 give 2·0.3/0.4 = 1.5; exactly
            // one zero puts the point at that end.
            var n12 = deltaS * deltaE;
            if (n12 > 0 || (deltaS == 0 && deltaE == 0))
            {
                return (false, 0);
            }
            else if (n12 < 0)
            {
                return (true, elementLength * Math.Abs(deltaS) / (Math.Abs(deltaS) + Math.Abs(deltaE)));
            }
            else
            {
                if (deltaS == 0)
                {
                    return (true, 0);
                }
                else
                {
                    return (true, elementLength);
                }
            }
        }
    }
}
