/*
 * Holds a fitting's name and offset, the ids of its plane and vertical drawing entities, and two
 * flip flags that start false.
 */
namespace RaldaVel
{
    public class Fitting
    {
        public string name;
        public double offset;  //偏移
        public ObjectId plane;
        public ObjectId vertical;
        public bool hasVertFlip;  //是否翻转
        public bool hasParaFlip;  //是否镜像

        public Fitting()
        {
            name = "";
            offset = 0;
            plane = ObjectId.kNull;
            vertical = ObjectId.kNull;
            hasVertFlip = false;
            hasParaFlip = false;
        }
    }
}
