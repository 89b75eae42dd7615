/*
 * Computes stagnation points and anchor points along each pipeline. For every pipeline it builds a
 * static finite-element model from tables that earlier calculations filled: wall thickness,
 * friction and compensators. It solves that model with an external solver and turns the
 * per-segment results into result nodes, which it lists in the grid. GetH gives each segment a
 * weighted average height from the ground profile, and Initialize points the solver at its
 * executable and a fresh work folder. The static tables PipeBaseTZM.PipeTQs, PipeFF.FFs,
 * FFBase.FFBases, PipeBCQZM.pipeBCQZMs and ZMnode.PipeNodes must already be filled, and GetNodeMsg
 * must have built Calpipes before the model loop runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MxDrawXLib;
using System.Data;
using System.Data.SQLite;
using DevExpress.XtraBars.Ribbon;
using CJJT81;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Reflection;
using FEMSolverLinker;
using devDept.Geometry;


namespace RaldaVel
{
    public partial class FrmZMCal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Prepares a solver link: the solver executable is expected under FES/bin next to the
        /// running assembly, and the work folder is a new one under the system temp path.
        /// </summary>
        private static void Initialize(Linker linker)
        {
            string root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string exe = Path.Combine(root, "FES", "bin", "Solver.exe");
            // GetRandomFileName gives a different folder for each call, so each pipeline's solve
            // in CalZD gets its own empty working directory.
            string dir = Path.Combine(System.IO.Path.GetTempPath(), "FemTest", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            linker.Initialize(exe, dir);
        }

        //本底数据管道分支驻点计算
        private void CalZD() //计算驻点系例
        {
            //开始计算
            this.AddControlToPage(TabZD);   //生成 计算结果 页面
            // CalZD starts by showing the result page and emptying the grid, so rows from an
            // earlier run never mix with this run's rows.
            gridZD.Rows.Clear();

            bool isHavePipe = false;
            // GetNodeMsg reports through the ref flag whether any pipe exists. The compensator
            // form is opened modally only in that case, so the user can edit compensator data
            // before the model reads PipeBCQZM.pipeBCQZMs.
            this.GetNodeMsg(ref isHavePipe);       //数据计算
            FrmBCQSZM pForm = new FrmBCQSZM();
            pForm.SetDBOperation(dbProject);
            if (isHavePipe)
            {
                pForm.ShowDialog();
            }

            #region//静力学有限元分析          
            // Every exception from here to the end, such as a failed lookup or an out-of-range
            // index, is caught and ignored. The grid then keeps whatever rows were added so far,
            // and no message is shown.
            try
            {
                // n1 numbers the ANC anchor nodes and n2 the STA stagnation nodes. Both run across
                // all pipelines, so the names stay unique within one calculation.
                int n1 = 0;
                int n2 = 0;
                // The result list and the model list are rebuilt on each run; the grid is filled
                // only after every pipeline has been processed.
                this.CalZMnodes = new System.Collections.Generic.List<CalZMnode>();
                models.Clear();


                foreach (var item in this.Calpipes)
                {
                    Calpipe cpipe = item;
                    /// ====模型创建开始====
                    int flag= cpipe.flag;
                    // A pipeline with N nodes has N-1 segments. Most per-segment arrays below have
                    // this length, while dn holds one entry per node.
                    int PipeCount = cpipe.PipeNodes.Count - 1;

                    double HTemp = ZMRunPipeBase.PipeBase.HTemp;
                    double LTemp = ZMRunPipeBase.PipeBase.LTemp;
                    double SJPre = ZMRunPipeBase.PipeBase.SJPre;

                    //读取壁厚、压损和温降计算结果 
                    if (PipeBaseTZM.PipeTQs.Count <= 0)
                    {
                        // These checks sit inside the pipeline loop. A failed check returns from
                        // the whole method, so no grid rows are written even for pipelines that
                        // were already modelled.
                        MessageBox.Show("请先计算壁厚");
                        return;
                    }
                    if (FFBase .FFBases.Count <= 0)
                    {
                        MessageBox.Show("请先计算摩檫力");
                        return;
                    }
                    if (PipeBaseTZM.PipeTQs[0].t == 0)
                    {
                        MessageBox.Show("请先计算壁厚");
                        return;
                    }
                    if (PipeFF.FFs.Count <= 0)
                    {
                        MessageBox.Show("请先计算摩檫力");
                        return;
                    }
                    if (PipeFF.FFs[0].dFmin == 0)
                    {
                        MessageBox.Show("请先计算摩檫力");
                        return;
                    }

                    //模型数据
                    double g0 = 9.8; //m/s2 重力加速度 
                    double[] dn = new double[PipeCount + 1]; //DN
                    dn[0] = cpipe.PipeNodes[0].DN;

                    double[] dDo = new double[PipeCount];//Do
                    double[] dWHGDo = new double[PipeCount];// 保温管的外皮直径
                    double[] dt = new double[PipeCount];//t
                    double[] ddrou = new double[PipeCount];//钢管密度
                    double[] miu = new double[PipeCount];//摩檫系数
                    double[] dL = new double[PipeCount];//摩檫长度
                    double[] dE = new double[PipeCount];//钢管弹性模量
                    double[] dalpha = new double[PipeCount];//钢管线膨胀系数
                    double[] sigmas = new double[PipeCount]; //钢管屈服应力
                    double[] dH = new double[PipeCount];//管段加权平均高度
                    double[] dC = new double[PipeCount];
                    double[] dFFAngle = new double[PipeCount];
                    // Bends exist only between two consecutive segments, so there is one fewer
                    // bend radius than there are segments.
                    double[] rr = new double[PipeCount-1];//弯头的曲率半径
                    double[] angle = new double[PipeCount];//弯头偏转角度 水平平面为0
                    double[] dcx = new double[PipeCount];//补偿器管道横截面面积
                    double[] pdFmax = new double[PipeCount];
                    double[] pdFmin = new double[PipeCount];
                    double[] dG = new double[PipeCount];

                    int ncx = 0;


                    // The field model always refers to the pipeline being built, while models
                    // keeps every pipeline's model.
                    model = new Model();
                    models.Add(model);
                    model.loadCase = new LoadCase() { t1 = ZMRunPipeBase.PipeBase.HTemp, t0 = ZMRunPipeBase.PipeBase.LTemp, Pd = ZMRunPipeBase.PipeBase.SJPre };


                    FEAModel.IModel m = FEAModel.Factory.CreateModel();
                    // Segment i-1 runs from node i-1 to node i. Each pass builds one StraightPipe,
                    // and a BendingPipe is added as well unless this is the last segment.
                    for (int i = 1; i < cpipe.PipeNodes.Count; i++)
                    {

                        Steel steel = new Steel();
                        PipeType type = new PipeType();
                        type.Steel = steel;
                        StraightPipe sp = new StraightPipe();
                        sp.PipeType = type;

                        dn[i] = cpipe.PipeNodes[i].DN;
                        // DN and the other diameters and thicknesses below are divided by 1000,
                        // going from millimetres to metres. For example, DN 500 becomes 0.5.
                        type.DN = cpipe.PipeNodes[i].DN / 1000;

                        dL[i - 1] = cpipe.PipeNodes[i].LC - cpipe.PipeNodes[i - 1].LC;//摩擦长度

                        ZMnode znode = ZMnode.PipeNodes.Where(p => p.name == cpipe.PipeNodes[i].name).ToList()[0];
                        // Index - 2 gives the list entry just before znode, reading index as
                        // one-based as the grid code near the end also does. That neighbour
                        // supplies the start-side fittings and the height.
                        ZMnode znode_p1 = ZMnode.PipeNodes[znode.index - 2];
                        dH[i - 1] = GetH(znode_p1, znode);
                        sp.StartKeyPoint = ToPoint(cpipe.PipeNodes[i - 1].position);
                        sp.EndKeyPoint = ToPoint(cpipe.PipeNodes[i].position);

                        sp.length = cpipe.PipeNodes[i].LC - cpipe.PipeNodes[i - 1].LC;
                        sp.H = GetH(znode_p1, znode);
                        //固定支架
                        foreach (Calfittings cf in znode_p1.fits)
                        {
                            if (cf.name == "固定支架")
                            {
                                // A fixed support on the start node with offset about zero is
                                // placed at 0.001 on the very first straight pipe. Elsewhere only
                                // positive offsets count, measured forward from the segment start;
                                // other start-node supports are not added.
                                if (model.StraightPipes.Count == 0 && Math.Abs(cf.offset) < 0.001)
                                {
                                    sp.FixedPositions.Add(0.001);
                                }
                                else if (cf.offset > 0)
                                {
                                    sp.FixedPositions.Add(cf.offset);
                                }
                            }
                        }
                        foreach (Calfittings cf in znode.fits)
                        {
                            if (cf.name == "固定支架")
                            {
                                // On the end node, negative offsets are measured back from the
                                // segment end: length 50 with offset -2 gives 48. On the last
                                // segment, a zero offset is nudged 0.001 inside the end.
                                if (i == cpipe.PipeNodes.Count - 1 && Math.Abs(cf.offset) < 0.001)
                                {
                                    sp.FixedPositions.Add(sp.length - cf.offset - 0.001);
                                }
                                else if (cf.offset < 0)
                                {
                                    sp.FixedPositions.Add((sp.length + cf.offset));
                                }
                            }
                        }

                        //摩檫力管道名称
                        string pipe_name = cpipe.PipeNodes[i - 1].name;
                        // For a node of Type 2, the friction entry is looked up under the name of
                        // the first later node whose flag differs from the start node's flag,
                        // instead of under the start node's name.
                        if (cpipe.PipeNodes[i].Type == 2)
                        {
                            ZMnode znode2 = ZMnode.PipeNodes.Where(p => p.index == cpipe.PipeNodes[i - 1].index).ToList()[0];
                            ZMnode znode2_next = ZMnode.PipeNodes.Where(p => p.index > znode2.index && p.flag != znode2.flag).ToList()[0];
                            pipe_name = znode2_next.name;
                        }
                        // Each of these ToList()[0] lookups throws when no entry matches. The
                        // throw ends the whole calculation through the catch at the bottom.
                        PipeFF pf = PipeFF.FFs.Where(p => p.PipeName == pipe_name).ToList()[0];
                        pdFmax[i - 1] = pf.dFmax;
                        pdFmin[i - 1] = pf.dFmin;
                        sp.Fmax = pf.dFmax;
                        sp.Fmin = pf.dFmin;
                        FFBase pfffb = FFBase.FFBases.Where(p => p.PipeName == cpipe.PipeNodes[i - 1].name).ToList()[0];
                        dG[i - 1] = pfffb.BWCQ;
                        dWHGDo[i - 1] = znode.WHGDo;
                        ddrou[i - 1] = pfffb.rho;
                        type.Dc = znode.WHGDo / 1000;
                        type.G = pfffb.BWCQ;
                        sp.C = pfffb.C;
                        sp.KV = pfffb.Cv;
                        sp.Xb = pfffb.Xb;
                        sp.SpringSpacing = pfffb.SpringSpacing;
                        // Wall thickness, outside diameter, expansion coefficient and modulus come
                        // from the first thickness entry with the start node's DN.
                        PipeBaseTZM pptzm = PipeBaseTZM.PipeTQs.Where(p => p.DN == cpipe.PipeNodes[i - 1].DN).ToList()[0];

                        dDo[i - 1] = pptzm.Do;
                        dt[i - 1] = pptzm.t;
                        dalpha[i - 1] = pptzm.PZXS;
                        dE[i - 1] = pptzm.Mol;
                        miu[i - 1] = 0.3;
                        dC[i - 1] = pfffb.C;
                        dFFAngle[i - 1] = pfffb.FFAngle;
                        // Only the materials 20# and Q235B get a yield stress, 245 and 235. Any
                        // other material leaves 0 in both sigmas and steel.sigmas.
                        if (pptzm.Mat == "20#")
                        {
                            sigmas[i - 1] = 245;
                        }
                        else if (pptzm.Mat == "Q235B")
                        {
                            sigmas[i - 1] = 235;
                        }
                        steel.E = pptzm.Mol;
                        steel.alpha = pptzm.PZXS;
                        type.delta = pptzm.t / 1000;
                        if (pptzm.Mat == "20#")
                        {
                            steel.sigmas = 245;
                        }
                        else if (pptzm.Mat == "Q235B")
                        {
                            steel.sigmas = 235;
                        }

                        type.Do = pptzm.Do / 1000;
                        // FFAngle is stored in degrees and converted to radians for the model: 30
                        // becomes about 0.5236.
                        sp.phi = pfffb.FFAngle * Math.PI / 180;

                        //转角钢管
                        if (i <= cpipe.PipeNodes.Count - 2)
                        {
                            MxDrawPoint curPoint = cpipe.PipeNodes[i - 1].position;   //当前节点    
                            MxDrawPoint forePoint = cpipe.PipeNodes[i].position;//前一个节点
                            MxDrawPoint nextPoint = cpipe.PipeNodes[i + 1].position;//后一个节点

                            Point3D pt1 = new Point3D(curPoint.x, curPoint.y, curPoint.z);
                            Point3D pt2 = new Point3D(forePoint.x, forePoint.y, forePoint.z);
                            Point3D pt3 = new Point3D(nextPoint.x, nextPoint.y, nextPoint.z);

                            // l0 is the direction of this segment and l1 the direction of the next
                            // one, both normalised before the angle is taken.
                            Vector3D l0 = new Vector3D(pt1, pt2);
                            Vector3D l1 = new Vector3D(pt2, pt3);
                            l0.Normalize();
                            l1.Normalize();
                            // This is the Z component of l0 × l1, so it uses only the plan view. A
                            // negative value is a clockwise turn and makes the angle negative: l0
                            // = (1,0,0) and l1 = (0,-1,0) give cross = -1 and angle -90.
                            double cross = l0.X * l1.Y - l0.Y * l1.X;
                            angle[i - 1] = Vector3D.AngleBetween(l0, l1) * 180 / Math.PI;//弯头偏转角度
                            if (cross < 0)
                            {
                                angle[i - 1] = -angle[i - 1];
                            }
                            // The bend radius is taken from the node shared by the two segments,
                            // node i.
                            rr[i - 1] = cpipe.PipeNodes[i].rr;

                            BendingPipe bp = new BendingPipe();
                            bp.PipeType = type;
                            bp.phi = angle[i - 1] * Math.PI / 180;
                            bp.rr = cpipe.PipeNodes[i].rr;
                            model.BendingPipes.Add(bp);
                        }

                        List<PipeBCQZM> listbcq = PipeBCQZM.pipeBCQZMs.Where(p => p.PipeName == cpipe.PipeNodes[i - 1].name).ToList();
                        if (listbcq.Count > 0)
                        {
                            // Only the first matching compensator's area is used for the segment.
                            // A_G in mm² becomes m², so 20000 becomes 0.02, and ncx counts the
                            // segments that have one.
                            dcx[ncx] = listbcq[0].A_G;
                            sp.ACompensator = listbcq[0].A_G / 1000000; //膨胀补偿器的管道横截面面积
                            ncx++;
                        }

                        if (i == 1)//第1根管
                        {
                            // On the first segment, every compensator of the three listed kinds
                            // with status_G equal to 1 is attached. Its position is measured from
                            // the pipeline's first node, whichever segment it belongs to.
                            foreach (PipeBCQZM bc in PipeBCQZM.pipeBCQZMs.Where(p => p.status_G == 1).ToList())//裕度出现负值的补偿器
                            {
                                string name = bc.BCQName;
                                if (name == "轴向外压波纹补偿器" || name == "轴向内压波纹补偿器" || name == "套筒补偿器")
                                {
                                    FEAModel.ICompensatorMaterial material = m.CreateCompensatorMaterial();
                                    material.Type = bc.BCQName;
                                    // Kx_G is multiplied by 1000, L goes from millimetres to
                                    // metres and A_G from mm² to m², the same conversions the
                                    // per-segment loop below uses.
                                    material.Kx = bc.Kx_G * 1000;
                                    material.F = bc.Fc_G;

                                    CJJT81.Compensator compensator = new CJJT81.Compensator()
                                    {
                                        Name = bc.BCQName,
                                        Postion = bc.Lc - cpipe.PipeNodes[0].LC,
                                        Length = bc.L * 0.001,
                                        Material = material,
                                        A = bc.A_G * 0.000001
                                    };
                                    sp.Compensators.Add(compensator);
                                }
                            }

                        }
                        foreach (PipeBCQZM bc in listbcq)
                        {
                            string name = bc.BCQName;
                            if (name == "轴向外压波纹补偿器" || name == "轴向内压波纹补偿器" || name == "套筒补偿器")
                            {
                                FEAModel.ICompensatorMaterial material = m.CreateCompensatorMaterial();
                                material.Type = bc.BCQName;
                                material.Kx = bc.Kx_G * 1000;
                                material.F = bc.Fc_G;

                                // Here the position is measured from this segment's own start
                                // chainage, so 125.4 on a segment starting at 100 gives 25.4.
                                CJJT81.Compensator compensator = new CJJT81.Compensator()
                                {
                                    Name = bc.BCQName,
                                    Postion = bc.Lc - cpipe.PipeNodes[i - 1].LC,
                                    Length = bc.L * 0.001,
                                    Material = material,
                                    A = bc.A_G * 0.000001
                                };
                                sp.Compensators.Add(compensator);
                            }
                        }
                        // The straight pipe is added last, so the StraightPipes.Count check for
                        // the first fixed support sees zero only while the first segment is built.
                        model.StraightPipes.Add(sp);
                    }

                    ///-----模型创建完成-----
                    model.Combine();

                    // The steps run in a set order: Combine the model, convert it into the FEA
                    // model m, Build m, solve it through a freshly initialised linker, then Run
                    // the model.
                    CJJT81.FEMModelBuilder.ToFEM(model, m);

                    ///-----模型创建完成-----
                    m.Build();

                    Linker sovler = new Linker();
                    Initialize(sovler);

                    sovler.Solve(m);

                    model.Run();

                    //优化安全节点
                    int i0 = 1;

                    // The result arrays have one entry per segment of the pipeline. They are
                    // indexed by the model's straight-pipe index, which must stay below PipeCount
                    // after Combine.
                    double[] dLC0 = new double[PipeCount];//锚固节点在节点i后面
                    double[] dLC1 = new double[PipeCount];//锚固节点在节点i+1前面
                    int[] nFlag = new int[PipeCount];//替换首尾锚固点的数组
                    double[] dRst = new double[PipeCount];//反作用力
                    int[] NStability = new int[PipeCount];//稳定性
                    double[] dNStability = new double[i0];
                    int[] dNStability1 = new int[] { 1 };
                    double[] dNStability2 = new double[] { 1 };

                    int ncur = 0;

                    int rc = model.StraightPipes.Count;
                    for (int i = 0; i < rc; i++)
                    {
                        bool ret = model.IsRevert;
                        var pipe = model.GetStraightPipe(i);
                        double pipeLength = pipe.length;

                        // The start-side distance is the stagnation point when there is one, else
                        // 0. A fully restrained section uses its natural fixed point from the
                        // start instead.
                        double stagnationPointLocation = pipe.HasStagnationPoint ? pipe.StagnationPointLocation : 0;

                        if (pipe.IsFullyrestrainedSection)
                        {
                            stagnationPointLocation = pipe.NaturalFixedPointLocationFromStart;
                        }

                        double naturalFixedPointLocationFromEnd = pipe.NaturalFixedPointLocationFromEnd;

                        // When the model is reversed, distances are mirrored. Start and end
                        // natural fixed points swap. A stagnation point at 30 on a 100 long pipe
                        // moves to 70 with the end distance set to 0. Without either, both become
                        // 0.
                        if (ret)
                        {
                            if (pipe.IsFullyrestrainedSection)
                            {
                                var temp = stagnationPointLocation;
                                stagnationPointLocation = naturalFixedPointLocationFromEnd;
                                naturalFixedPointLocationFromEnd = temp;
                            }
                            else if (pipe.HasStagnationPoint)
                            {
                                stagnationPointLocation = pipeLength - stagnationPointLocation;
                                naturalFixedPointLocationFromEnd = 0;
                            }
                            else
                            {
                                stagnationPointLocation = 0;
                                naturalFixedPointLocationFromEnd = 0;
                            }
                        }

                        dLC0[i] = stagnationPointLocation;
                        dLC1[i] = naturalFixedPointLocationFromEnd;

                        // Nmax is divided by 1000 before being stored as the node's ZFmax, and
                        // IsStability is stored as 1 or 0.
                        dRst[i] = pipe.Nmax / 1000;
                        NStability[i] = pipe.IsStability ? 1 : 0;

                        if (pipe.IsFullyrestrainedSection)
                        {
                            // Fully restrained segments are recorded as one-based numbers i+1, or
                            // as rc-2-i when reversed: rc 5 and i 0 give 3. Unused slots stay 0,
                            // which never matches the later check, since that compares against i+1
                            // ≥ 1.
                            nFlag[ncur] = (ret ? (rc - 1 - (i + 1)) : (i + 1));
                            ncur++;
                        }
                    }



                    // Node i and segment i (from node i to node i+1) share the index, so dLC0[i],
                    // dLC1[i], dRst[i] and NStability[i] describe the segment that starts at this
                    // node.
                    for (int i = 0; i < cpipe.PipeNodes.Count; i++)
                    {

                        // Nodes with type1 0 become Type 3 result nodes. The last node gets no
                        // status or force because no segment starts there.
                        if (cpipe.PipeNodes[i].type1 == 0)//管线开始节点或者管线弯头节点
                        {

                            ZMnode znode = ZMnode.PipeNodes.Where(p => p.name == cpipe.PipeNodes[i].name).ToList()[0];
                            CalZMnode cznode = new CalZMnode();
                            cznode.name = znode.name;
                            cznode.LC = znode.LC;
                            cznode.angle = znode.angle;
                            cznode.Type = 3;//弯头固定点
                            cznode.flag = 0;

                            this.CalZMnodes.Add(cznode);
                            if (i <= cpipe.PipeNodes.Count - 2)
                            {
                                cznode.status = NStability[i];

                                cznode.ZFmax = dRst[i];//创建弯头固定点获得稳定信息

                                if (cpipe.PipeNodes[i + 1].type1 == 0)
                                {

                                    //补上中间的管墩点的数据
                                    ZMnode znode2 = ZMnode.PipeNodes.Where(p => p.name == cpipe.PipeNodes[i + 1].name).ToList()[0];

                                    // Profile nodes that lie between two consecutive type1 0 nodes
                                    // get Type 3 entries with flag 1. They take the results of the
                                    // segment that starts at the first of the two.
                                    if (znode2.index - znode.index > 1)
                                    {
                                        for (int idx = znode.index + 1; idx < znode2.index; idx++)
                                        {

                                            ZMnode znd = ZMnode.PipeNodes.Where(p => p.index == idx).ToList()[0];
                                            cznode = new CalZMnode();
                                            cznode.name = znd.name;
                                            cznode.LC = znd.LC;
                                            cznode.angle = znd.angle;
                                            cznode.Type = 3;//弯头管墩点
                                            cznode.flag = 1;//中间的管墩节点
                                            cznode.status = NStability[i];

                                            cznode.ZFmax = dRst[i];//创建弯头固定点获得稳定性信息

                                            this.CalZMnodes.Add(cznode);
                                        }
                                    }

                                }

                            }
                        }



                        //生成锚固点，锚固点都是直段，在安全节点数组中找
                        if (i < cpipe.PipeNodes.Count - 1)
                        {
                            int f0 = 0;
                            // f0 is set when the segment's one-based number i+1 appears in nFlag,
                            // marking a fully restrained segment.
                            for (var k = 0; k < nFlag.Length; k++)
                            {
                                if (i + 1 == nFlag[k])
                                {
                                    f0 = 1;
                                }
                            }

                            // A fully restrained segment yields two anchor nodes. The first sits
                            // dLC0 past the segment start: LC 100 with 12.5 gives 112.5. The
                            // second sits dLC1 before the segment end.
                            if (f0 == 1)
                            {
                                n1 += 1;
                                CalZMnode cznode = new CalZMnode();
                                cznode.name = "ANC" + n1.ToString();
                                cznode.LC = cpipe.PipeNodes[i].LC + dLC0[i];
                                cznode.angle = -1;
                                cznode.Type = 1;
                                cznode.flag = 0;
                                cznode.status = NStability[i];

                                cznode.ZFmax = dRst[i];//创建锚固点固定点获得稳定性信息

                                this.CalZMnodes.Add(cznode);

                                n1 += 1;
                                cznode = new CalZMnode();
                                cznode.name = "ANC" + n1.ToString();
                                cznode.LC = cpipe.PipeNodes[i + 1].LC - dLC1[i];
                                cznode.angle = -1;
                                cznode.Type = 1;
                                cznode.flag = 0;
                                cznode.status = NStability[i];

                                cznode.ZFmax = dRst[i];//创建锚固点固定点获得稳定性信息

                                this.CalZMnodes.Add(cznode);

                            }
                            else if (dLC0[i] != 0)
                            {
                                // Otherwise a nonzero start-side distance marks a stagnation
                                // point, placed at the segment start chainage plus dLC0.
                                n2 += 1;
                                CalZMnode cznode = new CalZMnode();
                                cznode.name = "STA" + n2.ToString();
                                cznode.LC = cpipe.PipeNodes[i].LC + dLC0[i];
                                cznode.angle = -1;
                                cznode.Type = 2;
                                cznode.flag = 0;
                                cznode.status = NStability[i];

                                cznode.ZFmax = dRst[i];//创建管墩点固定点获得稳定性信息

                                this.CalZMnodes.Add(cznode);
                            }

                        }
                    }

                }

                //生成表单
                CalZMnode.CalZMnodes_ZD = this.CalZMnodes.GroupBy(p => p.name).Select(g => g.First()).OrderBy(p => p.LC).ToList();
                // The grid rows are made from CalZMnodes after removing duplicates by name,
                // keeping the first one added, and sorting by chainage. The same list is kept in
                // the static CalZMnodes_ZD.
                foreach (CalZMnode nnode in CalZMnode.CalZMnodes_ZD)
                {
                    int li = gridZD.Rows.Add();
                    gridZD.Rows[li].Cells[0].Value = nnode.name;
                    gridZD.Rows[li].Cells[1].Value = nnode.LC.ToString("F3");
                    // Anchor and stagnation nodes carry angle -1 and are skipped. The angle is
                    // computed only for profile nodes with a positive angle, and such a node needs
                    // list neighbours on both sides.
                    if (nnode.angle > 0)
                    {
                        // index - 1 is the node's list position, with its previous and next
                        // profile nodes on either side.
                        int index1 = ZMnode.PipeNodes.Where(p => p.name == nnode.name).ToList()[0].index - 1;
                        MxDrawPoint pt1 = ZMnode.PipeNodes[index1 - 1].position;
                        MxDrawPoint pt2 = ZMnode.PipeNodes[index1].position;
                        MxDrawPoint pt3 = ZMnode.PipeNodes[index1 + 1].position;
                        Point3D p1 = new Point3D(pt1.x, pt1.y, 0);
                        Point3D p2 = new Point3D(pt2.x, pt2.y, 0);
                        Point3D p3 = new Point3D(pt3.x, pt3.y, 0);
                        Vector3D v1 = new Vector3D(p2, p1);
                        Vector3D v2 = new Vector3D(p2, p3);
                        v1.Normalize();
                        v2.Normalize();

                        // The vectors point from the node to each neighbour, so a straight run
                        // gives 180 and a deflection of 0, and a square corner gives 90. The first
                        // value uses X and Y only and goes to column 2 and angle.
                        double angle = Vector3D.AngleBetween(v1, v2) * 180 / Math.PI;
                        gridZD.Rows[li].Cells[2].Value = (180 - angle).ToString("F3");
                        nnode.angle = (180 - angle);

                        //水平转角
                        p1 = new Point3D(pt1.x, pt1.y, pt1.z);
                        // The same deflection is taken again with Z included. That value goes to
                        // column 4 and Hangle.
                        p2 = new Point3D(pt2.x, pt2.y, pt2.z);
                        p3 = new Point3D(pt3.x, pt3.y, pt3.z);
                        v1 = new Vector3D(p2, p1);
                        v2 = new Vector3D(p2, p3);
                        v1.Normalize();
                        v2.Normalize();

                        angle = Vector3D.AngleBetween(v1, v2) * 180 / Math.PI;
                        gridZD.Rows[li].Cells[4].Value = (180 - angle).ToString("F3");
                        nnode.Hangle = (180 - angle);
                    }



                    // Anchor (Type 1) and stagnation (Type 2) rows are shown in green; Type 3 node
                    // rows keep the default colour.
                    if (nnode.Type != 3)
                    {
                        gridZD.Rows[li].DefaultCellStyle.ForeColor = Color.Green;//安全节点颜色标识
                    }
                }
            }
            catch (Exception ex)
            {

            }
            #endregion
        }


        /// <summary>
        /// Returns the mean of the heights at the segment ends and at every ground-profile point
        /// between them. The start height is the first node's h2 and the end height is the second
        /// node's h1. At least two profile points must fall within the segment's chainage range,
        /// and CGndLines must be ordered by x, or the indexing below throws or gives the wrong
        /// span.
        /// </summary>
        private double GetH(ZMnode nnode1, ZMnode nnode2)
        {
            ZMnode nnode_p1 = nnode1;
            ZMnode nnode = nnode2;
            double h1 = nnode_p1.h2;
            double h2 = nnode.h1;

            #region//纵断面折线离散点，计算权重平均高度
            List<Point3D> pm = new List<Point3D>();
            foreach (var v in CGndLine.CGndLines)
            {
                // Profile points strictly inside the range by more than Precision are taken, and
                // so are points within Precision of either end chainage.
                if (v.x - nnode_p1.LC >= GlobleDefines.Precision && nnode.LC - v.x >= GlobleDefines.Precision)
                {
                    Point3D p1 = new Point3D(v.x, v.y, v.z);
                    pm.Add(p1);
                }
                else if (Math.Abs(v.x - nnode_p1.LC) < GlobleDefines.Precision || Math.Abs(nnode.LC - v.x) < GlobleDefines.Precision)
                {
                    Point3D p1 = new Point3D(v.x, v.y, v.z);
                    pm.Add(p1);
                }
            }
            Point3D pt1 = new Point3D(nnode_p1.position.x, nnode_p1.position.y, nnode_p1.position.z);
            Point3D pt2 = new Point3D(nnode.position.x, nnode.position.y, nnode.position.z);
            // Both end points are lowered to the ground level at the first and last profile point,
            // minus the end height and DN/2000. Both ends use the first node's DN.
            pt1.Z = pm[0].Z - h1 - nnode_p1.DN / 2000;
            pt2.Z = pm[pm.Count - 1].Z - h2 - nnode_p1.DN / 2000;

            // dValue is the chainage span of the collected points and dis is the straight distance
            // between the two lowered end points, so the code can map chainage onto the pipe axis.
            double dValue = pm[pm.Count - 1].X - pm[0].X;
            double dis = Point3D.Distance(pt1, pt2);
            double H = h1;
            double dDC = 0;
            List<Point3D> ptm = new List<Point3D>();
            double[] hm = new double[pm.Count - 2];//记录各离散点的高度
            for (int i = 0; i < pm.Count - 2; i++)
            {
                dDC += pm[i + 1].X - pm[i].X;
                // The chainage run so far is scaled onto the pipe axis. With a span of 40, an axis
                // length of 40.5 and a run of 20, the point lands 20.25 along the axis.
                double dmid = dDC * dis / dValue;//计算管道两段点间的中间点
                Vector3D v3d = new Vector3D(pt1, pt2);
                v3d.Normalize();
                Point3D p2 = pt1 + v3d * dmid;
                ptm.Add(p2);
                // Each interior height is ground level minus the axis point's Z minus DN/2000.
                H = H + (pm[i + 1].Z - p2.Z - nnode_p1.DN / 2000);//累加离散点的高度
                hm[i] = pm[i + 1].Z - p2.Z - nnode_p1.DN / 2000;//记录各离散点的高度
            }
            H = H + h2;
            // The count divides the sum of all heights, both ends included. For example, end
            // heights 1.2 and 1.8 with one interior height of 1.5 give 4.5 / 3 = 1.5.
            return H / pm.Count;//包括起点和终点的重量
            #endregion
        }

        /// <summary>
        /// Fills fixed sample arrays and allocates result arrays of length n. Only dls is printed,
        /// and nothing writes it, so the method prints eight zeros.
        /// </summary>
        public static void getns()
        {
            int n = 8;
            //初始化弯头之前的直管段的外径数组
            var DA = new double[] { 500, 500, 500, 500, 500, 500, 500, 500, 500 };
            //初始化直管段的管道的外径数组
            var DB = new double[] { 529, 529, 529, 529, 529, 529, 529, 529 };
            //初始化管道材料的数组
            var sigmaB = new double[] { 600, 600, 600, 600, 600, 600, 600, 600 };
            //初始化管道参数的数组
            var Do = new double[] { 500, 500, 500, 500, 500, 500, 500, 500 };
            //初始化弹性模量的数组
            var E = new double[] { 12673, 12673, 12673, 12673, 12673, 12673, 12673, 12673 };
            //材料的最小屈服极限
            var sigma = new double[] { 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000 };
            //初始化壁厚的数组
            var t = new double[] { 7, 7, 7, 7, 7, 7, 7, 7 };
            //初始化弯头之前的直段管道密度的数组 
            var rho1 = new double[] { 2.03, 1.679, 1.324, 0.96, 1.038, 1.036, 1.0192, 0.9157 };
            //初始化管侧内压力的数组
            var P = new double[] { -5.051, -4.691, -28.67, -29.891, -26.47978, 16.6655, -87.661 };
            //初始化管道长度的数组
            var L = new double[] { 67.111, 367.952, 25.6798, 21.92, 20.94, 345.52, 305.14, 152.601 };
            //初始化管道温差的
            var T = new double[2] { 3167, 3167 };
            //初始化弯头曲率数组
            var mu = new double[] { 1.5, 1.5, 1.5, 1.5, 1.5, 1.5, 1.5 };

            double[] dls = new double[n];
            //初始化弯头之前的直段管道的弯头数组
            int[] nls = new int[n];
            //初始化折弯管道axialStress数组
            double[] dlls = new double[n];
            //初始化直管段的压力数组
            double[] dpss = new double[n];
            //初始化直管段温差数组
            int[] ntms = new int[n];

            // Each line prints one element of dls, which still holds its default value of 0.
            for (int i = 0; i < dls.Length; i++)
            {
                Console.WriteLine(dls[i]);
            }
        }

        /// <summary>
        /// Same pattern as getns with nine entries. It prints nine zeros from dls and reads none of
        /// the sample arrays.
        /// </summary>
        public static void getns1()
        {
            int n = 9;
            var DA = new double[] { 500, 500, 500, 500, 500, 500, 500, 500, 500 ,500};
            var DB = new double[] { 529, 529, 529, 529, 529, 529, 529, 529, 529 };
            var sigmaB = new double[] { 600, 600, 600, 600, 600, 600, 600, 600, 600 };
            var Do = new double[] { 500, 500, 500, 500, 500, 500, 500, 500, 500 };
            var E = new double[] { 12673, 12673, 12673, 12673, 12673, 12673, 12673, 12673, 12673 };
            var sigma = new double[] { 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000 };
            var t = new double[] { 7, 7, 7, 7, 7, 7, 7, 7, 7 };
            var rho1 = new double[] {2.03, 1.679, 1.324, 0.96, 1.038, 1.036, 1.0192, 0.9157,0.9157 };
            var P = new double[] { -5.051, -4.691, -28.67, -29.891, -26.47978, 16.6655, -87.661,-86.661 };
            var L = new double[] { 67.111, 367.952, 25.6798, 21.92, 20.94, 345.52, 305.14, 152.601 ,152.67};
            var T = new double[2] { 3167, 3167 };
            var mu = new double[] { 1.5, 1.5, 1.5, 1.5, 1.5, 1.5, 1.5,1.5 };

            double[] dls = new double[n];
            int[] nls = new int[n];
            double[] dlls = new double[n];
            double[] dpss = new double[n];
            int[] ntms = new int[n];

            for (int i = 0; i < dls.Length; i++)
            {
                Console.WriteLine(dls[i]);
            }
        }
    }
}
