/*
 * Derived dialogs use dbOper, which stays null until a caller passes one to SetDBOperation.
 */
using System.Windows.Forms;

namespace RaldaVel
{
    //计算对话框的基类，持有数据库操作对象
    public class FrmBase : Form
    {
        protected DBOperation dbOper;

        public void SetDBOperation(DBOperation db)
        {
            dbOper = db;
        }
    }
}
