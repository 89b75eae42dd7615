/*
 * Lets the user draw and edit heating-pipe polylines in the MxDraw view, and keeps the in-memory
 * Pipes.dwgPipes model of pipes, nodes and the polyline-id map in step with the drawing.
 * DrawMainPipe takes a start point, either free or snapped to an existing pipe or node. It then
 * loops over further points, redrawing a temporary polyline and building a Node for each point
 * from the pInfo form through CreateNode. When the user cancels, it either merges the points into
 * the parent pipe's end or builds a new Pipe through CreatePipe and registers it. DrawMainPipeUndo
 * pops the last point and sets isBack so the next DrawMainPipe call resumes with curPts, curNodes,
 * curPline and polyParent intact. The remaining methods edit whole-pipe data and place fitting
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxMxDrawXLib;
using CalService;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using FEAModel;
using FEMSolverLinker;
using RaldaVel;
using Login;
using MxDrawXLib;
using Newtonsoft.Json;

namespace RaldaVel
{
	public partial class FormMain : RibbonForm
	{
		private void DrawMainPipe()
		{
			MxDrawUtility mxDrawUtilityClass = new MxDrawUtilityClass();
			MxDrawDatabase database = (MxDrawDatabase)this.dwgview.GetDatabase();
			MxDrawBlockTableRecord currentSpace = database.CurrentSpace();
			Node node3 = null;
			MxDrawResbuf mxDrawResbufClass = new MxDrawResbufClass();
			// The selection filter limits later crossing selections to LWPOLYLINE entities on the
			// layer stored under this key of Pipes.dwgPipes.layer; group code 8 is the DXF layer
			// code.
			mxDrawResbufClass.AddStringEx("LWPOLYLINE", 5020);
			mxDrawResbufClass.AddStringEx(Pipes.dwgPipes.layer["热力管道"], 8);
			// Records where the start point touches polyParent: 0 means no end, which gives a
			// branch or a free pipe; 1 means the start of an unconnected pipe; 2 means its end; 3
			// means both ends.
			int item = 0;
			// DrawMainPipeUndo sets isBack, so setup is skipped and drawing resumes from curPt
			// with the existing points, nodes and temporary polyline.
			if (!this.isBack)
			{
				this.curPts.RemoveAll();
				this.curNodes.Clear();
				this.curPline = null;
				this.polyParent = null;
				this.curPt = null;
				if (!this.isDrawBranch)
				{
					this.curPt = mxDrawUtilityClass.GetPoint(null, "选择起点");
					if (this.curPt == null)
					{
						this.pInfo.Hide();
						return;
					}
				}
				else
				{
					Pile2DEditing pile2DEditing = new Pile2DEditing(this.dwgview);
					Node node = pile2DEditing.PickNodeTag();
					if (node == null)
					{
						this.pInfo.Hide();
						return;
					}
					// Finds the polyline id whose Pipe owns the picked node, so the branch can be
					// attached to that polyline.
					ObjectId key = (
						from n in Pipes.dwgPipes.id2pipe
						where n.Value == node.parent
						select n).First<KeyValuePair<ObjectId, Pipe>>().Key;
					if (key == null || key == ObjectId.kNull)
					{
						this.pInfo.Hide();
						return;
					}
					this.polyParent = (this.dwgview.ObjectIdToObject(key.id) as MxDrawPolyline);
					this.curPt = node.vertex.position;
				}
				// The start pick is repeated until isPositive accepts the nominal diameter, the
				// pressure and the outer diameter fields, so CreateNode and CreatePipe later parse
				// valid numbers. A cancelled pick ends the command.
				while (!this.isPositive(this.pInfo, this.pInfo.m_cmbDn.Text.Trim(), "公称直径") || !this.isPositive(this.pInfo, this.pInfo.m_cmbP.Text.Trim(), "压力") || !this.isPositive(this.pInfo, this.pInfo.m_edtDw.Text.Trim(), "保温管外径"))
				{
					if (!this.isDrawBranch)
					{
						this.curPt = mxDrawUtilityClass.GetPoint(null, "选择起点");
						if (this.curPt == null)
						{
							this.pInfo.Hide();
							return;
						}
					}
					else
					{
						Pile2DEditing pile2DEditing1 = new Pile2DEditing(this.dwgview);
						Node node1 = pile2DEditing1.PickNodeTag();
						if (node1 == null)
						{
							this.pInfo.Hide();
							return;
						}
						ObjectId key1 = (
							from n in Pipes.dwgPipes.id2pipe
							where n.Value == node1.parent
							select n).First<KeyValuePair<ObjectId, Pipe>>().Key;
						if (key1 == null || key1 == ObjectId.kNull)
						{
							this.pInfo.Hide();
							return;
						}
						this.polyParent = (this.dwgview.ObjectIdToObject(key1.id) as MxDrawPolyline);
						this.curPt = node1.vertex.position;
					}
					if (this.curPt == null)
					{
						this.pInfo.Hide();
						return;
					}
				}
				// A free start point is snapped to a nearby pipe. The pick box is converted to
				// document units and doubled to make the half-size of a square. For example, 0.5
				// units gives a square spanning ±1 around the point.
				bool flag = !this.isDrawBranch;
				if (flag)
				{
					double viewLongToDocCoord = this.dwgview.ViewLongToDocCoord((double)this.dwgview.GetCursorPickRect()) * 2;
					MxDrawPoints mxDrawPointsClass = new MxDrawPointsClass();
					mxDrawPointsClass.Add(this.curPt.x - viewLongToDocCoord, this.curPt.y - viewLongToDocCoord, this.curPt.z);
					mxDrawPointsClass.Add(this.curPt.x + viewLongToDocCoord, this.curPt.y - viewLongToDocCoord, this.curPt.z);
					mxDrawPointsClass.Add(this.curPt.x + viewLongToDocCoord, this.curPt.y + viewLongToDocCoord, this.curPt.z);
					mxDrawPointsClass.Add(this.curPt.x - viewLongToDocCoord, this.curPt.y + viewLongToDocCoord, this.curPt.z);
					MxDrawSelectionSet mxDrawSelectionSetClass = new MxDrawSelectionSetClass();
					mxDrawSelectionSetClass.SelectByPolygon(MCAD_McSelect.mcSelectionSetCrossingPolygon, mxDrawPointsClass, mxDrawResbufClass);
					for (int i = 0; i < mxDrawSelectionSetClass.Count; i++)
					{
						bool flag1 = mxDrawSelectionSetClass.Item(i) as MxDrawPolyline != null;
						if (flag1)
						{
							MxDrawPolyline mxDrawPolyline = mxDrawSelectionSetClass.Item(i) as MxDrawPolyline;
							bool flag2 = Pipes.dwgPipes.id2pipe.ContainsKey(new ObjectId(mxDrawPolyline.ObjectID));
							if (flag2)
							{
								// The closest point is found in WCS and converted back to UCS, so
								// it is compared with curPt in the same coordinate system.
								MxDrawPoint curPt = CPoint3d.WcsToUcs(mxDrawPolyline.GetClosestPointTo2(CPoint3d.UcsToWcs(this.curPt), false));
								// Only a registered pipe whose nearest point lies within 0.1
								// becomes polyParent. The first such pipe wins and the loop stops.
								bool flag3 = curPt.DistanceTo(this.curPt) < 0.1;
								if (flag3)
								{
									this.curPt = curPt;
									this.polyParent = mxDrawPolyline;
									break;
								}
							}
						}
					}
				}
				bool flag4 = this.polyParent != null;
				if (flag4)
				{
					ObjectId objectId = new ObjectId(this.polyParent.ObjectID);
					bool flag5 = Pipes.dwgPipes.id2pipe.ContainsKey(objectId);
					if (flag5)
					{
						Pipe item1 = Pipes.dwgPipes.id2pipe[objectId];
						int num = 0;
						// The start end counts only while the pipe has no connect node, because a
						// branch's start is already attached to its parent. For example, a point
						// at the end of a pipe gives num = 2.
						bool flag6 = this.curPt.IsEqualTo(this.polyParent.GetStartPoint(), 0.1) && item1.connect == null;
						if (flag6)
						{
							num = 1;
						}
						bool endPoint = this.curPt.IsEqualTo(this.polyParent.GetEndPoint(), 0.1);
						if (endPoint)
						{
							num += 2;
						}
						item = num;
						bool flag7 = num > 0;
						if (flag7)
						{
							// For num 1 the first node is used, otherwise the last. Copying its
							// section, heights, material and names into pInfo makes the extension
							// continue the same pipe data.
							Node node2 = (num == 1 ? item1.nodes.First<Node>() : item1.nodes.Last<Node>());
							this.pInfo.cbbBlockName.Text = node2.section.name;
							this.pInfo.m_cmbDn.Text = node2.section.diameter.ToString();
							this.pInfo.m_edtDw.Text = node2.section.dw.ToString();
							this.pInfo.m_edtDgw.Text = node2.section.dgw.ToString();
							this.pInfo.m_edtB.Text = node2.section.b.ToString();
							// h1 is stored multiplied by 1000 and negated for the section name
							// tested here, mirroring CreateNode. For example, h1 = -2500 with that
							// name shows as 2.5.
							this.pInfo.m_edtH.Text = ((node2.section.name == "架空") ? (-node2.h1 / 1000).ToString() : (node2.h1 / 1000).ToString());
							this.pInfo.m_cmbMaterial.Text = node2.material;
							this.pInfo.m_cmbReverse.SelectedIndex = (node2.section.reverse ? 1 : 0);
							this.pInfo.txbPipeName.Text = item1.name;
							this.pInfo.txbNodeName.Text = node2.name;
							this.pInfo.m_edtPileName.Text = node2.pile.name;
							this.pInfo.cbbMedium.Text = item1.medium;
							this.pInfo.m_edtT.Text = item1.temperature.ToString();
							this.pInfo.m_cmbP.Text = item1.pressure.ToString();
							this.pInfo.ShowOnlySection();
						}
						else
						{
							// A start point in the middle of a pipe is a branch, which is only
							// allowed once that pipe has an entry in pipe2ZD.
							bool flag8 = !Pipes.dwgPipes.pipe2ZD.ContainsKey(item1);
							if (flag8)
							{
								MessageBox.Show("请先生成主线纵断后再绘制分支！");
								this.pInfo.Hide();
								return;
							}
						}
						// Touching the parent pipe marks its ground line for recalculation.
						item1.needRecalZDGndLine = true;
					}
				}
				this.curPts.Add2(this.curPt);
				// node3 holds the start node. It is added to curNodes only when the first next
				// point arrives, see the check against curPts below.
				node3 = this.CreateNode(this.curPt);
				string str = Pipes.dwgPipes.layer["热力管道"];
				MxDrawLayerTable layerTable = database.GetLayerTable();
				bool flag9 = layerTable.GetAt(str, false) == null;
				if (flag9)
				{
					layerTable.Add(str);
				}
			}
			// Each pass asks for one more point. A cancelled pick (null) finishes or abandons the
			// drawing; any other point extends the temporary polyline.
			do
			{
				MxDrawPoint mxDrawPoint = mxDrawUtilityClass.GetPoint(this.curPt, "选择下一点");
				this.dwgview.AutoActive = true;
				bool flag10 = mxDrawPoint == null;
				if (flag10)
				{
					bool count = this.curPts.Count > 0;
					if (count)
					{
						// After an undo, a null point only clears isBack and prompts again instead
						// of finishing the pipe.
						bool flag11 = this.isBack;
						if (flag11)
						{
							this.isBack = false;
							continue;
						}
						else
						{
							bool flag12 = !this.isBack;
							if (flag12)
							{
								// Extending an end needs at least two nodes; otherwise the points
								// are handled as a new pipe below.
								bool flag13 = item > 0 && this.curNodes.Count > 1;
								if (flag13)
								{
									ObjectId key2 = new ObjectId(this.polyParent.ObjectID);
									Pipe item2 = Pipes.dwgPipes.id2pipe[key2];
									bool flag14 = item == 1;
									if (flag14)
									{
										// Prepend case. curNodes[0] sits on the parent's start, so
										// every node except the last is moved one place forward,
										// takes the next node's position and its bulge negated
										// because the direction flips, and is inserted at index 0.
										// For example, with nodes A, B and C, the parent gains C's
										// position then B's position in front of its old start.
										// Each AddVertexAt keeps the vertex count equal to the
										// node count; the real points are written in the loop
										// below.
										int count1 = 0;
										int num1 = this.curNodes.Count - 1;
										int num2 = num1 - 1;
										while (count1 < num1)
										{
											this.curNodes[count1].parent = item2;
											this.curNodes[count1].vertex.position = this.curNodes[count1 + 1].vertex.position;
											this.curNodes[count1].vertex.bulge = -this.curNodes[count1 + 1].vertex.bulge;
											item2.nodes.Insert(0, this.curNodes[count1]);
											this.polyParent.AddVertexAt(CPoint3d.Origin, 0, -1, -1);
											count1++;
											num2--;
										}
										// Without renaming, num3 covers every node, so the whole
										// pipe is renumbered from the name found at index
										// curNodes.Count - 1. If the dialog supplies a name, only
										// the first curNodes.Count - 1 nodes, the new ones, are
										// renamed.
										int num3 = item2.nodes.Count;
										string name = item2.nodes[this.curNodes.Count - 1].name;
										bool flag15 = DialogResult.Yes == MessageBox.Show("是否重新命名新加节点？", "管线绘制", MessageBoxButtons.YesNo);
										if (flag15)
										{
											FormSetNodeName formSetNodeName = new FormSetNodeName(name);
											formSetNodeName.ShowDialog();
											name = formSetNodeName.m_sName;
											num3 = this.curNodes.Count - 1;
										}
										// Writes each node's position and bulge back to the
										// polyline and renames child pipes after their connecting
										// node. MathX.IncreaseString advances the name on every
										// pass.
										for (int i = 0; i < item2.nodes.Count; i++)
										{
											bool flag16 = i < num3;
											if (flag16)
											{
												item2.nodes[i].name = name;
											}
											this.polyParent.SetPointAt(i, item2.nodes[i].vertex.position);
											this.polyParent.SetBulgeAt(i, item2.nodes[i].vertex.bulge);
											foreach (Pipe pipe in item2.nodes[i].children)
											{
												pipe.RenamePipeAndNodes(item2.nodes[i].name, '-');
											}
											name = MathX.IncreaseString(name, '\0', 7);
										}
									}
									else
									{
										// Append case. The parent's old last node now starts the
										// new span, so it takes the span data from curNodes[0],
										// which duplicates it and is not added. The remaining
										// nodes are appended with their positions copied from
										// curPline.
										Node node = item2.nodes.Last<Node>();
										node.section = this.curNodes[0].section;
										node.h1 = this.curNodes[0].h1;
										node.h2 = this.curNodes[0].h2;
										node.material = this.curNodes[0].material;
										string name1 = this.curNodes[1].name;
										bool flag17 = DialogResult.Yes == MessageBox.Show("是否重新命名新加节点？", "管线绘制", MessageBoxButtons.YesNo);
										if (flag17)
										{
											FormSetNodeName formSetNodeName1 = new FormSetNodeName(name1);
											formSetNodeName1.ShowDialog();
											name1 = formSetNodeName1.m_sName;
										}
										for (int i = 1; i < this.curNodes.Count; i++)
										{
											this.curNodes[i].name = name1;
											this.curNodes[i].parent = item2;
											item2.nodes.Add(this.curNodes[i]);
											this.polyParent.AddVertexAt(this.curPline.GetPointAt(i), 0, -1, -1);
											name1 = MathX.IncreaseString(name1, '\0', 7);
										}
									}
									// The parent polyline now holds the merged geometry, so the
									// temporary polyline is erased once the width is reapplied.
									this.polyParent.ConstantWidth = Pipes.dwgPipes.pipewidth * InsertFrame.GetScale();
									this.curPline.Erase();
									this.pInfo.Hide();
									this.dwgview.StopAllCommand();
								}
								else
								{
									// A single point draws no pipe, so the command ends without
									// creating anything.
									bool flag18 = this.curPts.Count == 1;
									if (flag18)
									{
										this.pInfo.Hide();
										this.isBack = false;
										return;
									}
									this.pipeNum++;
									Pipe pipe1 = this.CreatePipe(this.curPline);
									bool flag19 = this.polyParent != null;
									if (flag19)
									{
										ObjectId objectId1 = new ObjectId(this.polyParent.ObjectID);
										bool flag20 = Pipes.dwgPipes.id2pipe.ContainsKey(objectId1);
										if (flag20)
										{
											// For a branch, a node is inserted into the parent at
											// the first point and linked both ways. Names are
											// rebuilt from the back so each curNodes[i - 1] still
											// has its old name when read. For example, parent node
											// J3 with nodes a, b, c gives J3, J3-a, J3-b.
											Node node1 = Pipes.dwgPipes.id2pipe[objectId1].InsertNodeAt(this.curNodes[0].vertex.position, true, this.polyParent, this.g_Pts);
											node1.children.Add(pipe1);
											pipe1.connect = node1;
											for (int i = this.curNodes.Count - 1; i > 0; i--)
											{
												this.curNodes[i].name = node1.name + "-" + this.curNodes[i - 1].name;
											}
											this.curNodes[0].name = node1.name;
										}
									}
									else
									{
										this.pInfo.Hide();
										// With no parent, answering no reverses both the polyline
										// and the nodes, so the last point drawn becomes the
										// pipe's start.
										bool flag21 = DialogResult.Yes != MessageBox.Show("是否将第一点作为管线起点？", "管线绘制", MessageBoxButtons.YesNo);
										if (flag21)
										{
											GeUtility.ReversePline(this.curPline);
											this.ReverseNodes(this.curNodes);
										}
									}
									for (int i = 0; i < this.curNodes.Count; i++)
									{
										this.curNodes[i].parent = pipe1;
										pipe1.nodes.Add(this.curNodes[i]);
									}
									// Registering the pipe in pipes and id2pipe lets later
									// snapping, branching and ModifyWholePipe find it from its
									// polyline id.
									Pipes.dwgPipes.pipes.Add(pipe1);
									Pipes.dwgPipes.id2pipe.Add(new ObjectId(this.curPline.ObjectID), pipe1);
									this.pInfo.Hide();
									this.dwgview.StopAllCommand();
									NodeTag nodeTag = new NodeTag(this.dwgview);
									nodeTag.DeleteNodeTag(pipe1);
									nodeTag.CreateNodeTag(pipe1);
									new PipeLengthTag(this.dwgview).CreateLengthTag(pipe1);
									new PipeLengthTag(this.dwgview).CreateAngleTag(pipe1);
								}
							}
						}
					}
					// Releases the COM selection filter before leaving the command.
					if (Marshal.IsComObject(mxDrawResbufClass)) Marshal.ReleaseComObject(mxDrawResbufClass);
					mxDrawResbufClass = null;
					this.pInfo.Hide();
					this.isBack = false;
					return;
				}
				// The first next point arrives while curPts holds only the start and node3 is the
				// start node, so that node is added now. While the section fields stay invalid,
				// the point is re-picked.
				bool flag22 = this.curPts.Count == 1 && this.curPts.Item(0).DistanceTo(node3.vertex.position) < 0.001;
				if (flag22)
				{
					this.curNodes.Add(node3);
					while (!this.isPositive(this.pInfo, this.pInfo.m_cmbDn.Text.Trim(), "公称直径") || !this.isPositive(this.pInfo, this.pInfo.m_cmbP.Text.Trim(), "压力") || !this.isPositive(this.pInfo, this.pInfo.m_edtDw.Text.Trim(), "保温管外径"))
					{
						mxDrawPoint = null;
						mxDrawPoint = mxDrawUtilityClass.GetPoint(this.curPt, "选择起点:");
					}
				}
				else
				{
					// Later points only need a positive diameter; otherwise the point is dropped
					// and the prompt repeats.
					bool flag23 = !this.isPositive(this.pInfo, this.pInfo.m_cmbDn.Text.Trim(), "公称直径");
					if (flag23)
					{
						continue;
					}
				}
				this.curPts.Add2(mxDrawPoint);
				this.pInfo.ShowOnlySection();
				this.pInfo.ResetNodeName();
				this.pInfo.ResetPileName();
				bool flag24 = this.curPline != null;
				if (flag24)
				{
					this.curPline.Erase();
					this.curPline = null;
				}
				// The temporary polyline is rebuilt from all points after every pick rather than
				// extended.
				this.curPline = currentSpace.AddPolyline2(this.curPts, Pipes.dwgPipes.pipewidth * InsertFrame.GetScale());
				this.curPline.Layer = Pipes.dwgPipes.layer["热力管道"];
				this.curPline.colorIndex = (MCAD_COLOR)40;
				this.curPline.LineType = "Continuous";
				this.curPt = mxDrawPoint;
				node3 = this.CreateNode(mxDrawPoint);
				// Span data belongs to the node that starts the span, so the previous last node
				// takes the new node's section and material.
				this.curNodes.Last<Node>().material = node3.material;
				this.curNodes.Last<Node>().section = node3.section;
				this.curNodes.Add(node3);
			}
			while (true);
		}

		/// <summary>
		/// Removes the last point and node. The temporary polyline is redrawn only while at least
		/// two points remain, curPt moves back to the new last point, and isBack makes DrawMainPipe
		/// resume. With one point or fewer left, the command ends.
		/// </summary>
		private void DrawMainPipeUndo()
		{
			bool count = this.curPts.Count > 1;
			if (count)
			{
				MxDrawBlockTableRecord currentSpace = ((MxDrawDatabase)this.dwgview.GetDatabase()).CurrentSpace();
				bool flag = this.curPline != null;
				if (flag)
				{
					this.curPline.Erase();
					this.curPline = null;
				}
                this.curPts.Remove(this.curPts.Count - 1);
				this.curNodes.RemoveAt(this.curNodes.Count - 1);
                bool flag2 = this.curPts.Count > 1;
				if (flag2)
				{
					this.curPline = currentSpace.AddPolyline2(curPts, Pipes.dwgPipes.pipewidth * InsertFrame.GetScale());
					this.curPline.Layer = Pipes.dwgPipes.layer["热力管道"];
					this.curPline.colorIndex = (MCAD_COLOR)40;
				}
                this.curPt = this.curPts.Item(this.curPts.Count - 1);
				this.isBack = true;
				this.pInfo.BackNodeName();
				this.pInfo.BackPileName();
			}
			else
			{
				this.pInfo.Hide();
				this.dwgview.StopAllCommand();
			}
		}

		/// <summary>
		/// Builds a node at the point from the current pInfo values. For example, a height of 1.5
		/// becomes h1 = 1500, or -1500 for the section name tested on the h1 line.
		/// </summary>
		private Node CreateNode(MxDrawPoint point)
		{
			Vertex vertex = new Vertex(point, 0);
			Section section = new Section();
			section.name = this.pInfo.cbbBlockName.Text.Trim();
			section.diameter = Convert.ToDouble(this.pInfo.m_cmbDn.Text.Trim());
			section.dw = Convert.ToDouble(this.pInfo.m_edtDw.Text.Trim());
			section.dgw = Convert.ToDouble(this.pInfo.m_edtDgw.Text.Trim());
			section.b = Convert.ToDouble(this.pInfo.m_edtB.Text.Trim());
			section.reverse = (this.pInfo.m_cmbReverse.SelectedIndex > 0);
			section.hg = this.pInfo.m_hg;
			section.ha = this.pInfo.m_ha;
			section.L2 = this.pInfo.m_L2;
			Node node = new Node();
			node.name = this.pInfo.txbNodeName.Text.Trim();
			node.pile.name = this.pInfo.m_edtPileName.Text.Trim();
			node.h1 = Convert.ToDouble(this.pInfo.m_edtH.Text.Trim()) * 1000;
			node.h1 = (this.pInfo.cbbBlockName.Text == "架空") ? (-node.h1) : node.h1;
			node.vertex = vertex;
			node.material = this.pInfo.m_cmbMaterial.Text;
			node.section = section;
			return node;
		}

		/// <summary>
		/// Reverses the nodes in place, swapping from both ends. Positions and heights swap
		/// directly. Bulge, material and section describe the span that starts at a node, so they
		/// shift by one: each front node takes them from num - 1, and the values carried from the
		/// front move to the back with bulges negated. For example, with four nodes and spans s0,
		/// s1, s2, the result is s2, s1, s0, and the new last node gets bulge 0.
		/// </summary>
		private void ReverseNodes(List<Node> nodes)
		{
			bool flag = nodes.Count <= 0;
			if (!flag)
			{
				double bulge = 0;
				string material = nodes[0].material;
				Section section = nodes[0].section;
				int i = 0;
				int num = nodes.Count - 1;
				int num2 = nodes.Count / 2;
				while (i < num2)
				{
					double h1 = nodes[i].h1;
					double h2 = nodes[i].h2;
					MxDrawPoint position = nodes[i].vertex.position;
					double bulge2 = nodes[i].vertex.bulge;
					string material2 = nodes[i].material;
					Section section2 = nodes[i].section;
					nodes[i].h1 = nodes[num].h1;
					nodes[i].h2 = nodes[num].h2;
					nodes[i].vertex.position = nodes[num].vertex.position;
					nodes[i].vertex.bulge = -nodes[num - 1].vertex.bulge;
					nodes[i].material = nodes[num - 1].material;
					nodes[i].section = nodes[num - 1].section;
					nodes[num].h1 = h1;
					nodes[num].h2 = h2;
					nodes[num].vertex.position = position;
					nodes[num].vertex.bulge = -bulge;
					nodes[num].material = material;
					nodes[num].section = section;
					bulge = bulge2;
					material = material2;
					section = section2;
					i++;
					num--;
				}
			}
		}

		/// <summary>
		/// The polyline's id is stored in horizonal. Temperature and pressure are parsed from
		/// pInfo, which DrawMainPipe validates for pressure.
		/// </summary>
		private Pipe CreatePipe(MxDrawPolyline pline)
		{
			Pipe pipe = new Pipe();
			pipe.name = this.pInfo.txbPipeName.Text.Trim();
			ObjectId objectId = new ObjectId(pline.ObjectID);
			pipe.horizonal.Add(objectId);
			pipe.medium = this.pInfo.cbbMedium.Text;
			pipe.temperature = Convert.ToDouble(this.pInfo.m_edtT.Text.Trim());
			pipe.pressure = Convert.ToDouble(this.pInfo.m_cmbP.Text.Trim());
			return pipe;
		}

		private void ModifyWholePipe()
		{
			MxDrawPoint mxDrawPoint;
			// Only a polyline registered in id2pipe can be edited; other picks show a message and
			// stop.
			MxDrawEntity entity = new MxDrawUtilityClass().GetEntity(out mxDrawPoint, "选择管线:");
			bool flag = entity == null;
			if (!flag)
			{
				MxDrawPolyline mxDrawPolyline;
				bool flag2 = entity is MxDrawPolyline;
				if (flag2)
				{
					mxDrawPolyline = (MxDrawPolyline)entity;
				}
				else
				{
					MessageBox.Show(this, "实体类型不对");
					return;
				}
				Pipe pipe = null;
				ObjectId key = new ObjectId(mxDrawPolyline.ObjectID);
				bool flag3 = Pipes.dwgPipes.id2pipe.ContainsKey(key);
				if (flag3)
				{
					pipe = Pipes.dwgPipes.id2pipe[key];
				}
				bool flag4 = pipe == null;
				if (flag4)
				{
					MessageBox.Show(this, "没有选中管线");
				}
				else
				{
					FormWholePipeData formWholePipeData = new FormWholePipeData();
					formWholePipeData.name = pipe.name;
					formWholePipeData.startNo = pipe.nodes[0].name;
					formWholePipeData.medium = pipe.medium;
					formWholePipeData.temprature = pipe.temperature;
					formWholePipeData.pressure = pipe.pressure;
					bool flag5 = formWholePipeData.ShowDialog() == DialogResult.OK;
					if (flag5)
					{
						pipe.name = formWholePipeData.name;
						pipe.medium = formWholePipeData.medium;
						pipe.temperature = formWholePipeData.temprature;
						pipe.pressure = formWholePipeData.pressure;
						string name = formWholePipeData.startNo;
						for (int i = 0; i < pipe.nodes.Count; i++)
						{
							// Only pipes with no connect node are renumbered, along with their
							// child pipes.
							bool flag6 = pipe.connect == null;
							if (flag6)
							{
								pipe.nodes[i].name = name;
								foreach (Pipe pipe2 in pipe.nodes[i].children)
								{
									PlaneEditing.RenamePipeNodes(pipe2, name, '-');
								}
								// Splits off any trailing digits and increments them. For example,
								// A9 becomes A10, and a name with no digits such as A becomes A1.
								string text = Regex.Replace(name, "[0-9]+$", "", RegexOptions.IgnoreCase);
								string value = Regex.Match(name, "[0-9]+$").Value;
								bool flag7 = string.IsNullOrEmpty(value);
								if (flag7)
								{
									name = text + "1";
								}
								else
								{
									int num = int.Parse(value);
									num++;
									name = text + num.ToString();
								}
							}
							bool resetH = formWholePipeData.resetH;
							if (resetH)
							{
								// The new height is stored multiplied by 1000, like CreateNode,
								// and the node's h2 and DesignGroundLevels are overwritten.
								pipe.nodes[i].h1 = formWholePipeData.newH * 1000;
								pipe.nodes[i].h2 = 1000000;
								pipe.nodes[i].DesignGroundLevels = null;
							}
						}
						// Node tags and the profile from CreateZD are rebuilt so they show the new
						// names and heights.
						NodeTag.RefreshNodeTag(this.dwgview);
						this.CreateZD(pipe);
					}
				}
			}
		}

		private void AddAttachment()
		{
			// A zero return from InsertBlock is treated as the block file being unavailable.
			bool flag = this.dwgview.InsertBlock(FormAttachMent.fitDwg, "附件") == 0;
			if (flag)
			{
				MessageBox.Show(this.frmAttach, "没有横断面类型图块文件", "提示");
				this.frmAttach.Hide();
			}
			else
			{
				this.isDrawAttachment = false;
				MxDrawUiPrPoint mxDrawUiPrPointClass = new MxDrawUiPrPointClass();
				mxDrawUiPrPointClass.message = "点取插入点:";
				MxDrawCustomEntity mxDrawCustomEntity = mxDrawUiPrPointClass.InitUserDraw("DrawAttachment");
				// Each confirmed point draws through the "DrawAttachment" custom entity and
				// prompts again. Cancel hides the form and returns; a keyword leaves the loop.
				while (true)
				{
					MCAD_McUiPrStatus mCAD_McUiPrStatus = mxDrawUiPrPointClass.go();
					bool flag2 = mCAD_McUiPrStatus == MCAD_McUiPrStatus.mcOk;
					if (flag2)
					{
						this.isDrawAttachment = true;
						mxDrawCustomEntity.Draw();
					}
					else
					{
						bool flag3 = mCAD_McUiPrStatus == MCAD_McUiPrStatus.mcCancel;
						if (flag3)
						{
							this.frmAttach.Hide();
							return;
						}
						bool flag4 = mCAD_McUiPrStatus == MCAD_McUiPrStatus.mcKeyWord;
						if (flag4)
						{
							break;
						}
					}
				}
				this.frmAttach.Hide();
			}
		}

		/// <summary>
		/// Copies fittings that exist only in the profile view zdDrawX into the plan. It makes sure
		/// the fitting layer exists, then places each block offset along the pipe from its node.
		/// </summary>
		private void AddAttachmentFromZD(AxMxDrawX zdDrawX)
		{
			MxDrawDatabase database = (MxDrawDatabase)this.dwgview.GetDatabase();
			string str = Pipes.dwgPipes.layer["管道附件"];
			MxDrawLayerTable layerTable = database.GetLayerTable();
			bool flag = layerTable.GetAt(str, false) == null;
			if (flag)
			{
				layerTable.Add(str);
			}
			double scale = InsertFrame.GetScale();
			for (int i = 0; i < Pipes.dwgPipes.pipes.Count; i++)
			{
				Pipe pipe = Pipes.dwgPipes.pipes[i];
				for (int j = 0; j < pipe.nodes.Count; j++)
				{
					Node node = pipe.nodes[j];
					for (int k = 0; k < node.fittings.Count; k++)
					{
						Fitting fitting = node.fittings[k];
						// Only fittings with a vertical id but no plan id are placed. Storing the
						// new plan id below stops a later call from placing them twice.
						bool flag2 = fitting.plane.Equals(ObjectId.kNull) && !fitting.vertical.Equals(ObjectId.kNull);
						if (flag2)
						{
							object obj = zdDrawX.ObjectIdToObject(fitting.vertical.id);
							bool flag3 = obj != null;
							if (flag3)
							{
								MxDrawBlockReference mxDrawBlockReference = obj as MxDrawBlockReference;
								bool flag4 = mxDrawBlockReference != null;
								if (flag4)
								{
									MxDrawDatabase currentDatabase = (MxDrawDatabase)this.dwgview.GetDatabase();
									this.dwgview.InsertBlock(FormAttachMent.fitDwg, "附件");
									MxDrawPoint mxDrawPoint;
									MxDrawPoint mxDrawPoint2;
									// The direction runs toward the next node, or toward the
									// previous node for the last node.
									bool flag5 = j < pipe.nodes.Count - 1;
									if (flag5)
									{
										mxDrawPoint = pipe.nodes[j].vertex.position;
										mxDrawPoint2 = pipe.nodes[j + 1].vertex.position;
									}
									else
									{
										mxDrawPoint = pipe.nodes[j].vertex.position;
										mxDrawPoint2 = pipe.nodes[j - 1].vertex.position;
									}
                                    devDept.Geometry.Vector2D vector2D = new devDept.Geometry.Vector2D(mxDrawPoint2.x - mxDrawPoint.x, mxDrawPoint2.y - mxDrawPoint.y);
									// A negative offset uses the direction from the previous node
									// to this one, so the block moves back along the pipe. For
									// example, a node at (0,0) with the previous node at (-10,0)
									// and offset -2 gives the point (-2,0).
									bool flag6 = fitting.offset < 0;
									if (flag6)
									{
										mxDrawPoint2 = pipe.nodes[j - 1].vertex.position;
										vector2D = new devDept.Geometry.Vector2D(mxDrawPoint.x - mxDrawPoint2.x, mxDrawPoint.y - mxDrawPoint2.y);
									}
									vector2D.Normalize();
									MxDrawPoint mxDrawPoint3 = new MxDrawPointClass();
									mxDrawPoint3.x = mxDrawPoint.x + fitting.offset * vector2D.X;
									mxDrawPoint3.y = mxDrawPoint.y + fitting.offset * vector2D.Y;
									// The block is rotated to the pipe direction and scaled by the
									// frame scale.
									MxDrawBlockReference mxDrawBlockReference2 = currentDatabase.CurrentSpace().InsertBlock(mxDrawPoint3.x, mxDrawPoint3.y, fitting.name, scale, vector2D.Angle);
									bool flag7 = mxDrawBlockReference != null;
									if (flag7)
									{
										mxDrawBlockReference2.Layer = Pipes.dwgPipes.layer["管道附件"];
									}
									fitting.plane = new ObjectId(mxDrawBlockReference2.ObjectID);
								}
							}
						}
					}
				}
			}
			// Refreshes the view once after all the blocks are inserted.
			this.dwgview.UpdateDisplay();
		}
	}
}
