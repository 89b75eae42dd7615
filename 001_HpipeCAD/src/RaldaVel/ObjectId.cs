/*
 * Wraps a drawing object id as a long and converts it to and from handle strings through a drawing
 * database; ids compare by value.
 */
using MxDrawXLib;

namespace RaldaVel
{
    public class ObjectId
    {
        public long id;

        public ObjectId(long _id = 0)
        {
            this.id = _id;
        }

        public ObjectId(string handle, MxDrawDatabase db)
        {
            // A null or empty handle yields id 0, the same id kNull carries.
            this.id = (handle != null && handle.Length > 0) ? db.HandleToObjectId(handle) : 0;
        }

        public string GetHandle(MxDrawDatabase db)
        {
            string handle = db.ObjectIdToHandle(this.id);
            return handle == null ? "" : handle;
        }

        public static ObjectId kNull = new ObjectId(0);
        public static bool IsValid(ObjectId id)
        {
            return id != null && id.id > 0;
        }

        /// <summary>
        /// Use Equals rather than ==, because == is not overloaded and compares references.
        /// </summary>
        public override bool Equals(object obj)
        {
            ObjectId objId = obj as ObjectId;
            return objId != null && this.id == objId.id;
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }
    }
}
