/*
 * Tracks an open project path through a lazily created shared Instance; CreateProject stores the
 * path and CloseProj restores the initial empty value that HasProject tests against.
 */
namespace RaldaVel
{
    public class ProjectManager
    {
        private string _prjFile = "";

        private static ProjectManager _Manager;
        public static ProjectManager Instance
        {
            get
            {
                if (_Manager == null)
                    _Manager = new ProjectManager();

                return _Manager;
            }
        }
        public ProjectManager() { }
        public bool HasProject
        {
            get
            {
                if (_prjFile == "")
                    return false;

                return true;
            }
        }

        public void CreateProject(string prjFile)
        {
            _prjFile = prjFile;
        }

        public void CloseProj()
        {
            _prjFile="";
        }
    }
}
