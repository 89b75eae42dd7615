/*
 * Turns the network held in a Pipes object into Eyeshot 3D entities: round pipes with swept
 * elbows, trench and tunnel bodies, check-room boxes and, through Run_OtherPipe3D, crossing ducts.
 * Run first builds intermediate records: Pipe3d chains from OnCreatePipe3d, which splits each 热水
 * pipe into a supply/return pair offset across its section width and keeps other media as single
 * lines, plus PipeRoom3d and CheckRoom3d records. It then converts these records into Breps and
 * Solids on the "pipe" layer. Branch chains hang off Pipe3dVertex.branch lists and are drawn
 * recursively by DrawBranchPipe, which shares an Elbow list with Run so that all bends are swept
 * after the straight pieces. The node2vertex map is rebuilt on each OnCreatePipe3d call and lets
 * the builders find vertices already created at a node when they link branches to parents. Section
 * widths and room dimensions come from the HDSection table through the Get*Offset helpers and are
 * divided by 1000 before use as scene lengths.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using MxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 生成3d管网模型
    /// </summary>
    class ToolMainPipe3d
    {
        /// <summary>
        /// Source network: the builder methods read pipes, nodes, sections, crossings and check
        /// rooms from this object.
        /// </summary>
        protected Pipes m_pipes;
        /// <summary>
        /// Drawing control, used in the shown code only to resolve a crossing's dashline id back
        /// into a line object in OnCreateCrossPipe3d.
        /// </summary>
        protected AxMxDrawXLib.AxMxDrawX m_mxdraw;
        /// <summary>
        /// Maps each network Node to the Pipe3dVertex objects created at it: two per node for 热水
        /// pairs, in pi1-then-pi2 order, and one for single pipes. Step vertices added for level
        /// changes are not registered here. OnCreatePipe3d recreates the map, so all lookups refer
        /// to the current build.
        /// </summary>
        protected Dictionary<Node, List<Pipe3dVertex>> node2vertex;
        protected double minspace = 1000;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public ToolMainPipe3d(Pipes data, AxMxDrawXLib.AxMxDrawX ctrl)
        {
            // Only stores the references; no geometry is built until Run or Run_OtherPipe3D is
            // called.
            m_pipes = data;
            m_mxdraw = ctrl;
        }

        /// <summary>
        /// 生成其他工程实体
        /// </summary>
        /// <param name="view3d"></param>
        public void Run_OtherPipe3D( Model view3d)
        {
            #region 生成其他对象三维实体， 如管沟与过路穿越不通风管沟等等、地铁、过机动车道、非机动车道、过非机动车道等4种处理方式
            // Each crossing record carries a start-to-end line, a direction and the two numbers
            // parsed from its size string. See OnCreateCrossPipe3d.
            List<CrossPipe3d> ctps = OnCreateCrossPipe3d();
            foreach (CrossPipe3d ctp in ctps)
            {
                // The profile plane sits at the line's start with the crossing direction as its
                // normal, so the extruded profile is perpendicular to the crossing line.
                Plane plane = new Plane(ctp.line.StartPoint, new Vector3D(ctp.direction.x, ctp.direction.y, ctp.direction.z));
                // A size string with a single number leaves ySize at 0, which selects a round
                // duct. For example, "600" gives a circle of diameter 0.6 and "800x600" gives a
                // 0.8 by 0.6 rectangle.
                if (ctp.ySize == 0.0)
                {
                    // xSize is a diameter, so after the /1000 scaling the circle radius is half of
                    // it.
                    double rr = ctp.xSize / 1000.0;
                    Circle c = new Circle(plane, ctp.line.StartPoint, rr/2.0);
                    Line line_ydir_spl = new Line(ctp.line.StartPoint, ctp.line.EndPoint);
                    // ExtrudeAsSurface returns an array; only the first surface returned is kept
                    // and coloured.
                    Surface sf = c.ExtrudeAsSurface(line_ydir_spl)[0];
                    sf.ColorMethod = colorMethodType.byEntity;
                    sf.Color = System.Drawing.Color.Green;
                    view3d.Entities.Add(sf);

                }
                else
                {
                    double rx = ctp.xSize / 1000.0;
                    double ry = ctp.ySize / 1000.0;
                    // Five points close the rectangle by repeating the first corner. The rectangle
                    // is centred on the plane origin, so the duct axis runs along the crossing
                    // line.
                    Point2D[] pts_dir = new Point2D[5];
                    pts_dir[0] = new Point2D(-rx / 2.0, -ry / 2.0); pts_dir[1] = new Point2D(rx / 2.0, -ry / 2.0); pts_dir[2] = new Point2D(rx / 2.0, ry / 2.0);
                    pts_dir[3] = new Point2D(-rx / 2.0, ry / 2.0); pts_dir[4] = new Point2D(-rx / 2.0, -ry / 2.0);
                    LinearPath ln = new LinearPath(plane, pts_dir);
                    Region rg = new Region(ln);
                    // The extrusion vector is the whole crossing line, so the box length equals
                    // the dash line's length.
                    Vector3D vt_lt = new Vector3D(ctp.line.StartPoint, ctp.line.EndPoint);
                    Surface[] ss = rg.ExtrudeAsSurface(vt_lt);
                    view3d.Entities.AddRange(ss, System.Drawing.Color.Gold);
                }
            }
            #endregion

            #region modify
            // Fits and repaints the view so that the new crossing entities are visible at once.
            view3d.ZoomFit();
            view3d.Invalidate();
            view3d.Refresh();
            #endregion
        }

        /// <summary>
        /// 生成管网的三维实体
        /// </summary>
        /// <param name="view3d"></param>
        public void Run(Model view3d)
        {
            // Every pipe, room and trench entity built below goes onto this single layer, which
            // also lets a rerun find and remove the previous result.
            string layername = "pipe";
            #region 图层
            if (!view3d.Layers.Contains(layername))
            {
                view3d.Layers.Add(layername);
            }
			#endregion
			List<Entity> PipeEntList = new List<Entity>();
			// The layer is unlocked before the old entities on it are selected and deleted.
			view3d.Layers["pipe"].Locked = false;
			// Entities on the pipe layer are marked selected and removed in one DeleteSelected
			// call, so each Run replaces the previous model instead of adding a second copy.
			foreach (Entity e in view3d.Entities)
			{
				if (e.LayerName == "pipe")
				{
					e.Selected = true;
				}
			}
			view3d.Entities.DeleteSelected();

			#region 生成管道三维实体
			// OnCreatePipe3d runs first: it rebuilds node2vertex and sets the branch and connect
			// links that the drawing loop below follows.
			List<Pipe3d> pipes = OnCreatePipe3d();
			List<CrossPipe3d> ctps = OnCreateCrossPipe3d();
            List<CheckRoom3d> checkrooms = OnCreateCheckRoom3d();
            List<PipeRoom3d> pipeRooms = OnCreatePipeRoom3d();
            // Only root chains (connect == null) are drawn directly; every linked branch is
            // reached from its parent vertex through DrawBranchPipe. ToList snapshots the filtered
            // set before iteration.
            foreach (Pipe3d p in pipes.Where(u => u.connect == null).ToList())
            {
                // Elbows of this chain and of its branches are collected here. They are swept only
                // after all straight pieces, from the trimmed endpoints stored in each Elbow.
                List<Elbow> ls_elb = new List<Elbow>();
                // connect_pt carries the point where the previous piece ended, either an elbow's
                // pend or a vertex, so the next straight piece starts there without overlapping
                // the bend.
                Point3D connect_pt=new Point3D();
                // A two-vertex chain has no interior corner, so it becomes one straight cylinder
                // from the first to the second vertex. The continue skips the corner, branch and
                // elbow passes for that chain.
                if(p.vertices.Count==2)
                {
                    // dn is divided by 1000 and used as the outer diameter; for example, dn 200
                    // gives 0.2, a cylinder of radius 0.1.
                    double r1 = (p.vertices[0].dn) / 1000.0;
                    MxDrawPoint v1 =p.vertices[0].position;
                    MxDrawPoint v2 = p.vertices[1].position;
                     Point3D pa = new Point3D(v1.x, v1.y, v1.z);
                     Point3D pb = new Point3D(v2.x, v2.y, v2.z);
                    // The circle lies in a plane normal to pa→pb and is extruded along that line,
                    // giving a Brep cylinder between the two vertices.
                    Brep cr = new Circle(new Plane(pa, new Vector3D(pa, pb)), r1 / 2).ExtrudeAsBrep(new Line(pa, pb), 0.000001);
                    cr.ColorMethod = colorMethodType.byEntity; connect_pt = pb;
                    // Supply chains are red and return chains blue; the same rule is applied to
                    // every pipe and elbow entity in this class.
                    if (p.supply)
                    {
                        cr.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        cr.Color = System.Drawing.Color.Blue;
                    }
                    // Attaches the segment's PipeData. This is null when OnCreateDoublePipe3d
                    // found no drawing data for the pipe, and for chains built by
                    // OnCreateSinglePipe3d.
                    cr.EntityData = p.vertices[0].pipeData;
                    PipeEntList.Add(cr);
                    continue;
                }
				// Each interior vertex i is a corner between legs i-1→i and i→i+1. The loop emits
				// the straight piece leading into that corner and, at the last corner, also the
				// final leg to the end vertex.
				for(int i=1;i<p.vertices.Count-1;i++)
				{
                    double rDo = (p.vertices[i].dn) /1000.0;
                    double rDi = (p.vertices[i].dw) / 1000.0;
                    MxDrawPoint v1 = p.vertices[i-1].position;
                    MxDrawPoint v2 = p.vertices[i].position;
                    MxDrawPoint v3 = p.vertices[i+1].position;
                     Point3D  pt1 = new Point3D(v1.x, v1.y, v1.z);
                     Point3D  pt2 = new Point3D(v2.x, v2.y, v2.z);
                     Point3D  pt3 = new Point3D(v3.x, v3.y, v3.z);
                    // Both leg vectors point away from the corner pt2, so the angle between them
                    // is the interior angle: 180° for a straight run, 90° for a right-angle turn.
                    Vector3D vt1 = new Vector3D(pt2, pt1);
                    Vector3D vt2 = new Vector3D(pt2, pt3);
                    Vector3D vt3 = Vector3D.Cross(vt1, vt2);
                    Vector3D vt1_temp = vt1; Vector3D vt2_temp = vt2;
                    vt1_temp.Normalize();vt2_temp.Normalize();
                    // Collinear legs make the cross product vt3 zero. The absolute dot-product
                    // test keeps dangle at π for them instead of asking VectorsAngle for an angle
                    // about a zero axis.
                    double dangle = MathX.PI;
                    if (!MathX.IsEqual(Math.Abs(Vector3D.Dot(vt1_temp, vt2_temp)), 1.0, 0.000001))
                    {  
                        // The VectorsAngle result is treated as degrees and converted to radians;
                        // Abs discards any sign the call returns.
                        dangle = Utility.VectorsAngle(vt1, vt2, vt3) / 180 * MathX.PI;
                        dangle = Math.Abs(dangle);
                    }
                    // Corners sharper than 177.5° get a bent elbow. Nearer to straight, the elbow
                    // would be tiny: at 177.5° the tangent length is only about 0.022 times the
                    // bend radius.
                    if(dangle<=177.50/180*MathX.PI)
                    {
                        // The bend radius is 1.5 times the outer diameter. The tangent length s =
                        // rs·tan(90° − θ/2) is the distance from the corner to where the arc meets
                        // each leg. For example, dn 200 gives rDo 0.2 and rs 0.3, and a 90° corner
                        // gives s = 0.3.
                        double rs = 1.5 * rDo;
                        double s = rs * Math.Tan(MathX.PI / 2 - dangle / 2);
                        Point3D pst = new Point3D();
                        // pst is s before the corner on the incoming leg. The second call measures
                        // back from pt3 by the leg length minus s, which puts pend s past the
                        // corner on the outgoing leg.
                        Utility.OffsetPoint(pt1, pt2,- s, out pst);
                        Point3D pend = new Point3D();
                        Utility.OffsetPoint(pt2, pt3, -(Point3D.Distance(pt2, pt3) - s), out pend);
                        Segment3D segmt3D = new Segment3D(pst, pend);
                        // The arc centre lies on the bisector through pt2. Projecting pt2 onto the
                        // chord pst–pend gives that direction, and the offset places pc at
                        // rs/sin(θ/2) from the corner; in the 90° example that is 0.3/0.707 ≈
                        // 0.424.
                        Point3D ppt1 = pt2.ProjectTo(segmt3D);
                        Point3D pc = new Point3D();
                        Utility.OffsetPoint(pt2, ppt1, rs / Math.Sin(dangle / 2) - Point3D.Distance(pt2, ppt1), out pc);
                        // pchor keeps the corner itself. The later sweep uses pst→pchor as the
                        // profile normal, which is the incoming tangent at pst.
                        Elbow elb = new Elbow(); elb.supply = p.supply; elb.pc = pc; elb.pst = pst; elb.pend = pend; elb.pchor = pt2; elb.rDo = rDo; ls_elb.Add(elb);
                        // After the first corner, the piece starts where the previous elbow or
                        // corner ended rather than at the raw vertex, so consecutive pieces do not
                        // overlap.
                        if (i > 1)
                        {
                            pt1 = connect_pt;
                        }
                        Brep cr = new Circle(new Plane(pt1, new Vector3D(pt1, pst)), rDo / 2).ExtrudeAsBrep(new Line(pt1, pst), 0.000001);
                        cr.ColorMethod = colorMethodType.byEntity;
                        if (p.supply)
                        {
                            cr.Color = System.Drawing.Color.Red;
                        }
                        else
                        {
                            cr.Color = System.Drawing.Color.Blue;
                        }
                        // The straight piece before corner i belongs to segment i-1 and takes that
                        // vertex's PipeData.
                        cr.EntityData = p.vertices[i-1].pipeData;
                        PipeEntList.Add(cr);
                        // The next straight piece begins at the end of this elbow.
                        connect_pt = pend;
                        // No later iteration reaches the final leg to the end vertex pt3, so the
                        // last interior corner emits it, with the data of vertex i.
                        if (i== p.vertices.Count-2)
                        {
                            cr = new Circle(new Plane(connect_pt, new Vector3D(connect_pt, pt3)), rDo / 2).ExtrudeAsBrep(new Line(connect_pt, pt3), 0.000001);
                            cr.ColorMethod = colorMethodType.byEntity;
                            if (p.supply)
                            {
                                cr.Color = System.Drawing.Color.Red;
                            }
                            else
                            {
                                cr.Color = System.Drawing.Color.Blue;
                            }
                            cr.EntityData = p.vertices[i].pipeData;
                            PipeEntList.Add(cr);
                        }
					}
					else
					{
						// For a near-straight corner, the piece runs right up to vertex pt2, the
						// next piece starts there, and no elbow is recorded.
						if(i>1){
						pt1=connect_pt;
						}
                        Brep cr = new Circle(new Plane(pt1, new Vector3D(pt1, pt2)), rDo / 2).ExtrudeAsBrep(new Line(pt1, pt2), 0.000001);
                        cr.ColorMethod=colorMethodType.byEntity;
                        connect_pt=pt2;
						if (p.supply)
						{
							cr.Color = System.Drawing.Color.Red;
						}
						else
						{
							cr.Color = System.Drawing.Color.Blue;
						}
						cr.EntityData = p.vertices[i-1].pipeData;
						PipeEntList.Add(cr);
						if(i== p.vertices.Count-2)
                        {
                            cr = new Circle(new Plane(connect_pt, new Vector3D(connect_pt, pt3)), rDo / 2).ExtrudeAsBrep(new Line(connect_pt, pt3), 0.000001);
                            cr.ColorMethod = colorMethodType.byEntity;
                            if (p.supply)
							{
								cr.Color = System.Drawing.Color.Red;
							}
							else
							{
								cr.Color = System.Drawing.Color.Blue;
							}
							cr.EntityData = p.vertices[i].pipeData;
                            PipeEntList.Add(cr);
						}
					}
				}
                // Branches are drawn after the chain's own straight pieces, and their elbows go
                // into the same ls_elb list. Only interior vertices are visited, and
                // DrawBranchPipe returns at once for vertices without branches.
                for(int i=1;i<p.vertices.Count-1;i++)
                {
                    DrawBranchPipe(PipeEntList,p.vertices[i], p.supply, ls_elb);
                }
                // Each recorded elbow is a circle of radius rDo/2 at pst, swept along the arc from
                // pst to pend about pc. These Breps get a colour but no EntityData.
                if (ls_elb.Count > 0)
                { 
                    foreach(Elbow e1 in ls_elb)
                    {
                        double rDo = e1.rDo;
                        Point3D pc = e1.pc;
                        Point3D pst = e1.pst;
                        Point3D pend = e1.pend;
                        Point3D pchor = e1.pchor;
                        bool supply = e1.supply;
                        Brep pp1 = new Circle(new Plane(pst, new Vector3D(pst, pchor)), rDo / 2).SweepAsBrep(new Arc(pc, pst, pend), 0.000001);
                        if (supply)
                        {
                            pp1.Color = System.Drawing.Color.Red;
                        }
                        else
                        {
                            pp1.Color = System.Drawing.Color.Blue;
                        }
                        PipeEntList.Add(pp1);
                    }
                }
        }

            // Each PipeRoom3d profile is drawn in the plane x = 0 around the origin, with y across
            // the route and z vertical. It is then moved onto the route and swept along the room
            // line.
            foreach (PipeRoom3d p in pipeRooms)
            {
                Point3D p0 = new Point3D(p.position.x, p.position.y, p.position.z);
                // dstPlane is the origin plane with normal X, which contains the profile points.
                // srcPlane sits at the room start p0 with vt3 (vt × Z, horizontal across the
                // route) and Z as its axes. The transformation built from the two planes carries
                // the profile onto the route.
                Plane dstPlane = new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0));
                Vector3D vt1 = p.vt;
                Vector3D vt2 = new Vector3D(0, 0, 1);
                Vector3D vt3 = Vector3D.Cross(vt1, vt2);
                Plane srcPlane = new Plane(p0, vt3, vt2);
                Transformation transform1 = new Transformation();
                transform1.Rotation(dstPlane, srcPlane);
                // Type 1 is a rectangle extending left and right across the route, from bottom
                // below to top above the route point.
                if (p.Type == 1)
                {
                    
                    Point3D p1 = new Point3D(0, 0 - p.left, 0 - p.bottom);
                    Point3D p2 = new Point3D(0, 0 - p.left, 0 + p.top);
                    Point3D p3 = new Point3D(0, 0 + p.right, 0 + p.top);
                    Point3D p4 = new Point3D(0, 0 + p.right, 0 - p.bottom);
                    Region region = Region.CreatePolygon(p1, p2, p3, p4);
                    region.TransformBy(transform1);
                    CompositeCurve compositeCurve = new CompositeCurve(new Line(p.line.StartPoint, p.line.EndPoint));
                    
                    // The region is swept along the room line as a mesh and converted to a solid.
                    // Alpha 50 makes the body mostly transparent, leaving the pipes inside
                    // visible.
                    Solid solid = region.SweepAsMesh(compositeCurve, 0.25, sweepMethodType.rotationMinimizing, Mesh.natureType.Smooth).ConvertToSolid();
                    solid.ColorMethod = colorMethodType.byEntity;
                    solid.Color = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                    PipeEntList.Add(solid);
                }
                else if (p.Type == 2)
                {
                    double h1 = (p.left + p.right) / 2;
                    double h2 = (p.top + p.bottom) / 2;
                    Point3D p1 = new Point3D(0, 0 - p.left, 0 + p.top);
                    Point3D p2 = new Point3D(0, 0 - p.left, 0 - p.bottom);
                    Point3D p3 = new Point3D(0, 0 + p.right, 0 - p.bottom);
                    Point3D p4 = new Point3D(0, 0 + p.right, 0 + p.top);
                    // Type 2 adds an arched roof. xo is half the total width, and width is the
                    // arch rise, Hight minus top and bottom. For example, left = right = 1, top =
                    // 1, bottom = 0.5 and Hight = 2 give xo = 1, a rise of 0.5 and an arch centre
                    // at (0, 1).
                    double xo = (p.right+p.left)/2.0;
                    double width = p.Hight - p.top - p.bottom;
                    Point2D p_ecs = new Point2D(xo-p.left,p.top);
                    Region regSrc = Region.CreatePolygon(p1, p2, p3, p4);
                    Region regArc = Region.CreateEllipse(Plane.YZ, p_ecs, xo, width);
                    Point3D pt1 = new Point3D(0,-p.left,p.top);
                    Region regabove = Region.CreateRectangle(Plane.YZ, pt1.Y, pt1.Z, xo*2,width);
                    // The ellipse is clipped by the rectangle above the top edge, which keeps only
                    // its upper half; that half is then united with the base rectangle. Each
                    // boolean call's first result region is used.
                    Region regXXJ = Region.Intersection(regArc, regabove)[0];
                    Region regMid = Region.Union(regXXJ, regSrc)[0];//生成的期望轮廓图形
                    regMid.TransformBy(transform1);
                    CompositeCurve compositeCurve = new CompositeCurve(new Line(p.line.StartPoint, p.line.EndPoint));
                    Mesh msh = regMid.SweepAsMesh(compositeCurve, 0.25, sweepMethodType.rotationMinimizing, Mesh.natureType.Smooth);
					msh.EdgeStyle = Mesh.edgeStyleType.Shaded;
                    Solid solid = msh .ConvertToSolid();
                    solid.ColorMethod = colorMethodType.byEntity;
                    solid.Color = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                    PipeEntList.Add(solid);
                }
                else if (p.Type == 3)
                { 
                    // Type 3 is a round tunnel of diameter D centred on the route point.
                    Region region = Region.CreateCircle(Plane.YZ, p.D / 2);
                    region.TransformBy(transform1);
                    CompositeCurve compositeCurve = new CompositeCurve(new Line(p.line.StartPoint, p.line.EndPoint));
                    Mesh msh = region.SweepAsMesh(compositeCurve, 0.25, sweepMethodType.rotationMinimizing, Mesh.natureType.Smooth);
					msh.EdgeStyle = Mesh.edgeStyleType.Shaded;
                    Solid solid = msh.ConvertToSolid();
                    solid.ColorMethod = colorMethodType.byEntity;
                    solid.Color = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                    PipeEntList.Add(solid);
                }
                else if (p.Type == 4)
                {
                    // Type 4 is two parallel round tubes of diameter D, centred left and right of
                    // the route point on the profile's horizontal axis and swept along the same
                    // line.
                    Point2D cp1 = new Point2D();
                    Point2D cp2 = new Point2D();
                    cp1 = new Point2D(-p.left, 0);
                    cp2 = new Point2D(p.right, 0);
                    Region region = Region.CreateCircle(Plane.YZ, cp1, p.D / 2);
                    region.TransformBy(transform1);
                    CompositeCurve compositeCurve = new CompositeCurve(new Line(p.line.StartPoint, p.line.EndPoint));
                    Mesh msh = region.SweepAsMesh(compositeCurve, 0.25, sweepMethodType.rotationMinimizing, Mesh.natureType.Smooth);
					msh.EdgeStyle = Mesh.edgeStyleType.Shaded;
                    Solid solid = msh.ConvertToSolid();
                    solid.ColorMethod = colorMethodType.byEntity;
                    solid.Color = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                    PipeEntList.Add(solid);
                    Region region1 = Region.CreateCircle(Plane.YZ, cp2, p.D / 2);
                    region1.TransformBy(transform1);
                    Mesh msh1 = region1.SweepAsMesh(compositeCurve, 0.25, sweepMethodType.rotationMinimizing, Mesh.natureType.Smooth);
					msh1.EdgeStyle = Mesh.edgeStyleType.Shaded;
                    Solid solid1 = msh1.ConvertToSolid();
                    solid1.ColorMethod = colorMethodType.byEntity;
                    solid1.Color = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Yellow);
                    PipeEntList.Add(solid1);
                }
            }
            // A check room is a box spanning from left before the node to right after it along the
            // route direction vt, with front and back across it and bottom and top vertically. The
            // profile is placed at p1 and swept to p2. Alpha 127 makes rooms more opaque than
            // trench bodies.
            foreach (CheckRoom3d p in checkrooms)
            {
                Point3D p0 = new Point3D(p.position.x, p.position.y, p.position.z);
                // For example, left 1.5 and right 2 on a route along +X put p1 1.5 behind the node
                // and p2 2 ahead of it, giving a box 3.5 long.
                Point3D p1 = p0 + p.vt * (-p.left);
                Point3D p2 = p0 + p.vt * (p.right);
                Plane dstPlane = new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0));
                Vector3D vt1 = p.vt;
                Vector3D vt2 = new Vector3D(0, 0, 1);
                Vector3D vt3 = Vector3D.Cross(vt1, vt2);
                Plane srcPlane = new Plane(p1, vt3, vt2);
                Transformation transform1 = new Transformation();
                transform1.Rotation(dstPlane, srcPlane);
                Point3D pt1 = new Point3D(0, 0 - p.front, 0 - p.bottom);
                Point3D pt2 = new Point3D(0, 0 - p.front, 0 + p.top);
                Point3D pt3 = new Point3D(0, 0 + p.back, 0 + p.top);
                Point3D pt4 = new Point3D(0, 0 + p.back, 0 - p.bottom);
                Region region = Region.CreatePolygon(pt1, pt2, pt3, pt4);
                region.TransformBy(transform1);
                CompositeCurve compositeCurve = new CompositeCurve(new Line(p1, p2));
                Solid solid = region.SweepAsMesh(compositeCurve, 0.25, sweepMethodType.rotationMinimizing, Mesh.natureType.Smooth).ConvertToSolid();
                solid.ColorMethod = colorMethodType.byEntity;
                solid.Color = System.Drawing.Color.FromArgb(127, System.Drawing.Color.Yellow);
                PipeEntList.Add(solid);
            }
            #endregion
			// All entities are added in one call onto the pipe layer. Exceptions from it are
			// caught, so the camera and refresh steps still run.
			try
			{
				view3d.Entities.AddRange(PipeEntList,layername);
			}
			catch(Exception)
			{
				
			}
            // Near and far clipping planes are recomputed for the perspective camera before
            // ZoomFit frames the new model.
            view3d.Camera.ProjectionMode = devDept.Graphics.projectionType.Perspective;
            view3d.AdjustNearAndFarPlanes();
            view3d.Invalidate();
            view3d.ZoomFit();
            view3d.Refresh();
		}
        /// <summary>
        /// 创建分支管段及小弯头实体，附加在主管段列表中
        /// </summary>
        /// <param name="PipeEntList"></param>
        /// <param name="vn"></param>
        /// <param name="supply"></param>
        ///<param name="lst_elb"></param>
        /// <returns></returns>
        public void DrawBranchPipe(List<Entity> PipeEntList, Pipe3dVertex vn, bool supply, List<Elbow> lst_elb)
        {
            // Recursion stops at vertices with no branch list or an empty one.
            if (vn.branch == null || vn.branch.Count < 1) return;
            for (int t = 0; t < vn.branch.Count; t++)
            {
                Pipe3d p = vn.branch[t];
                // The diameter of vertex 0 sizes the riser and the elbows at its ends.
                double rDo = (p.vertices[0].dn) / 1000.0;
                // The connection and the branch start are compared in plan only, with z dropped. A
                // match means the branch leaves straight up or down from the parent pipe.
                Point3D pt_orgin = new Point3D(p.connect.position.x, p.connect.position.y,0);
                
                Point3D pt_bos = new Point3D(p.vertices[0].position.x, p.vertices[0].position.y, 0);
                if(Point3D.Distance( pt_orgin,pt_bos)<0.00001)
                {
                    MxDrawPoint v0 = p.connect.position;
                    MxDrawPoint v1 = p.vertices[0].position;
                    MxDrawPoint v2 = p.vertices[1].position;
                    Point3D pt0 = new Point3D(v0.x, v0.y, v0.z);
                    // ptz is the riser's corner, directly above or below the connection at the
                    // branch's first level; DzDif is the height of that vertical leg.
                    Point3D ptz = new Point3D(v0.x, v0.y, v1.z);
                    Point3D pt2 = new Point3D(v2.x, v2.y, v2.z);
                    double DzDif = Math.Abs(ptz.Z - pt0.Z);
                    // A riser counts as too short when its height minus one bend radius is below
                    // the pipe diameter (for rDo ≥ 0.15) or below 0.15 (for smaller pipes). For
                    // example, rDo 0.2 and height 0.4 give r_bend 0.3 and r_z1 0.1 < 0.2, so the
                    // corner is moved.
                    double limitMinR = 0.15;
                    double r_bend = 1.5 * rDo;
                    double r_z1 = DzDif - r_bend;
                    if ((rDo >= limitMinR && r_z1 < rDo) || (rDo < limitMinR && r_z1 < limitMinR))
                    {
                        Vector3D vt_zback = new Vector3D(ptz, pt0); Vector3D vt_temp = new Vector3D(ptz, pt2);
                        vt_zback.Normalize(); vt_temp.Normalize();
                        // The corner is pushed along the outgoing leg so the riser from pt0 makes
                        // 45° with the vertical. theta is the angle at ptz between down-to-pt0 and
                        // toward pt2, alpha is the remaining triangle angle, and distance follows
                        // from the law of sines. For a horizontal outgoing leg, theta = 90°, alpha
                        // = 45° and distance equals the height.
                        double theta = Vector3D.AngleBetween(vt_zback, vt_temp);
                        double alpha = 180 - theta * 180 / Math.PI - 45;
                        double distance = Point3D.Distance(pt0, ptz) * Math.Sin(MathX.PI / 4) / Math.Sin(alpha / 180 * MathX.PI);
                        ptz = ptz + vt_temp * distance;
                    }
                    // The elbow at the corner, moved or not, is built like the main-chain elbows:
                    // bend radius 1.5·rDo, tangent length offset, and arc centre r_bend/sin(θ/2)
                    // from the corner.
                    Vector3D vt1 = new Vector3D(ptz, pt0);
                    Vector3D vt2 = new Vector3D(ptz, pt2);
                    Vector3D vt3 = Vector3D.Cross(vt1, vt2);
                    double dangle = Utility.VectorsAngle(vt1, vt2, vt3) / 180 * MathX.PI;
                    dangle = Math.Abs(dangle);
                    double offset = r_bend * Math.Tan(MathX.PI / 2 - dangle / 2);
                    Point3D stp = new Point3D(); Point3D endp = new Point3D();
                    Utility.OffsetPoint(pt0, ptz, -offset, out stp);
                    Utility.OffsetPoint(ptz, pt2, -(Point3D.Distance(ptz, pt2) - offset), out endp);
                    Segment3D segmt3D = new Segment3D(stp, endp);
                    Point3D ppt1 = ptz.ProjectTo(segmt3D);
                    Point3D pc = new Point3D();
                    Utility.OffsetPoint(ptz, ppt1, r_bend / Math.Sin(dangle / 2) - Point3D.Distance(ptz, ppt1), out pc);
                    // The elbow is only recorded here; the caller sweeps it together with the
                    // chain's other elbows.
                    Elbow elb = new Elbow();elb.supply = supply;elb.pc = pc;elb.pst = stp;elb.pend = endp;elb.pchor = ptz;elb.rDo = rDo; lst_elb.Add(elb);
                    // The riser piece runs from the connection point to the start of this elbow
                    // and carries no EntityData.
                    Brep pp1 = new Circle(new Plane(pt0, new Vector3D(pt0, elb.pst)), rDo / 2).ExtrudeAsBrep(new Line(pt0, elb.pst), 0.000001);
                    pp1.ColorMethod = colorMethodType.byEntity;
                    if (supply)
                    {
                        pp1.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        pp1.Color = System.Drawing.Color.Blue;
                    }
                    PipeEntList.Add(pp1);
                    Point3D connect_pt = elb.pend;
                    // A branch with interior vertices is walked like a main chain, with connect_pt
                    // starting at the riser elbow's end. A two-vertex branch needs only the final
                    // leg from that elbow to vertex 1.
                    if (p.vertices.Count > 2)
                    {
                        for (int i = 1; i < p.vertices.Count - 1; i++)
                        {
                            double rDo1 = (p.vertices[i].dn) / 1000.0;
                            MxDrawPoint v2_1 = p.vertices[i - 1].position;
                            MxDrawPoint v2_2 = p.vertices[i].position;
                            MxDrawPoint v2_3 = p.vertices[i + 1].position;
                             Point3D ptt1 = new Point3D(v2_1.x, v2_1.y, v2_1.z);
                             Point3D ptt2 = new Point3D(v2_2.x, v2_2.y, v2_2.z);
                             Point3D ptt3 = new Point3D(v2_3.x, v2_3.y, v2_3.z);
                            // The first corner's incoming leg starts at the riser elbow's end, not
                            // at raw vertex 0, so its angle and tangent points follow the actual
                            // incoming direction.
                            if (i == 1)
                            {
                                ptt1 = connect_pt;
                            }
                            Vector3D vt_1 = new Vector3D(ptt2, ptt1);
                            Vector3D vt_2 = new Vector3D(ptt2, ptt3);
                            Vector3D vt_3 = Vector3D.Cross(vt_1, vt_2);
                            double angle = Utility.VectorsAngle(vt_1, vt_2, vt_3) / 180 * MathX.PI;
                            angle = Math.Abs(angle);
                            // Same 177.5° threshold as in Run: sharper corners get an elbow, and
                            // near-straight ones join directly at the vertex.
                            if (angle <= 177.50 / 180 * MathX.PI)
                            {
                                double rs = 1.5 * rDo1;
                                double s = rs * Math.Tan(MathX.PI / 2 - angle / 2);
                                Point3D pst = new Point3D();
                                Utility.OffsetPoint(ptt1, ptt2, -s, out pst);
                                Point3D pend = new Point3D();
                                Utility.OffsetPoint(ptt2, ptt3, -(Point3D.Distance(ptt2, ptt3) - s), out pend);
                                Segment3D segmt3D1 = new Segment3D(pst, pend);
                                Point3D ppt2 = ptt2.ProjectTo(segmt3D1);
                                Point3D pc1 = new Point3D();
                                Utility.OffsetPoint(ptt2, ppt2, rs / Math.Sin(angle / 2) - Point3D.Distance(ptt2, ppt2), out pc1);
                                Elbow elb1 = new Elbow();elb1.supply = supply;elb1.pc = pc1;elb1.pst = pst;elb1.pend = pend;elb1.pchor = ptt2; elb1.rDo = rDo1; lst_elb.Add(elb1);                              
                                if (i > 1)
                                {
                                    ptt1 = connect_pt;
                                }
                                    pp1 = new Circle(new Plane(ptt1, new Vector3D(ptt1, pst)), rDo1 / 2).ExtrudeAsBrep(new Line(ptt1, pst), 0.000001);
                                    pp1.ColorMethod = colorMethodType.byEntity;
                                    if (supply)
                                    {
                                        pp1.Color = System.Drawing.Color.Red;
                                    }
                                    else
                                    {
                                        pp1.Color = System.Drawing.Color.Blue;
                                    }
                                    pp1.EntityData = p.vertices[i - 1].pipeData;
                                PipeEntList.Add(pp1);
                                connect_pt = pend;
                                if (i == p.vertices.Count - 2)
                                {
                                    pp1 = new Circle(new Plane(connect_pt, new Vector3D(connect_pt, ptt3)), rDo1 / 2).ExtrudeAsBrep(new Line(connect_pt, ptt3), 0.000001);
                                    pp1.ColorMethod = colorMethodType.byEntity;
                                    if (supply)
                                    {
                                        pp1.Color = System.Drawing.Color.Red;
                                    }
                                    else
                                    {
                                        pp1.Color = System.Drawing.Color.Blue;
                                    }
                                    pp1.EntityData = p.vertices[i].pipeData;
                                    PipeEntList.Add(pp1);
                                }
                            }
                            else
                            {
                                if (i > 1)
                                {
                                    ptt1 = connect_pt;
                                }
                                pp1 = new Circle(new Plane(ptt1, new Vector3D(ptt1, ptt2)), rDo1 / 2).ExtrudeAsBrep(new Line(ptt1, ptt2), 0.000001);
                                pp1.ColorMethod = colorMethodType.byEntity;
                                connect_pt = ptt2;
                                if (supply)
                                {
                                    pp1.Color = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    pp1.Color = System.Drawing.Color.Blue;
                                }
                                pp1.EntityData = p.vertices[i - 1].pipeData;
                                PipeEntList.Add(pp1);
                                if (i == p.vertices.Count - 2)
                                {
                                    pp1 = new Circle(new Plane(connect_pt, new Vector3D(connect_pt, ptt3)), rDo1 / 2).ExtrudeAsBrep(new Line(connect_pt, ptt3), 0.000001);
                                    pp1.ColorMethod = colorMethodType.byEntity;
                                    if (supply)
                                    {
                                        pp1.Color = System.Drawing.Color.Red;
                                    }
                                    else
                                    {
                                        pp1.Color = System.Drawing.Color.Blue;
                                    }
                                    pp1.EntityData = p.vertices[i].pipeData;
                                    PipeEntList.Add(pp1);
                                }                                
                            }
                            // Nested branches at this interior vertex are drawn by recursion into
                            // the same entity and elbow lists.
                            DrawBranchPipe(PipeEntList, p.vertices[i], supply, lst_elb);
                        }
                    }
                    else//end
                    {
						// For a two-vertex branch, one straight piece runs from the riser elbow's
						// end to vertex 1 and carries vertex 0's PipeData.
						Brep pp2 = new Circle(new Plane(connect_pt, new Vector3D(connect_pt, pt2)), rDo / 2).ExtrudeAsBrep(new Line(connect_pt, pt2), 0.000001);
                        pp2.ColorMethod = colorMethodType.byEntity;
						if (supply)
                        {
                            pp2.Color = System.Drawing.Color.Red;
                        }
                        else
                        {
                            pp2.Color = System.Drawing.Color.Blue;
                        }
                        pp2.EntityData = p.vertices[0].pipeData;
                        PipeEntList.Add(pp2);
                    }
                }
                else
                {
                    // When the branch start is offset in plan, two elbows are built. The first
                    // sits at ptz, above or below the connection, and turns from vertical toward
                    // vertex 0; the second sits at vertex 0 and turns toward vertex 1.
                    MxDrawPoint v0 = p.connect.position;
                    MxDrawPoint v1 = p.vertices[0].position;
                    MxDrawPoint v2 = p.vertices[1].position;
                    Point3D pt0 = new Point3D(v0.x, v0.y, v0.z);
                    Point3D pt1 = new Point3D(v1.x, v1.y, v1.z);
                    Point3D pt2 = new Point3D(v2.x, v2.y, v2.z);
                    Point3D ptz = new Point3D(pt0.X, pt0.Y,pt1.Z);
                    Point3D ptOrg = pt0; Point3D pt0_1 = ptz; Point3D pt1_1 = pt1;
                    double rDo1 = p.vertices[0].dn / 1000.0;
                    double r_bend = 1.5 * rDo1;
                    // For the first elbow, the legs run from ptz back to the connection pt0 and
                    // from ptz to vertex 0.
                    Vector3D vt1_1 = new Vector3D(pt0_1, ptOrg);
                    Vector3D vt2_1 = new Vector3D(pt0_1, pt1_1);
                    Vector3D vt3 = Vector3D.Cross(vt1_1, vt2_1);
                    double dangle = Utility.VectorsAngle(vt1_1, vt2_1, vt3) / 180 * MathX.PI;dangle = Math.Abs(dangle);
                    double offset = r_bend * Math.Tan(MathX.PI / 2 - dangle / 2);
                    Point3D pstp = new Point3D();
                    Utility.OffsetPoint(ptOrg, pt0_1,- offset, out pstp);
                    Point3D pendp = new Point3D();
                    Utility.OffsetPoint(pt0_1, pt1_1, -(Point3D.Distance(pt0_1, pt1_1) - offset), out pendp);
                    Segment3D sgm_3d = new Segment3D(pstp, pendp);
                    Point3D ptinter = pt0_1.ProjectTo(sgm_3d);
                    Point3D ptcen = new Point3D();
                    Utility.OffsetPoint(pt0_1, ptinter, r_bend / Math.Sin(dangle / 2) - Point3D.Distance(pt0_1, ptinter), out ptcen);
                    // elb2.rDo takes rDo, which here equals rDo1 because both come from vertex 0's
                    // dn.
                    Elbow elb2 = new Elbow(); elb2.supply = supply; elb2.pc = ptcen; elb2.pst = pstp; elb2.pend = pendp; elb2.pchor = pt0_1; elb2.rDo = rDo; lst_elb.Add(elb2);
                    Brep br_pip1 = new Circle(new Plane(ptOrg, new Vector3D(ptOrg, elb2.pst)), rDo / 2).ExtrudeAsBrep(new Line(ptOrg, elb2.pst), 0.000001);
                    br_pip1.ColorMethod = colorMethodType.byEntity;
                    if (supply)
                    {
                        br_pip1.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        br_pip1.Color = System.Drawing.Color.Blue;
                    }
                    PipeEntList.Add(br_pip1);
                    // For the second elbow, the incoming leg starts at the first elbow's end pendp
                    // and the corner is vertex 0. The straight piece between the two elbows
                    // therefore runs from pendp to this elbow's start.
                    ptOrg = pendp; pt0_1 = pt1; pt1_1 = pt2;
                    vt1_1 = new Vector3D(pt0_1, ptOrg);
                    vt2_1 = new Vector3D(pt0_1, pt1_1);
                    vt3 = Vector3D.Cross(vt1_1, vt2_1);
                    dangle = Utility.VectorsAngle(vt1_1, vt2_1, vt3) / 180 * MathX.PI;dangle = Math.Abs(dangle);
                    offset = r_bend * Math.Tan(MathX.PI / 2 - dangle / 2);
                    pstp = new Point3D();
                    Utility.OffsetPoint(ptOrg, pt0_1, -offset, out pstp);
                    pendp = new Point3D();
                    Utility.OffsetPoint(pt0_1, pt1_1, -(Point3D.Distance(pt0_1, pt1_1) - offset), out pendp);
                    sgm_3d = new Segment3D(pstp, pendp);
                    ptinter = pt0_1.ProjectTo(sgm_3d);
                    ptcen = new Point3D();
                    Utility.OffsetPoint(pt0_1, ptinter, r_bend / Math.Sin(dangle / 2) - Point3D.Distance(pt0_1, ptinter), out ptcen);
                    elb2 = new Elbow(); elb2.supply = supply; elb2.pc = ptcen; elb2.pst = pstp; elb2.pend = pendp; elb2.pchor = pt0_1; elb2.rDo = rDo; lst_elb.Add(elb2);
                    br_pip1 = new Circle(new Plane(ptOrg, new Vector3D(ptOrg, elb2.pst)), rDo / 2).ExtrudeAsBrep(new Line(ptOrg, elb2.pst), 0.000001);
                    br_pip1.ColorMethod = colorMethodType.byEntity;
                    if (supply)
                    {
                        br_pip1.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        br_pip1.Color = System.Drawing.Color.Blue;
                    }
                    PipeEntList.Add(br_pip1);
                    // ptend tracks where the last elbow ended, which is the start of the next
                    // straight piece.
                    Point3D ptend = elb2.pend;
                    if (p.vertices.Count > 2)//if there exist 3 nodes, drawn by each twos nodes
                    {
                        for (int i = 1; i < p.vertices.Count - 1; i++)
                        {
                            rDo1 = (p.vertices[i].dn) / 1000.0;
                            MxDrawPoint v2_1 = p.vertices[i - 1].position;
                            MxDrawPoint v2_2 = p.vertices[i].position;
                            MxDrawPoint v2_3 = p.vertices[i + 1].position;
                            ptOrg = new Point3D(v2_1.x, v2_1.y, v2_1.z);
                            pt0_1 = new Point3D(v2_2.x, v2_2.y, v2_2.z);
                            pt1_1 = new Point3D(v2_3.x, v2_3.y, v2_3.z);
                            // As in the riser case, the first corner measures its incoming leg
                            // from the second elbow's end.
                            if (i == 1)
                            {
                                ptOrg = ptend;
                            }
                            Vector3D vt_1 = new Vector3D(pt0_1, ptOrg);
                            Vector3D vt_2 = new Vector3D(pt0_1, pt1_1);
                            vt3 = Vector3D.Cross(vt_1, vt_2);
                            dangle = Utility.VectorsAngle(vt_1, vt_2, vt3) / 180 * MathX.PI;
                            dangle = Math.Abs(dangle);
                            if (dangle <= 177.50 / 180*MathX.PI)
                            {
                                // r_bend is reassigned from this vertex's diameter; the two elbows
                                // above used the value from vertex 0.
                                r_bend = 1.5 * rDo1;
                                double s = r_bend * Math.Tan(MathX.PI / 2 - dangle / 2);
                                Point3D pstp1 = new Point3D();
                                Utility.OffsetPoint(ptOrg, pt0_1, -s, out pstp1);
                                Point3D pendp2 = new Point3D();
                                Utility.OffsetPoint(pt0_1, pt1_1, -(Point3D.Distance(pt0_1, pt1_1) - s), out pendp2);
                                sgm_3d = new Segment3D(pstp1, pendp2);
                                ptinter = pt0_1.ProjectTo(sgm_3d);
                                ptcen = new Point3D();
                                Utility.OffsetPoint(pt0_1, ptinter, r_bend / Math.Sin(dangle / 2) - Point3D.Distance(pt0_1, ptinter), out ptcen);
                                elb2 = new Elbow(); elb2.supply = supply; elb2.pc = ptcen; elb2.pst = pstp1; elb2.pend = pendp2; elb2.pchor = pt0_1; elb2.rDo = rDo1; lst_elb.Add(elb2);
                                if (i > 1)
                                {
                                    ptOrg = ptend;
                                }
                                br_pip1 = new Circle(new Plane(ptOrg, new Vector3D(ptOrg, pstp1)), rDo1 / 2).ExtrudeAsBrep(new Line(ptOrg, pstp1), 0.000001);
                                br_pip1.ColorMethod = colorMethodType.byEntity;
                                if (supply)
                                {
                                    br_pip1.Color = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    br_pip1.Color = System.Drawing.Color.Blue;
                                }
                                PipeEntList.Add(br_pip1);
                                ptend = pendp2;
                                if (i == p.vertices.Count - 2)
                                {
                                    br_pip1 = new Circle(new Plane(ptend, new Vector3D(ptend, pt1_1)), rDo1 / 2).ExtrudeAsBrep(new Line(ptend, pt1_1), 0.000001);
                                    br_pip1.ColorMethod = colorMethodType.byEntity;
                                    if (supply)
                                    {
                                        br_pip1.Color = System.Drawing.Color.Red;
                                    }
                                    else
                                    {
                                        br_pip1.Color = System.Drawing.Color.Blue;
                                    }
                                    PipeEntList.Add(br_pip1);
                                }
                            }
                            else
                            {
                                if (i > 1)
                                {
                                    ptOrg = ptend;
                                }
                                br_pip1 = new Circle(new Plane(ptOrg, new Vector3D(ptOrg, pt0_1)), rDo1 / 2).ExtrudeAsBrep(new Line(ptOrg, pt0_1), 0.000001);
                                br_pip1.ColorMethod = colorMethodType.byEntity;
                                ptend = pt0_1;
                                if (supply)
                                {
                                    br_pip1.Color = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    br_pip1.Color = System.Drawing.Color.Blue;
                                }
                                PipeEntList.Add(br_pip1);
                                if (i == p.vertices.Count - 2)
                                {
                                    br_pip1 = new Circle(new Plane(ptend, new Vector3D(ptend, pt1_1)), rDo1 / 2).ExtrudeAsBrep(new Line(ptend, pt1_1), 0.000001);
                                    br_pip1.ColorMethod = colorMethodType.byEntity;
                                    if (supply)
                                    {
                                        br_pip1.Color = System.Drawing.Color.Red;
                                    }
                                    else
                                    {
                                        br_pip1.Color = System.Drawing.Color.Blue;
                                    }
                                    PipeEntList.Add(br_pip1);
                                }
                            }
                            // Recursion for nested branches at this interior vertex.
                            DrawBranchPipe(PipeEntList, p.vertices[i], supply, lst_elb);
                        }
                    }
                    else//end
                    {
                        // For a two-vertex branch, one straight piece runs from the second elbow's
                        // end to vertex 1.
                        Brep l1 = new Circle(new Plane(ptend, new Vector3D(ptend, pt2)), rDo / 2).ExtrudeAsBrep(new Line(ptend, pt2), 0.000001);
                        l1.ColorMethod = colorMethodType.byEntity;
                        if (supply)
                        {
                            l1.Color = System.Drawing.Color.Red;
                        }
                        else
                        {
                            l1.Color = System.Drawing.Color.Blue;
                        }
                        l1.EntityData = p.vertices[0].pipeData;
                        PipeEntList.Add(l1);
                    }
                }
            }
        }

        /// <summary>
        /// 生成管道三维实体
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="view3d"></param>
        public void DrawPipe3d(Pipe3d pipe, Model view3d)
        {
            // Draws one chain straight into the view with the same corner and elbow construction
            // as the loop in Run. Pieces go to view3d.Entities one by one, no PipeData is attached
            // and branches are not followed. A chain of two vertices produces nothing, because the
            // loop has no interior vertex.
            List<Elbow> lst_elb = new List<Elbow>();
            Point3D connectpt = new Point3D();
            for (int i = 1; i < pipe.vertices.Count - 1; i++)
            {
                double rDo = (pipe.vertices[i].dn) / 1000.0;
                double rDi = (pipe.vertices[i].dw) / 1000.0;
                MxDrawPoint v1 =pipe.vertices[i - 1].position;
                MxDrawPoint v2 = pipe.vertices[i].position;
                MxDrawPoint v3 = pipe.vertices[i + 1].position;
                 Point3D pt1 = new Point3D(v1.x, v1.y, v1.z);
                 Point3D pt2 = new Point3D(v2.x, v2.y, v2.z);
                 Point3D pt3 = new Point3D(v3.x, v3.y, v3.z);
                Vector3D vt1 = new Vector3D(pt2, pt1);
                Vector3D vt2 = new Vector3D(pt2, pt3);
                Vector3D vt3 = Vector3D.Cross(vt1, vt2);
                double dangle = Utility.VectorsAngle(vt1, vt2, vt3) / 180 * MathX.PI;
                dangle = Math.Abs(dangle);
                if (dangle <= 177.50 / 180 * MathX.PI)
                {
                    double rs = 1.5 * rDo;
                    double s = rs * Math.Tan(MathX.PI / 2 - dangle / 2);
                    Point3D pst = new Point3D();
                    Utility.OffsetPoint(pt1, pt2, -s, out pst);
                    Point3D pend = new Point3D();
                    Utility.OffsetPoint(pt2, pt3, -(Point3D.Distance(pt2, pt3) - s), out pend);
                    Segment3D segmt3D = new Segment3D(pst, pend);
                    Point3D ppt1 = pt2.ProjectTo(segmt3D);
                    Point3D pc = new Point3D();
                    Utility.OffsetPoint(pt2, ppt1, rs / Math.Sin(dangle / 2) - Point3D.Distance(pt2, ppt1), out pc);
                    Elbow elb = new Elbow();elb.supply = pipe.supply;elb.pc = pc;elb.pst = pst;elb.pend = pend;elb.pchor = pt2;elb.rDo = rDo;lst_elb.Add(elb);
                    if (i > 1)
                    {
                        pt1 = connectpt;
                    }
                    Brep cr = new Circle(new Plane(pt1, new Vector3D(pt1, pst)), rDo / 2).ExtrudeAsBrep(new Line(pt1, pst), 0.000001);
                    cr.ColorMethod = colorMethodType.byEntity;
                    if (pipe.supply)
                    {
                        cr.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        cr.Color = System.Drawing.Color.Blue;
                    }
                    view3d.Entities.Add(cr);
                    connectpt = pend;
                    if (i == pipe.vertices.Count - 2)
                    {
                        cr = new Circle(new Plane(connectpt, new Vector3D(connectpt, pt3)), rDo / 2).ExtrudeAsBrep(new Line(connectpt, pt3), 0.000001);
                        cr.ColorMethod = colorMethodType.byEntity;
                        if (pipe.supply)
                        {
                            cr.Color = System.Drawing.Color.Red;
                        }
                        else
                        {
                            cr.Color = System.Drawing.Color.Blue;
                        }
                        view3d.Entities.Add(cr);
                    }
                }
                else
                {
                    Brep cr = new Circle(new Plane(pt1, new Vector3D(pt1, pt2)), rDo / 2).ExtrudeAsBrep(new Line(pt1, pt2), 0.000001);
                    cr.ColorMethod = colorMethodType.byEntity;
                    connectpt = pt2;
                    if (pipe.supply)
                    {
                        cr.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        cr.Color = System.Drawing.Color.Blue;
                    }
                    view3d.Entities.Add(cr);
                    if (i == pipe.vertices.Count - 2)
                    {
                        cr = new Circle(new Plane(connectpt, new Vector3D(connectpt, pt3)), rDo / 2).ExtrudeAsBrep(new Line(connectpt, pt3), 0.000001);
                        cr.ColorMethod = colorMethodType.byEntity;
                        if (pipe.supply)
                        {
                            cr.Color = System.Drawing.Color.Red;
                        }
                        else
                        {
                            cr.Color = System.Drawing.Color.Blue;
                        }
                        view3d.Entities.Add(cr);
                    }
                }
            }
            // Elbows are swept after all straight pieces, with the same profile and arc as in Run.
            if (lst_elb.Count > 0)
            {
                foreach (Elbow e1 in lst_elb)
                {
                    double rDo = e1.rDo;
                    Point3D pc = e1.pc;
                    Point3D pst = e1.pst;
                    Point3D pend = e1.pend;
                    Point3D pchor = e1.pchor;
                    bool supply = e1.supply;
                    Brep pp = new Circle(new Plane(pst, new Vector3D(pst, pchor)), rDo / 2).SweepAsBrep(new Arc(pc, pst, pend), 0.000001);
                    if (supply)
                    {
                        pp.Color = System.Drawing.Color.Red;
                    }
                    else
                    {
                        pp.Color = System.Drawing.Color.Blue;
                    }
                    view3d.Entities.Add(pp);
                }
            }
		}

        /// <summary>
        /// 根据三维场景的管道生成真实的三维管道实体
        /// </summary>
        /// <returns></returns>
        protected List<Pipe3d> OnCreatePipe3d()
        {
            List<Pipe3d> result = new List<Pipe3d>();
            // node2vertex is recreated here, so vertices from an earlier build are never linked
            // into this one.
            node2vertex = new Dictionary<Node, List<Pipe3dVertex>>();
            // Selects root pipes (no connection) and non-热水 pipes attached to a 热水 parent. Other
            // pipes are reached from these by the recursive builders: 热水 children through
            // OnCreateDoublePipe3d and other media through OnCreateSinglePipe3d. A 热水 pipe with a
            // connection is never selected here.
            foreach (Pipe u in m_pipes.pipes.Where(u => u.connect == null || (u.medium != "热水" && u.connect.parent.medium == "热水")).ToList())
            {
                // Only the two chains of the root pair are returned; branch pairs built inside are
                // reached through vertex branch lists.
                if (u.medium == "热水")
                {
                    List<Pipe3d> reshuis = OnCreateDoublePipe3d(u);
                    if (reshuis != null)
                    {
                        result.AddRange(reshuis);
                    }
                }
                else
                {
                    // A single pipe yields one chain, and null (fewer than two nodes) is filtered
                    // out. Children built recursively inside are likewise reached only through
                    // branch links.
                    Pipe3d p = OnCreateSinglePipe3d(u);
                    if (p != null)
                    {
                        result.Add(p);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// old program 现在用不到
        /// 根据三维管道管道生成热水管道双管实体
        /// </summary>
        /// <param name="pipe"></param>
        /// <returns></returns>
        protected List<Pipe3d> OnCreateDoublePipe3d1(Pipe pipe)
        {
            if (pipe.nodes.Count < 2) return null;
            Pipe3d[] p = { new Pipe3d(), new Pipe3d() };
            p[0].vertices = new List<Pipe3dVertex>();
            p[1].vertices = new List<Pipe3dVertex>();
            // p[0] is the supply chain when the first section is not reversed, and p[1] takes the
            // opposite role.
            p[0].supply = !pipe.nodes[0].section.reverse;
            p[1].supply = pipe.nodes[0].section.reverse;
            Section s = null;
            int pi = 0;
            for (int i = 0, count = pipe.nodes.Count; i < count; i++)
            {
                Node nd = pipe.nodes[i];
                if (nd.section != null)
                {
                    // When a node's section flips the reverse flag, pi toggles. From then on
                    // pts[0] goes to the other Pipe3d, so the two chains swap sides of the
                    // centreline.
                    if (s != null && s.reverse != nd.section.reverse)
                    {
                        pi = 1 - pi;
                    }
                    s = nd.section;
                }
                Pipe3d pi1 = p[pi];
                Pipe3d pi2 = p[1 - pi];
                CPoint3d pt = new CPoint3d(nd.vertex.position);
                // v2 is the outgoing direction, or the incoming one at the last node. v3, which is
                // v2 turned 90° about Z, is the horizontal side offset.
                CVector3d v1 = i > 0 ? CVector3d.FromNormalize(pipe.nodes[i - 1].vertex.position, nd.vertex.position) : null;
                CVector3d v2 = i < count - 1 ? new CVector3d(nd.vertex.position, pipe.nodes[i + 1].vertex.position) : new CVector3d(pipe.nodes[i - 1].vertex.position, nd.vertex.position);
                v2.Normalize();
                CVector3d v3 = new CVector3d(v2);
                v3.RotateBy(Math.PI / 2, CVector3d.ZAxis);
                double offset = GetSectionOffset(s) / 1000 / 2;
                if (!node2vertex.ContainsKey(nd))
                {
                    node2vertex.Add(nd, new List<Pipe3dVertex>());
                }
                CPoint3d[] pts ={
                pt+v3*offset,
                pt-v3*offset,
            };
                // At a bend, each offset point is replaced by the intersection of the previous
                // vertex's line along v1 with the new side line along v2. This keeps each side
                // line parallel to its leg.
                if (v1 != null && !MathX.IsEqual(Math.Abs(v2.DotProduct(v1)), 1, 0.000001))
                {//变向
                    pts[0] = OnIntersectWith(pi1.vertices[i - 1].position, v1, pts[0], v2);
                    pts[1] = OnIntersectWith(pi2.vertices[i - 1].position, v1, pts[1], v2);
                }
                Pipe3dVertex vt1 = new Pipe3dVertex();
                node2vertex[nd].Add(vt1);
                pi1.vertices.Add(vt1);
                vt1.parent = pi1;
                vt1.position = pts[0];
                vt1.dn = s.diameter;
                vt1.dw = s.dw;
                Pipe3dVertex vt2 = new Pipe3dVertex();
                node2vertex[nd].Add(vt2);
                pi2.vertices.Add(vt2);
                vt2.parent = pi2;
                vt2.position = pts[1];
                vt2.dn = s.diameter;
                vt2.dw = s.dw;
                // 热水 children already present in node2vertex are linked to this node's pair; for
                // other children only the connection points are computed and used to move the main
                // vertices.
                foreach (Pipe pp in nd.children)
                {
                    if (pp.nodes == null || pp.nodes.Count < 2 || pp.medium != "热水") continue;
                    CVector3d v = new CVector3d(pp.nodes[0].vertex.position, pp.nodes[1].vertex.position);
                    v.Normalize();
                    if (MathX.IsEqual(Math.Abs(v2.DotProduct(v)), 1, 0.000001))
                        continue;//垂直分支
                    {
                        // connect
                        CVector3d v4 = new CVector3d(v);
                        v4.RotateBy(Math.PI / 2, CVector3d.ZAxis);
                        double offset1 = GetSectionOffset(pp.nodes[0].section) / 1000 / 2;
                        CPoint3d[] pts2 ={
                        pt+v4*offset1,
                        pt-v4*offset1,
                    };
                        // temp picks which branch side pairs with vt1: equal reverse flags keep
                        // index 0, and differing flags swap.
                        int temp = s.reverse == pp.nodes[0].section.reverse ? 0 : 1;
                        CPoint3d connect1 = OnIntersectWith(pts[0], v2, pts2[temp], v);
                        CPoint3d connect2 = OnIntersectWith(pts[1], v2, pts2[1 - temp], v);
                        if (node2vertex.ContainsKey(pp.nodes[0]))
                        {
                            List<Pipe3dVertex> brs = node2vertex[pp.nodes[0]];
                            Pipe3d temp1 = brs[temp].parent;
                            Pipe3d temp2 = brs[1 - temp].parent;
                            if (vt1.branch == null)
                                vt1.branch = new List<Pipe3d>();
                            vt1.branch.Add(temp1);
                            temp1.connect = vt1;
                            if (vt2.branch == null)
                                vt2.branch = new List<Pipe3d>();
                            vt2.branch.Add(temp2);
                            temp2.connect = vt2;
                            temp1.vertices[0].position = connect1;
                            temp2.vertices[0].position = connect2;
                        }
                        if (pp.branch != null)
                        {
                            v2.Normalize();
                            vt1.position = connect1 + v2 * pp.branch.offset;
                            vt2.position = connect2 + v2 * pp.branch.offset;
                        }
                        else
                        {
                            vt1.position = new CPoint3d(connect1);
                            vt2.position = new CPoint3d(connect2);
                        }
                    }
                }
                // Heights come from the node's bottom level rather than from the intersections.
                vt1.position.z = nd.leftBottomLevel;
                vt2.position.z = nd.leftBottomLevel;
                // When an interior node's two levels differ by more than three diameters, an extra
                // vertex at the right level makes a vertical step; for example, dn 200 gives a 0.6
                // threshold.
                if (i != 0 && i != count - 1 && nd.leftBottomLevel != nd.rightBottomLevel && Math.Abs(nd.leftBottomLevel - nd.rightBottomLevel) > vt1.dn / 1000.0 * 3.0)
                {
                    Pipe3dVertex vt = new Pipe3dVertex();
                    pi1.vertices.Add(vt);
                    vt.parent = pi1;
                    vt.position = new CPoint3d(vt1.position);
                    vt.position.z = nd.rightBottomLevel;
                    vt.dn = vt1.dn;
                    vt.dw = vt1.dw;
                    Pipe3dVertex vt3 = new Pipe3dVertex();
                    pi2.vertices.Add(vt3);
                    vt3.parent = pi2;
                    vt3.position = new CPoint3d(vt2.position);
                    vt3.position.z = nd.rightBottomLevel;
                    vt3.dn = vt2.dn;
                    vt3.dw = vt2.dw;
                }
            }
            // When this pipe hangs off a 热水 parent node that is already built and the two meet at
            // an angle, its pair is joined to the parent's pair.
            if (pipe.connect != null && pipe.connect.parent.nodes.Count >= 2 && "热水" == pipe.connect.parent.medium && node2vertex.ContainsKey(pipe.connect))
            {
                s = pipe.nodes[0].section;
                Pipe p1 = pipe.connect.parent;
                int npi = p1.FindNodeIndex(pipe.connect);
                CVector3d v1 = npi < p1.nodes.Count - 1 ? CVector3d.FromNormalize(p1.nodes[npi].vertex.position, p1.nodes[npi + 1].vertex.position) : CVector3d.FromNormalize(p1.nodes[npi - 1].vertex.position, p1.nodes[npi].vertex.position);
                CVector3d v2 = CVector3d.FromNormalize(pipe.nodes[0].vertex.position, pipe.nodes[1].vertex.position);
                if (!MathX.IsEqual(Math.Abs(v1.DotProduct(v2)), 1, 0.000001))
                { //直角相连。
                    List<Pipe3dVertex> connect = node2vertex[pipe.connect];
                    Pipe3dVertex[] pairPipe = { null, null };
                    // The parent pair at the connection node is ordered by comparing the reverse
                    // flags of the parent's first section and of the connection section.
                    pairPipe[0] = connect[p1.nodes[0].section.reverse == pipe.connect.section.reverse ? 0 : 1];
                    pairPipe[1] = connect[1 - (p1.nodes[0].section.reverse == pipe.connect.section.reverse ? 0 : 1)];
                    Pipe3dVertex vt1 = pairPipe[0];
                    Pipe3dVertex vt2 = pairPipe[1];
                    Pipe3d pp1 = vt1.parent;
                    Pipe3d pp2 = vt2.parent;
                    int temp = s.reverse == pipe.connect.section.reverse ? 0 : 1;
                    Pipe3d pi1 = p[temp];
                    Pipe3d pi2 = p[1 - temp];
                    CPoint3d connect1 = OnIntersectWith(vt1.position, v1, pi1.vertices[0].position, v2);
                    CPoint3d connect2 = OnIntersectWith(vt2.position, v1, pi2.vertices[0].position, v2);
                    if (vt1.branch == null)
                        vt1.branch = new List<Pipe3d>();
                    vt1.branch.Add(pi1);
                    pi1.connect = vt1;
                    if (vt2.branch == null)
                        vt2.branch = new List<Pipe3d>();
                    vt2.branch.Add(pi2);
                    pi2.connect = vt2;
                    // Only x and y come from the intersection; the start height is the branch's
                    // first-node right bottom level.
                    pi1.vertices[0].position.x = connect1.x;
                    pi1.vertices[0].position.y = connect1.y;
                    pi1.vertices[0].position.z = pipe.nodes[0].rightBottomLevel;
                    pi2.vertices[0].position.x = connect2.x;
                    pi2.vertices[0].position.y = connect2.y;
                    pi2.vertices[0].position.z = pipe.nodes[0].rightBottomLevel;
                }
            }
            return p.ToList();
        }

        /// <summary>
        /// 根据三维场景的管道生成热水管道双管实体 采用@形式放置
        /// </summary>
        /// <param name="pipe"></param>
        /// <returns></returns>
        protected List<Pipe3d> OnCreateDoublePipe3d(Pipe pipe)
        {
            // Fewer than two nodes gives null.
            if (pipe.nodes.Count < 2) return null;
            Pipe3d[] p = { new Pipe3d(), new Pipe3d() };
            p[0].vertices = new List<Pipe3dVertex>();
            p[1].vertices = new List<Pipe3dVertex>();
            // The supply role follows the first section's reverse flag, as in the older builder.
            p[0].supply = !pipe.nodes[0].section.reverse;
            p[1].supply = pipe.nodes[0].section.reverse;
            Section s = null;
            int pi = 0;
            for (int i = 0, count = pipe.nodes.Count; i < count; i++)
            {
                Node nd = pipe.nodes[i];
                if (nd.section != null)
                {
                    // A change of the reverse flag between sections toggles pi. Later vertices at
                    // pts[0] then go to the other chain, so the supply and return lines cross
                    // sides.
                    if (s != null && s.reverse != nd.section.reverse)
                    {
                        pi = 1 - pi;
                    }
                    s = nd.section;
                }
                Pipe3d pi1 = p[pi];
                Pipe3d pi2 = p[1 - pi];
                CPoint3d pt = new CPoint3d(nd.vertex.position);
                // v1 is the incoming leg direction and v2 the outgoing one; at either end the
                // single available leg is used for both.
                CVector3d v1 = i > 0 ? new CVector3d(pipe.nodes[i - 1].vertex.position, nd.vertex.position) : new CVector3d(nd.vertex.position, pipe.nodes[i + 1].vertex.position);
                CVector3d v2 = i < count - 1 ? new CVector3d(nd.vertex.position, pipe.nodes[i + 1].vertex.position) : new CVector3d(pipe.nodes[i - 1].vertex.position, nd.vertex.position);
                v1.Normalize();
                v2.Normalize();
                CVector3d v3 = new CVector3d(v1);
                CVector3d v4 = new CVector3d(v2);
                v3.Normalize();
                v4.Normalize();
                // v3 and v4 are the incoming and outgoing leg directions turned 90° about Z, that
                // is, the horizontal side normals of the two legs.
                v3.RotateBy(Math.PI / 2, CVector3d.ZAxis);
                v4.RotateBy(Math.PI / 2, CVector3d.ZAxis);
                // GetSectionOffset returns the pair spacing; dividing by 1000 and by 2 gives the
                // half spacing each chain keeps from the centreline. For example, 热水直埋 with C =
                // 400 gives 800, so offset is 0.4.
                double offset = GetSectionOffset(s) / 1000 / 2;

                /////////////////calculate the length
                CVector3d vT = new CVector3d();
                // vT bisects the two side normals. Placing the pair along it at thelta = offset /
                // cos(angle between v3 and vT) keeps both chains exactly offset from each leg,
                // giving a mitred corner. For example, a 90° turn gives a 45° angle, so offset 0.4
                // becomes about 0.566.
                vT = v3 + v4; vT.Normalize();
                double thelta = 0.0;
                if (!MathX.IsEqual(Math.Abs(v3.DotProduct(v4)), 1, 0.000001))
                {
                    devDept.Geometry.Vector3D vec_up = new devDept.Geometry.Vector3D(v3.x, v3.y, v3.z);
                    devDept.Geometry.Vector3D vec_down = new devDept.Geometry.Vector3D(vT.x, vT.y, vT.z);
                    double angle = devDept.Geometry.Vector3D.AngleBetween(vec_up, vec_down);
                    thelta = offset / Math.Cos(angle);
                }
                else
                { //垂直相交
                    thelta = offset;
                }

                // Both vertices of the pair are registered under the node with vt1 first, so
                // node2vertex[nd][0] is on the pi1 side.
                if (!node2vertex.ContainsKey(nd))
                {
                    node2vertex.Add(nd, new List<Pipe3dVertex>());
                }
                CPoint3d[] pts ={
                pt+vT*thelta,
                pt-vT*thelta,
            };
                /////////////////end/////////////

                Pipe3dVertex vt1 = new Pipe3dVertex();
                node2vertex[nd].Add(vt1);
                pi1.vertices.Add(vt1);
                vt1.parent = pi1;
                vt1.position = pts[0];
                vt1.dn = s.diameter;
                vt1.dw = s.dw;
                Pipe3dVertex vt2 = new Pipe3dVertex();
                node2vertex[nd].Add(vt2);
                pi2.vertices.Add(vt2);
                vt2.parent = pi2;
                vt2.position = pts[1];
                vt2.dn = s.diameter;
                vt2.dw = s.dw;
                //补充pipeData
                if (i < count - 1)
                {
                    // PipeData describes the segment from this node to the next: its centreline
                    // length and the two heights from the drawing data. Both chains get equal
                    // copies, while the last node and pipes missing from pipe2ZD get none.
                    devDept.Geometry.Point3D p1 = new devDept.Geometry.Point3D(nd.vertex.position.x, nd.vertex.position.y, nd.vertex.position.z);
                    Node nd1 = pipe.nodes[i + 1];
                    devDept.Geometry.Point3D p2 = new devDept.Geometry.Point3D(nd1.vertex.position.x, nd1.vertex.position.y, nd1.vertex.position.z);
                    double len = Point3D.Distance(p1, p2);
                    if (Pipes.dwgPipes.pipe2ZD.ContainsKey(pipe))
                    {
                        var dwg = Pipes.dwgPipes.pipe2ZD[pipe];
                        double h1 = dwg.GetH(i);
                        double h2 = dwg.GetH(i + 1);
                        vt1.pipeData = new PipeData(pipe.name, s.diameter, s.name, len, h1, h2, nd.name, nd1.name);
                        vt2.pipeData = new PipeData(pipe.name, s.diameter, s.name, len, h1, h2, nd.name, nd1.name);
                    }
                }

                // z is set here and again after the branch loop, because attaching a branch
                // replaces the vertex positions with intersection points.
                vt1.position.z = nd.leftBottomLevel;
                vt2.position.z = nd.leftBottomLevel;
                foreach (Pipe pp in nd.children)
                {
                    // Only 热水 children with at least two nodes join the pair; other media are
                    // built by OnCreateSinglePipe3d.
                    if (pp.nodes == null || pp.nodes.Count < 2 || pp.medium != "热水") continue;
                    CVector3d v = new CVector3d(pp.nodes[0].vertex.position, pp.nodes[1].vertex.position);
                    v.Normalize();
                    // A child leaving parallel or opposite to the outgoing leg is skipped, because
                    // its side lines would never meet the main side lines.
                    if (MathX.IsEqual(Math.Abs(v2.DotProduct(v)), 1, 0.000001))
                        continue;//垂直分支

                    // connect
                    CVector3d v4_2 = new CVector3d(v);
                    v4_2.RotateBy(Math.PI / 2, CVector3d.ZAxis);
                    double offset1 = GetSectionOffset(pp.nodes[0].section) / 1000 / 2;
                    CPoint3d[] pts2 ={
                        pt+v4_2*offset1,
                        pt-v4_2*offset1,
                    };
                    // temp chooses which branch chain joins vt1: 0 when the reverse flags differ
                    // and 1 when they are equal. A branch record overrides this by the sign of its
                    // offset, with a positive offset giving 1.
                    int temp = s.reverse != pp.nodes[0].section.reverse ? 0 : 1;

                    if (pp.branch != null)
                    {
                        if (pp.branch.offset > 0.0)
                        {
                            temp = 1;
                        }
                        else
                        {
                            temp = 0;
                        }
                    }
                    // Each connection point is where a main side line, through pts along v2, meets
                    // the matching branch side line, through pts2 along v.
                    CPoint3d connect1 = OnIntersectWith(pts[0], v2, pts2[temp], v);
                    CPoint3d connect2 = OnIntersectWith(pts[1], v2, pts2[1 - temp], v);
                    // The branch pair is built recursively before its start vertices are moved
                    // onto the main pair's side lines. It is not added to the returned list, only
                    // linked through branch and connect.
                    List<Pipe3d> pps = OnCreateDoublePipe3d(pp);
                    Pipe3d temp1 = pps[temp];
                    Pipe3d temp2 = pps[1 - temp];
                    if (vt1.branch == null)
                        vt1.branch = new List<Pipe3d>();
                    vt1.branch.Add(temp1);
                    temp1.connect = vt1;
                    if (vt2.branch == null)
                        vt2.branch = new List<Pipe3d>();
                    vt2.branch.Add(temp2);
                    temp2.connect = vt2;
                    temp1.vertices[0].position.x = connect1.x;
                    temp1.vertices[0].position.y = connect1.y;
                    temp1.vertices[0].position.z = pp.nodes[0].rightBottomLevel;
                    temp2.vertices[0].position.x = connect2.x;
                    temp2.vertices[0].position.y = connect2.y;
                    temp2.vertices[0].position.z = pp.nodes[0].rightBottomLevel;
                    if (pp.branch != null)
                    {
                        v2.Normalize();
                        // A branch offset shifts the main vertices along the outgoing leg from the
                        // connection points; otherwise they sit exactly on them. With several
                        // children, the last one processed sets the position.
                        vt1.position = connect1 + v2 * pp.branch.offset;
                        vt2.position = connect2 + v2 * pp.branch.offset;
                    }
                    else
                    {
                        vt1.position = new CPoint3d(connect1);
                        vt2.position = new CPoint3d(connect2);
                    }
                }

                vt1.position.z = nd.leftBottomLevel;
                vt2.position.z = nd.leftBottomLevel;
                // Only interior nodes whose two levels differ by more than three diameters get a
                // step vertex at the right level; dn 200 gives a 0.6 threshold.
                if (i != 0 && i != count - 1 && nd.leftBottomLevel != nd.rightBottomLevel && Math.Abs(nd.leftBottomLevel - nd.rightBottomLevel) > vt1.dn / 1000.0 * 3.0)
                {
                    Pipe3dVertex vt = new Pipe3dVertex();
                    pi1.vertices.Add(vt);
                    vt.parent = pi1;
                    vt.position = new CPoint3d(vt1.position);
                    vt.position.z = nd.rightBottomLevel;
                    vt.dn = vt1.dn;
                    vt.dw = vt1.dw;
                    Pipe3dVertex vt3 = new Pipe3dVertex();
                    pi2.vertices.Add(vt3);
                    vt3.parent = pi2;
                    vt3.position = new CPoint3d(vt2.position);
                    vt3.position.z = nd.rightBottomLevel;
                    vt3.dn = vt2.dn;
                    vt3.dw = vt2.dw;
                }
            }
            // Both chains have one vertex per node plus one per step, returned in p order.
            return p.ToList();
        }

        /// <summary>
        /// 求得两个向量的相交点
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="dir1"></param>
        /// <param name="pt2"></param>
        /// <param name="dir2"></param>
        /// <returns></returns>
        protected CPoint3d OnIntersectWith(MxDrawPoint pt1, MxDrawVector3d dir1, MxDrawPoint pt2, MxDrawVector3d dir2)
        {
            // Each input becomes a segment 100 units long from the point along its direction.
            // IntersectWith with both segments extended treats them as infinite lines, so the
            // segment length does not limit the result. Returns the first intersection, or null
            // when none is reported, as with parallel directions.
            CPoint3d temp = new CPoint3d(pt1);
            CVector3d temp1 = new CVector3d(dir1);
            MxDrawLine line1 = new MxDrawLineClass();
            line1.StartPoint = temp;
            line1.EndPoint = temp + temp1 * 100;
            temp = new CPoint3d(pt2);
            temp1 = new CVector3d(dir2);
            MxDrawLine line2 = new MxDrawLineClass();
            line2.StartPoint = temp;
            line2.EndPoint = temp + temp1 * 100;
            MxDrawPoints pts = line1.IntersectWith(line2, MCAD_McExtendOption.mcBothAreExtended);
            if (pts != null)
            {
                return new CPoint3d(pts.Item(0));
            }
            return null;
        }

        /// <summary>
        /// Builds one chain for a non-热水 pipe, with one vertex per node plus one per level step,
        /// and recursively builds and links non-热水 child pipes. Returns null for fewer than two
        /// nodes.
        /// </summary>
        protected Pipe3d OnCreateSinglePipe3d(Pipe pipe)
        {
            if (pipe.nodes.Count < 2) return null;
            Pipe3d p = new Pipe3d();
            p.vertices = new List<Pipe3dVertex>();
            p.supply = !pipe.nodes[0].section.reverse;
            Section s = null;
            for (int i = 0, count = pipe.nodes.Count; i < count; i++)
            {
                Node nd = pipe.nodes[i];
                // A node without a section inherits the previous one.
                if (nd.section != null)
                {
                    s = nd.section;
                }
                CPoint3d pt = new CPoint3d(nd.vertex.position);
                CVector3d v2 = i < count - 1 ? new CVector3d(nd.vertex.position, pipe.nodes[i + 1].vertex.position) : new CVector3d(pipe.nodes[i - 1].vertex.position, nd.vertex.position);
                v2.Normalize();
                Pipe3dVertex vt = new Pipe3dVertex();
                if (!node2vertex.ContainsKey(nd))
                {
                    node2vertex.Add(nd, new List<Pipe3dVertex>());
                }
                // The vertex is registered before the children are built, so a child's own linking
                // step at its end can find it as node2vertex[nd][0].
                node2vertex[nd].Add(vt);
                p.vertices.Add(vt);
                vt.parent = p;
                vt.position = pt;
                vt.dn = s.diameter;
                vt.dw = s.dw;
                foreach (Pipe pp in nd.children)
                {
                    if (pp.nodes == null || pp.nodes.Count < 2 || pp.medium == "热水") continue;
                    // A child is built only if its first node has no vertices yet; otherwise the
                    // existing chain is only linked.
                    if (!node2vertex.ContainsKey(pp.nodes[0]))
                    {
                        OnCreateSinglePipe3d(pp);
                    }
                    // The connect check prevents a second link: a child built by the call above
                    // has already attached itself at the end of that call if its connection
                    // resolves to vt.
                    if (node2vertex.ContainsKey(pp.nodes[0]) && node2vertex[pp.nodes[0]][0].parent.connect != vt)
                    {
                        Pipe3d temp = node2vertex[pp.nodes[0]][0].parent;
                        if (vt.branch == null)
                            vt.branch = new List<Pipe3d>();
                        vt.branch.Add(temp);
                        temp.connect = vt;
                    }
                    // A branch record moves this vertex along the outgoing direction v2 from the
                    // node point; with several children, the last such record wins.
                    if (pp.branch != null)
                    {
                        vt.position = pt + v2 * pp.branch.offset;
                    }
                }
                // z comes from the left bottom level. Unlike the 热水 pairs, any level difference
                // adds a step vertex at the right level, end nodes included.
                vt.position.z = nd.leftBottomLevel;
                if (nd.leftBottomLevel != nd.rightBottomLevel)
                {
                    Pipe3dVertex vt1 = new Pipe3dVertex();
                    p.vertices.Add(vt1);
                    vt1.parent = p;
                    vt1.position = new CPoint3d(vt.position);
                    vt1.position.z = nd.rightBottomLevel;
                    vt1.dn = vt.dn;
                    vt1.dw = vt.dw;
                }
            }
            // Links the chain to the first vertex at its connection node when the parent is not
            // 热水. A pipe whose parent is 热水 stays unlinked, so Run draws it as a root.
            if (pipe.connect != null && "热水" != pipe.connect.parent.medium && node2vertex.ContainsKey(pipe.connect))
            {
                Pipe3dVertex temp1 = node2vertex[pipe.connect][0];
                p.connect = temp1;
                if (temp1.branch == null)
                    temp1.branch = new List<Pipe3d>();
                temp1.branch.Add(p);
            }
            return p;
        }

        #region 相交管段及穿越管段
        /// <summary>
        ///  这部分暂时是管道与其他管道穿越的实体无管件、无保温等的实体
        /// </summary>
        /// <returns></returns>
        private List<CrossPipe3d> OnCreateCrossPipe3d()
        {
            List<CrossPipe3d> results = new List<CrossPipe3d>();
            foreach (Pipe pp in m_pipes.pipes)
            {
                // Crossings sit on segments: each node except the last takes its direction toward
                // the next node.
                for (int i = 0, count = pp.nodes.Count - 1; i < count; i++)
                {
                    Node nd = pp.nodes[i];
                    CPoint3d p1 = new CPoint3d(nd.vertex.position);
                    CVector3d v1 = CVector3d.FromNormalize(nd.vertex.position, pp.nodes[i + 1].vertex.position);
                    foreach (Cross ct in nd.crosses)
                    {
                        CrossPipe3d cp = new CrossPipe3d();
                        results.Add(cp);
                        // The crossing is placed ct.offset along the segment, at its own
                        // elevation.
                        cp.position = p1 + v1 * ct.offset;
                        cp.position.z = ct.elevation;


                        // When the dash line id resolves to a line, its plan endpoints at the
                        // crossing elevation define the crossing line and direction. Otherwise the
                        // segment direction turned 90° about Z is used and line is left unset.
                        MxDrawLine dline = this.m_mxdraw.ObjectIdToObject(ct.dashline.id) as MxDrawLine;
                        if (dline == null)
                        {
                            v1.RotateBy(Math.PI / 2, CVector3d.ZAxis);
                            cp.direction = v1;
                        }
                        else
                        {
                            Point3D pt1= new Point3D(dline.StartPoint.x, dline.StartPoint.y, ct.elevation);
                            Point3D pt2 = new Point3D(dline.EndPoint.x, dline.EndPoint.y, ct.elevation);
                            cp.line = new Line(pt1,pt2);
                            cp.direction = CVector3d.FromNormalize(dline.StartPoint, dline.EndPoint);
                        }
                        // The size string is split into two numbers. Leading digits with an
                        // optional decimal part give xSize; non-digits are then skipped, and the
                        // rest gives ySize, or 0 when nothing follows. For example, "1200x800"
                        // gives 1200 and 800, and "600" gives 600 and 0.
                        int j = 0, count1 = ct.size.Length;
                        for (; j < count1; j++)
                        {
                            char c = ct.size[j];
                            if (char.IsDigit(c)) continue;
                            break;
                        }
                        if (j < count1 && ct.size[j] == '.')
                        {
                            j++;
                        }
                        for (; j < count1; j++)
                        {
                            char c = ct.size[j];
                            if (char.IsDigit(c)) continue;
                            break;
                        }
                        cp.xSize = double.Parse(ct.size.Substring(0, j));
                        for (; j < count1; j++)
                        {
                            char c = ct.size[j];
                            if (!char.IsDigit(c)) continue;
                            break;
                        }
                        cp.ySize = j < count1 ? double.Parse(ct.size.Substring(j)) : 0;
                        cp.thickness = ct.thickness;
                    }
                }
            }
            return results;
        }
        #endregion

        #region 检查井
        private List<CheckRoom3d> OnCreateCheckRoom3d()
        {
            List<CheckRoom3d> results = new List<CheckRoom3d>();
            foreach (Pipe pp in m_pipes.pipes)
            {
                // Every node is visited, the last included, because check rooms may sit at either
                // end of a pipe.
                for (int i = 0, count1 = pp.nodes.Count - 1; i <= count1; i++)
                {
                    Node nd = pp.nodes[i];
                    CPoint3d p1 = new CPoint3d();
                    CPoint3d p2 =new CPoint3d();
                    Vector3D vt= new Vector3D();
                    // vt is the route direction at the node, toward the next node for the first
                    // one and from the previous node otherwise. It uses the bottom levels, so it
                    // follows the slope.
                    if (i == 0)
                    {
                        p1 = new CPoint3d(nd.vertex.position);
                        p2 = new CPoint3d(pp.nodes[i + 1].vertex.position);
                        Point3D pt1 = new Point3D(p1.x, p1.y, nd.leftBottomLevel);
                        Point3D pt2 = new Point3D(p2.x, p2.y, pp.nodes[i + 1].rightBottomLevel);
                        vt = new Vector3D(pt1, pt2);
                        vt.Normalize();

                    }
                    else
                    {
                        p1 = new CPoint3d(nd.vertex.position);
                        p2 = new CPoint3d(pp.nodes[i - 1].vertex.position);
                        Point3D pt1 = new Point3D(p1.x, p1.y, nd.leftBottomLevel);
                        Point3D pt2 = new Point3D(p2.x, p2.y, pp.nodes[i - 1].rightBottomLevel);
                        vt = new Vector3D(pt2, pt1);
                        vt.Normalize();
                    }
                    foreach (CheckRoom ct in nd.checkrooms)
                    {
                        CheckRoom3d cp = new CheckRoom3d();
                        results.Add(cp);
                        // The room is placed at the node at its left bottom level. Back and front
                        // come from the section table scaled by 1/1000, while left, right, bottom
                        // and top are copied as stored.
                        cp.position = new CPoint3d(p1.x, p1.y, nd.leftBottomLevel);
                        cp.left = ct.left;
                        cp.right = ct.right;
                        cp.bottom = ct.bottom;
                        cp.top = ct.top;
                        cp.back = GetCheckRoomOffset(nd.section)[0]/1000.0;
                        cp.front =GetCheckRoomOffset(nd.section)[1]/1000.0;
                        cp.vt = vt;
                    }
                }
            }
            return results;
        }

        public double GetSectionOffset(Section se)
        {
            // Looks up the section's table entry by name and diameter and returns the spacing
            // between the two 热水 chains, or 0 for any other name. Names match exactly or through
            // their "@" form; direct burial uses twice C, and the other types use D plus E.
            HDSection hds = Pipes.dwgPipes.definedSections.Get(se.name, se.diameter);
            double linew = 0;
            if (se.name == "热水直埋" || se.name.Contains("热水直埋@"))
            {   //直埋
                linew = 2 * hds.C;
            }
            if (se.name == "顶管" || se.name.Contains("顶管@"))
            {   //顶管
                linew = hds.D + hds.E;
            }
            if (se.name == "顶管+直埋" || se.name.Contains("顶管+直埋@"))
            {   //顶管+直埋
                linew = hds.D + hds.E;
            }
            if (se.name == "不通行管沟" || se.name.Contains("不通行管沟@"))
            {   //不通行管沟
                linew = hds.D + hds.E;
            }
            // A name containing 不通行管沟@ also contains 通行管沟@, so both blocks run; they assign the
            // same value.
            if (se.name == "通行管沟" || se.name.Contains("通行管沟@"))
            {   //通行管沟
                linew = hds.D + hds.E;
            }
            if (se.name == "暗挖管沟" || se.name.Contains("暗挖管沟@"))
            {   //暗挖管沟
                linew = hds.D + hds.E;
            }
            return linew;
        }
        public double[] GetCheckRoomOffset(Section se)
        {
            HDSection hds = Pipes.dwgPipes.definedSections.Get(se.name, se.diameter);
            // Returns [back, front] in table units, each with 500 added, or {0, 0} when no name
            // matches. For example, C 300 and D 400 give a back of 1200 for a trench type.
            double[] linew = new double[2] { 0, 0 };
            if (se.name == "热水直埋" || se.name.Contains("热水直埋@"))
            {   //直埋
                linew = new double[] { hds.B+hds.C+500, hds.B+hds.C + 500 };
            }
            if (se.name == "顶管" || se.name.Contains("顶管@"))
            {   //顶管
                linew =new double[] { hds.C+hds.D + 500, hds.E+hds.F + 500 };
            }
            if (se.name == "顶管+直埋" || se.name.Contains("顶管+直埋@"))
            {   //顶管+直埋
                linew = new double[] { hds.C + hds.D + 500, hds.E + hds.F + 500 };
            }
            if (se.name == "不通行管沟" || se.name.Contains("不通行管沟@"))
            {   //不通行管沟
                linew = new double[] { hds.C + hds.D + 500, hds.E + hds.F + 500 };
            }
            // As in GetSectionOffset, a 不通行管沟@ name also enters this block, with identical values.
            if (se.name == "通行管沟" || se.name.Contains("通行管沟@"))
            {   //通行管沟
                linew = new double[] { hds.C + hds.D + 500, hds.E + hds.F + 500 };
            }
            if (se.name == "暗挖管沟" || se.name.Contains("暗挖管沟@"))
            {   //暗挖管沟
                linew = new double[] { hds.C + hds.D + 500, hds.E + hds.F + 500 };
            }
            return linew;
        }

        /// <summary>
        /// 作为连接点出现的一些管道，获得其管道的宽度和埋设条件，方便后续生成不同种类的设备
        /// </summary>
        /// <returns></returns>
        private List<PipeRoom3d> OnCreatePipeRoom3d()
        {
            List<PipeRoom3d> ps = new List<PipeRoom3d>();
            foreach (Pipe pp in m_pipes.pipes)
            {
                for (int i = 0, count1 = pp.nodes.Count - 1; i < count1; i++)
                {
                    Node nd1 = pp.nodes[i];
                    Node nd2 = pp.nodes[i + 1];
                    // The first element is the body type. A value of 0 means the start section is
                    // not a trench or tunnel type, and the segment is skipped.
                    double[] diffGetter = GetPipeRoomOffset(nd1.section);
                    if (diffGetter[0] <= 0) continue;
                    CPoint3d p1 = new CPoint3d();
                    CPoint3d p2 = new CPoint3d();
                    Vector3D vt = new Vector3D();
                    p1 = new CPoint3d(nd1.vertex.position);
                    p2 = new CPoint3d(pp.nodes[i + 1].vertex.position);
                    // The body starts at the right bottom level. When the node's two levels differ
                    // by at most three diameters, it starts at the left level instead, matching
                    // the threshold below which OnCreateDoublePipe3d adds no step vertex. For
                    // example, dn 200 with levels 0.4 apart is within 0.6, so the left level is
                    // used.
                    double dz = nd1.rightBottomLevel;
                    if(nd1.leftBottomLevel!=nd1.rightBottomLevel&&Math.Abs(nd1.leftBottomLevel - nd1.rightBottomLevel) <= nd1.section.diameter / 1000.0 * 3.0)
                    {  dz = nd1.leftBottomLevel; }
                    Point3D pt1 = new Point3D(p1.x, p1.y, dz);
                    Point3D pt2 = new Point3D(p2.x, p2.y, pp.nodes[i + 1].leftBottomLevel);
                    vt = new Vector3D(pt1, pt2);
                    vt.Normalize();
                    // Check rooms at either end trim the body so that it stops at their walls. The
                    // start moves forward by the largest right extent at nd1, and the end moves
                    // back by the largest left extent at nd2.
                    if (nd1.checkrooms.Count > 0)
                    {
                        double maxlft = 0;
                        foreach (CheckRoom crm in nd1.checkrooms)
                        {
                            if (crm.right > maxlft)
                            {
                                maxlft = crm.right;
                            }
                        }
                        pt1 = pt1 + vt * maxlft;
                    }
                    if (nd2.checkrooms.Count > 0)
                    {
                        double maxrght = 0;
                        foreach (CheckRoom crm in nd2.checkrooms)
                        {
                            if (crm.left > maxrght)
                            {
                                maxrght = crm.left;
                            }
                        }
                        pt2 = pt2 - vt * maxrght;
                    }
                    else
                    {
                        // Without an end room, types 1 and 2 are lengthened at a bend. vt1 points
                        // from the node after next back to this segment's end, so a straight
                        // continuation gives 180°. Any angle under 177.5° extends the end by the
                        // E+F width.
                        if (i < count1-1)
                        {
                            if (diffGetter[0] == 1 || diffGetter[0] == 2)
                            {
                                Node nd3 = pp.nodes[i + 2];
                                CPoint3d p3 = new CPoint3d();
                                p3 = new CPoint3d(pp.nodes[i + 2].vertex.position);
                                Vector3D vt1 = new Vector3D(new Point3D(p3.x, p3.y, pp.nodes[i + 2].leftBottomLevel), pt2);
                                vt1.Normalize();
                                if (Vector3D.AngleBetween(vt, vt1) < 177.5 / 180 * MathX.PI)
                                {
                                    pt2 = pt2 + vt * diffGetter[2] / 1000;
                                }
                            }
                        }
                    }
                    Line ln = new Line(pt1,pt2);//管道穿过检查井的line
                    PipeRoom3d ct = new PipeRoom3d();
                    ps.Add(ct);
                    ct.position = new CPoint3d(pt1.X,pt1.Y,pt1.Z);
                    // Dimensions are unpacked per type and scaled by 1/1000. Types 1 and 2 use
                    // left, right, bottom, top and Hight; type 3 uses only D; type 4 uses D and
                    // the two tube offsets.
                    ct.Type = Convert.ToInt32(diffGetter[0]);
                    if (ct.Type == 1||ct.Type == 2)
                    {
                        ct.left = diffGetter[1] / 1000;
                        ct.right = diffGetter[2] / 1000;
                        ct.bottom = diffGetter[3] / 1000;
                        ct.top = diffGetter[4] / 1000;
                        ct.Hight = diffGetter[5] / 1000;
                    }
                    else if (ct.Type == 3)
                    {
                        ct.D = diffGetter[1] / 1000;
                    }
                    else if (ct.Type == 4)
                    {
                        ct.D = diffGetter[1] / 1000;
                        ct.left = diffGetter[2] / 1000;
                        ct.right = diffGetter[3] / 1000;
                    }
                    ct.vt = vt;
                    ct.line = ln;
                }
            }
            return ps;
        }
        public double[] GetPipeRoomOffset(Section se)
        {
            HDSection hds = Pipes.dwgPipes.definedSections.Get(se.name, se.diameter);
            // Returns a type code followed by dimensions from the table, or all zeros when no name
            // matches, which OnCreatePipeRoom3d skips. The layouts are: type 1 {1, C+D, E+F, G, H,
            // G+H}, type 2 {2, C+D, E+F, G, H, B}, type 3 {3, C+D+E+F, …} and type 4 {4, H+G, D,
            // E, …}.
            double[] linew = new double[4] { 0, 0, 0,0 };
            if (se.name == "不通行管沟" || se.name.Contains("不通行管沟@"))
            {   //不通行管沟
                linew = new double[] {1,hds.C+hds.D, hds.E+hds.F, hds.G,hds.H,hds.G+hds.H };
            }
            // A 不通行管沟@ name also matches here, and both blocks assign identical arrays.
            if (se.name == "通行管沟" || se.name.Contains("通行管沟@"))
            {   //通行管沟
                linew = new double[] { 1, hds.C + hds.D, hds.E + hds.F, hds.G, hds.H, hds.G + hds.H };
            }
            if (se.name == "暗挖管沟" || se.name.Contains("暗挖管沟@"))
            {   //暗挖管沟
                linew = new double[] { 2, hds.C + hds.D, hds.E + hds.F, hds.G, hds.H,hds.B};
            }
            // The last two types match the exact name only, with no "@" form.
            if (se.name == "顶管")
            {   //顶管 set 3
                linew = new double[] { 3, hds.C + hds.D+ hds.E + hds.F,0,0,0,0};
            }
            if (se.name == "顶管+直埋")
            {   //顶管+直埋 set 4
                linew = new double[] { 4, hds.H + hds.G, hds.D, hds.E,0,0,0 };
            }
            return linew;
        }
        #endregion
    }
}
