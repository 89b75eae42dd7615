/*
 * Main ribbon window of a pipeline CAD program. It hosts two MxDraw drawing controls, dwgview for
 * the plan drawing and dwgViewZD for a second drawing, plus an Eyeshot 3D model. The constructor
 * gives singleton tool forms their owner and the drawing controls they draw into, and attaches the
 * BackgroundWorker handlers. Load hides the drawing ribbon pages, then restores user settings from
 * an ini file. Saving runs through DoSaveFile: it asks the user, uses DoSaveAs for a drawing with
 * no file name, and ends in DoSave, which writes the pipe data and DWG files and then reopens the
 * main file read-only. On closing, settings are written back, the save prompt can cancel the
 * close, a logout request is sent if a token is held, and timer1 later disposes the form.
 */
using DevExpress.XtraBars.Ribbon;
using MxDrawXLib;
using Public;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Timers;
using RaldaVel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Reflection;
using System.Threading;
using Login;

namespace RaldaVel
{
  public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
  {
       /// <summary>
       /// Win32 import from wininet.dll that reports whether the machine has a network connection;
       /// dwFlag receives the connection flags.
       /// </summary>
       [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// Opened read-only at the end of each DoSave and closed at the start of the next one.
        /// While it is open, the default FileShare.Read lets other processes read the file but not
        /// write it.
        /// </summary>
        System.IO.FileStream m_fileLocker;//用来锁文件防止被删除或改名
        /// <summary>
        /// DoSaveAs sets this to whether the user confirmed the dialog. DoSaveFile reads it right
        /// after calling DoSaveAs to tell a completed save from a cancelled one.
        /// </summary>
        private bool m_saveAsDone = false;

        public string userName;

        private PipeInfo pi;
        public double m_eval_avg;

        /// <summary>
        /// Tool windows are process-wide singletons, fetched once. The constructor sets their
        /// Owner, and FormClosing disposes most of them.
        /// </summary>
        PipeInfo pInfo = PipeInfo.getInstance();
        FormAttachMent frmAttach = FormAttachMent.getInstance();
        InsertFrame formInsertFrame = InsertFrame.geInstance();
        private bool firstOpenFile = true;
        public static double angle;

        /// <summary>
        /// Starts as an empty array rather than null, and the constructor resets it to empty again.
        /// </summary>
        public Point3D[] g_Pts = new Point3D[0];
        public Point3D[] gLoad_Pts;

        public string blockName;
       
        private int pipeNum = 0;
        bool isDrawFrame=false;
        bool isDrawAttachment=false;
        
        private bool m_bRBtnPopmenu = true;

        public static bool buttonDown = false;

        MxDrawPolyline curPline;
        MxDrawPoint curPt;
        /// <summary>
        /// Created as a COM class instance when the form is constructed, so it is never null.
        /// </summary>
        MxDrawPoints curPts = new MxDrawPointsClass();
        List<Node> curNodes=new List<Node>();
        bool isBack = false;

        MxDrawPolyline polyParent;
        bool isDrawBranch;
        bool isDrawCrossing = false;

        public static int indexNum;

        CrossPipeDrawing formCrossPipeDrawing = CrossPipeDrawing.getInstance();
        public double gpDist;

        FormBrowsePipeInfo pBrowsePipeInfo = FormBrowsePipeInfo.getInstance();
        public FormFlipOption pFlipOption = FormFlipOption.getInstance();
        public FormNodeRename pNodeRename = FormNodeRename.Instance;

        //浏览管线信息
        bool isBrowsingPipeInfo = false;

        //调用计算服务的参数
        string bgJsonSource;
        /// <summary>
        /// Holds the server reply data. worker_DoWork clears it at the start of each run and sets
        /// it only when the reply code is "0", so null after a run means the call failed or was
        /// rejected.
        /// </summary>
        string bgJsonResult;

        /// <summary>
        /// DoWork, ProgressChanged and RunWorkerCompleted handlers are attached in the constructor.
        /// DoWork sends bgJsonSource to the calculation service.
        /// </summary>
        protected BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// A single progress window for the lifetime of the form; worker_RunWorkerCompleted closes
        /// it.
        /// </summary>
        protected FormProgress frmProgress = new FormProgress();

        Pipe curPipe;

        bool needReCal = false;

        bool isEdittingZD = false;
        FormZDEdit pZDEdit = FormZDEdit.getInstance();
        FrmZMCal ZMCalInfo = FrmZMCal.getInstance();
        FrmGGCal GGCalInfo = FrmGGCal.getInstance();

        MxDrawEntity RoadLine;
        long objid=0;

        private System.Timers.Timer t;

        /// <summary>
        /// Designer-held container and control fields follow; InitializeComponent creates them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem bbiNewProj;
        private DevExpress.XtraBars.BarButtonItem bbiOpenProj;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAsProj;
        private DevExpress.XtraBars.BarButtonItem bbiHelp;
        private DevExpress.XtraBars.BarButtonItem bbiAbout;
        private DevExpress.XtraBars.BarButtonItem bbiDrawMainPipe;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpProj;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFile;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp2DPingMian;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp2DZongDuan;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupDesignPhase;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupStrucGroup;
        private DevExpress.XtraBars.BarButtonItem bbiSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSet;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp3D;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgMainPipe;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp2DHengDuan;
        private DevExpress.XtraBars.BarButtonItem bbiImportPipe;
        private DevExpress.XtraBars.BarButtonItem bbiAddNode;
        private DevExpress.XtraBars.BarButtonItem bbiMoveNode;
        private DevExpress.XtraBars.BarButtonItem bbiDelNode;
        private DevExpress.XtraBars.BarButtonItem bbiAddAttachment;
        private DevExpress.XtraBars.BarButtonItem bbiMoveAttachment;
        private DevExpress.XtraBars.BarButtonItem bbiCopyAttachment;
        private DevExpress.XtraBars.BarButtonItem bbiPipeData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPipeEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOtherPipe;
        private DevExpress.XtraBars.BarButtonItem bbiDrawParaSubPipe;
        private DevExpress.XtraBars.BarButtonItem bbiDrawCrossSub;
        private DevExpress.XtraBars.BarButtonItem bbiDrawCrossPipe;
        private DevExpress.XtraBars.BarButtonItem bbiNodeDim;
        private DevExpress.XtraBars.BarButtonItem bbiMileageDim;
        private DevExpress.XtraBars.BarButtonItem bbiMileageEdit;
        private DevExpress.XtraBars.BarButtonItem bbiGHDim;
        private DevExpress.XtraBars.BarButtonItem bbiCrossPipeDim;
        private DevExpress.XtraBars.BarButtonItem bbiCuttingSymbleDim;
        private DevExpress.XtraBars.BarButtonItem bbiHDMEdit;
        private DevExpress.XtraBars.BarButtonItem bbiLayFrame;
        private DevExpress.XtraBars.BarButtonItem bbiCreateLayoutPM;
        private DevExpress.XtraBars.BarButtonItem bbiCreateZD;
        private DevExpress.XtraBars.BarButtonItem bbiAddNodeZD;
        private DevExpress.XtraBars.BarButtonItem bbiMoveNodeZD;
        private DevExpress.XtraBars.BarButtonItem bbiDelNodeZD;
        private DevExpress.XtraBars.BarButtonItem bbiAddAttachmentZD;
        private DevExpress.XtraBars.BarButtonItem bbiMoveAttachmentZD;
        private DevExpress.XtraBars.BarButtonItem bbiDelAttachmentZD;
        private DevExpress.XtraBars.BarButtonItem bbiCopyAttachmentZD;
        private DevExpress.XtraBars.BarButtonItem bbiDelAttachment;
        private DevExpress.XtraBars.BarButtonItem bbiCollision;
        private DevExpress.XtraBars.BarButtonItem bbiCreateLayoutZD;
        private DevExpress.XtraBars.BarButtonItem bbiSettings3D;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPingMianDim;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPMLayout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgHDM;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgZDSet;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgZDDesign;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLayoutZD;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg3DSet;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg3DLandform;
        private DevExpress.XtraBars.BarButtonItem bbiPlunge;
        private DevExpress.XtraBars.BarButtonItem bbiCreateLandform;
        private DevExpress.XtraBars.BarButtonItem bbiMainPipe3D;
        private DevExpress.XtraBars.BarButtonItem bbiOtherPipe3D;
        private DevExpress.XtraBars.BarButtonItem bbiSettingsZD;
        private System.Windows.Forms.SplitContainer splitContainerVert;
        /// <summary>
        /// Plan drawing control. Its file name decides whether saving goes through Save As, and it
        /// is the file kept locked by m_fileLocker.
        /// </summary>
        private AxMxDrawXLib.AxMxDrawX dwgview;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabbedMdiManager;
        private DevExpress.XtraBars.BarButtonItem bbiCreateLayoutHD;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLayoutHD;
        private DevExpress.XtraBars.BarButtonItem bbiCreateRoad3D;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraBars.BarButtonItem bbiEditZD;
        private DevExpress.XtraBars.BarButtonItem bbiEditRoutePM;
        private DevExpress.XtraBars.BarButtonItem bbiAddCheckRoom;
        private DevExpress.XtraBars.BarButtonItem bbiMoveCheckRoom;
        private DevExpress.XtraBars.BarButtonItem bbiDelCheckRoom;
        private DevExpress.XtraBars.BarButtonItem bbiAddLable;
        private DevExpress.XtraBars.BarButtonItem bbiCreatePos;
        private DevExpress.XtraBars.BarButtonItem bbiInsertPos;
        private DevExpress.XtraBars.BarButtonItem bbiDelPos;
        private DevExpress.XtraBars.BarButtonItem bbiAddLablePM;
        private System.Windows.Forms.SplitContainer splitContainerHori;
        /// <summary>
        /// Second drawing control. DoSave writes its contents beside the main file, with "_纵断"
        /// added to the name, whenever any pipe has a ZD drawing.
        /// </summary>
        private AxMxDrawXLib.AxMxDrawX dwgViewZD;
        private DevExpress.XtraBars.BarCheckItem bciShow3DView;
        private DevExpress.XtraBars.BarCheckItem bciShowZDView;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpFormSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFormSetting;
        private DevExpress.XtraBars.BarCheckItem bciShowModelPM;
        private DevExpress.XtraBars.BarCheckItem bciShowCommandPM;
        private DevExpress.XtraBars.BarCheckItem bciShowStatusBarPM;
        private DevExpress.XtraBars.BarCheckItem bciShowModelZD;
        private DevExpress.XtraBars.BarCheckItem bciShowCommandZD;
        private DevExpress.XtraBars.BarCheckItem bciShowStatusBarZD;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDwgViewPMSetting;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDwgViewZDSetting;
        private DevExpress.XtraBars.BarCheckItem bciShowToolBarPM;
        private DevExpress.XtraBars.BarButtonItem bbiJigBlock;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpSamples;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSamples;
        private DevExpress.XtraBars.BarButtonItem bbiFilterSelect;
        /// <summary>
        /// Started at the end of FormClosing; its tick disposes the form.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem bbiUnModeDialog;
        private DevExpress.XtraBars.BarButtonItem bbiUserRegist;
        private DevExpress.XtraBars.BarButtonItem bbiUserLogIn;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpUser;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUser;
        private DevExpress.XtraBars.BarButtonItem bbiUserTryAndBuy;
        private DevExpress.XtraBars.BarButtonItem bbiGetEntity;
        private DevExpress.XtraBars.BarButtonItem bbiTestViewPort;
        private DevExpress.XtraBars.BarButtonItem bbiGradientNeat;
        private System.Windows.Forms.Button btnCloseZD;
        private DevExpress.XtraBars.BarButtonItem bbiZDDwgClear;
        private DevExpress.XtraBars.BarButtonItem bbiNewPaperSpace;
        private DevExpress.XtraBars.BarCheckItem bciShowPMView;
        private DevExpress.XtraBars.BarButtonItem bbiCustomEntity;
        private DevExpress.XtraBars.BarButtonItem bbiAddNodeTag;
        private DevExpress.XtraBars.BarButtonItem bbiDelNodeTag;
        /// <summary>
        /// Eyeshot 3D model. The constructor unlocks it and hides its origin symbol and grid.
        /// </summary>
        private devDept.Eyeshot.Model view3d;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarButtonItem bbiDrawCrossPipeManual;
        private DevExpress.XtraBars.BarButtonItem bbiEditGroundLineZD;
        private DevExpress.XtraBars.BarButtonItem bbiDeletePipePM;
        private DevExpress.XtraBars.BarButtonItem bbiDeleteCrossPipePM;
        private DevExpress.XtraBars.BarButtonItem bbiDeleteDimPM;
        /// <summary>
        /// Each tick saves the plan drawing, or opens Save As if the drawing has no file name yet.
        /// </summary>
        private System.Windows.Forms.Timer timerAutoSave;
        private DevExpress.XtraBars.BarButtonItem bbiCutPipeByAttachment;
        private DevExpress.XtraBars.BarButtonItem bbiAddNodeBat;
        private DevExpress.XtraBars.BarButtonItem bbiSaveZD;
        private DevExpress.XtraBars.BarButtonItem bbiSaveHD;
        private DevExpress.XtraBars.BarCheckItem bciShowToolBarZD;
        private DevExpress.XtraBars.BarButtonItem bbiRecoverBreakPipe;
        private DevExpress.XtraBars.BarCheckItem bciPmZdHori;
        private DevExpress.XtraBars.BarButtonItem bbiPrintZD;
        private DevExpress.XtraBars.BarButtonItem bbiPrintPM;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAttachment;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReplaceLayout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarCheckItem bciPmZdPar;
        private DevExpress.XtraBars.BarButtonItem bbiNodeDimEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPrint;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCheckRoom;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAttachmentZD;
        private DevExpress.XtraBars.BarButtonItem bbiCutPipeByAttachmentZD;
        private DevExpress.XtraBars.BarButtonItem bbiEditCrossPipePM;
        private DevExpress.XtraBars.BarButtonItem bbiWholePipeData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPapers;
        private DevExpress.XtraBars.BarButtonItem bbiAddJKZJ;
        private DevExpress.XtraBars.BarButtonItem bbiPQAndGHSMove;
        private DevExpress.XtraBars.BarButtonItem bbiPlanningGroundlineEdit;
        private DevExpress.XtraBars.BarButtonItem bbiResetZD;
        private DevExpress.XtraBars.BarButtonItem bbiBrowsePipe;
        private DevExpress.XtraBars.BarButtonItem bbiBrowsePipeInfo;
        private DevExpress.XtraBars.BarButtonItem bbiFlipFitting;
        private DevExpress.XtraBars.BarButtonItem bbiNorthPointer;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPMDim;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup 标识;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup 节点;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup 管线;
        private DevExpress.XtraBars.BarButtonItem bbiExportPipeToJson;
        private DevExpress.XtraBars.BarButtonItem bbiPMDim;
        private DevExpress.XtraBars.BarButtonItem bbiPipeWidth;
        private DevExpress.XtraBars.BarButtonItem barPipeCal;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpCalculate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.BarStaticItem bsiVersion;
        private DevExpress.XtraBars.BarButtonItem bbiCalZM;
        private DevExpress.XtraBars.BarButtonItem bbiExportPipeJson;
        private DevExpress.XtraBars.BarButtonItem bbiExportExcel;
        private DevExpress.XtraBars.BarButtonItem bbiFilterLevels;
        private DevExpress.XtraBars.BarButtonItem barPipe3DMsg;
        private System.Windows.Forms.ToolTip ttMsg;
        /// <summary>
        /// Each tick prompts to save and then closes the form.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg3DEditGround;
        private DevExpress.XtraBars.BarButtonItem bbiDelFrame;
        private DevExpress.XtraBars.BarButtonItem bbiResetPwd;
        private DevExpress.XtraBars.BarButtonItem bbiUserPwdEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem bbiReloadTemplate;
        private DevExpress.XtraBars.BarButtonItem bbiZMToolBox;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgZMToolBox;
        private DevExpress.XtraBars.BarButtonItem bbiZMSynergetics;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;

        /// <summary>
        /// Closes the progress window whatever the outcome. DoWork catches its own exceptions, so
        /// this handler never sees an error, and callers must check bgJsonResult.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            frmProgress.Close();
        }

        /// <summary>
        /// Attached but empty; no progress is shown beyond the progress window itself.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread. It posts the JSON in bgJsonSource to the calculation endpoint
        /// and stores the reply data in bgJsonResult. Every failure is reported by a message box
        /// and leaves bgJsonResult null.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared first so that a result from an earlier run cannot be mistaken for the answer
            // to this one.
            bgJsonResult = null;
            try
            {
                // POST to "hpipe/cad/cal" under httpUrl, carrying the session token. A null reply
                // is treated as a connection failure.
                string retstring = StaticFunctions.HttpPost(httpUrl + "hpipe/cad/cal", bgJsonSource, userprofile.token);
                Console.WriteLine("cal" + retstring);
                if (retstring != null)
                {
                    // The reply envelope carries a code, a msg and a data part. Only code "0"
                    // counts as success, and data's string form becomes the result.
                    ReCordData retdata = JsonConvert.DeserializeObject<ReCordData>(retstring);
                    if (retdata.code.Equals("0"))
                    {
                        bgJsonResult = retdata.data.ToString();
                    }
                    else
                    {
                        // Non-zero code: the server's message is shown and bgJsonResult stays
                        // null.
                        MessageBox.Show(retdata.msg.ToString());
                        return;
                    }
                }
                else
                {

                    MessageBox.Show("连接服务器失败,请稍后重试！");
                }

            }
            catch (Exception ex)
            {
                // Any exception is shown and swallowed, whether from the request, JSON parsing or
                // a null field. Examples are a null msg or data in the envelope.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the controls and wires tool forms and the worker. It sets up the drawing controls
        /// before RegistCustomCommands runs.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            this.WindowState = FormWindowState.Maximized;

            // Stops users from rearranging the ribbon, so the layout stays as designed.
            ribbonControl1.AllowCustomization = false;
           
            // Eyeshot needs Unlock to be called with a license key before the model is used.
            view3d.Unlock("YOUR-EYESHOT-LICENSE-KEY");
            view3d.OriginSymbol.Visible = false;
            view3d.Grid.Visible = false;
           
          

            g_Pts = new Point3D[0];

            

            // Each tool form gets the drawing control it works on. All of them use the plan view
            // except pZDEdit, which gets dwgViewZD.
            frmAttach.parentDwgView = dwgview;
            formCrossPipeDrawing.dwgview = this.dwgview;
            formInsertFrame.parentDwgView = this.dwgview;
            pFlipOption.dwgview = this.dwgview;
            pZDEdit.dwgview = this.dwgViewZD;

            // Both split containers start with their second panel collapsed.
            splitContainerHori.Panel2Collapsed = true;
            splitContainerVert.Panel2Collapsed = true;

            // The same control options are applied to both drawing views so they behave alike.
            dwgview.Iniset = @"DisableExitProcess=Y,MouseRButtonEnter=N";
            dwgViewZD.Iniset = @"DisableExitProcess=Y,MouseRButtonEnter=N";

            // Custom drawing commands are registered only after both controls are configured.
            RegistCustomCommands();


            // With an Owner set, the tool windows stay above the main form and are minimized and
            // closed with it.
            pInfo.Owner = this;
            frmAttach.Owner = this;
            formInsertFrame.Owner = this;
            pBrowsePipeInfo.Owner = this;
            pFlipOption.Owner = this;
            pNodeRename.Owner = this;

            // The handlers are attached once here. The worker itself is started elsewhere, with
            // bgJsonSource filled in beforehand.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            pZDEdit.Owner = this;
        }

        /// <summary>
        /// Runs last in FormMain_Load. It hides the calculation ribbon page and the 3D road button
        /// whatever the settings say.
        /// </summary>
        private void InitConfig()
        {
            rpCalculate.Visible = false;
            bbiCreateRoad3D.Visibility =  DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Hides the drawing pages, sets the point style on both views and shows a version caption.
        /// It then applies saved settings before InitConfig.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            rp2DPingMian.Visible = false;
            rp2DZongDuan.Visible = false;
            rp3D.Visible = false;
            dwgview.SetSysVarLong("PDMODE", 0);//为了使天正DWG更好转换，默认点的样式是交
            // The second view gets the same point style as the plan view.
            dwgViewZD.SetSysVarLong("PDMODE", 0);
            // The caption pairs a fixed "1.0" with the last-write date of the executable file,
            // formatted yyyy-MM-dd. The date is not read from any assembly version attribute.
            bsiVersion.Caption = "Version：1.0("+  System.IO.File.GetLastWriteTime(this.GetType().Assembly.Location).ToString("yyyy-MM-dd") + "试用版)";
            // Restores the autosave values, cross-pipe width limits and view check boxes written
            // by SaveSettings at the last close.
            LoadSettings();
            InitConfig();
           
        }

        /// <summary>
        /// Close sequence. Settings are written, the user is asked to save, the session is logged
        /// out, any running drawing command is stopped, and the singleton tool forms are disposed.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Written before the save prompt, so settings persist even when the user then cancels
            // the close.
            SaveSettings();


            //保存文件，真麻烦
            string cmdName = "";

            // DoSaveFile returns false when the user picks Cancel or abandons Save As. The close
            // is then cancelled, and logout and disposal are skipped.
            if (!DoSaveFile())
            {
                e.Cancel = true;
                return;
            }

            // The logout is sent as an HTTP DELETE on "auth/token/logout" only when a token is
            // held. Its reply is only written to the console.
            if(!string.IsNullOrEmpty(userprofile.token))
            {
                string retstring = StaticFunctions.Delete(httpUrl + "auth/token/logout",userprofile.token);
                Console.WriteLine("dele" + retstring);
            }

            // If either view is running a command, this close is cancelled and all commands in
            // that view are stopped.
            if (dwgview.IsRuningCommand(ref cmdName))
            {
                e.Cancel = true;
                dwgview.StopAllCommand();
            }

            if (dwgViewZD.IsRuningCommand(ref cmdName))
            {
                e.Cancel = true;
                dwgViewZD.StopAllCommand();
            }
            // Disposal of the form is left to the timer1 tick rather than done inside this event
            // handler.
            timer1.Start();


            // These singletons live outside the form, so they are disposed explicitly here.
            frmAttach.Dispose();
            formInsertFrame.Dispose();
            formCrossPipeDrawing.Dispose();
            pBrowsePipeInfo.Dispose();
            pFlipOption.Dispose();
            pNodeRename.Dispose();
            pInfo.Dispose();
            pZDEdit.Dispose();
        }

