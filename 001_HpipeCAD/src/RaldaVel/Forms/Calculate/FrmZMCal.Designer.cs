using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media.Media3D;

namespace RaldaVel
{
    public partial class FrmZMCal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void gridWT_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e){
			string nodeName = this.gridWT.CurrentRow.Cells[0].Value.ToString();
			double editValue1 = Convert.ToDouble(this.gridWT.CurrentRow.Cells[3].Value.ToString());
			double editValue2 = Convert.ToDouble(this.gridWT.CurrentRow.Cells[9].Value.ToString());
			CalZMnode.CalZMnodes_WT.IndexOf(CalZMnode.CalZMnodes_WT.Where(u=>u.name== nodeName).ToList()[0]);
            FrmWTEdit frmWTEdit = new FrmWTEdit(editValue1, editValue2);
			if (frmWTEdit.ShowDialog() == DialogResult.OK)
			{
				ZMnode pipeNode = ZMnode.PipeNodes.Where(u => u.name == nodeName).ToList()[0];
				pipeNode.rr = frmWTEdit.r;
				this.CalZD();
				this.WTCal(frmWTEdit.Mbt);
			}
		}

		private void barDatelCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (PipeBaseTZM.PipeTQs.Count > 0)
			{
				if (PipeBaseTZM.PipeTQs[0].t <= 0)
				{
					MessageBox.Show("请先计算壁厚");
					return;
				}
			}
			else
			{
				MessageBox.Show("请先计算壁厚");
				return;
			}
			this.AddControlToPage(this.TabDatel);
			this.gridDatelCal.Rows.Clear();
			foreach (PipeBCQZM BCQZM in PipeBCQZM.pipeBCQZMs)
			{
				string nodename = BCQZM.nodeNum;
				ZMnode pipeNode = ZMnode.PipeNodes.Where(u => u.name == nodename).ToList()[0];
				CalZMnode ZMnode1 = CalZMnode.CalZMnodes_ZD.Where(u => u.LC <= BCQZM.Lc).OrderBy(u => u.LC).Last();
				CalZMnode ZMnode2 = CalZMnode.CalZMnodes_ZD.Where(u => u.LC >= BCQZM.Lc).OrderBy(u => u.LC).First();
				BCQZM.Pipes = (ZMnode1.name + "-" + ZMnode2.name);
				double L = ZMnode2.LC - ZMnode1.LC;
				BCQZM.L = L;
				BCQZM.Angle = pipeNode.angle;
				int r = this.gridDatelCal.Rows.Add();
				this.gridDatelCal.Rows[r].Cells[0].Value = ZMnode1.name + "-" + ZMnode2.name;
				this.gridDatelCal.Rows[r].Cells[1].Value = (ZMnode2.LC - ZMnode1.LC).ToString("F2");
				this.gridDatelCal.Rows[r].Cells[2].Value = BCQZM.DN;
				this.gridDatelCal.Rows[r].Cells[3].Value = "...";
				this.gridDatelCal.Rows[r].Cells[4].Value = "...";
			}
		}

		private static Point3D ToPoint(MxDrawXLib.MxDrawPoint point)
		{
			return new Point3D(point.x, point.y, point.z);
		}

		private void gridDatelCal_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool flag = PipeBCQZM.pipeBCQZMs.Count > 0;
			if (flag)
			{
				string gridline = this.gridDatelCal.CurrentRow.Cells[0].Value.ToString();
				PipeBCQZM BCQ_E = PipeBCQZM.pipeBCQZMs.Where(u => u.Pipes == gridline).ToList()[0];

				FrmPipeDatelZM frmPipeDatelZM = new FrmPipeDatelZM();
				frmPipeDatelZM.SetDBOperation(this.dbProject);
				frmPipeDatelZM.BCQ_E = BCQ_E;
				if (frmPipeDatelZM.ShowDialog() == DialogResult.OK)
				{
					this.gridDatelCal.Rows.Clear();
					foreach (PipeBCQZM BCQ in PipeBCQZM.pipeBCQZMs)
					{
						int r = this.gridDatelCal.Rows.Add();
						this.gridDatelCal.Rows[r].Cells[0].Value = BCQ.Pipes;
						this.gridDatelCal.Rows[r].Cells[1].Value = BCQ.L.ToString("F2");
						this.gridDatelCal.Rows[r].Cells[2].Value = BCQ.DN;
						double GSPDeta = (BCQ.GSTemp - BCQ.XHTemp) * BCQ.GSPZXS * BCQ.L;
						double HSPDeta = (BCQ.HSTemp - BCQ.XHTemp) * BCQ.HSPZXS * BCQ.L;
						BCQ.detazG = GSPDeta;
						BCQ.detazH = HSPDeta;

						BCQ.detaG = GSPDeta;
						BCQ.detaH = HSPDeta;
						this.gridDatelCal.Rows[r].Cells[3].Value = GSPDeta.ToString("F2");
						this.gridDatelCal.Rows[r].Cells[4].Value = HSPDeta.ToString("F2");
					}
					this.gridDatelCal.Rows[0].Selected = false;
					this.gridDatelCal.CurrentRow.Selected = true;
				}
			}
		}

		private void toolAddNode_Click(object sender, EventArgs e)
		{
			int index = Convert.ToInt32(this.gridBaseData.CurrentRow.Cells[0].Value.ToString());
			ZMnode pipeNode = ZMnode.PipeNodes.Where(u => u.index == index).ToList()[0];
			if (pipeNode.HoriZ > 0)
			{
				FrmAddFitsZM frmAddFits = new FrmAddFitsZM(pipeNode);
				frmAddFits.SetDBOperation(this.dbProject);
				if (frmAddFits.ShowDialog() == DialogResult.OK)
				{
					string nodeName = "";
					foreach (var item in pipeNode.fits.Where(u => u.Type==1).ToList())
					{
						nodeName = nodeName + item.name + ",";
					}
					nodeName = nodeName.TrimEnd(',');
					this.gridBaseData.CurrentRow.Cells[9].Value = nodeName;
				}
			}
			else
			{
				MessageBox.Show("没有高差不能添加附件");
			}
		}

		private void barSoilParaCal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.AddControlToPage(this.TabSoilPara);
			this.gridSoilPara.Rows.Clear();
			ZMPipeSoil.ZMPipeSoils.Clear();
			for (int i = 0; i < ZMnode.PipeNodes.Count-1; i++)
			{
				ZMPipeSoil pipeSoil = new ZMPipeSoil();
				pipeSoil.index = i;
				pipeSoil.StartNode = ZMnode.PipeNodes[i];
				pipeSoil.EndNode = ZMnode.PipeNodes[i+1];
				pipeSoil.Do = ZMnode.PipeNodes[i].WHGDo;
				foreach (var item in ZMnode.PipeNodes[i].fits.Where(u=>u.offset>=0).ToList())
				{
					if (item.name.Contains("固定支架"))
					{
						pipeSoil.ZJnodes.Add(ZMnode.PipeNodes[i]);
					}
					if (item.name.Contains("补偿器"))
					{
						PipeBCQZM bcq = new PipeBCQZM();
						bcq.BCQName = item.name;
						bcq.DN = ZMnode.PipeNodes[i].DN;
                        bcq.nodeNum = ZMnode.PipeNodes[i].name;
						bcq.Pipes = ZMnode.PipeNodes[i].name + "-" + ZMnode.PipeNodes[i +1].name;
						if (item.name.Contains("轴向波纹管"))
						{
							bcq.BCQType = 0;
						}
						else if (item.name.Contains("套筒"))
						{
							bcq.BCQType = 1;
						}
						else if (item.name.Contains("复式拉杆"))
						{
							bcq.BCQType = 2;
						}
						pipeSoil.pipeBCQZM.Add(bcq);
					}
				}
				foreach (var item in ZMnode.PipeNodes[i+1].fits.Where(u => u.offset <= 0).ToList())
				{
					if (item.name.Contains("固定支架"))
					{
						pipeSoil.ZJnodes.Add(ZMnode.PipeNodes[i+1]);
					}
					if (item.name.Contains("补偿器"))
					{
						PipeBCQZM bcq = new PipeBCQZM();
						bcq.BCQName = item.name;
						bcq.DN = ZMnode.PipeNodes[i].DN;
						bcq.nodeNum = ZMnode.PipeNodes[i+1].name;
						bcq.Pipes = ZMnode.PipeNodes[i].name + "-" + ZMnode.PipeNodes[i+1].name;
						if (item.name.Contains("轴向波纹管"))
						{
							bcq.BCQType = 0;
						}
						else if (item.name.Contains("套筒"))
						{
							bcq.BCQType = 1;
						}
						else if (item.name.Contains("复式拉杆"))
						{
							bcq.BCQType = 2;
						}
						pipeSoil.pipeBCQZM.Add(bcq);
					}
				}
				ZMPipeSoil.ZMPipeSoils.Add(pipeSoil);
			}
			this.InitSoilParaGrid(0);
		}


		private void InitSoilParaGrid(int flag)
		{
			if (flag == 0)
			{
				foreach (ZMPipeSoil pipesoil in ZMPipeSoil.ZMPipeSoils)
				{
					int num = this.gridSoilPara.Rows.Add();
					this.gridSoilPara.Rows[num].Cells[0].Value = pipesoil.index.ToString();
					this.gridSoilPara.Rows[num].Cells[1].Value = pipesoil.StartNode.name;
					this.gridSoilPara.Rows[num].Cells[2].Value = pipesoil.EndNode.name;
					((DataGridViewCheckBoxCell)this.gridSoilPara.Rows[num].Cells[3]).Value = pipesoil.isCal;
					((DataGridViewCheckBoxCell)this.gridSoilPara.Rows[num].Cells[4]).Value = pipesoil.isSoil;
					if (pipesoil.pipeBCQZM.Count > 0)
					{
						this.gridSoilPara.Rows[num].Cells[5].Value = "...";
					}
					string nodestring = "";
					if (pipesoil.ZJnodes.Count > 0)
					{
						foreach (ZMnode node in pipesoil.ZJnodes)
						{
							nodestring = nodestring + node.name + ",";
						}
						nodestring = nodestring.TrimEnd(',');
					}
					this.gridSoilPara.Rows[num].Cells[6].Value = nodestring;
					this.gridSoilPara.Rows[num].Cells[7].Value = pipesoil.Do.ToString();
				}
			}
		}

		private void gridSoilPara_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			int tempC = this.gridSoilPara.CurrentCell.ColumnIndex;
			if (tempC >= 0)
			{
				int tempN = Convert.ToInt32(this.gridSoilPara.CurrentRow.Cells[0].Value);
				ZMPipeSoil pipeSoil = ZMPipeSoil.ZMPipeSoils.Where(u => u.index == tempN).ToList()[0];
				if (tempC == 3)
				{
					DataGridViewCheckBoxCell tempB = (DataGridViewCheckBoxCell)this.gridSoilPara.CurrentCell;
					bool flag = (bool)tempB.Value;
					if (flag)
					{
						tempB.Value = false;
						pipeSoil.isCal = false;
					}
					else
					{
						tempB.Value = true;
						pipeSoil.isCal = true;
					}
				}
				else if (tempC == 4)
				{
					DataGridViewCheckBoxCell tempB = (DataGridViewCheckBoxCell)this.gridSoilPara.CurrentCell;
					bool flag = (bool)tempB.Value;
					if (flag)
					{
						tempB.Value = false;
						pipeSoil.isSoil = false;
					}
					else
					{
						tempB.Value = true;
						pipeSoil.isSoil = true;
					}
				}

			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
