/*
 * Lets the user pick one pipe with at least two nodes and write it to an indented JSON file.
 * Export runs on the OK button, which is relabelled 导出. It builds a file name from the drawing and
 * item names, asks for a path and calls ToJson; returning false keeps the dialog open. ToJson
 * walks the nodes in order, carrying the last non-null section forward. It serializes each node's
 * vertex, section, depths, levels and fittings, plus the pipe's current ground-line points.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MxDrawXLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RaldaVel
{
    /// <summary>
    /// 导出计算数据：把所选管线写成直埋计算（FrmZMCal 读取数据）用的 JSON 文件
    /// </summary>
    public class FormExportPipeJson : Form
    {
        private string m_dwgFile;
        private ListBox lbPipes;

        public FormExportPipeJson(string dwgFile)
        {
            // A null path is treated as no drawing: no file-name prefix and no initial directory.
            m_dwgFile = dwgFile ?? "";
            InitializeComponent();
            foreach (Pipe pipe in Pipes.dwgPipes.pipes)
            {
                // Pipes with fewer than two nodes are not offered for export.
                if (pipe.nodes.Count > 1)
                {
                    lbPipes.Items.Add(new CheckListBoxPipe(pipe));
                }
            }
            if (lbPipes.Items.Count > 0)
            {
                lbPipes.SelectedIndex = 0;
            }
        }

        private bool Export()
        {
            CheckListBoxPipe item = lbPipes.SelectedItem as CheckListBoxPipe;
            if (item == null)
            {
                MessageBox.Show(this, "请选择需要导出的管线！", Text);
                return false;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "导出计算数据";
            dlg.Filter = "json文件|*.json";
            dlg.DefaultExt = "json";
            // For example, drawing site.dwg and an item named P1 give site_P1.json; with no
            // drawing path the name is just P1.json.
            dlg.FileName = (m_dwgFile == "" ? "" : Path.GetFileNameWithoutExtension(m_dwgFile) + "_") + item.Name + ".json";
            if (m_dwgFile != "" && Directory.Exists(Path.GetDirectoryName(m_dwgFile)))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(m_dwgFile);
            }
            // Cancelling the save dialog returns false, so the export dialog stays open.
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return false;
            try
            {
                File.WriteAllText(dlg.FileName, ToJson(item.pipe).ToString(Formatting.Indented));
            }
            catch (Exception ex)
            {
                // Write errors are shown and the dialog stays open, so another path can be chosen.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            MessageBox.Show(this, "导出完成！", Text);
            return true;
        }

        /// <summary>
        /// 管线计算数据：{ pipe: { medium, temperature, pressure, nodes[], currentGndLine[] } }
        /// </summary>
        public static JObject ToJson(Pipe pipe)
        {
            JArray nodes = new JArray();
            // The section is carried forward: a node without its own section reuses the nearest
            // earlier one. With sections on nodes 0 and 3, nodes 1–2 use node 0's; nodes before
            // any section get a new Section().
            Section section = null;
            foreach (Node node in pipe.nodes)
            {
                if (node.section != null)
                    section = node.section;
                Section sec = section ?? new Section();
                JArray fittings = new JArray();
                foreach (Fitting fit in node.fittings)
                {
                    fittings.Add(new JObject { ["name"] = fit.name, ["offset"] = fit.offset });
                }
                nodes.Add(new JObject
                {
                    ["name"] = node.name,
                    ["vertex"] = new JObject { ["position"] = ToJson(node.vertex.position), ["bulge"] = node.vertex.bulge },
                    ["section"] = new JObject { ["name"] = sec.name, ["diameter"] = sec.diameter, ["dw"] = sec.dw, ["dgw"] = sec.dgw },
                    ["h1"] = node.h1,
                    ["h2"] = node.h2,
                    ["leftBottomLevel"] = node.leftBottomLevel,
                    ["rightBottomLevel"] = node.rightBottomLevel,
                    ["designGroundLevel"] = node.designGroundLevel,
                    ["fittings"] = fittings
                });
            }
            JArray gndLine = new JArray();
            // A missing ground line is written as an empty array, so the key is always present.
            if (pipe.currentGndLine != null)
            {
                foreach (MxDrawPoint pt in pipe.currentGndLine)
                {
                    gndLine.Add(ToJson(pt));
                }
            }
            JObject obj = new JObject
            {
                ["name"] = pipe.name,
                ["medium"] = pipe.medium ?? "",
                ["temperature"] = pipe.temperature,
                ["pressure"] = pipe.pressure,
                ["nodes"] = nodes,
                ["currentGndLine"] = gndLine
            };
            return new JObject { ["pipe"] = obj };
        }

        private static JObject ToJson(MxDrawPoint pt)
        {
            // A null point is written as zero coordinates, keeping the x/y/z shape the same for
            // every point.
            return pt == null ? new JObject { ["x"] = 0.0, ["y"] = 0.0, ["z"] = 0.0 } : new JObject { ["x"] = pt.x, ["y"] = pt.y, ["z"] = pt.z };
        }

        #region 界面
        private void InitializeComponent()
        {
            Label lbl = new Label() { Text = "选择管线：", Location = new Point(12, 10), Size = new Size(200, 20) };
            lbPipes = new ListBox() { Location = new Point(12, 32), Size = new Size(276, 220), DisplayMember = "Name" };
            Controls.Add(lbl);
            Controls.Add(lbPipes);
            FormHelper.InitDialog(this, "导出计算数据");
            FormHelper.AddOkCancel(this, 252, 300, Export);
            ((Button)AcceptButton).Text = "导出";
        }
        #endregion
    }
}
