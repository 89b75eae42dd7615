/*
 * Holds a check room's name, four extents and drawing entity id.
 */
namespace RaldaVel
{
    public class CheckRoom
    {
        public string name;
        public double left;   //左
        public double right;  //右
        public double bottom; //底
        public double top;    //顶
        /// <summary>
        /// Half of right minus left: the defaults 2.5 and 2.5 give 0, while left 2 and right 3 give
        /// 0.5.
        /// </summary>
        public double Offset { get { return (right - left) / 2.0; } }  //偏移
        public ObjectId entity;  //检查小室实体Id

        public CheckRoom()
        {
            name = "";
            left = 2.5;
            right = 2.5;
            bottom = 1;
            top = 1;
            entity = ObjectId.kNull;
        }
    }
}
