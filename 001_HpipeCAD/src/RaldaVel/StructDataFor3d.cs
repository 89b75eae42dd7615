using devDept.Eyeshot.Entities;
using devDept.Geometry;
using MxDrawXLib;
using System.Collections.Generic;

namespace RaldaVel
{
    /// <summary>
    /// 3d管线顶点
    /// </summary>
    public class Pipe3dVertex
    {
        /// <summary>
        /// 位置
        /// </summary>
        public MxDrawPoint position;   
        /// <summary>
        /// 公称直径
        /// </summary>
        public double dn;
        /// <summary>
        /// 外径
        /// </summary>
        public double dw;
        /// <summary>
        ///父级
        /// </summary>
        public Pipe3d parent;
        /// <summary>
        ///分支
        /// </summary>
        public List<Pipe3d> branch;
        
        /// <summary>
        /// This field has no initializer, so it keeps its default until a caller assigns it.
        /// </summary>
        public PipeData pipeData;
       
    }

    /// <summary>
    /// 3d管线数据
    /// </summary>
    public class Pipe3d
    {
        /// <summary>
        /// 是否是供水管
        /// </summary>
        public bool supply;
        /// <summary>
        ///顶点集
        /// </summary> 
        public List<Pipe3dVertex> vertices;
        /// <summary>
        /// 连接点
        /// </summary>           
        public Pipe3dVertex connect;
    }
    /// <summary>
    /// 3d弯头属性
    /// </summary>
    public class Elbow
    {
        /// <summary>
        /// 是否是供水弯头
        /// </summary>
        public bool supply;
        /// <summary>
        ///弯头最外侧曲率半径
        /// </summary>
        public double rDo;
        /// <summary>
        ///弯头曲率半径的圆心
        /// </summary>
        public Point3D pc;
        /// <summary>
        ///前端弯头前坐标
        /// </summary>
        public Point3D pst;
        /// <summary>
        ///前端弯头后坐标
        /// </summary>
        public Point3D pend;
        /// <summary>
        ///后端弯头前坐标
        /// </summary>
        public Point3D pchor;
    }
    /// <summary>
    /// 交叉管线属性
    /// </summary>
    public class CrossPipe3d
    {
        /// <summary>
        /// 位置
        /// </summary>
        public MxDrawPoint position;
        /// <summary>
        /// 方向
        /// </summary>
        public MxDrawVector3d direction;
        /// <summary>
        /// 长度
        /// </summary>
        public double xSize;
        /// <summary>
        /// 宽度
        /// </summary>
        public double ySize;
        /// <summary>
        /// 高度
        /// </summary>
        public double thickness;

        /// <summary>
        /// This is an Eyeshot entity, while position and direction are MxDraw types. It is null
        /// until assigned, so check it before use.
        /// </summary>
        public Line line;
    }
    /// <summary>
    /// 检查间属性
    /// </summary>
    public class CheckRoom3d
    {
        /// <summary>
        /// 位置
        /// </summary>
        public MxDrawPoint position;
        /// <summary>
        /// 左边坐标
        /// </summary>
        public double left;
        /// <summary>
        /// 右边坐标
        /// </summary>
        public double right;
        /// <summary>
        /// 上面坐标
        /// </summary>
        public double bottom;
        /// <summary>
        /// 下面坐标
        /// </summary>
        public double top;
        /// <summary>
        /// 前面面坐标
        /// </summary>
        public double front;
        /// <summary>
        /// 后面坐标
        /// </summary>
        public double back;

        /// <summary>
        /// This is an Eyeshot vector kept next to an MxDraw position, so using them together means
        /// converting between the two libraries' types.
        /// </summary>
        public Vector3D vt;
    }

    /// <summary>
    /// 导管间属性
    /// </summary>
    public class PipeRoom3d
    {
        /// <summary>
        /// This is a bare int with no named values here, so every reader and writer must agree on
        /// what each code means.
        /// </summary>
        public int Type;
        /// <summary>
        /// 位置
        /// </summary>
        public MxDrawPoint position;
        /// <summary>
        /// 左边坐标
        /// </summary>
        public double left;
        /// <summary>
        /// 右边坐标
        /// </summary>
        public double right;
        /// <summary>
        /// 上面坐标
        /// </summary>
        public double bottom;
        /// <summary>
        /// 下面坐标
        /// </summary>
        public double top;
        /// <summary>
        /// 管间直径
        /// </summary>
        public double D;
        /// <summary>
        /// 管间高度
        /// </summary>
        public double Hight;
        public Vector3D vt;
        /// <summary>
        /// No field in this class has an initializer, so this Eyeshot line stays null until a
        /// caller sets it.
        /// </summary>
        public Line line;
    }
}
