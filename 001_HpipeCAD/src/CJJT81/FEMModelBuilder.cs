/*
 * Converts the pipe run into finite-element objects on an IModel. ToFEM walks bends and straight
 * pipes in order, carrying a key node forward so each straight run ends at the next bend's start
 * tangent node and the following run starts at its end tangent node. Straight runs are split at
 * fixed positions (supported key nodes) and at compensators (a spring-less element with opposing
 * end forces). Each pipe element gets its own spring material, stored on its StraightPipe, and
 * bend springs read those materials lazily. ScaleSpringMaterials is a separate public step.
 */
using FEAModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Point = System.Windows.Media.Media3D.Point3D;

namespace CJJT81
{
    static class FEMModelBuilder
    {
        public static void ToFEM(this Model system, IModel model)
        {
            var bendingPipes = system.BendingPipes;
            var  straightPipes = system.StraightPipes;
            var loadCase = system.loadCase;
            // Scaled by 1e6, the same factor applied to steel.E in CreatePipeMaterial; only the
            // compensator end forces use it.
            double pd = loadCase.Pd * 1e6;

            var bendingSeed = CreateBendingPipeSeed(model); //弯头有限元的种子

            var loadcase = model.CreateLoadCase();
            // node1 holds the key node where the next straight run begins: first the start of the
            // first straight pipe, then each bend's end tangent node. An empty StraightPipes list
            // makes First throw.
            IKeyNode node1 = model.CreateKeyNode(straightPipes.First().StartKeyPoint); //根节点左端约束
            // Same pairing rule as Model.Combine: e.g. 3 bends and 4 straights loop 3 times and
            // leave straightPipes[3] for the tail. Extra bends are never meshed.
            var size = Math.Min(bendingPipes.Count, straightPipes.Count - 1);

            for (int i = 0; i < size; i++)
            {
                var bendingPipe = bendingPipes[i];
                var straightPipe = straightPipes[i];

                // The bend beam is built first so that its start tangent node can close the
                // straight run before it.
                var beam = model.ToBeam(bendingPipe,bendingSeed);
                model.ToBeams(straightPipe, node1, beam.Start.KeyNode, loadcase, pd);

                node1 = beam.End.KeyNode;
            }
            var pipe = straightPipes[size];
            var node2 = model.CreateKeyNode(pipe.EndKeyPoint);
            model.ToBeams(pipe, node1, node2, loadcase, pd);
            //统一再次吧所有的支管温差均设置为全局温差
            model.CreateThermalLoad(loadcase,loadCase.t1-loadCase.t0);
            
        }


