// Stand-in for DevExpress XtraBars docking (outside UI library that cannot be had here): written from the callers; dock panels are plain Panels.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        public ContainerControl Form { get; set; }
        public List<string> TopZIndexControls { get; } = new List<string>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class DockPanel : Panel
    {
    }

    public class ControlContainer : Panel
    {
    }
}
