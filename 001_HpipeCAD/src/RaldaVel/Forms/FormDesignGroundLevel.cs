/*
 * Lets the user edit one ground level per node of a selected pipe in a grid, then writes the
 * values back into the nodes and rebuilds the pipe's output. The caller sets selectedPipe, and
 * optionally groundPts, before the form loads. Load fills the grid, and the two fill buttons
 * overwrite the level column with values returned by an HTTP calculation service. OK copies the
 * column into the nodes; a changed level also shifts the node's h1 and h2 and clears cached
 * DesignGroundLevels, and GndLineType is moved to 1 or 2 before Program.MainForm.CreateZD runs.
 * Grid row j corresponds to selectedPipe.nodes[j].
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Geometry;
using MxDrawXLib;
using Newtonsoft.Json;

namespace RaldaVel
{
    public partial class FormDesignGroundLevel : Form
    {
        /// <summary>
        /// Fallback ground point set sent to the service when the node's parent has no
        /// currentGndNetVertex points; if it is empty, the current-level lookup returns false
        /// without contacting the server.
        /// </summary>
        public Point3D[] groundPts;
        /// <summary>
        /// Must be assigned before the form is shown: Load, OK and both fill buttons read its
        /// nodes.
        /// </summary>
        public Pipe selectedPipe = null;
        public FormDesignGroundLevel()
        {
            InitializeComponent();
        }

        private void FormDesignGroundLevel_Load(object sender, EventArgs e)
        {
            // One row per node; the first row of a branch pipe (connect not null) shows the
            // connect node's name and level instead of those of nodes[0].
            for (int j = 0; j < selectedPipe.nodes.Count; j++)
            {
                Node n = selectedPipe.nodes[j];
                if (j == 0)
                {
                    if (selectedPipe.connect != null)
                        n = selectedPipe.connect;
                }
                this.dgvData.Rows.Add(new object[] { (n.name).ToString(), (n.designGroundLevel).ToString("0.0000") });
            }
            // Locks the first level cell for branches; ReadOnly only blocks user edits, so the
            // fill buttons can still overwrite it.
            if (selectedPipe.connect != null)
            {
                this.dgvData.Rows[0].Cells[1].ReadOnly = true;
                this.dgvData.Rows[0].Cells[1].Style.BackColor = Color.Silver;
                this.dgvData.Rows[0].Cells[1].ToolTipText = "分支管线首节点的规划地面高" + "等于主管线分支处的规划地面高";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int j = 0; j < selectedPipe.nodes.Count; j++)
            {
                double oldGL = selectedPipe.nodes[j].designGroundLevel;
                // An empty or non-numeric cell falls back to the stored level, so it counts as
                // unchanged.
                double newGL = GetGridValue(j, 1);
                // Only changes above 0.001 trigger the adjustments below; the new value is still
                // stored at the end of every iteration.
                if (Math.Abs(oldGL - newGL) > 0.001)
                {
                    // Both node j and the node before it lose their cached levels, since a change
                    // at j affects what those two nodes hold.
                    selectedPipe.nodes[j].DesignGroundLevels = null;
                    if (j > 0)
                        selectedPipe.nodes[j - 1].DesignGroundLevels = null;

                    //单设计地面线出水
                    if (Math.Abs(oldGL - 10000) > 0.001)
                    {
                        // Shifts both values by the level change times 1000; e.g. old 12.500 and
                        // new 13.000 add 500 to h1 and h2.
                        selectedPipe.nodes[j].h1 += (newGL - oldGL) * 1000;
                        selectedPipe.nodes[j].h2 += (newGL - oldGL) * 1000;
                    }
                    //单设计地面线进水
                    else if (selectedPipe.GndLineType == 0 || selectedPipe.GndLineType == 2)
                    {
                        // When the old value equals 10000, the shift is measured from the current
                        // ground level fetched from the service. If that lookup fails, h1 and h2
                        // stay unchanged but the new level is still stored.
                        double curGroundLevel = 0;
                        if (GetNodeCurrentGroundLevel(selectedPipe.nodes[j], ref curGroundLevel))
                        {
                            selectedPipe.nodes[j].h1 += (newGL - curGroundLevel) * 1000;
                            selectedPipe.nodes[j].h2 += (newGL - curGroundLevel) * 1000;
                        }
                    }
                }
                selectedPipe.nodes[j].designGroundLevel = newGL;
            }
            // -1 becomes 1; 0, 2 and 3 become 2; any other value is left as it is.
            if (selectedPipe.GndLineType == -1)
                selectedPipe.GndLineType = 1;
            else if (selectedPipe.GndLineType == 0 || selectedPipe.GndLineType == 2 || selectedPipe.GndLineType == 3)
                selectedPipe.GndLineType = 2;
            Program.MainForm.CreateZD(selectedPipe);
        }

        /// <summary>
        /// True only when GndLineType is neither 0 nor 2 and every node's h2 is within 0.001 of
        /// 1000000.
        /// </summary>
        private bool IsInitOnlyDesingGNL()
        {
            if (selectedPipe.GndLineType == 0 || selectedPipe.GndLineType == 2)
                return false;
            foreach (Node n in selectedPipe.nodes)
            {
                if (Math.Abs(n.h2 - 1000000) > 0.001)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the cell at (row, col) as a double, or the node's stored designGroundLevel when
        /// the cell does not parse.
        /// </summary>
        private double GetGridValue(int row, int col)
        {
            double value = 0;
            if (!double.TryParse(Convert.ToString(dgvData.Rows[row].Cells[col].Value), out value))
                value = selectedPipe.nodes[row].designGroundLevel;
            return value;
        }


        #region 计算地面高
        /// <summary>
        /// Sends one node plus a ground point set to the calNodeGroundLevel endpoint with the user
        /// token, and reads the level from data when code is "0". A service error or a null
        /// response shows a message and returns false. No ground points returns false silently, and
        /// curGroundLevel is written only on success.
        /// </summary>
        private bool GetNodeCurrentGroundLevel(Node curNode, ref double curGroundLevel)
        {
            Public.JsonPipe pipe = new Public.JsonPipe();
            if (curNode.parent.currentGndNetVertex.Count > 0)
                pipe.gndPts.g_Pts = Public.StaticFunctions.GetdevDeptPoints(curNode.parent.currentGndNetVertex);
            else
                pipe.gndPts.g_Pts = groundPts;
            Public.JsonNode Jnode = new Public.JsonNode();
            Jnode.name = curNode.name;
            MxDrawPoint vertex = curNode.vertex.position;
            Jnode.position.X = vertex.x;
            Jnode.position.Y = vertex.y;
            Jnode.position.Z = vertex.z;
            Jnode.leftBottomLevel = curNode.leftBottomLevel;
            Jnode.rightBottomLevel = curNode.rightBottomLevel;
            pipe.jsonNodes.Add(Jnode);
            if (pipe.gndPts.g_Pts.ToArray().Count() > 0)
            {
                string jsonObject = JsonConvert.SerializeObject(pipe);
                CalService.CalZDData calData = new CalService.CalZDData();
                string postResult = Public.StaticFunctions.HttpPost(FormMain.httpUrl + "hpipe/cad/calNodeGroundLevel", jsonObject, FormMain.userprofile.token);
                if (postResult != null)
                {
                    ReCordData res = JsonConvert.DeserializeObject<ReCordData>(postResult);
                    if (res.code.Equals("0"))
                    {
                        curGroundLevel = JsonConvert.DeserializeObject<double>(res.data.ToString());
                    }
                    else
                    {
                        MessageBox.Show(res.msg.ToString());
                        return false;
                    }
                    
                }
                else
                {
                    MessageBox.Show("连接服务器失败,请稍后重试！");
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same request shape as the current-level lookup, but built from the planned road ground
        /// points and sent without a token. The response body is itself the number. Missing points,
        /// a null response or a JsonException all return false without a message.
        /// </summary>
        private bool GetNodeDesignGroundLevel(Node curNode, ref double desGroundLevel)
        {
            Public.JsonPipe pipe = new Public.JsonPipe();
            if (Pipes.dwgPipes.roadGndPoints.Count > 0)//是否生成了规划道路
                pipe.gndPts.g_Pts = Public.StaticFunctions.GetdevDeptPoints(Pipes.dwgPipes.roadGndPoints);
            else
                return false;
            Public.JsonNode Jnode = new Public.JsonNode();
            Jnode.name = curNode.name;
            MxDrawPoint vertex = curNode.vertex.position;
            Jnode.position.X = vertex.x;
            Jnode.position.Y = vertex.y;
            Jnode.position.Z = vertex.z;
            Jnode.leftBottomLevel = curNode.leftBottomLevel;
            Jnode.rightBottomLevel = curNode.rightBottomLevel;
            pipe.jsonNodes.Add(Jnode);
            if (pipe.gndPts.g_Pts.ToArray().Count() > 0)
            {
                string jsonObject = JsonConvert.SerializeObject(pipe);
                CalService.CalZDData calData = new CalService.CalZDData();
                string postResult = Public.StaticFunctions.HttpPost(FormMain.httpUrl + "Home/CalNodeGroundLevel", jsonObject);
                if (postResult == null)
                    return false;
                try
                {
                    desGroundLevel = JsonConvert.DeserializeObject<double>(postResult);
                }
                catch (JsonException)
                {
                    return false;
                }
                return true;
            }
            return false;

        }
        #endregion

        /// <summary>
        /// Fills the level column row by row from the current ground surface. It stops at the first
        /// node that fails, so earlier rows stay overwritten. The seed from GetGridValue is
        /// replaced on success and not used otherwise.
        /// </summary>
        private void btnGetCurrentGdl_Click(object sender, EventArgs e)
        {
            for (int j = 0; j < selectedPipe.nodes.Count; j++)
            {
                double curGroundLevel = GetGridValue(j, 1);
                if (GetNodeCurrentGroundLevel(selectedPipe.nodes[j], ref curGroundLevel))
                {                   
                    this.dgvData.Rows[j].Cells[1].Value = curGroundLevel.ToString("0.0000");
                }
                else
                {
                    MessageBox.Show("未能求到节点处的地面高，请先生成三维地面！");
                    return;
                }
            }
        }

        /// <summary>
        /// Same row-by-row fill, but from the planned road surface via GetNodeDesignGroundLevel.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            for (int j = 0; j < selectedPipe.nodes.Count; j++)
            {
                double desGroundLevel = GetGridValue(j, 1);
                if (GetNodeDesignGroundLevel(selectedPipe.nodes[j], ref desGroundLevel))
                {
                    this.dgvData.Rows[j].Cells[1].Value = desGroundLevel.ToString("0.0000");
                }
                else
                {
                    MessageBox.Show("未能求到节点处的地面高，请先生成三维规划道路！");
                    return;
                }
            }
        }


    }
}