        /// <summary>
        /// Builds one beam over the arc only. The arc is fitted with radius Specification.GetR(DN,
        /// rr) to Left's end point, Left's start and Right's end. The beam's key nodes sit at the
        /// arc's tangent points, so the adjoining straight elements stop there rather than at
        /// Left's EndKeyPoint.
        /// </summary>
        static IBeam ToBeam( this IModel model, BendingPipe pipe, IDensitySeed seed)
        {
            var start = pipe.Left.StartKeyPoint;
            var end = pipe.Left.EndKeyPoint;
            var end2 = pipe.Right.EndKeyPoint;
            var arc = new TangentLineIntersectionArc(Specification.GetR(pipe.PipeType.DN, pipe.rr), end, start, end2);
            var key1 = model.CreateKeyNode(arc.GetStartTangent()); //begin to end
            var key2 = model.CreateKeyNode(arc.GetEndTangent());
            var material = model.CreatePipeMaterial(pipe.PipeType.Steel);
            var section = model.CreatePipeSection(material, pipe.PipeType);
            // Orientation comes from the chord from Left's start to Right's end, not from the arc.
            var geomTransf = model.CreatePipeGeomTransf(start,end2);
            var beam = model.CreateBeam(key1, key2);
            beam.ArcCenter = arc.GetCenter();

            beam.GeomTransf = geomTransf;
            beam.Section = section;
            beam.Seed = seed; //密集后结果才比较接近

            pipe.FEMBeam = beam;

            // This spring reads Left's and Right's SpringMaterial through delegates, because both
            // straight runs are meshed only after this bend.
            model.CreateBeamSpring(pipe, beam);
            

            return beam;
        }
        /// <summary>
        /// Meshes one straight run from key1 to key2, visiting features in ascending position. A
        /// supported key node is inserted at each fixed position and a compensator element at each
        /// compensator.
        /// </summary>
        static void ToBeams(this IModel model,
             StraightPipe pipe,  IKeyNode key1,  IKeyNode key2, ILoadCase loadcase,
             double pd)
        {
        
            var beams = new List<IBeam>();
            pipe.FEMBeams = beams;
            var start = pipe.StartKeyPoint;
            var end = pipe.EndKeyPoint;
            var supportMode = model.CreatePipeSupportMode();
            var material = model.CreatePipeMaterial(pipe.PipeType.Steel);
            var section = model.CreatePipeSection(material, pipe.PipeType);
            var geomTransf = model.CreatePipeGeomTransf(start, end);
            var seed = model.CreateStraightPipeSeed(pipe);
            var compensatorSeed = model.CreateCompensatorSeed();

            foreach (var feature in pipe.GetFeatures())
            {
                if (feature.Item2 == null) //按节点分段定义
                {
                    var key3 = model.CreateKeyNode(GetPosition(feature.Item1));
                    var keySupport = model.CreateKeyNodeSupport();
                    keySupport.Mode = supportMode;
                    keySupport.KeyNode = key3;
                    beams.Add(CreateElement(key1, key3));
                    key1 = key3;
                }
                else //w按构件分段定义
                { 
                    var comp = feature.Item2;
                    // A compensator spans Postion ± Length/2, e.g. Postion 10 and Length 2 give
                    // key nodes at 9 and 11. A pipe element runs up to the first node and the
                    // compensator element lies between the two.
                    var key3 = model.CreateKeyNode(GetPosition(comp.Postion - 0.5 * comp.Length));
                    var key4 = model.CreateKeyNode(GetPosition(comp.Postion + 0.5 * comp.Length));
                    beams.Add(CreateElement(key1, key3));
                    beams.Add(CreateCompensatorElement(key3, key4, comp.Material));
                    CreateCompensatorAxialForce(comp, key3, key4);
                    key1 = key4;
                }
            }

            beams.Add(CreateElement(key1, key2));
  

            Point GetPosition(double position)
            {
                // Positions are distances from StartKeyPoint toward EndKeyPoint, e.g. start
                // (0,0,0), end (0,20,0) and position 5 give (0,5,0).
                var unitVector = end - start;
                unitVector.Normalize();
                return start + unitVector * position;
            }
            // CreateBeamSpring overwrites pipe.SpringMaterial on every call, so after meshing it
            // refers to the material of the last element, the one ending at key2.
            IBeam CreateElement(IKeyNode keyNode1, IKeyNode keyNode2)
            {
                var beam = model.CreateBeam(keyNode1, keyNode2);
                beam.GeomTransf = geomTransf;
                beam.Section = section;
                beam.Seed = seed;
                model.CreateBeamSpring(pipe, beam);
                return beam;
            }
            IBeam CreateCompensatorElement(IKeyNode keyNode1, IKeyNode keyNode2, ICompensatorMaterial compensatorMaterial)
            {
                var section = model.CreateNullBeamColumnSection();
                section.Material = compensatorMaterial;
                var beam = model.CreateBeam(keyNode1, keyNode2);
                beam.GeomTransf = geomTransf;
                beam.Section = section;
                beam.Seed = compensatorSeed;
                return beam;
            }

            // Applies two forces of magnitude A·pd along the element axis that push its two nodes
            // away from each other. For example, A 0.01 and Pd 1.6 give 16000 on each node.
            void CreateCompensatorAxialForce(Compensator compensator, IKeyNode keyNode1, IKeyNode keyNode2)
            {
                var vector = keyNode2.Position - keyNode1.Position;
                vector.Normalize();
                vector *= compensator.A * pd;

                PushVecotr(keyNode1, -vector);
                PushVecotr(keyNode2, vector);


                void PushVecotr(IKeyNode keyNode1, Vector3D value)
                {
                    var concForce = model.CreateConcForce();
                    concForce.Value = new DOFD6();
                    concForce.Value.Translation = new DOFD3();
                    concForce.Value.Translation.Vector = value;

                    var keyload = model.CreateKeyNodeLoad(); //放设置力荷载
                    keyload.Force = concForce;
                    keyload.KeyNode = keyNode1;
                    keyload.LoadCase = loadcase;
                }
            }
        }




