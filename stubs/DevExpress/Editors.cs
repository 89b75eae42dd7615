// Stand-in for DevExpress XtraEditors (outside UI library that cannot be had here): written from the callers.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }
}