        /// <summary>
        /// Stops the timer first so Dispose runs only once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            this.Dispose();
        }

        /// <summary>
        /// Stops itself, then closes only if DoSaveFile allows it. A cancelled prompt leaves the
        /// form open.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();

            if (!DoSaveFile())
            {
                return;
            }
            this.Close();
        }

        /// <summary>
        /// An unnamed drawing opens the Save As dialog on every tick until the user saves it. A
        /// named drawing is overwritten in place through DoSave.
        /// </summary>
        private void timerAutoSave_Tick(object sender, EventArgs e)
        {
            string curFileName = dwgview.GetFileName();
            if (curFileName == "")
            {
                DoSaveAs();
            }
            else
            {
                DoSave(curFileName);
            }
        }

        /// <summary>
        /// The export form receives the plan drawing's current file name, which is an empty string
        /// if the drawing was never saved.
        /// </summary>
        private void DoExportPipeJson()
        {
            FormExportPipeJson pFormExportPipeJson = new FormExportPipeJson(dwgview.GetFileName());
            pFormExportPipeJson.ShowDialog();
        }

        /// <summary>
        /// Excel export works on the shared pipe collection Pipes.dwgPipes and the plan view.
        /// </summary>
        private void DoExportExcel()
        {
            FormExportExcel pFormExportExcel = new FormExportExcel(Pipes.dwgPipes, dwgview);
            pFormExportExcel.ShowDialog();
            
        }

        /// <summary>
        /// Writes the pipe data and the plan DWG to filename, writes the second view beside it when
        /// needed, and finally re-locks the main file.
        /// </summary>
        private void DoSave(string filename)
        {
            // The lock from the previous save holds the file open, so it must be released before
            // the same file can be overwritten.
            if (m_fileLocker != null)
            {
                m_fileLocker.Close();
            }

            // Pipe data is stored into the drawing first, so the DWG written next contains it.
            Pipes.SaveToDwgFile(dwgview, filename);
            dwgview.SaveDwgFile(filename);

            // The flag is set if at least one pipe has a ZD drawing. The loop still visits every
            // pipe after a match.
            bool hasZDPipe = false;
            foreach(Pipe p in Pipes.dwgPipes.pipes)
            {
                var pZDdrawing = Pipes.dwgPipes.GetZDDrawingByPipe(p);
                if (pZDdrawing != null)
                {
                    hasZDPipe = true;
                }
            }

            if (hasZDPipe)
            {
                string zdfilename = filename.Substring(filename.LastIndexOf("\\") + 1, filename.IndexOf(".dwg", StringComparison.OrdinalIgnoreCase) - filename.LastIndexOf("\\") - 1) + "_纵断.dwg";
                zdfilename = filename.Substring(0, filename.LastIndexOf("\\") + 1) + zdfilename;
                dwgViewZD.SaveDwgFile(zdfilename);
            }

            // Reopened read-only so the file just written stays open in this process until the
            // next DoSave or until the form goes away.
            m_fileLocker = new System.IO.FileStream(filename, System.IO.FileMode.Open,System.IO.FileAccess.Read);
        }

        /// <summary>
        /// Returns true when the caller may go on, such as closing. While firstOpenFile is true it
        /// returns true without asking. Yes saves, through Save As for an unnamed drawing, and
        /// returns false only if that dialog is cancelled. No returns true without saving, and
        /// Cancel returns false.
        /// </summary>
        private bool DoSaveFile()
        {
            if (!firstOpenFile)
            {
                DialogResult pRes = MessageBox.Show("是否保存当前图纸？", "保存", MessageBoxButtons.YesNoCancel);
                if (pRes == DialogResult.Yes)
                {
                    string curFileName = dwgview.GetFileName();
                    if (curFileName == "")
                    {
                        DoSaveAs();
                        // m_saveAsDone was just set by DoSaveAs; false means the dialog was
                        // dismissed and nothing was written.
                        if (!m_saveAsDone)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        DoSave(curFileName);
                    }
                    return true;
                }
                if (pRes == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Offers the current file name as the default, e.g. D:\work\a.dwg gives a.dwg. The dialog
        /// adds a .dwg extension. On OK it saves through DoSave and shows the chosen path in the
        /// window title.
        /// </summary>
        private void DoSaveAs()
        {
            string curFileName = dwgview.GetFileName();
            string defaultName = "";
            if (curFileName != "")
            {
                defaultName = curFileName.Substring(curFileName.LastIndexOf("\\") + 1, curFileName.Length - curFileName.LastIndexOf("\\") - 1);
            }

            SaveFileDialog dlgFileOpen = new SaveFileDialog();
            dlgFileOpen.Title = "保存项目";
            dlgFileOpen.FileName = defaultName;
            dlgFileOpen.DefaultExt = "dwg";
            dlgFileOpen.Filter = "dwg项目|*.dwg";
            // Also read by DoSaveFile afterwards, so it is assigned whether or not the user
            // confirms.
            m_saveAsDone = dlgFileOpen.ShowDialog() == DialogResult.OK;
            if (m_saveAsDone)
            {
                DoSave(dlgFileOpen.FileName);
                string version = "HpipeCAD(" + dlgFileOpen.FileName + ")";
                this.Text = version;
            }
        }

        /// <summary>
        /// Reads settings.ini from the user's ApplicationData folder. The lines are read in exactly
        /// the order SaveSettings writes them: a "Version:" header, then one value per line.
        /// </summary>
        void LoadSettings()
        {
            string settingPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\settings.ini";

            // With no settings file, every value keeps the default it had at startup.
            if (!File.Exists(settingPath))
            {
                return;
            }

            FileStream fs = new FileStream(settingPath, System.IO.FileMode.Open);
            StreamReader r = new StreamReader(fs);
            try
            {
                r.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                string strLine = r.ReadLine();
                // Values are read only if the first line holds the "Version:" marker.
                if (strLine.Contains("Version:"))
                {
                    // Trim with the characters of "Version:" strips any of those characters from
                    // both ends. For example, "Version:1.01" becomes "1.01", which parses to 1.01.
                    double version = Convert.ToDouble(strLine.Trim("Version:".ToCharArray()));
                    strLine = r.ReadLine();

                    // The following values are parsed line by line. Convert treats a null line, as
                    // at the end of the file, as false or 0.
                    GlobalManager.Instance.autoSave = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    GlobalManager.Instance.autoSaveStep = Convert.ToDouble(strLine);

                    strLine = r.ReadLine();
                    GlobalManager.Instance.maxCrossPipeWidth = Convert.ToDouble(strLine);

                    strLine = r.ReadLine();
                    GlobalManager.Instance.minCrossPipeWidth = Convert.ToDouble(strLine);               

                    strLine = r.ReadLine();
                    this.bciPmZdPar.Checked = Convert.ToBoolean(strLine); ;

                    strLine = r.ReadLine();
                    this.bciPmZdHori.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShowPMView.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShowZDView.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShow3DView.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShowStatusBarPM.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShowToolBarPM.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShowStatusBarZD.Checked = Convert.ToBoolean(strLine);

                    strLine = r.ReadLine();
                    this.bciShowToolBarZD.Checked = Convert.ToBoolean(strLine);

                   // pipeline设计准则
                    if (version > 1.0)
                    {
                        // maxGC is present only when the header version is above 1.0, so an older
                        // 1.0 file keeps the default maxGC.
                        strLine = r.ReadLine();
                        GlobalManager.Instance.maxGC =  Convert.ToDouble(strLine);
                    }
                    
                    r.Close();
                    fs.Close();
                }
            }
            catch
            {
                // A malformed line throws and ends reading. Values assigned before it stay
                // applied, and the rest keep their defaults.
                r.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Overwrites settings.ini with the header and fourteen values. The order here must match
        /// LoadSettings line for line, or values land in the wrong settings.
        /// </summary>
        void SaveSettings()
        {
            // Any IO or permission error is swallowed, so failing to write settings never blocks
            // closing.
            try
            {
                string settingPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\settings.ini";
                // FileMode.Create replaces any existing file, so no stale lines remain from a
                // longer older file.
                FileStream fs = new FileStream(settingPath, System.IO.FileMode.Create);
                StreamWriter w = new StreamWriter(fs);
                // Version 1.01 is above 1.0, so LoadSettings will also read the maxGC line written
                // last.
                w.WriteLine("Version:1.01");
                w.WriteLine(GlobalManager.Instance.autoSave);
                w.WriteLine(GlobalManager.Instance.autoSaveStep);
                w.WriteLine(GlobalManager.Instance.maxCrossPipeWidth);
                w.WriteLine(GlobalManager.Instance.minCrossPipeWidth);
                w.WriteLine(this.bciPmZdPar.Checked);
                w.WriteLine(this.bciPmZdHori.Checked);
                w.WriteLine(this.bciShowPMView.Checked);
                w.WriteLine(this.bciShowZDView.Checked);
                w.WriteLine(this.bciShow3DView.Checked);
                w.WriteLine(this.bciShowStatusBarPM.Checked);
                w.WriteLine(this.bciShowToolBarPM.Checked);
                w.WriteLine(this.bciShowStatusBarZD.Checked);
                w.WriteLine(this.bciShowToolBarZD.Checked);

                w.WriteLine(GlobalManager.Instance.maxGC);

                // Flushed before closing so every buffered line reaches the file.
                w.Flush();

                w.Close();
                fs.Close();
            }
            catch
            {

            }
        }
    }
}
