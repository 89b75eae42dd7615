/*
 * Offers the JSON files next to a drawing and, for calculation type ZM, parses the chosen one into
 * RunPipeBase, ZMnode.PipeNodes and CGndLine.CGndLines. The constructor lists the candidate files,
 * and butSure, also fired by double-clicking a file, reads the text and calls LoadZM. The dialog
 * returns OK only when parsing finished without an exception. Any other calculation type closes
 * with OK without reading the file.
 */
using MxDrawXLib;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RaldaVel
{
    /// <summary>
    /// 读取图纸目录下的管道数据文件（json），填入直埋计算的节点（ZMnode）和现状地面线（CGndLine）
    /// </summary>
    public class FrmLoadPipeJson : Form
    {
        private string type;
        private ListBox listFiles;

        /// <param name="dwgFile">图纸文件</param>
        /// <param name="calType">计算类型，"ZM"为直埋</param>
        public FrmLoadPipeJson(string dwgFile, string calType)
        {
            InitializeComponent();
            this.type = calType;
            // The JSON file with the drawing's base name comes first and is preselected, so
            // plan.dwg puts plan.json at the top. Other JSON files in the folder follow, and a
            // path already listed is skipped.
            string dir = Path.GetDirectoryName(Path.GetFullPath(dwgFile));
            string same = Path.ChangeExtension(Path.GetFullPath(dwgFile), ".json");
            if (File.Exists(same))
            {
                this.listFiles.Items.Add(same);
            }
            foreach (string f in Directory.GetFiles(dir, "*.json"))
            {
                if (!this.listFiles.Items.Contains(f))
                {
                    this.listFiles.Items.Add(f);
                }
            }
            if (this.listFiles.Items.Count > 0)
            {
                this.listFiles.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            Label label1 = new Label();
            label1.Text = "选择管道数据文件：";
            label1.Location = new Point(12, 12);
            label1.AutoSize = true;
            this.listFiles = new ListBox();
            this.listFiles.Location = new Point(12, 35);
            this.listFiles.Size = new Size(400, 180);
            this.listFiles.HorizontalScrollbar = true;
            this.listFiles.DoubleClick += new EventHandler(this.butSure_Click);
            Button butSure = new Button();
            butSure.Text = "确定";
            butSure.Location = new Point(256, 225);
            butSure.Click += new EventHandler(this.butSure_Click);
            Button butCancel = new Button();
            butCancel.Text = "取消";
            butCancel.Location = new Point(337, 225);
            butCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { label1, this.listFiles, butSure, butCancel });
            this.CancelButton = butCancel;
            this.ClientSize = new Size(424, 262);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "读取管道数据";
        }

        private void butSure_Click(object sender, EventArgs e)
        {
            if (this.listFiles.SelectedItem == null)
            {
                MessageBox.Show("未找到管道数据文件");
                return;
            }
            try
            {
                if (this.type == "ZM")
                {
                    LoadZM(File.ReadAllText(this.listFiles.SelectedItem.ToString()));
                }
                // Reached only when LoadZM did not throw. On an exception, the message is shown
                // and the dialog stays open, with the static lists holding whatever was filled
                // before the failure.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 解析管道数据：pipe{medium, temperature, pressure, nodes[], currentGndLine[]}
        /// </summary>
        private static void LoadZM(string json)
        {
            JObject pipe = (JObject)JObject.Parse(json)["pipe"];
            // IndexOf gives -1 when the medium text is not in ST_Medium.
            RunPipeBase.PipeBase.Medium = GlobleDefines.ST_Medium.IndexOf(pipe["medium"].ToString());
            RunPipeBase.PipeBase.SJTemp = Convert.ToDouble(pipe["temperature"].ToString());
            RunPipeBase.PipeBase.SJPre = Convert.ToDouble(pipe["pressure"].ToString());
            // Earlier nodes are discarded. index numbers the nodes from 1 in file order and counts
            // the added vertical-segment nodes as well.
            ZMnode.PipeNodes.Clear();
            int index = 0;
            foreach (JToken token in (JArray)pipe["nodes"])
            {
                ZMnode item = new ZMnode();
                item.index = ++index;
                item.name = token["name"].ToString();
                JToken pos = token["vertex"]["position"];
                item.position = new MxDrawPoint();
                item.position.x = Convert.ToDouble(pos["x"]);
                item.position.y = Convert.ToDouble(pos["y"]);
                item.position.z = Convert.ToDouble(pos["z"]);
                item.DN = Convert.ToDouble(token["section"]["diameter"].ToString());
                item.FSType = Convert.ToString(token["section"]["name"]);
                item.WHGDo = Convert.ToDouble(token["section"]["dw"].ToString());
                // h1 and h2 are divided by 1000, so 1500 becomes 1.5. HoriZ is their absolute
                // difference.
                item.h1 = Convert.ToDouble(token["h1"].ToString()) / 1000.0;
                item.h2 = Convert.ToDouble(token["h2"].ToString()) / 1000.0;
                item.angle = -1.0;
                item.HoriZ = Math.Abs(item.h1 - item.h2);
                // A copy of the node becomes the other end of the vertical segment. For example,
                // h1 1.8 and h2 1.2 give HoriZ 0.6 and a copy at z + 0.6 whose name has an x
                // suffix; when h1 is below h2, the copy lies lower. The copy is added before its
                // source node, so it comes first in PipeNodes despite its higher index.
                if (item.HoriZ > 0.0)
                {
                    //有高差的节点增加竖向管段的另一端
                    ZMnode node2 = ZMnode.TransReflection<ZMnode, ZMnode>(item);
                    node2.index = ++index;
                    node2.name = item.name + "x";
                    node2.position = new MxDrawPoint();
                    node2.position.x = item.position.x;
                    node2.position.y = item.position.y;
                    node2.position.z = item.position.z + (item.h1 - item.h2);
                    node2.HoriZ = 0.0;
                    ZMnode.PipeNodes.Add(node2);
                }
                // Fittings from the file get only a name and an offset; their Type is not set
                // here.
                foreach (JToken f in (JArray)token["fittings"])
                {
                    Calfittings fitting = new Calfittings();
                    fitting.name = f["name"].ToString();
                    fitting.offset = Convert.ToDouble(f["offset"]);
                    item.fits.Add(fitting);
                }
                ZMnode.PipeNodes.Add(item);
            }
            CGndLine.CGndLines.Clear();
            foreach (JToken p in (JArray)pipe["currentGndLine"])
            {
                CGndLine line = new CGndLine();
                line.x = Convert.ToDouble(p["x"]);
                line.y = Convert.ToDouble(p["y"]);
                line.z = Convert.ToDouble(p["z"]);
                CGndLine.CGndLines.Add(line);
            }
        }
    }
}