        /// <summary>
        /// Merges compensators and fixed positions into one list ordered by position; a null second
        /// item marks a fixed position. OrderBy is stable, so on a tie the compensator, added
        /// first, comes first.
        /// </summary>
        static List<Tuple<double, Compensator>> GetFeatures(this StraightPipe pipe)
        {
            var lst = new List<Tuple<double, Compensator>>();
            foreach (var item in pipe.Compensators)
                lst.Add(new Tuple<double, Compensator>(item.Postion, item));
            foreach (var item in pipe.FixedPositions)
                lst.Add(new Tuple<double, Compensator>(item, null));
            return lst.OrderBy(item => item.Item1).ToList();
        }


        static ISupportMode CreatePipeSupportMode(this IModel model)
        {
            var supportMode = model.CreateSupportMode();
            supportMode.Condition.Set(Constraint.X);
            return supportMode;
        }
        static IElasticBeamColumnMaterial CreatePipeMaterial(this IModel model, Steel steel)
        {
            var material = model.CreateElasticBeamColumnMaterial();
            material.E = steel.E *1e6;
            material.Nu = 0.25;
            material.Alpha = steel.alpha;
            return material;
        }
        static IElasticBeamColumnSection CreatePipeSection(this IModel model, IElasticBeamColumnMaterial material,  PipeType pipeType)
        {
            var Do = pipeType.Do;var Di = pipeType.Di;
            var section = model.CreateElasticBeamColumnSection();
            section.A = Specification.GetA(Do, Di);
            section.Iy = Specification.GetIp(Do, Di);//Ip=Iy=Iz
            section.Iz = section.Iy;
            section.Material = material;
            return section;
        }
        static IGeomTransf CreatePipeGeomTransf(this IModel model, Point start, Point end)
        {
            var lineVector = end - start;

            var normal = new Vector3D(0, 0, 1);
            // The normal is the part of global Z perpendicular to the line, found by two cross
            // products; e.g. a line along X gives u = (0,1,0) and normal (0,0,1). A vertical line
            // would make both products zero, so X is used instead.
            if (lineVector.X == 0 && lineVector.Y == 0) //当Z方向垂直时
            {
                normal = new Vector3D(1, 0, 0);
            }
            else
            {
                var u = Vector3D.CrossProduct(normal, lineVector);
                normal = Vector3D.CrossProduct(lineVector, u);
                normal.Normalize();
            }
            var geomTransf = model.CreateGeomTransf();
            geomTransf.Normal = normal;
            return geomTransf;
        }
        /// <summary>
        /// 创建直管管的有限元种子，对于直线段， 密集程度参考下图, 凸点位置由Feature打断
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pipe"></param>
        /// <returns></returns>
        static ILengthSeed CreateStraightPipeSeed(this IModel model, StraightPipe pipe)
        {
            var seed = model.CreateLengthSeed();
            seed.Length = pipe.SpringSpacing; //密集节点部分要密集一些，以便计算与样板数更加接近
            return seed;
        }

