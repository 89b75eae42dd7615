/*
 * Wraps a Pipe as a list item. Name and ToString both return the pipe's name, so lists show it
 * even without DisplayMember.
 */
namespace RaldaVel
{
    /// <summary>
    /// 管线列表项（绑定 CheckedListBox：ValueMember = "pipe"，DisplayMember = "Name"）
    /// </summary>
    public class CheckListBoxPipe
    {
        public Pipe pipe { get; private set; }

        public string Name
        {
            get { return pipe.name; }
        }

        public CheckListBoxPipe(Pipe pipe)
        {
            this.pipe = pipe;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
