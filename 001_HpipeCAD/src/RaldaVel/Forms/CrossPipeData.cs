/*
 * Holds one detected crossing: the intersection point, the crossing entity's id and param, which
 * starts at 0 and serves as the sort key along the heat pipe.
 */
using MxDrawXLib;

namespace RaldaVel
{
    /// <summary>
    /// 自动识别出的交叉管线交点
    /// </summary>
    public class CrossPipeData
    {
        public MxDrawPoint intersectPoint;  //与热力管线的交点
        public int crossPipeId;             //交叉管线图元ID
        public double param;                //交点在热力管线上的参数，用于排序

        public CrossPipeData(MxDrawPoint pt, int id)
        {
            this.intersectPoint = pt;
            this.crossPipeId = id;
            this.param = 0;
        }
    }
}