        /// <summary>
        /// 创建弯头的有限元种子, 密集程度参考下图
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        static IDensitySeed CreateBendingPipeSeed(this IModel model)
        {
            var seed = model.CreateDensitySeed();
            seed.Count = 10; //密集后结果才比较接近
            return seed;
        }
        static IDensitySeed CreateCompensatorSeed(this IModel model)
        {
            var seed = model.CreateDensitySeed();
            seed.Count = 1; //补偿器不密集了
            return seed;
        }


        /// <summary>
        /// No Material is set, which also keeps this spring out of ScaleSpringMaterials. The end
        /// materials come from the neighbouring straight pipes whenever the delegates run.
        /// </summary>
        static void CreateBeamSpring(this IModel model, BendingPipe bending, IBeam beam)
        {
            var spring = model.CreateBeamSpring();
            spring.Beam = beam;
            spring.SartMaterialFunc = () => bending.Left.SpringMaterial;
            spring.EndMaterialFunc = () => bending.Right.SpringMaterial;
            spring.Value = new DOFD6()
            {
                Translation = new DOFD3(0, 0, -1)
            };
        }
        static void CreateBeamSpring(this IModel model, StraightPipe pipe, IBeam beam)
        {

            var material = model.CreateSpringMaterial(pipe, 1);
            pipe.SpringMaterial = material;
            var spring = model.CreateBeamSpring();
            spring.Beam = beam;
            spring.Material = material;
            spring.Value = new DOFD6()
            {
                Translation = new DOFD3(0, 0, -1)
            };
        }

        /// <summary>
        /// X breaks at Xb with force Fmin·scale. Y and Z use a fixed breakpoint of 10 with forces
        /// C·Dc·10·scale or KV·Dc·10·scale, so their initial slopes are C·Dc·scale and KV·Dc·scale.
        /// Both Z branches are identical.
        /// </summary>
        static IElasticPerfectlyPlasticMaterial CreateSpringMaterial(this IModel model, StraightPipe pipe, double scale)
        {
            var material = model.CreateElasticPerfectlyPlasticMaterial();
            material.Xb = pipe.Xb;
            material.Fxb = pipe.Fmin * scale;

            material.Yb = 10;
            material.Fyb = pipe.C * pipe.PipeType.Dc * material.Yb * scale;

            material.Zb1 = 10;
            material.Fzb1 = pipe.KV * pipe.PipeType.Dc * material.Zb1 * scale;

            material.Zb2 = 10;
            material.Fzb2 = pipe.KV * pipe.PipeType.Dc * material.Zb2 * scale;
            return material;
        }

        /// <summary>
        /// 要考虑到beam都是进行了细分的，而material 定义的数目只有一个beam.
        /// </summary>
        /// <param name="model"></param>
        public  static void ScaleSpringMaterials(this IModel model)
        {
            // Only springs with an elastic-perfectly-plastic material are scaled, so bend springs
            // are skipped. For example, a first trunk element of length 0.4 multiplies the forces
            // by 0.2. Running this twice compounds the factor.
            foreach (var spring in model.BeamSprings)
            {
                //0.5是从根部到中间的距离，
                //Length / 2是指该弹簧所承载的那段管的长度，所以弹簧里面得扩大到 （l/2）/(0.5)
                if (spring.Material is IElasticPerfectlyPlasticMaterial material)
                    material.Scale(0.5* spring.Beam.TrunkElements.First().Length);
            }
        }
        static void Scale(this IElasticPerfectlyPlasticMaterial item, double scale)
        {
            // Only forces change; the breakpoints stay put, so every slope changes by the same
            // factor.
            item.Fxb*= scale;
            item.Fyb*= scale;
            item.Fzb1*= scale;
            item.Fzb2*= scale;

        }

        static void CreateThermalLoad(this IModel model, ILoadCase loadCase, double value )
        {
            // Every beam in model.Beams, bends and compensator elements included, gets the same t1
            // − t0 value in the given load case.
            foreach (var item in model.Beams)
            {
                var thermalLoad = model.CreateBeamThermalLoad();
                thermalLoad.Value = value;
                thermalLoad.Beam = item;
                thermalLoad.LoadCase = loadCase;
            }
        }
    }
}
