namespace RaldaVel
{
    /// <summary>
    /// 图框内的管线段：自动分图时生成纵断的范围
    /// </summary>
    public class PipeInFrame
    {
        public bool needCreateZd;  //是否生成纵断
        public Pipe pipe;          //管线
        /// <summary>
        /// The start and end nodes bound the part of the pipe inside this frame.
        /// </summary>
        public Node startNode;     //起始节点
        public Node endNode;       //终止节点
    }
}
