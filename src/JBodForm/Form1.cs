/*
 * Runs a Windows Forms monitor for hosts listed in IPList.txt. It talks to each host over TCP port
 * 23 with text commands and parses the comma-separated replies into grids and labels. Picking the
 * ALL tree node polls every listed host once for model, serial and firmware rows. Picking a host
 * connects to it, sends the JBodCmds sequence from a background receive loop that files each reply
 * on a Receiver property by keyword, and lets UpGridTimer_Tick draw those properties every seven
 * seconds. Every minute Monitor_Tick starts MonBG, which walks the file with JBodMonCmds, checks
 * temperature, fan, power and voltage limits, and sends alerts by SMTP mail or an SNMP trap built
 * with BerTlv and BerInt. Pending alert texts live in static fields, and jbodguiconf.xml is read
 * on load and rewritten on each monitor tick and on closing.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Net.Sockets;

namespace JBodForm
{
    //將類別宣告為公開
    public partial class Form1 : Form
    {
        //rscMgr：定義為resourceMgr類別
        public resourceMgr rscMgr;

        /// <summary>
        /// The tree starts with one ALL node from the designer; loadIpList replaces it with a new
        /// ALL node whose children are the trimmed entries of IPList.txt. The text of the picked
        /// node decides everything in ipListTree_AfterSelect: "ALL" means the summary view, and any
        /// other text is used as a host name or address.
        /// </summary>
        private TreeView ipListTree;
        /// <summary>
        /// Pages are removed from and re-added to this control at run time instead of being hidden,
        /// so TabPages holds either allTab alone or the six device pages; code that adds a page
        /// checks IndexOf first so it is never added twice.
        /// </summary>
        private TabControl tabControl;
        private TabPage phyTab;
        private TabPage tempTab;
        private TabPage powerTab;
        private TabPage allTab;
        /// <summary>
        /// Summary grid for the ALL view: one row per answering host, with nowConIp in the IP
        /// column and the three info fields from WriteGrid after it.
        /// </summary>
        private DataGridView allGrid;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// The bold labels carry fixed captions; the matching labels ending in 2 beside them
        /// receive the values.
        /// </summary>
        private Label labModel;
        private Label labSN;
        private Label labFW;
        /// <summary>
        /// labModel2, labSN2 and labFW2 hold the trimmed info fields of the connected host; both
        /// branches of ipListTree_AfterSelect blank them, and only the info section of
        /// UpGridTimer_Tick fills them.
        /// </summary>
        private Label labModel2;
        private Label labSN2;
        private Label labFW2;
        /// <summary>
        /// Runs Do_Work, which loops without returning, so the worker stays busy from its first
        /// start onward; every RunWorkerAsync call in the form is guarded by IsBusy, and
        /// ConnectSocket also checks IsBusy to decide who reads the login greeting.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Filled from the dev reply, one row per (device, status) pair.
        /// </summary>
        private DataGridView deviceGrid;
        /// <summary>
        /// One row per group of six counters fields, plus a seventh Link cell taken from the link
        /// reply at the same position.
        /// </summary>
        private DataGridView phyGrid;
        private DataGridView tempGrid;
        /// <summary>
        /// Filled from the power reply, one row per (power, status) pair; a status of exactly
        /// "fail" also raises the power alert.
        /// </summary>
        private DataGridView powerGrid;
        private DataGridViewTextBoxColumn colLocation;
        private DataGridViewTextBoxColumn colTemp;
        private TabPage fanTab;
        private TabPage voltageTab;
        private DataGridView fanGrid;
        private DataGridViewTextBoxColumn colFan;
        private DataGridViewTextBoxColumn colRpm;
        private DataGridView voltageGrid;
        private DataGridViewTextBoxColumn colVoltage1;
        private DataGridViewTextBoxColumn colVoltage2;
        private DataGridViewTextBoxColumn colDevice;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colPower;
        private DataGridViewTextBoxColumn colPowerStatus;
        private DataGridViewTextBoxColumn colIp;
        private DataGridViewTextBoxColumn colModel;
        private DataGridViewTextBoxColumn colSn;
        private DataGridViewTextBoxColumn colFw;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsEditList;
        private ToolStripMenuItem tsEvent;
        private ToolStripMenuItem addIPToolStripMenuItem;
        private ToolStripMenuItem deleteIPToolStripMenuItem;
        private ToolStripMenuItem mailToolStripMenuItem;
        private ToolStripMenuItem sNMPToolStripMenuItem;
        private Button btnRescan;
        private TabPage devTab;
        /// <summary>
        /// Interval 60000 ms: once a minute Monitor_Tick starts a MonBG sweep over every IP in the
        /// file and then rewrites jbodguiconf.xml.
        /// </summary>
        private Timer MonTimer;
        /// <summary>
        /// Interval 7000 ms: every seven seconds UpGridTimer_Tick moves the stored replies into the
        /// grids and labels. It is a Windows Forms timer, so its handler runs on the UI thread and
        /// may touch controls directly.
        /// </summary>
        private Timer UpGridTimer;
        /// <summary>
        /// Runs MonBGDo_Work. WorkerSupportsCancellation only permits CancelAsync calls; the sweep
        /// never reads CancellationPending, so a cancel request does not stop a sweep in progress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker MonBG;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Status text: "Loading..." before a selection, "Node Not Ready" after a failed ping, "GUI
        /// INFO" after an ALL poll writes a host, and "UG: Ready" when the receiver reports the
        /// round finished.
        /// </summary>
        private ToolStripStatusLabel labJbodGuiStatus;
        private DataGridViewTextBoxColumn colGroup;
        private DataGridViewTextBoxColumn colPhyNo;
        private DataGridViewTextBoxColumn colError1;
        private DataGridViewTextBoxColumn colError2;
        private DataGridViewTextBoxColumn colError3;
        private DataGridViewTextBoxColumn colError4;
        /// <summary>
        /// Seventh PHY column, filled from the link reply entry whose position matches the row.
        /// </summary>
        private DataGridViewTextBoxColumn colLink;
        
        /// <summary>
        /// Owns MonTimer and UpGridTimer, which were created with it; DisposeComponents disposes
        /// it, which also stops both timers.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //宣告靜態字串為Null
        private static string tmpStr = null;
        /// <summary>
        /// Text of the last picked tree node, stored before any check, so it can be "ALL" or a host
        /// whose ping failed; btnRescan_Click reconnects to whatever it holds.
        /// </summary>
        private static string linkIp = null;
        private static string infoData = null;
        private static string linkData = null;
        /// <summary>
        /// Host currently being polled by getAllNodeInfo. WriteGrid copies it into the IP column,
        /// so it must be set before WriteGrid runs for that host. Picking ALL resets it to null
        /// first.
        /// </summary>
        private static string nowConIp = null;
        /// <summary>
        /// Most recent chunk read by Do_Work, decoded as ASCII. It is appended to tmpStr, and both
        /// are set back to null once a chunk containing "&gt;" has been handled.
        /// </summary>
        private static string receivedata;
        /// <summary>
        /// Pending alert texts, shared by UpGridTimer_Tick and MonBGDo_Work. Parsing fills one when
        /// a limit is crossed, and only MonBGDo_Work sends and clears them. While a text is
        /// non-null, the code that would reset the matching FailSent flag to "false" is skipped.
        /// </summary>
        private static string sendPwrFailMsg = null;
        private static string sendFanFailMsg = null;
        private static string sendTempFailMsg = null;
        private static string sendVoltageFailMsg = null;
        /// <summary>
        /// Position in JBodCmds of the command whose reply Do_Work expects. Each recognised reply
        /// adds one; when it reaches JBodCmds.Length (9) it returns to 0 and the socket is closed.
        /// AfterSelect and Rescan set it to 0 before sending the first entry.
        /// </summary>
        private static int JBodCmdNum = 0;
        /// <summary>
        /// Nine entries filled by the static constructor: the login password first, then eight gui
        /// queries. The array length is what tells Do_Work that the round is complete, so adding a
        /// command also means enlarging the array.
        /// </summary>
        private static string[] JBodCmds = new string[9];
        /// <summary>
        /// The eight gui queries without the password entry. MonBGDo_Work answers the password
        /// prompt separately, then sends these in order, one per prompt; the array length ends its
        /// loop.
        /// </summary>
        private static string[] JBodMonCmds = new string[8];

        /// <summary>
        /// Socket for the single-host view. ConnectSocket replaces it on each selection or rescan,
        /// and Do_Work reads it from the worker thread. It stays null until the first ConnectSocket
        /// call.
        /// </summary>
        private Socket mySocket;

        //實作Form1(建構子)
        public Form1()
        {
            // If building the controls or resourceMgr throws, the catch disposes the partly built
            // form and rethrows the same exception with a bare throw, keeping its stack.
            try
            {
                //呼叫InitializeComponent()
                InitializeComponent();
                // 實作resourceMgr類別的資源
                rscMgr = new resourceMgr();
                // rscMgr is later handed to AddIPForm, MailForm and SNMPForm, and formmain gives
                // it a reference back to this form.
                rscMgr.formmain = this;
            }
            //如果例外狀況發生，就釋放資源後再拋出
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        // 代替Dispose函式使用
        // 提示：並無釋放『全域』物件，在解構式您可以加強內容
        private void DisposeComponents()
        {
            // Null when InitializeComponent never ran its first line; disposing the container also
            // disposes both timers, so they stop ticking once the form is gone.
            if (components != null)
            {
                components.Dispose();
            };
        }

        /// <summary>
        /// Returns 0 on every call; nothing is connected or counted.
        /// </summary>
        public int ConSvr()
        {
            int ConTotal = 0;
            return ConTotal;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("ALL");
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ipListTree = new System.Windows.Forms.TreeView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.allTab = new System.Windows.Forms.TabPage();
            this.allGrid = new System.Windows.Forms.DataGridView();
            this.colIp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devTab = new System.Windows.Forms.TabPage();
            this.deviceGrid = new System.Windows.Forms.DataGridView();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phyTab = new System.Windows.Forms.TabPage();
            this.phyGrid = new System.Windows.Forms.DataGridView();
            this.colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhyNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tempTab = new System.Windows.Forms.TabPage();
            this.tempGrid = new System.Windows.Forms.DataGridView();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fanTab = new System.Windows.Forms.TabPage();
            this.fanGrid = new System.Windows.Forms.DataGridView();
            this.colFan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRpm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.powerTab = new System.Windows.Forms.TabPage();
            this.powerGrid = new System.Windows.Forms.DataGridView();
            this.colPower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPowerStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.voltageTab = new System.Windows.Forms.TabPage();
            this.voltageGrid = new System.Windows.Forms.DataGridView();
            this.colVoltage1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVoltage2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labModel = new System.Windows.Forms.Label();
            this.labModel2 = new System.Windows.Forms.Label();
            this.labSN = new System.Windows.Forms.Label();
            this.labSN2 = new System.Windows.Forms.Label();
            this.labFW = new System.Windows.Forms.Label();
            this.labFW2 = new System.Windows.Forms.Label();
            this.btnRescan = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsEditList = new System.Windows.Forms.ToolStripMenuItem();
            this.addIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.mailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sNMPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MonTimer = new System.Windows.Forms.Timer(this.components);
            this.UpGridTimer = new System.Windows.Forms.Timer(this.components);
            this.MonBG = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labJbodGuiStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl.SuspendLayout();
            this.allTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allGrid)).BeginInit();
            this.devTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).BeginInit();
            this.phyTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phyGrid)).BeginInit();
            this.tempTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempGrid)).BeginInit();
            this.fanTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fanGrid)).BeginInit();
            this.powerTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerGrid)).BeginInit();
            this.voltageTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voltageGrid)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ipListTree
            // 
            this.ipListTree.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ipListTree.Location = new System.Drawing.Point(0, 142);
            this.ipListTree.Name = "ipListTree";
            treeNode1.Name = "allNode";
            treeNode1.Text = "ALL";
            treeNode1.ToolTipText = "All IP List";
            this.ipListTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.ipListTree.Size = new System.Drawing.Size(188, 349);
            this.ipListTree.TabIndex = 0;
            this.ipListTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ipListTree_AfterSelect);
            this.ipListTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.ipListTree_BeforeSelect);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.allTab);
            this.tabControl.Controls.Add(this.devTab);
            this.tabControl.Controls.Add(this.phyTab);
            this.tabControl.Controls.Add(this.tempTab);
            this.tabControl.Controls.Add(this.fanTab);
            this.tabControl.Controls.Add(this.powerTab);
            this.tabControl.Controls.Add(this.voltageTab);
            this.tabControl.Location = new System.Drawing.Point(190, 31);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(617, 462);
            this.tabControl.TabIndex = 1;
            // 
            // allTab
            // 
            this.allTab.AutoScroll = true;
            this.allTab.Controls.Add(this.allGrid);
            this.allTab.Location = new System.Drawing.Point(4, 22);
            this.allTab.Name = "allTab";
            this.allTab.Size = new System.Drawing.Size(597, 436);
            this.allTab.TabIndex = 4;
            this.allTab.Text = "ALL";
            this.allTab.UseVisualStyleBackColor = true;
            // 
            // allGrid
            // 
            this.allGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.allGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.allGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.allGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.allGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIp,
            this.colModel,
            this.colSn,
            this.colFw});
            this.allGrid.Location = new System.Drawing.Point(5, 11);
            this.allGrid.Name = "allGrid";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.allGrid.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.allGrid.RowTemplate.Height = 24;
            this.allGrid.Size = new System.Drawing.Size(585, 417);
            this.allGrid.TabIndex = 0;
            // 
            // colIp
            // 
            this.colIp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colIp.HeaderText = "IP";
            this.colIp.Name = "colIp";
            this.colIp.ReadOnly = true;
            this.colIp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colModel
            // 
            this.colModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colModel.HeaderText = "Model";
            this.colModel.Name = "colModel";
            this.colModel.ReadOnly = true;
            // 
            // colSn
            // 
            this.colSn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSn.HeaderText = "S/N";
            this.colSn.Name = "colSn";
            this.colSn.ReadOnly = true;
            // 
            // colFw
            // 
            this.colFw.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFw.HeaderText = "F/W Ver.";
            this.colFw.Name = "colFw";
            this.colFw.ReadOnly = true;
            // 
            // devTab
            // 
            this.devTab.Controls.Add(this.deviceGrid);
            this.devTab.Location = new System.Drawing.Point(4, 22);
            this.devTab.Name = "devTab";
            this.devTab.Padding = new System.Windows.Forms.Padding(3);
            this.devTab.Size = new System.Drawing.Size(597, 436);
            this.devTab.TabIndex = 0;
            this.devTab.Text = "DEVICE";
            this.devTab.UseVisualStyleBackColor = true;
            // 
            // deviceGrid
            // 
            this.deviceGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.deviceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deviceGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevice,
            this.colStatus});
            this.deviceGrid.Location = new System.Drawing.Point(5, 11);
            this.deviceGrid.Name = "deviceGrid";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.deviceGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.deviceGrid.RowTemplate.Height = 24;
            this.deviceGrid.Size = new System.Drawing.Size(585, 417);
            this.deviceGrid.TabIndex = 0;
            // 
            // colDevice
            // 
            this.colDevice.HeaderText = "Device";
            this.colDevice.Name = "colDevice";
            this.colDevice.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // phyTab
            // 
            this.phyTab.Controls.Add(this.phyGrid);
            this.phyTab.Location = new System.Drawing.Point(4, 22);
            this.phyTab.Name = "phyTab";
            this.phyTab.Padding = new System.Windows.Forms.Padding(3);
            this.phyTab.Size = new System.Drawing.Size(609, 436);
            this.phyTab.TabIndex = 1;
            this.phyTab.Text = "PHY";
            this.phyTab.UseVisualStyleBackColor = true;
            // 
            // phyGrid
            // 
            this.phyGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.phyGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.phyGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.phyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGroup,
            this.colPhyNo,
            this.colError1,
            this.colError2,
            this.colError3,
            this.colError4,
            this.colLink});
            this.phyGrid.Location = new System.Drawing.Point(5, 11);
            this.phyGrid.Name = "phyGrid";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.phyGrid.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.phyGrid.RowTemplate.Height = 24;
            this.phyGrid.Size = new System.Drawing.Size(585, 417);
            this.phyGrid.TabIndex = 0;
            // 
            // colGroup
            // 
            this.colGroup.FillWeight = 50F;
            this.colGroup.HeaderText = "Group";
            this.colGroup.Name = "colGroup";
            // 
            // colPhyNo
            // 
            this.colPhyNo.FillWeight = 71F;
            this.colPhyNo.HeaderText = "PHY NO.";
            this.colPhyNo.Name = "colPhyNo";
            // 
            // colError1
            // 
            this.colError1.FillWeight = 71F;
            this.colError1.HeaderText = "ERROR1";
            this.colError1.Name = "colError1";
            // 
            // colError2
            // 
            this.colError2.FillWeight = 71F;
            this.colError2.HeaderText = "ERROR2";
            this.colError2.Name = "colError2";
            // 
            // colError3
            // 
            this.colError3.FillWeight = 71F;
            this.colError3.HeaderText = "ERROR3";
            this.colError3.Name = "colError3";
            // 
            // colError4
            // 
            this.colError4.FillWeight = 71F;
            this.colError4.HeaderText = "ERROR4";
            this.colError4.Name = "colError4";
            // 
            // colLink
            // 
            this.colLink.FillWeight = 40F;
            this.colLink.HeaderText = "Link";
            this.colLink.Name = "colLink";
            // 
            // tempTab
            // 
            this.tempTab.Controls.Add(this.tempGrid);
            this.tempTab.Location = new System.Drawing.Point(4, 22);
            this.tempTab.Name = "tempTab";
            this.tempTab.Size = new System.Drawing.Size(597, 436);
            this.tempTab.TabIndex = 2;
            this.tempTab.Text = "TEMP";
            this.tempTab.UseVisualStyleBackColor = true;
            // 
            // tempGrid
            // 
            this.tempGrid.AllowUserToDeleteRows = false;
            this.tempGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tempGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.tempGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tempGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLocation,
            this.colTemp});
            this.tempGrid.Location = new System.Drawing.Point(5, 11);
            this.tempGrid.Name = "tempGrid";
            this.tempGrid.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.tempGrid.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.tempGrid.RowTemplate.Height = 24;
            this.tempGrid.Size = new System.Drawing.Size(585, 417);
            this.tempGrid.TabIndex = 0;
            // 
            // colLocation
            // 
            this.colLocation.HeaderText = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colTemp
            // 
            this.colTemp.HeaderText = "Temperature";
            this.colTemp.Name = "colTemp";
            this.colTemp.ReadOnly = true;
            // 
            // fanTab
            // 
            this.fanTab.Controls.Add(this.fanGrid);
            this.fanTab.Location = new System.Drawing.Point(4, 22);
            this.fanTab.Name = "fanTab";
            this.fanTab.Size = new System.Drawing.Size(597, 436);
            this.fanTab.TabIndex = 5;
            this.fanTab.Text = "FAN";
            this.fanTab.UseVisualStyleBackColor = true;
            // 
            // fanGrid
            // 
            this.fanGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.fanGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.fanGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fanGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFan,
            this.colRpm});
            this.fanGrid.Location = new System.Drawing.Point(5, 11);
            this.fanGrid.Name = "fanGrid";
            this.fanGrid.ReadOnly = true;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.fanGrid.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.fanGrid.RowTemplate.Height = 24;
            this.fanGrid.Size = new System.Drawing.Size(585, 417);
            this.fanGrid.TabIndex = 2;
            // 
            // colFan
            // 
            this.colFan.HeaderText = "FAN";
            this.colFan.Name = "colFan";
            this.colFan.ReadOnly = true;
            // 
            // colRpm
            // 
            this.colRpm.HeaderText = "RPM";
            this.colRpm.Name = "colRpm";
            this.colRpm.ReadOnly = true;
            // 
            // powerTab
            // 
            this.powerTab.Controls.Add(this.powerGrid);
            this.powerTab.Location = new System.Drawing.Point(4, 22);
            this.powerTab.Name = "powerTab";
            this.powerTab.Size = new System.Drawing.Size(597, 436);
            this.powerTab.TabIndex = 3;
            this.powerTab.Text = "POWER";
            this.powerTab.UseVisualStyleBackColor = true;
            // 
            // powerGrid
            // 
            this.powerGrid.AllowUserToDeleteRows = false;
            this.powerGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.powerGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.powerGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.powerGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPower,
            this.colPowerStatus});
            this.powerGrid.Location = new System.Drawing.Point(5, 11);
            this.powerGrid.Name = "powerGrid";
            this.powerGrid.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.Format = "N0";
            dataGridViewCellStyle12.NullValue = null;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.powerGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.powerGrid.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.powerGrid.RowTemplate.Height = 24;
            this.powerGrid.Size = new System.Drawing.Size(585, 417);
            this.powerGrid.TabIndex = 0;
            // 
            // colPower
            // 
            this.colPower.HeaderText = "Power";
            this.colPower.Name = "colPower";
            this.colPower.ReadOnly = true;
            // 
            // colPowerStatus
            // 
            this.colPowerStatus.HeaderText = "Status";
            this.colPowerStatus.Name = "colPowerStatus";
            this.colPowerStatus.ReadOnly = true;
            this.colPowerStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPowerStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // voltageTab
            // 
            this.voltageTab.Controls.Add(this.voltageGrid);
            this.voltageTab.Location = new System.Drawing.Point(4, 22);
            this.voltageTab.Name = "voltageTab";
            this.voltageTab.Size = new System.Drawing.Size(597, 436);
            this.voltageTab.TabIndex = 6;
            this.voltageTab.Text = "VOLTAGE";
            this.voltageTab.UseVisualStyleBackColor = true;
            // 
            // voltageGrid
            // 
            this.voltageGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.voltageGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.voltageGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.voltageGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVoltage1,
            this.colVoltage2});
            this.voltageGrid.Location = new System.Drawing.Point(5, 11);
            this.voltageGrid.Name = "voltageGrid";
            this.voltageGrid.ReadOnly = true;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.voltageGrid.RowsDefaultCellStyle = dataGridViewCellStyle15;
            this.voltageGrid.RowTemplate.Height = 24;
            this.voltageGrid.Size = new System.Drawing.Size(585, 417);
            this.voltageGrid.TabIndex = 0;
            // 
            // colVoltage1
            // 
            this.colVoltage1.HeaderText = "Voltage1";
            this.colVoltage1.Name = "colVoltage1";
            this.colVoltage1.ReadOnly = true;
            // 
            // colVoltage2
            // 
            this.colVoltage2.HeaderText = "Voltage2";
            this.colVoltage2.Name = "colVoltage2";
            this.colVoltage2.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Info;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanel1.Controls.Add(this.labModel);
            this.flowLayoutPanel1.Controls.Add(this.labModel2);
            this.flowLayoutPanel1.Controls.Add(this.labSN);
            this.flowLayoutPanel1.Controls.Add(this.labSN2);
            this.flowLayoutPanel1.Controls.Add(this.labFW);
            this.flowLayoutPanel1.Controls.Add(this.labFW2);
            this.flowLayoutPanel1.Controls.Add(this.btnRescan);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(188, 100);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // labModel
            // 
            this.labModel.AutoSize = true;
            this.labModel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labModel.Location = new System.Drawing.Point(3, 3);
            this.labModel.Margin = new System.Windows.Forms.Padding(3);
            this.labModel.Name = "labModel";
            this.labModel.Size = new System.Drawing.Size(47, 14);
            this.labModel.TabIndex = 0;
            this.labModel.Text = "Model :";
            // 
            // labModel2
            // 
            this.labModel2.AutoEllipsis = true;
            this.labModel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labModel2.Location = new System.Drawing.Point(56, 3);
            this.labModel2.Margin = new System.Windows.Forms.Padding(3);
            this.labModel2.Name = "labModel2";
            this.labModel2.Size = new System.Drawing.Size(109, 16);
            this.labModel2.TabIndex = 3;
            // 
            // labSN
            // 
            this.labSN.AutoSize = true;
            this.labSN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSN.Location = new System.Drawing.Point(3, 25);
            this.labSN.Margin = new System.Windows.Forms.Padding(3);
            this.labSN.Name = "labSN";
            this.labSN.Size = new System.Drawing.Size(30, 14);
            this.labSN.TabIndex = 1;
            this.labSN.Text = "S/N :";
            // 
            // labSN2
            // 
            this.labSN2.AutoEllipsis = true;
            this.labSN2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labSN2.Location = new System.Drawing.Point(39, 25);
            this.labSN2.Margin = new System.Windows.Forms.Padding(3);
            this.labSN2.Name = "labSN2";
            this.labSN2.Size = new System.Drawing.Size(134, 16);
            this.labSN2.TabIndex = 4;
            // 
            // labFW
            // 
            this.labFW.AutoSize = true;
            this.labFW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labFW.Location = new System.Drawing.Point(3, 47);
            this.labFW.Margin = new System.Windows.Forms.Padding(3);
            this.labFW.Name = "labFW";
            this.labFW.Size = new System.Drawing.Size(32, 14);
            this.labFW.TabIndex = 2;
            this.labFW.Text = "F/W :";
            // 
            // labFW2
            // 
            this.labFW2.AutoEllipsis = true;
            this.labFW2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labFW2.Location = new System.Drawing.Point(41, 47);
            this.labFW2.Margin = new System.Windows.Forms.Padding(3);
            this.labFW2.Name = "labFW2";
            this.labFW2.Size = new System.Drawing.Size(100, 16);
            this.labFW2.TabIndex = 5;
            // 
            // btnRescan
            // 
            this.btnRescan.AutoSize = true;
            this.btnRescan.Location = new System.Drawing.Point(3, 69);
            this.btnRescan.Name = "btnRescan";
            this.btnRescan.Size = new System.Drawing.Size(146, 25);
            this.btnRescan.TabIndex = 10;
            this.btnRescan.Text = "Rescan";
            this.btnRescan.UseVisualStyleBackColor = true;
            this.btnRescan.Click += new System.EventHandler(this.btnRescan_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Do_Work);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEditList,
            this.tsEvent});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(819, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsEditList
            // 
            this.tsEditList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addIPToolStripMenuItem,
            this.deleteIPToolStripMenuItem});
            this.tsEditList.Name = "tsEditList";
            this.tsEditList.Size = new System.Drawing.Size(77, 20);
            this.tsEditList.Text = "Edit List (&E)";
            // 
            // addIPToolStripMenuItem
            // 
            this.addIPToolStripMenuItem.Name = "addIPToolStripMenuItem";
            this.addIPToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.addIPToolStripMenuItem.Text = "Add IP";
            this.addIPToolStripMenuItem.Click += new System.EventHandler(this.AddIP);
            // 
            // deleteIPToolStripMenuItem
            // 
            this.deleteIPToolStripMenuItem.Name = "deleteIPToolStripMenuItem";
            this.deleteIPToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.deleteIPToolStripMenuItem.Text = "Delete IP";
            this.deleteIPToolStripMenuItem.Click += new System.EventHandler(this.DelIP);
            // 
            // tsEvent
            // 
            this.tsEvent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mailToolStripMenuItem,
            this.sNMPToolStripMenuItem});
            this.tsEvent.Name = "tsEvent";
            this.tsEvent.Size = new System.Drawing.Size(66, 20);
            this.tsEvent.Text = "Event (&V)";
            // 
            // mailToolStripMenuItem
            // 
            this.mailToolStripMenuItem.Name = "mailToolStripMenuItem";
            this.mailToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.mailToolStripMenuItem.Text = "Mail";
            this.mailToolStripMenuItem.Click += new System.EventHandler(this.mailToolStripMenuItem_Click);
            // 
            // sNMPToolStripMenuItem
            // 
            this.sNMPToolStripMenuItem.Name = "sNMPToolStripMenuItem";
            this.sNMPToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.sNMPToolStripMenuItem.Text = "SNMP";
            this.sNMPToolStripMenuItem.Click += new System.EventHandler(this.sNMPToolStripMenuItem_Click);
            // 
            // MonTimer
            // 
            this.MonTimer.Enabled = true;
            this.MonTimer.Interval = 60000;
            this.MonTimer.Tick += new System.EventHandler(this.Monitor_Tick);
            // 
            // UpGridTimer
            // 
            this.UpGridTimer.Enabled = true;
            this.UpGridTimer.Interval = 7000;
            this.UpGridTimer.Tick += new System.EventHandler(this.UpGridTimer_Tick);
            // 
            // MonBG
            // 
            this.MonBG.WorkerSupportsCancellation = true;
            this.MonBG.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MonBGDo_Work);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labJbodGuiStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 508);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(819, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labJbodGuiStatus
            // 
            this.labJbodGuiStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.labJbodGuiStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labJbodGuiStatus.Name = "labJbodGuiStatus";
            this.labJbodGuiStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = false;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(819, 530);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ipListTree);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "JBod GUI";
            this.Load += new System.EventHandler(this.Form1_OnLoad);
            this.Shown += new System.EventHandler(this.Form1_OnShown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JBodGUI_Closing);
            this.tabControl.ResumeLayout(false);
            this.allTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allGrid)).EndInit();
            this.devTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).EndInit();
            this.phyTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.phyGrid)).EndInit();
            this.tempTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tempGrid)).EndInit();
            this.fanTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fanGrid)).EndInit();
            this.powerTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerGrid)).EndInit();
            this.voltageTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.voltageGrid)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Fills the IP tree first, then scans jbodguiconf.xml node by node with a forward-only
        /// reader. Each opened element's name is remembered, the text that follows goes into the
        /// GUIConf field of that name, and an end tag forgets the name. Only the seven SNMP and
        /// MAIL settings are matched; the FAIL_SENT elements that WriteConfXml writes under EVENT
        /// fall through every branch. If the file does not exist, nothing is read.
        /// </summary>
        private void Form1_OnLoad(object sender, System.EventArgs e)
        {
            XmlTextReader xmlReader = null;
            string tmp = null;
            GUIConf guiConf = null;

            guiConf = new GUIConf();

            try
            {
                //載入ipList
                loadIpList();

                FileInfo xmlFile = new FileInfo("jbodguiconf.xml");

                if (xmlFile.Exists)
                {
                    xmlReader = new XmlTextReader("jbodguiconf.xml");
                    // With no resolver, any external DTD or entity named in the file is not
                    // fetched while reading.
                    xmlReader.XmlResolver = null;

                    while (xmlReader.Read())
                    {
                        switch (xmlReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Example: reading <SMTP_PORT>25</SMTP_PORT> sets tmp to
                                // "SMTP_PORT" at the start tag, stores "25" in smtpPort at the
                                // text node, and clears tmp at the end tag.
                                tmp = xmlReader.Name;
                                break;
                            case XmlNodeType.Text:
                                if (tmp == "ENABLED_SNMP")
                                {
                                    guiConf.enSnmp = xmlReader.Value;
                                }
                                else if (tmp == "SNMP_RECEIVER_IP")
                                {
                                    guiConf.snmpRecvIp = xmlReader.Value;
                                }
                                else if (tmp == "ENABLED_MAIL")
                                {
                                    guiConf.enMail = xmlReader.Value;
                                }
                                else if (tmp == "SMTP_IP")
                                {
                                    guiConf.smtpIp = xmlReader.Value;
                                }
                                else if (tmp == "SMTP_PORT")
                                {
                                    guiConf.smtpPort = xmlReader.Value;
                                }
                                else if (tmp == "MAIL_SENDER")
                                {
                                    guiConf.sender = xmlReader.Value;
                                }
                                else if (tmp == "MAIL_RECIPIENT")
                                {
                                    guiConf.recipient = xmlReader.Value;
                                }

                                break;
                            case XmlNodeType.EndElement:
                                // Clearing the name stops text that comes after a closing tag from
                                // being filed under the element just closed; whitespace between
                                // elements arrives as Whitespace nodes and matches no case either
                                // way.
                                tmp = null;
                                break;
                        }
                    }
                    xmlReader.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Read or parse errors close the reader and go only to debug output; settings read
                // before the error remain in guiConf.
                xmlReader.Close();
                Debug.WriteLine("Form1_OnLoad Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// Handles the Shown event with an empty try block, so nothing runs when the form first
        /// appears.
        /// </summary>
        private void Form1_OnShown(object sender, System.EventArgs e)
        {
            try
            {

            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Form1_OnShown Error MSG:" + ex.Message);
            }
        }        

        //以str寫入AllGrid
        public void WriteGrid(string str)
        {
            //宣告rows為字串陣列
            string[] rows = null;
            //宣告temp為字串
            string temp = null;
            // step counts fields within the current group of three and wraps to 0 after each
            // group, so tempStr, sized 3, is only ever indexed 0 to 2.
            int step = 0;
            int infoIndex = 0;
            int tempNum = 0;
            //宣告tempStr為字串陣列
            string[] tempStr = null;

            //宣告tmpInfo為字串陣列
            String[] tmpInfo = null;

            try
            {
                // Parses one gui info reply into allGrid rows. The text after "info" is cut at the
                // first "cmd >", split on commas and taken three fields at a time as model, serial
                // and firmware, matching the column order after colIp. getAllNodeInfo calls this
                // once per host after setting nowConIp.
                Debug.WriteLine("\nInsert All Grid :" + str);

                step = 0;

                infoIndex = 0;

                tempNum = 0;

                temp = null;

                //取出資訊的字元
                infoIndex = str.IndexOf("info");

                //當資訊的字元 > -1
                if (infoIndex > -1)
                {
                    tempStr = new string[3];

                    // +5 skips the four letters of "info" and one more character. Example: str =
                    // "gui info\r\nM,S,F\r\ncmd >" has "info" at 4, so temp begins at index 9 with
                    // "\nM,S,F\r\ncmd >". Cut at the prompt and split, it gives "\nM", "S" and
                    // "F\r\n", which are stored without trimming.
                    temp = str.Substring(infoIndex + 5);

                    // The test is > 0, so the prompt must have text before it; a reply without
                    // "cmd >", or with nothing between "info" and the prompt, adds no rows.
                    tempNum = temp.IndexOf("cmd >");

                    //當取出的字元數 > 0
                    if (tempNum > 0)
                    {

                        temp = temp.Substring(0, tempNum);

                        // A trailing group of one or two fields never reaches the grid; for
                        // example, five fields add one row and the last two stay in tempStr.
                        tmpInfo = temp.Split(',');

                        foreach (string s in tmpInfo)
                        {
                            tempStr[step] = s;

                            step++;

                            if (step == 3)
                            {
                                // Reset before the row is built so the next field starts a new
                                // triple.
                                step = 0;

                                //取出型號、序號、硬體版本
                                rows = new string[4] { nowConIp, tempStr[0], tempStr[1], tempStr[2] };

                                //添加資料
                                allGrid.Rows.Add(rows);
                            }
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any error stops parsing this reply; rows already added stay in the grid.
                Debug.WriteLine("Write Grid 2 Error MSG:" + ex.Message);
            }


        }

        //背景接收裝置回應並依序送出命令
        private void Do_Work(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Receive loop for the single-host view, running on backgroundWorker1's thread. Bytes
            // from mySocket are decoded and appended to tmpStr until a chunk containing ">"
            // arrives. The whole reply is then classified by the first keyword it contains and
            // stored on a Receiver property, and the next JBodCmds entry is sent. UpGridTimer_Tick
            // later draws from Receiver properties of the same names.
            Receiver myReceiver = null;
            //宣告sendagain為bool
            Boolean sendAgain = false;
            //宣告data為位元資料
            byte[] data;
            //宣告rec為int
            int rec;

            Form1.SocketEvent mySocketEvent = null;

            //宣告data為Null
            data = null;

            // 初始化sendagain為false
            sendAgain = false;

            // 初始化myReceiver為Receiver類別
            myReceiver = new Receiver();

            mySocketEvent = new Form1.SocketEvent();

            // WriteData only prints its argument to debug output, so events raised by this
            // receiver show up in the debug log.
            myReceiver.DataReceiverEvent += new SocketEH(mySocketEvent.WriteData);

            // The loop has no exit, so this worker stays busy for the life of the form; that is
            // why later RunWorkerAsync calls are skipped by their IsBusy checks instead of
            // starting a second reader.
            while (true)
            {
                //設定sendAgain為false
                sendAgain = false;
                try
                {
                    //當裝置已連結時
                    if (mySocket.Connected)
                    {
                        //設定data為大小3096的位元組陣列
                        data = new byte[3096];

                        //接收的長度
                        rec = mySocket.Receive(data);
                        //如果接收的長度>0
                        if (rec > 0)
                        {
                            // Up to 3096 bytes per read, decoded as ASCII; any byte above 127
                            // becomes '?'.
                            Form1.receivedata = System.Text.Encoding.ASCII.GetString(data, 0, rec);

                            // TCP Client Request Data use '.Send'
                            // Receiver Data use '.Receive'
                            Form1.tmpStr = Form1.tmpStr + Form1.receivedata;

                            // Only the newest chunk is tested for ">", while the keyword tests
                            // below run on the whole accumulated tmpStr. A reply split across
                            // several reads is therefore classified once, when the chunk holding
                            // its prompt arrives.
                            if (Form1.receivedata.IndexOf(">") > -1)
                            {
                                Debug.WriteLine("\n" + Form1.tmpStr);

                                //若資料包含密碼的回應
                                if (Form1.tmpStr.IndexOf("DEVICE_PASSWORD") > -1)
                                {
                                    // Tests run in a fixed order and the first match wins:
                                    // password text, info, dev, counters, temp, fan, power,
                                    // voltage, link. A reply containing two keywords goes to the
                                    // earlier one, so reordering these branches changes where
                                    // replies land.
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("info") > -1)
                                {
                                    myReceiver.InfoData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("dev") > -1)
                                {
                                    myReceiver.DevData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("counters") > -1)
                                {
                                    myReceiver.PhyData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("temp") > -1)
                                {
                                    myReceiver.TempData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("fan") > -1)
                                {
                                    myReceiver.FanData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("power") > -1)
                                {
                                    myReceiver.PwrData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("voltage") > -1)
                                {
                                    myReceiver.VoltageData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }
                                else if (Form1.tmpStr.IndexOf("link") > -1)
                                {
                                    myReceiver.LinkData = Form1.tmpStr;
                                    Form1.JBodCmdNum = Form1.JBodCmdNum + 1;
                                    sendAgain = true;
                                }

                                if (sendAgain)
                                {
                                    // After the ninth reply the counter equals JBodCmds.Length, so
                                    // it returns to 0, SendFinish is set, sync is called and the
                                    // socket is closed. Connected then reads false and the loop
                                    // skips its body until ConnectSocket installs a new socket.
                                    // Otherwise the command at the new index is sent.
                                    if (Form1.JBodCmdNum >= Form1.JBodCmds.Length)
                                    {
                                        Form1.JBodCmdNum = 0;
                                        myReceiver.SendFinish = true;
                                        myReceiver.sync("Sync Test");
                                        mySocket.Close();
                                    }
                                    else
                                    {
                                        // Send message
                                        SendMessage(Form1.JBodCmds[Form1.JBodCmdNum]);
                                    }
                                }

                                // Both buffers are emptied after every prompt, so each reply
                                // starts clean; a reply that matched no keyword is discarded here
                                // and no further command is sent for it.
                                Form1.tmpStr = null;
                                Form1.receivedata = null;
                            }

                        }
                    }
                }
                //例外處理
                catch (Exception ex)
                {
                    // Errors, such as mySocket still being null or being closed during a pending
                    // Receive, are logged and the loop goes round again.
                    Debug.WriteLine("Error MSG:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs before AfterSelect, so the status reads "Loading..." while the selection handler
        /// pings and connects on the UI thread.
        /// </summary>
        private void ipListTree_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            labJbodGuiStatus.Text = "Loading...";
        }

        /// <summary>
        /// Switches between two views by the picked node's text. "ALL" keeps only allTab, clears
        /// the device grids and labels, and polls every child host through getAllNodeInfo. Any
        /// other text is treated as a host: the six device pages are restored, all grids and labels
        /// are cleared, and the host is pinged. If it answers, ConnectSocket opens port 23, the
        /// receive worker is started if idle, the first JBodCmds entry is sent and the grids are
        /// refreshed once. Re-added pages go to the end, so after a visit to ALL their order
        /// becomes device, PHY, power, temp, fan, voltage.
        /// </summary>
        private void ipListTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            //宣告ipIp為字串
            string ipIp;

            //宣告ping為ping
            PingReply res;

            //宣告myPing為ping
            Ping myPing;

            Receiver myReceiver = null;

            //初始化myPing為ping
            myPing = new Ping();
            //初始化myReceiver為Receiver
            myReceiver = new Receiver();
            ipIp = e.Node.Text;
            // Saved before the ping, so Rescan targets this node even when the host did not
            // answer.
            linkIp = ipIp;

            try
            {
                // 若選中ALL
                if (ipIp == "ALL")
                {
                    Debug.WriteLine("Select All node");

                    // IndexOf guards against adding allTab a second time when ALL is picked again.
                    if (tabControl.TabPages.IndexOf(allTab) == -1)
                    {
                        tabControl.TabPages.Add(allTab);
                    }

                    btnRescan.Hide();
                    // Cleared so no old host is written into rows before getAllNodeInfo sets it
                    // for each host.
                    nowConIp = null;

                    tabControl.TabPages.Remove(phyTab);
                    tabControl.TabPages.Remove(devTab);
                    tabControl.TabPages.Remove(powerTab);
                    tabControl.TabPages.Remove(tempTab);
                    tabControl.TabPages.Remove(fanTab);
                    tabControl.TabPages.Remove(voltageTab);
                    allTab.Show();

                    phyGrid.Rows.Clear();
                    deviceGrid.Rows.Clear();
                    powerGrid.Rows.Clear();
                    tempGrid.Rows.Clear();
                    fanGrid.Rows.Clear();
                    voltageGrid.Rows.Clear();

                    labModel2.Text = "";
                    labSN2.Text = "";
                    labFW2.Text = "";

                    // Must run while ALL is the selected node, because getAllNodeInfo enumerates
                    // the children of ipListTree.SelectedNode.
                    getAllNodeInfo();


                }
                else
                {
                    if (tabControl.TabPages.IndexOf(allTab) != -1)
                    {
                        tabControl.TabPages.Remove(allTab);
                    }

                    if (tabControl.TabPages.IndexOf(devTab) == -1)
                    {
                        tabControl.TabPages.Add(devTab);
                    }

                    if (tabControl.TabPages.IndexOf(phyTab) == -1)
                    {
                        tabControl.TabPages.Add(phyTab);
                    }

                    if (tabControl.TabPages.IndexOf(powerTab) == -1)
                    {
                        tabControl.TabPages.Add(powerTab);
                    }

                    if (tabControl.TabPages.IndexOf(tempTab) == -1)
                    {
                        tabControl.TabPages.Add(tempTab);
                    }

                    if (tabControl.TabPages.IndexOf(fanTab) == -1)
                    {
                        tabControl.TabPages.Add(fanTab);
                    }

                    if (tabControl.TabPages.IndexOf(voltageTab) == -1)
                    {
                        tabControl.TabPages.Add(voltageTab);
                    }

                    allGrid.Rows.Clear();
                    phyGrid.Rows.Clear();
                    deviceGrid.Rows.Clear();
                    powerGrid.Rows.Clear();
                    tempGrid.Rows.Clear();
                    fanGrid.Rows.Clear();
                    voltageGrid.Rows.Clear();

                    labModel2.Text = "";
                    labSN2.Text = "";
                    labFW2.Text = "";

                    //利用ping檢查位置為ipIp的主機
                    res = myPing.Send(ipIp);
                    //如果主機存在
                    if (res.Status.ToString() == "Success")
                    {
                        // Only IPStatus.Success, compared by its name, counts as alive; any other
                        // status shows a message box, sets "Node Not Ready" and hides Rescan. A
                        // name that cannot be resolved makes Ping.Send throw instead, and the
                        // catch at the end only logs it.
                        Debug.WriteLine("Host Exists");
                        btnRescan.Show();

                        // 連線
                        ConnectSocket(ipIp);
                        // ConnectSocket runs first. On the very first selection the worker is
                        // idle, so ConnectSocket reads the greeting up to the prompt itself and
                        // the worker starts afterwards. On later selections the worker is already
                        // busy and reads the greeting instead.
                        if (!backgroundWorker1.IsBusy)
                        {
                            backgroundWorker1.RunWorkerAsync();
                        }

                        if (mySocket.Connected)
                        {
                            // This Receiver is a new instance; SendFinish is cleared on it before
                            // the sequence starts.
                            myReceiver.SendFinish = false;
                            Form1.JBodCmdNum = 0;
                            // The first entry is the password; Do_Work sends each following
                            // command as replies arrive.
                            SendMessage(Form1.JBodCmds[Form1.JBodCmdNum]);

                            // Draws whatever replies are already stored straight away, instead of
                            // waiting up to seven seconds for the timer.
                            UpGridTimer_Tick(this, e);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Host: " + ipIp + " not exists.");
                        labJbodGuiStatus.Text = "Node Not Ready";
                        btnRescan.Hide();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("After Selected Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// Reconnects to linkIp and restarts the command sequence from the password, after which
        /// Do_Work carries the exchange as it does after a selection. Nothing happens until a node
        /// has been picked, since linkIp starts null.
        /// </summary>
        private void btnRescan_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (linkIp != null)
                {
                    if (mySocket.Connected)
                    {
                        // Closing here makes a Receive pending in Do_Work fail; that error is
                        // logged, and the loop picks up the new socket on a later pass.
                        mySocket.Close();
                    }

                    ConnectSocket(linkIp);

                    if (!backgroundWorker1.IsBusy)
                    {
                        backgroundWorker1.RunWorkerAsync();
                    }

                    if (mySocket.Connected)
                    {
                        // JBodCmdNum must be 0 so Do_Work counts the replies from the password
                        // onward.
                        Form1.JBodCmdNum = 0;
                        SendMessage(Form1.JBodCmds[Form1.JBodCmdNum]);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Rescan Failure! msg:" + ex.Message);
            }
        }


        /// <summary>
        /// Replaces mySocket with a new IPv4 TCP socket connected to port 23 of ip. A connect
        /// failure shows a message box and returns, leaving the new unconnected socket in mySocket
        /// so the callers' Connected checks fail. When backgroundWorker1 is idle, the greeting is
        /// read here, 1000 bytes per Receive, until a chunk holds "&gt;" or the peer closes, so the
        /// first command goes out only after the prompt. When the worker is already running, this
        /// returns right after connecting.
        /// </summary>
        public void ConnectSocket(string ip)
        {
            // Data buffer
            byte[] data;
            // This local hides the static Form1.tmpStr, so greeting text read here is thrown away
            // and never reaches Do_Work's buffer.
            String tmpStr = null;
            int rec;

            //宣告連線的資料為Null
            data = null;
            tmpStr = null;

            try
            {
                // 連線初始化，先關閉前一個連線
                tmpStr = null;
                // The old socket is closed only while still connected; a closed or never-connected
                // one is simply replaced.
                if (mySocket != null && mySocket.Connected)
                {
                    mySocket.Close();
                }
                mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // 連線
                try
                {
                    mySocket.Connect(ip, 23);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Connection Failure! msg:" + ex.Message);
                    return;
                }

                // Wait until receive '>' , & exit process.
                if (mySocket.Connected)
                {
                    if (!backgroundWorker1.IsBusy)
                    {
                        while (true)
                        {
                            data = new byte[1000];
                            rec = mySocket.Receive(data);
                            if (rec > 0)
                            {
                                tmpStr = System.Text.Encoding.ASCII.GetString(data, 0, rec);
                                // Only the current chunk is tested; a ">" anywhere in it ends the
                                // wait, and the text is not kept.
                                if (tmpStr.IndexOf(">") > -1)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // A read of 0 bytes means the peer closed the connection, which
                                // also ends the wait.
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Other errors, such as a Receive failure during the greeting, are only logged,
                // and the caller continues with mySocket in whatever state it was left.
                Debug.WriteLine("Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// Encodes msg with Encoding.Unicode, two bytes per character, so "gui dev\r\n" (9
        /// characters) goes out as 18 bytes. A null msg sends nothing, and nothing is sent while
        /// mySocket is not connected.
        /// </summary>
        public void SendMessage(string msg)
        {
            byte[] data = null;

            if (msg != null)
            {
                data = System.Text.Encoding.Unicode.GetBytes(msg);

                if (mySocket.Connected)
                {
                    mySocket.Send(data);
                }
            }

        }

        //取得所有節點的資訊
        public void getAllNodeInfo()
        {
            //宣告data為字串
            string data;
            //宣告srvr為socket
            Socket srvr;
            //宣告request為字串
            string request;

            //宣告rec為int
            int rec;

            //宣告requestdata為位元資料
            byte[] requestdata;

            //宣告res為ping
            PingReply res;

            //宣告myTreeNode為TreeNode
            TreeNode myTreeNode;

            //宣告myTreeNodeCollection為'TreeNodeCollection
            TreeNodeCollection myTreeNodeCollection;

            //宣告ipip為字串
            string ipIp;

            //宣告count為int
            int count;

            //宣告isInfo為布林值
            Boolean isInfo;

            //宣告sendLink為布林值
            Boolean sendLink;

            //宣告myPing為ping
            Ping myPing = null;

            //初始化myTreeNodeCollection為Null
            myTreeNodeCollection = null;

            //初始化列舉器為Null
            System.Collections.IEnumerator myEnum = null;

            //初始化data為Null
            data = null;

            //初始化ipIp為Null
            ipIp = null;

            //初始化myTreeNode為Null
            myTreeNode = null;

            //初始化request為Null
            request = null;

            //初始化res為Null
            res = null;

            //初始化srvr為Null
            srvr = null;

            //初始化requestdata為Null
            requestdata = null;

            //初始化myPing為ping
            myPing = new Ping();

            //初始化myTreeNodeCollection為選擇的node的子節點
            myTreeNodeCollection = ipListTree.SelectedNode.Nodes;

            //取得列舉器
            myEnum = myTreeNodeCollection.GetEnumerator();

            // Polls each child of the selected node in tree order, synchronously on the calling
            // thread, so the form does not respond until every host has finished. Each host is
            // pinged once. If it answers, a fresh socket on port 23 answers the "Password" prompt,
            // sends "gui info" at the first ">", and hands the buffered reply to WriteGrid at the
            // next ">". A connect failure shows a message box and moves to the next host; any
            // other error ends the whole poll.
            try
            {
                while (myEnum.MoveNext())
                {
                    //初始化data為Null
                    data = null;

                    //初始化request為Null
                    request = null;

                    //sendLink為true
                    sendLink = true;

                    //isInfo為false
                    isInfo = false;

                    myTreeNode = (TreeNode)myEnum.Current;

                    //ipIp設定為myTreeNode的text，且刪除開始與結尾的空白
                    ipIp = myTreeNode.Text.Trim();

                    Debug.WriteLine("Get all node in node:" + ipIp);

                    //初始化計數為0
                    count = 0;

                    // count < 1 allows exactly one ping; raising the bound gives retries, since
                    // the loop breaks on the first Success and counts each failure.
                    while (count < 1)
                    {
                        //將ipip取得ping的Status
                        res = myPing.Send(ipIp);
                        //若ping的Status為成功，isInfo設定為true，否則count++
                        if (res.Status.ToString() == "Success")
                        {
                            isInfo = true;
                            break;
                        }
                        else
                        {
                            count++;
                        }
                    }

                    //若isInfo等於true
                    if (isInfo)
                    {
                        //初始化srvr為Socket
                        srvr = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        try
                        {
                            // 連線srvr
                            srvr.Connect(ipIp, 23);
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show("Connection Failure! Error MSG:" + ex.Message);
                            srvr.Close();
                            continue;
                        }

                        //若srvr已連線
                        if (srvr.Connected)
                        {
                            // Set before any reading so WriteGrid labels this host's rows with its
                            // own address.
                            nowConIp = ipIp;
                            while (true)
                            {
                                //定義資料的長度
                                byte[] returndata = new byte[2048];
                                //計算接收的長度
                                rec = srvr.Receive(returndata);
                                //當計算的長度>0，將接收的資料轉為ASCII
                                if (rec > 0)
                                {
                                    // Each read takes up to 2048 bytes and is appended to data, so
                                    // a prompt split over reads is still found.
                                    request = System.Text.Encoding.ASCII.GetString(returndata, 0, rec);
                                    //將data連接request
                                    data = data + request;

                                    if (data.IndexOf("Password") > -1)
                                    {
                                        //指派輸入密碼的字串給requestdata
                                        requestdata = System.Text.Encoding.Unicode.GetBytes("DEVICE_PASSWORD\r\n");
                                        //將requestdata傳送srvr
                                        srvr.Send(requestdata);
                                        // The thread sleeps 200 ms after each send before reading
                                        // again; clearing data stops the "Password" text from
                                        // matching on the next read.
                                        System.Threading.Thread.Sleep(200);
                                        //初始化data為Null
                                        data = null;
                                    }

                                    else if (data.IndexOf(">") > -1)
                                    {
                                        //若sendLink為true
                                        if (sendLink)
                                        {
                                            //指派requestdata Unicode的gui info\r\n
                                            requestdata = System.Text.Encoding.Unicode.GetBytes("gui info\r\n");
                                            //發送requestdata
                                            srvr.Send(requestdata);
                                            System.Threading.Thread.Sleep(200);
                                            // With sendLink now false, the next pass that sees ">"
                                            // treats data as the finished info reply.
                                            sendLink = false;
                                        }
                                        else
                                        {
                                            //寫入data
                                            WriteGrid(data);
                                            // The status shows "GUI INFO" after each host is
                                            // written; the socket is closed and the inner loop is
                                            // left for the next host.
                                            labJbodGuiStatus.Text = "GUI INFO";
                                            srvr.Close();
                                            data = null;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // The peer closed before the exchange finished, so this host
                                    // gets no row.
                                    srvr.Close();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            //例外
            catch (System.Exception ex)
            {
                Debug.Write("Get All Node Info failure! Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// Opens AddIPForm modally with rscMgr; this handler does nothing after the dialog closes.
        /// </summary>
        private void AddIP(object sender, System.EventArgs e)
        {
            //宣告myAddIP為AddIPForm類別
            AddIPForm myAddIP = null;

            //初始化myAddIP為AddIPForm類別
            myAddIP = new AddIPForm(rscMgr);
            //呼叫myAddIP的ShowDialog
            myAddIP.ShowDialog();
        }

        /// <summary>
        /// Removes the selected host from IPList.txt after a Yes/No confirmation. Only the first
        /// line of the file is read. It is split on commas, empty entries and every entry equal to
        /// the trimmed node text are dropped, and the rest is written back comma-joined. Example: a
        /// line "A,,B,A" with A selected becomes "B". Afterwards the tree is reloaded and the form
        /// returns to the ALL page set.
        /// </summary>
        private void DelIP(object sender, System.EventArgs e)
        {
            //宣告data、ipFile、ipIp為字串
            string data;
            string ipFile;
            string ipIp;
            //宣告newIpList為字串
            string newIpList = null;
            //宣告count為int
            int count;
            //宣告myfs2為FileStream
            FileStream myfs2;
            //宣告mySW為StreamWriter
            StreamWriter mySW;
            //宣告tmpIp為字串陣列
            string[] tmpIp;
            //宣告sr為StreamReader
            StreamReader sr;
            //宣告myfs為FileStream
            FileStream myfs;

            //宣告data為Null
            data = null;
            //宣告myfs2為Null
            myfs2 = null;
            //宣告sr為Null
            sr = null;
            //宣告myfs為Null
            myfs = null;
            //宣告splitstr為字元陣列
            char[] splitstr = new char[1] { ',' };
            //宣告ip為字串
            string ip = null;
            //宣告ipFile為字串
            ipFile = null;
            //宣告ipIp為字串
            ipIp = null;

            //初始化mySW為Null
            mySW = null;

            try
            {
                //宣告ip等於ipListTree的選中node的text
                ip = ipListTree.SelectedNode.Text;

                //若ip不等於空字串和"ALL"
                if (ip != "" && ip != "ALL")
                {
                    //宣告myConfirm為DialogResult
                    DialogResult myConfirm = MessageBox.Show("Delete IP " + ip, "Delete IP Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);

                    //若myConfirm等於yes
                    if (myConfirm == DialogResult.Yes)
                    {
                        // The relative name is resolved against the process's current directory,
                        // as are the other opens of IPList.txt in this form.
                        ipFile = "IPList.txt";

                        //將newIpList設定為空字串
                        newIpList = "";
                        //初始化myfs2指定
                        myfs2 = new FileStream(ipFile, FileMode.Open);
                        //初始化sr為StreamReader，並呼叫其StreamReader
                        sr = new StreamReader(myfs2);
                        //初始化data為呼叫sr
                        data = sr.ReadLine();
                        //呼叫sr的Close方法
                        sr.Close();
                        //呼叫myfs2的Close方法
                        myfs2.Close();
                        //以逗號切割data
                        tmpIp = data.Split(splitstr);

                        // Entries are compared untrimmed, while tree nodes were trimmed on load,
                        // so an entry stored as " A" does not match node "A" and stays in the
                        // file.
                        for (count = 0; count < tmpIp.Length; count++)
                        {
                            //取出陣列tmpIp的值給ipIp
                            ipIp = tmpIp[count];
                            //判斷ipIp等於空白，就進入下一次迴圈
                            if (ipIp == "")
                            {
                                continue;
                            }
                            //若ipIp等於刪除的IP
                            else if (ipIp == ip.Trim())
                            {
                                continue;
                            }
                            else
                            {
                                // The first kept entry starts the list and later ones are joined
                                // with a comma, so the rewritten line has no leading, trailing or
                                // doubled commas.
                                if (newIpList == "")
                                {
                                    //將ipIp指定給newIpList
                                    newIpList = ipIp;
                                }
                                else
                                {
                                    //將newIpList連接ipIp
                                    newIpList = newIpList + "," + ipIp;
                                }
                            }
                        }


                        //初始化myfs為FileStream
                        myfs = new FileStream(ipFile, FileMode.Create);
                        //初始化mySW為StreamWriter
                        mySW = new StreamWriter(myfs);
                        //顯示newIpList
                        Debug.WriteLine(newIpList);
                        //寫入newIpList做StreamWriter
                        mySW.Write(newIpList);
                        //沖洗data
                        mySW.Flush();
                        //呼叫mySW的Close方法
                        mySW.Close();
                        //呼叫myfs的Close方法
                        myfs.Close();

                        // FileMode.Create truncated the file before the write, so any lines after
                        // the first are gone; the tree is then rebuilt from the single rewritten
                        // line.
                        loadIpList();

                        if (tabControl.TabPages.IndexOf(allTab) == -1)
                        {
                            tabControl.TabPages.Add(allTab);
                        }

                        allTab.Focus();

                        // Device pages are removed even when the deleted host was not the one
                        // shown, as when ALL is picked, but the grids are not cleared here.
                        tabControl.TabPages.Remove(phyTab);
                        tabControl.TabPages.Remove(devTab);
                        tabControl.TabPages.Remove(powerTab);
                        tabControl.TabPages.Remove(tempTab);
                        tabControl.TabPages.Remove(fanTab);
                        tabControl.TabPages.Remove(voltageTab);
                        allTab.Show();
                    }
                }
            }
            //例外狀況發生時執行
            catch (System.Exception ex)
            {
                // Any file or parse error, such as IPList.txt being missing, leaves the file and
                // the tree unchanged apart from steps already done.
                Debug.Write("Delete IP failure! Error MSG:" + ex.Message);
            }
        }

        //宣告公開方法loadIpList，讀取IPList.txt
        public void loadIpList()
        {
            //宣告line為字串
            string line;
            //宣告i為int
            int i;
            //宣告fileStreams為FileStream
            FileStream fileStreams;
            //宣告data為字串陣列
            string[] data;
            //宣告sr為StreamReader
            StreamReader sr;
            //宣告allNode為TreeNode
            TreeNode allNode;
            //宣告tmpStr為字串
            string tmpStr;
            //宣告splitstr為char陣列，大小為1，內容為逗號
            char[] splitstr = new char[1]{',' };
            // Rebuilds the tree from IPList.txt. All lines are joined without a separator, so
            // "A,B" on one line and "C" on the next become "A,BC"; entries on separate lines need
            // trailing commas. The result is split on commas, and each non-empty entry becomes a
            // trimmed child of a fresh ALL node. If the file cannot be opened, the exception comes
            // before Nodes.Clear, so the existing tree stays.
            System.Diagnostics.Debug.WriteLine("IP list loading...");

            try
            {
                //以開啟模式開啟IPList.txt
                fileStreams = new FileStream("IPList.txt", FileMode.Open);
                //初始化sr為StreamReader的值
                sr = new StreamReader(fileStreams);
                // line starts as a single space, so an empty file leaves it equal to " " and adds
                // no children; with content, that leading space becomes part of the first entry
                // and Trim removes it.
                line = " ";

                while (sr.Peek() != -1)
                {
                    //初始化tmpStr為sr.ReadLine()
                    tmpStr = sr.ReadLine();
                    line = line + tmpStr;
                }

                //呼叫sr的Close方法
                sr.Close();
                //呼叫fileStreams的Close方法
                fileStreams.Close();
                //清除ipListTree的節點
                ipListTree.Nodes.Clear();
                //初始化allNode為TreeNode
                allNode = new TreeNode("ALL");

                if (line != " ")
                {
                    //以逗號切割line
                    data = line.Split(splitstr);
                    //計數初始為0
                    i = 0;

                    // An entry made only of spaces is not empty, so it still adds a node whose
                    // text trims to "".
                    foreach (string tmpStr1 in data)
                    {
                        //移動到下一個位置
                        i = i + 1;

                        //如果tmpStr1不為空字串
                        if (tmpStr1 != "")
                        {
                            //將tmpStr1加入allNode的節點，並刪除開頭或結尾上的空白
                            allNode.Nodes.Add(new TreeNode(tmpStr1.Trim()));
                        }
                    }
                }

                //將allNode加入ipListTree
                ipListTree.Nodes.Add(allNode);
            }
            //例外狀況發生
            catch (System.Exception ex)
            {
                //顯示MSG
                System.Diagnostics.Debug.WriteLine("Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// Opens MailForm modally with rscMgr.
        /// </summary>
        private void mailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MailForm myMail = null;

            myMail = new MailForm(rscMgr);
            myMail.ShowDialog();
        }

        /// <summary>
        /// Opens SNMPForm modally with rscMgr.
        /// </summary>
        private void sNMPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SNMPForm mySnmp = null;

            mySnmp = new SNMPForm(rscMgr);
            mySnmp.ShowDialog();
        }

        /// <summary>
        /// Writes jbodguiconf.xml each time the form starts closing; the close itself is never
        /// cancelled here.
        /// </summary>
        private void JBodGUI_Closing(object sender, FormClosingEventArgs e)
        {
            WriteConfXml();
        }

        /// <summary>
        /// Overwrites jbodguiconf.xml in UTF-8 with a SETTING root holding SNMP, MAIL and EVENT
        /// groups, taking each value from a newly created GUIConf. The explicit whitespace calls
        /// put every element on its own line. The SNMP and MAIL element names must stay identical
        /// to the ones Form1_OnLoad matches, or saved values are not read back. Called on every
        /// monitor tick and on closing.
        /// </summary>
        private void WriteConfXml()
        {
            XmlTextWriter xmlWriter = null;
            GUIConf guiConf = null;

            try
            {
                guiConf = new GUIConf();

                xmlWriter = new XmlTextWriter("jbodguiconf.xml", Encoding.UTF8);

                // The true argument adds standalone="yes" to the XML declaration.
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteComment("This is JBod GUI configure.");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteStartElement("SETTING");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteStartElement("SNMP");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("ENABLED_SNMP", guiConf.enSnmp);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("SNMP_RECEIVER_IP", guiConf.snmpRecvIp);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteStartElement("MAIL");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("ENABLED_MAIL", guiConf.enMail);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("SMTP_IP", guiConf.smtpIp);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("SMTP_PORT", guiConf.smtpPort);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("MAIL_SENDER", guiConf.sender);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("MAIL_RECIPIENT", guiConf.recipient);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteStartElement("EVENT");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("FAN_FAIL_SENT", guiConf.fanFailSent);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("TEMP_FAIL_SENT", guiConf.tempFailSent);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("POWER_FAIL_SENT", guiConf.pwrFailSent);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteElementString("VOLTAGE_FAIL_SENT", guiConf.voltageFailSent);
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();

                // Close flushes the writer and ends the file; until then, buffered text may not
                // have reached the disk.
                xmlWriter.Close();
            }
            catch (System.Exception ex)
            {
                // xmlWriter is null when its constructor failed, for example when the file could
                // not be opened; otherwise the partly written file is closed.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
                Debug.WriteLine("Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which MonBGDo_Work does not read. When the
        /// previous sweep is still running, RunWorkerAsync therefore throws
        /// InvalidOperationException; the catch logs it, and this minute starts no new sweep.
        /// </summary>
        private void Monitor_Tick(object sender, EventArgs e)
        {
            try
            {
                //若MonBG忙碌中，就先要求取消
                if (MonBG.IsBusy)
                {
                    MonBG.CancelAsync();
                }
                MonBG.RunWorkerAsync();
            }
            //例外處理，Debug.WriteLine訊息
            catch (System.Exception ex)
            {
                Debug.WriteLine("Monitor Error MSG:" + ex.Message);
            }
            // Runs on every tick, whether or not a sweep was started.
            WriteConfXml();
        }



        /// <summary>
        /// Sends one message through the SMTP server and port from GUIConf, from its sender to each
        /// address in its semicolon-separated recipient text, with subject "JBod GUI" and errMsg as
        /// a UTF-8 body. The send is synchronous, so it holds the calling thread, MonBG's in this
        /// form, until the server answers. Every error is only logged; callers get no result, so a
        /// failed send looks the same as a delivered one.
        /// </summary>
        public void SendMail(string errMsg)
        {
            int count;

            GUIConf guiConf = null;

            //宣告splitstr為字元陣列
            char[] splitstr = new char[1] { ';' };
            //宣告mailAddr為字串陣列
            string[] mailAddr = null;
            string tmpData = null;
            String[] tmp = null;

            SmtpClient myMailClient = null;
            MailMessage myMail = null;

            // 初始化myMailClient為Null
            myMailClient = null;
            // 初始化myMail為Null
            myMail = null;
            // 初始化mailAddr為Null
            mailAddr = null;
            //初始化tmp為Null
            tmp = null;
            // 初始化tmpData為Null
            tmpData = null;
            try
            {
                // Convert.ToInt32 turns a null port into 0 and throws on text that is not a
                // number, and MailAddress throws on a malformed sender or recipient; any of these
                // ends the method before sending.
                guiConf = new GUIConf();
                //指定SMTP的來源為設定檔的位置與Port
                myMailClient = new SmtpClient(guiConf.smtpIp, Convert.ToInt32(guiConf.smtpPort));

                //初始化myMail
                myMail = new MailMessage();

                //指定MailFrom為設定檔的sender
                myMail.From = new MailAddress(guiConf.sender);

                //指定MailTo為設定檔的recipient
                tmpData = guiConf.recipient.Trim();

                mailAddr = tmpData.Split(splitstr);

                // Example: recipient text "r1;r2;" splits into "r1", "r2" and an empty entry that
                // is skipped, giving two To addresses.
                foreach (string tmp1 in mailAddr)
                {
                    if (tmp1 != "")
                    {
                        myMail.To.Add(new MailAddress(tmp1));
                    }

                }

                //指定信件主旨為JBod GUI
                myMail.Subject = "JBod GUI";
                //指定MailSubjectEncoding為UTF8字元編碼
                myMail.SubjectEncoding = System.Text.Encoding.UTF8;
                //指定郵件內容
                myMail.Body = errMsg;
                //指定郵件內容的字元編碼
                myMail.BodyEncoding = System.Text.Encoding.UTF8;
                //寄送郵件
                myMailClient.Send(myMail);
            }
            //例外狀況發生
            catch (System.Exception ex)
            {
                Debug.WriteLine("Error MSG:" + ex.Message);
            }
        }

        //以SNMPv2c Trap將msg送到ip的UDP 162埠
        public bool SendSnmp(string ip, string msg)
        {
            // Builds an SNMP v2c trap by hand in BER and sends it as one UDP datagram to port 162
            // of ip. Parts are built inside out: three varbinds (uptime, trap identity, message
            // text) form a sequence. That sequence, a random request id and two zero error fields
            // form the PDU, and the PDU is wrapped with the version and community. Returns true
            // once UdpClient has sent the datagram and false if encoding or sending throws; UDP
            // gives no delivery confirmation.
            UdpClient myUdpClient = null;
            //宣告各varbind及trap為位元資料
            byte[] upTimeBind = null;
            byte[] trapOidBind = null;
            byte[] msgBind = null;
            byte[] myPdu = null;
            byte[] myTrap = null;

            //OID：sysUpTime.0 = 1.3.6.1.2.1.1.3.0
            byte[] sysUpTimeOid = new byte[] { 0x2B, 0x06, 0x01, 0x02, 0x01, 0x01, 0x03, 0x00 };
            //OID：snmpTrapOID.0 = 1.3.6.1.6.3.1.1.4.1.0
            byte[] snmpTrapOid = new byte[] { 0x2B, 0x06, 0x01, 0x06, 0x03, 0x01, 0x01, 0x04, 0x01, 0x00 };
            //Trap的OID：netSnmpPlaypen(1.3.6.1.4.1.8072.9999.9999)下的.0.1
            byte[] jbodTrapOid = new byte[] { 0x2B, 0x06, 0x01, 0x04, 0x01, 0xBF, 0x08, 0xCE, 0x0F, 0xCE, 0x0F, 0x00, 0x01 };
            //訊息varbind的OID：netSnmpPlaypen下的.1
            byte[] jbodMsgOid = new byte[] { 0x2B, 0x06, 0x01, 0x04, 0x01, 0xBF, 0x08, 0xCE, 0x0F, 0xCE, 0x0F, 0x01 };

            // TickCount & int.MaxValue clears the sign bit, keeping the value non-negative after
            // the counter wraps, as BerInt needs. Example: 123456 ms becomes 12345.
            try
            {
                //varbind：sysUpTime.0為TimeTicks(0x43)，單位為百分之一秒
                upTimeBind = BerTlv(0x30, BerTlv(0x06, sysUpTimeOid), BerInt(0x43, (Environment.TickCount & int.MaxValue) / 10));
                //varbind：snmpTrapOID.0為OID
                trapOidBind = BerTlv(0x30, BerTlv(0x06, snmpTrapOid), BerTlv(0x06, jbodTrapOid));
                //varbind：訊息為OCTET STRING
                msgBind = BerTlv(0x30, BerTlv(0x06, jbodMsgOid), BerTlv(0x04, Encoding.UTF8.GetBytes(msg)));

                //Trapv2-PDU(0xA7)：request-id、error-status 0、error-index 0及varbind清單
                myPdu = BerTlv(0xA7, BerInt(0x02, new Random().Next()), BerInt(0x02, 0), BerInt(0x02, 0),
                    BerTlv(0x30, upTimeBind, trapOidBind, msgBind));
                //訊息：版本1(v2c)、community "public"及PDU
                myTrap = BerTlv(0x30, BerInt(0x02, 1), BerTlv(0x04, Encoding.ASCII.GetBytes("public")), myPdu);

                //送出trap
                myUdpClient = new UdpClient();
                // The whole trap goes out in a single datagram; a longer msg only enlarges the
                // OCTET STRING and the lengths of every structure that encloses it.
                myUdpClient.Send(myTrap, myTrap.Length, ip, 162);
                myUdpClient.Close();
                return true;
            }
            //例外狀況發生
            catch (System.Exception ex)
            {
                Debug.WriteLine("Send SNMP Error MSG:" + ex.Message);
                return false;
            }
        }

        //BER編碼：tag、長度及依序連接的內容
        private static byte[] BerTlv(byte tag, params byte[][] values)
        {
            // Concatenates the values into a body, then writes the tag, the body length and the
            // body. Lengths below 128 take one byte; longer bodies use 0x82 followed by a two-byte
            // big-endian length, which covers up to 65535 bytes. Example: tag 0x04 with 200 bytes
            // gives 04 82 00 C8 and the bytes; with 5 bytes it gives 04 05 and the bytes. Nesting
            // works because each inner result is just more bytes in the outer body.
            MemoryStream myBody = null;
            MemoryStream myTlv = null;
            int len;

            myBody = new MemoryStream();
            foreach (byte[] value in values)
            {
                myBody.Write(value, 0, value.Length);
            }
            len = (int)myBody.Length;

            myTlv = new MemoryStream();
            myTlv.WriteByte(tag);
            if (len < 0x80)
            {
                myTlv.WriteByte((byte)len);
            }
            else
            {
                //長格式：0x82後接兩個位元組的長度
                myTlv.WriteByte(0x82);
                // High byte first, as BER requires for multi-byte lengths.
                myTlv.WriteByte((byte)(len >> 8));
                myTlv.WriteByte((byte)len);
            }
            myBody.WriteTo(myTlv);
            return myTlv.ToArray();
        }

        //BER編碼：非負整數，以最少的位元組表示
        private static byte[] BerInt(byte tag, int value)
        {
            // Writes value's bytes lowest first until none remain, reverses them to big-endian and
            // wraps them with tag. The do-while makes 0 encode as the single byte 00. A leading 00
            // is added when the top byte is 0x80 or more, so 200 gives 02 02 00 C8 and 1 gives 02
            // 01 01. Callers pass only non-negative values (masked tick count, Random.Next, 0 and
            // 1); a negative value would stop after its lowest byte.
            MemoryStream myValue = null;
            byte[] bytes = null;
            int last;

            myValue = new MemoryStream();
            do
            {
                last = value & 0xFF;
                myValue.WriteByte((byte)last);
                value = value >> 8;
            } while (value > 0);

            //最高位元為1時補0，以免被視為負數
            if (last >= 0x80)
            {
                myValue.WriteByte(0);
            }
            bytes = myValue.ToArray();
            Array.Reverse(bytes);
            return BerTlv(tag, bytes);
        }


        /// <summary>
        /// Runs on the UI thread every seven seconds, and once right after a host connects. Each
        /// section reads one Receiver property, finds its keyword, skips the keyword plus one
        /// character, and cuts at the first "cmd &gt;". It then splits on commas, fills its grid in
        /// fixed-size groups and sets the property back to null, so each reply is drawn once.
        /// Temperature, fan, power and voltage rows also set the static alert texts. An exception
        /// in any section ends the tick, leaving the later sections' data for the next one.
        /// </summary>
        private void UpGridTimer_Tick(object sender, EventArgs e)
        {
            //宣告data為字串
            string data;

            //宣告count為int
            int count;

            //宣告myReceiver為Receiver
            Receiver myReceiver = null;
            //宣告linkIndex為int，作為link資料的索引
            int linkIndex;

            float myVoltage;
            //宣告infoIndex為int
            int infoIndex;

            //宣告tmpInfo及tmpDev為字串陣列
            string[] tmpInfo, tmpDev;

            double max, min;

            //宣告tmpPhy、tmpLink、tmpTemp、tmpFan、tmpPwr及tmpVoltage為字串陣列
            string[] tmpPhy, tmpLink, tmpTemp, tmpFan, tmpPwr, tmpVoltage;

            // This GUIConf is created fresh for the tick; its FailSent flags are reset to "false"
            // only when no alert text is pending.
            GUIConf guiConf;

            //宣告splitSpace、splitComma為char陣列，內容為空白與逗號
            char[] splitSpace = new char[1] { ' ' };
            char[] splitComma = new char[1] { ',' };

            //宣告tmpRows、temp及filterStr為字串陣列
            string[] tmpRows = null;

            string[] temp = null;
            string[] filterStr = null;

            //宣告myStep為int
            int myStep = 0;
            //初始化myReceiver
            myReceiver = new Receiver();

            guiConf = new GUIConf();
            //初始化count為0
            count = 0;
            //初始化linkIndex為0
            linkIndex = 0;

            data = null;

            temp = new string[3];


            try
            {
                // SendFinish on this fresh Receiver decides whether "UG: Ready" is shown.
                if (myReceiver.SendFinish)
                {
                    labJbodGuiStatus.Text = "UG: Ready";
                }
                //若myReceiver的InfoData不為Null
                if (myReceiver.InfoData != null)
                {
                    System.Diagnostics.Debug.WriteLine("\nInsert Info Label");
                    //初始化myStep和計數為0
                    myStep = 0;
                    count = 0;
                    //初始化temp為字串陣列
                    temp = new string[3];

                    //找出"info"的位置
                    infoIndex = myReceiver.InfoData.IndexOf("info");

                    // Unlike WriteGrid, the three info fields are trimmed and shown in labels, not
                    // rows. temp holds three fields, so a reply with a fourth field throws on it.
                    // A reply with fewer than three leaves a null field whose Trim throws. Either
                    // way the outer catch skips every later section this tick.
                    tmpRows = new string[3];

                    //取出"info"之後的字串
                    data = myReceiver.InfoData.Substring(infoIndex + 5);

                    //找出命令提示字元的位置
                    count = data.IndexOf("cmd >");

                    //若count > 0
                    if (count > 0)
                    {
                        //字串等於字串的substring
                        data = data.Substring(0, count);

                        //以逗號切割data
                        tmpInfo = data.Split(splitComma);

                        foreach (string tmp in tmpInfo)
                        {
                            temp[myStep] = tmp;

                            myStep++;
                        }
                        //設定型號為Model
                        labModel2.Text = temp[0].Trim();
                        //設定序號為Serial
                        labSN2.Text = temp[1].Trim();
                        //設定韌體版本
                        labFW2.Text = temp[2].Trim();
                    }

                    // Cleared even when no prompt was found, so such a reply is dropped rather
                    // than retried.
                    myReceiver.InfoData = null;
                }

                if (myReceiver.DevData != null)
                {
                    System.Diagnostics.Debug.WriteLine("\nInsert device Grid");
                    //初始化myStep為0
                    myStep = 0;
                    //清除deviceGrid的所有行
                    deviceGrid.Rows.Clear();
                    // Device replies are taken as (device, status) pairs; +4 skips "dev" and one
                    // character, and an odd last field is dropped.
                    temp = new string[2];
                    //找出"dev"的位置
                    count = myReceiver.DevData.IndexOf("dev");

                    //取出"dev"之後的字串
                    data = myReceiver.DevData.Substring(count + 4);

                    //找出命令提示字元的位置
                    count = data.IndexOf("cmd >");

                    if (count > 0)
                    {
                        data = data.Substring(0, count);

                        //以逗號切割data
                        tmpDev = data.Split(splitComma);


                        foreach (string tmp in tmpDev)
                        {
                            temp[myStep] = tmp;
                            myStep++;
                            if (myStep == 2)
                            {
                                myStep = 0;
                                // rows指向temp(0)和temp(1)大小為2
                                tmpRows = new string[2];
                                tmpRows[0] = temp[0];
                                // Only the status is trimmed; the device name keeps any line break
                                // or space left over from the split.
                                tmpRows[1] = temp[1].Trim();
                                deviceGrid.Rows.Add(tmpRows);
                            }
                        }
                    }

                    myReceiver.DevData = null;
                }

                if (myReceiver.TempData != null)
                {
                    System.Diagnostics.Debug.WriteLine("\nInsert temp Grid");
                    //initial step
                    myStep = 0;

                    //找出"temp"的位置
                    count = myReceiver.TempData.IndexOf("temp");
                    //清除tempGrid
                    tempGrid.Rows.Clear();
                    temp = new string[2];
                    // +5 skips "temp" and one character; each pair is (location, temperature).
                    data = myReceiver.TempData.Substring(count + 5);
                    count = data.IndexOf("cmd >");
                    if (count > 0)
                    {
                        data = data.Substring(0, count);

                        //以逗號切割data
                        tmpTemp = data.Split(splitComma);


                        foreach (string tmp in tmpTemp)
                        {
                            temp[myStep] = tmp;

                            myStep++;

                            if (myStep == 2)
                            {
                                myStep = 0;
                                // rows指向temperature(0)和temperature(1)大小為2的值
                                tmpRows = new string[2];
                                tmpRows[0] = temp[0];
                                tmpRows[1] = temp[1].Trim();
                                tempGrid.Rows.Add(tmpRows);

                                temp[1] = temp[1].Trim();

                                // The value must be a whole number. "N/A" is skipped, while "45.5"
                                // or "45 C" make Convert.ToInt32 throw, which the inner catch only
                                // logs. A reading of 55 or more sets the alert: "55" does, "54"
                                // does not.
                                if (temp[1] != null && temp[1] != "N/A")
                                {
                                    try
                                    {
                                        if (Convert.ToInt32(temp[1]) >= 55)
                                        {
                                            sendTempFailMsg = "Detect the temperature reach 55 degress.";
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        Debug.WriteLine("write temp grid error message:" + ex.Message);
                                    }
                                }


                            }



                        }
                    }
                    //設定myReceiver的TempData為null
                    myReceiver.TempData = null;
                    // A pending alert, from this reading or an earlier one, keeps the flag from
                    // being reset.
                    if (sendTempFailMsg == null)
                    {
                        guiConf.tempFailSent = "false";
                    }
                }

                if (myReceiver.FanData != null)
                {
                    System.Diagnostics.Debug.WriteLine("\nInsert fan Grid:" + myReceiver.FanData);

                    //步驟為0
                    myStep = 0;
                    //找出"fan"的位置
                    count = myReceiver.FanData.IndexOf("fan");

                    //清除fanGrid
                    fanGrid.Rows.Clear();
                    temp = new string[2];
                    // +4 skips "fan" and one character; pairs are (fan, speed text).
                    data = myReceiver.FanData.Substring(count + 4);

                    count = data.IndexOf("cmd >");
                    if (count > 0)
                    {
                        data = data.Substring(0, count);

                        tmpFan = data.Split(splitComma);

                        //迴圈
                        foreach (string tmp in tmpFan)
                        {
                            temp[myStep] = tmp;

                            myStep++;

                            if (myStep == 2)
                            {
                                myStep = 0;
                                // rows指向fan(0)和fan(1)大小為2的值
                                tmpRows = new string[2];
                                tmpRows[0] = temp[0];
                                tmpRows[1] = temp[1].Trim();
                                fanGrid.Rows.Add(tmpRows);

                                // "fail" raises the alert directly; otherwise the first
                                // space-separated token must be below 1000, so "850 RPM" raises it
                                // and "2400 RPM" does not. The speed text is split untrimmed, so a
                                // leading space gives an empty first token. Convert.ToInt32 then
                                // throws with no inner catch, and the outer catch ends the tick.
                                if (temp[1].Trim() == "fail")
                                {
                                    sendFanFailMsg = "Detect FAN speed too slow.";
                                }
                                else
                                {
                                    filterStr = temp[1].Split(splitSpace);

                                    if (Convert.ToInt32(filterStr[0]) < 1000)
                                    {
                                        sendFanFailMsg = "Detect FAN speed too slow.";
                                    }
                                }
                            }



                        }
                    }

                    // Rescan is shown again once fan data has been handled, even when no prompt
                    // was found.
                    btnRescan.Show();
                    //設定myReceiver的FanData為null
                    myReceiver.FanData = null;
                    if (sendFanFailMsg == null)
                    {
                        guiConf.fanFailSent = "false";
                    }
                }

                if (myReceiver.PwrData != null)
                {
                    System.Diagnostics.Debug.WriteLine("\nInsert power Grid");
                    //初始化step為0
                    myStep = 0;
                    //找出"power"的位置
                    count = myReceiver.PwrData.IndexOf("power");
                    //清除powerGrid
                    powerGrid.Rows.Clear();
                    temp = new string[2];
                    // +6 skips "power" and one character; only a trimmed status of exactly "fail"
                    // raises the alert.
                    data = myReceiver.PwrData.Substring(count + 6);

                    count = data.IndexOf("cmd >");
                    if (count > 0)
                    {

                        data = data.Substring(0, count);
                        //以逗號切割data
                        tmpPwr = data.Split(splitComma);

                        foreach (string tmp in tmpPwr)
                        {
                            temp[myStep] = tmp;

                            myStep++;
                            if (myStep == 2)
                            {
                                myStep = 0;
                                // rows指向powerStatus(0)和powerStatus(1)大小為2的值
                                tmpRows = new string[2];
                                tmpRows[0] = temp[0];
                                tmpRows[1] = temp[1].Trim();
                                powerGrid.Rows.Add(tmpRows);

                                if (temp[1].Trim() == "fail")
                                {
                                    sendPwrFailMsg = "Detect power fail.";
                                }
                            }
                        }
                    }
                    //設定myReceiver的PwrData為null
                    myReceiver.PwrData = null;
                    if (sendPwrFailMsg == null)
                    {
                        guiConf.pwrFailSent = "false";
                    }
                }
                //若myReceiver的VoltageData不為null
                if (myReceiver.VoltageData != null)
                {
                    System.Diagnostics.Debug.WriteLine("\nInsert voltage Grid");
                    max = 0;
                    min = 0;
                    //初始化step為0
                    myStep = 0;
                    //清除voltageGrid
                    voltageGrid.Rows.Clear();
                    //找出"voltage"的位置
                    count = myReceiver.VoltageData.IndexOf("voltage");
                    temp = new string[2];
                    // +8 skips "voltage" and one character; pairs are (rail label, reading).
                    data = myReceiver.VoltageData.Substring(count + 8);

                    count = data.IndexOf("cmd >");

                    //若count > 0
                    if (count > 0)
                    {
                        data = data.Substring(0, count);

                        tmpVoltage = data.Split(splitComma);

                        foreach (string tmp in tmpVoltage)
                        {
                            temp[myStep] = tmp;

                            myStep++;

                            if (myStep == 2)
                            {
                                myStep = 0;

                                // rows指向voltage(0)和voltage(1)大小為2的值
                                tmpRows = new string[2];
                                tmpRows[0] = temp[0];
                                tmpRows[1] = temp[1].Trim();
                                voltageGrid.Rows.Add(tmpRows);

                                // The reading is checked before trimming, but float.Parse accepts
                                // surrounding spaces, so " 5.02" parses as 5.02 using the current
                                // culture's decimal separator; unparsable text is logged by the
                                // inner catch.
                                if (temp[1] != "N/A" && temp[1] != " ")
                                {
                                    try
                                    {
                                        myVoltage = float.Parse(temp[1]);

                                        if (temp[0].IndexOf("5V") > -1)
                                        {
                                            // The band is nominal ± (its percentage + 0.05): 5V
                                            // gives 4.70 to 5.30, 3.3V about 3.019 to 3.581, and
                                            // 12V 10.75 to 13.25; a reading outside sets the
                                            // alert. Labels are matched by substring in the order
                                            // 5V, 3.3V, 12V, so "15V" would use the 5 V band, and
                                            // a label matching none is not checked.
                                            max = 5 + (5 * 0.05) + 0.05;
                                            min = 5 - (5 * 0.05) - 0.05;
                                            if (myVoltage > max || myVoltage < min)
                                            {
                                                sendVoltageFailMsg = "Detect voltage not normal.";
                                            }
                                        }
                                        else if (temp[0].IndexOf("3.3V") > -1)
                                        {
                                            max = 3.3 + (3.3 * 0.07) + 0.05;
                                            min = 3.3 - (3.3 * 0.07) - 0.05;
                                            if (myVoltage > max || myVoltage < min)
                                            {
                                                sendVoltageFailMsg = "Detect voltage not normal.";
                                            }
                                        }
                                        else if (temp[0].IndexOf("12V") > -1)
                                        {
                                            max = 12 + (12 * 0.1) + 0.05;
                                            min = 12 - (12 * 0.1) - 0.05;
                                            if (myVoltage > max || myVoltage < min)
                                            {
                                                sendVoltageFailMsg = "Detect voltage not normal.";
                                            }
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        Debug.WriteLine("Update voltage grid Error MSG:" + ex.Message);
                                    }
                                }


                            }
                        }
                        btnRescan.Show();
                        // The flag reset here runs only when a prompt was found in the reply.
                        if (sendVoltageFailMsg == null)
                        {
                            guiConf.voltageFailSent = "false";
                        }
                    }
                    //設定myReceiver的VoltageData為null
                    myReceiver.VoltageData = null;
                }


                //若myReceiver的LinkData及PhyData不為null
                if (myReceiver.LinkData != null && myReceiver.PhyData != null)
                {
                    // Needs both replies because each row's Link cell comes from the link reply:
                    // the n-th group of six counters fields pairs with the n-th comma-separated
                    // link entry. If link has fewer entries than there are groups, indexing
                    // tmpLink throws and the rows so far stay. Both properties also stay set, so
                    // the next tick clears and redraws the table.
                    System.Diagnostics.Debug.WriteLine("\nInsert phy grid");
                    linkIndex = 0;
                    //初始化step為0
                    myStep = 0;
                    //找出"link"的位置
                    count = myReceiver.LinkData.IndexOf("link");

                    temp = new string[1];
                    //取出"link"之後的字串
                    data = myReceiver.LinkData.Substring(count + 4);
                    count = data.IndexOf("cmd >");

                    // Without a prompt, the link text is used to its end rather than skipped.
                    if (count > 0)
                    {
                        data = data.Substring(0, count);
                    }

                    tmpLink = data.Split(splitComma);

                    //初始化step為0
                    myStep = 0;
                    //清除phyGrid
                    phyGrid.Rows.Clear();

                    //找出"counters"的位置
                    count = myReceiver.PhyData.IndexOf("counters");
                    temp = new string[7];
                    // +9 skips "counters" and one character; temp has seven slots, but groups
                    // close at six.
                    data = myReceiver.PhyData.Substring(count + 9);
                    count = data.IndexOf("cmd >");
                    if (count > 0)
                    {
                        data = data.Substring(0, count);
                        //以逗號切割data
                        tmpPhy = data.Split(splitComma);
                        foreach (string tmp in tmpPhy)
                        {
                            temp[myStep] = tmp;

                            myStep++;

                            if (myStep == 6)
                            {
                                myStep = 0;
                                /*rows指向temp(0)~temp(5)及link資料，大小為7*/
                                tmpRows = new string[7];
                                tmpRows[0] = temp[0];
                                tmpRows[1] = temp[1];
                                tmpRows[2] = temp[2];
                                tmpRows[3] = temp[3];
                                tmpRows[4] = temp[4];
                                // Only the sixth field is trimmed; the first five keep any leading
                                // spaces from the split.
                                tmpRows[5] = temp[5].Trim();
                                tmpRows[6] = tmpLink[linkIndex].Trim();
                                phyGrid.Rows.Add(tmpRows);
                                //移動到下一個位置
                                linkIndex = linkIndex + 1;

                            }
                        }
                    }
                    myReceiver.LinkData = null;
                    myReceiver.PhyData = null;
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Write Grid Error MSG:" + ex.Message);
            }
        }

        /// <summary>
        /// Background sweep started by Monitor_Tick. It reads IPList.txt, and for each
        /// comma-separated entry pings it, opens its own socket to port 23 and answers a "Password"
        /// prompt. It then sends JBodMonCmds one per prompt and classifies each reply by keyword.
        /// Temperature, fan, power and voltage replies are checked against the same limits as
        /// UpGridTimer_Tick, with the IP appended to the alert texts. After each host, pending
        /// alerts are mailed or trapped, and the FailSent flags keep them from repeating. It
        /// touches no controls.
        /// </summary>
        private void MonBGDo_Work(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string receivedata = null;
            string tmp, ipTmp;
            int myStep;
            GUIConf guiConf;
            float myVoltage;
            Socket srvr = null;

            string data = null, snmpRecvIp;
            Boolean foundIp, sendCmd, sendSnmp, sendMail;

            Receiver myReceiver = null;
            int rec, j;
            //宣告ips、values、temp及fanSpeed為字串陣列
            string[] ips, values, temp, fanSpeed;
            double max, min;

            string line = null;

            char[] splitSpace = new char[1] { ' ' };
            char[] splitComma = new char[1] { ',' };

            FileStream myfs;
            StreamReader sr;

            PingReply res = null;
            Ping ping = null;

            myStep = 0;
            j = 0;
            rec = 0;

            sendSnmp = false;
            sendMail = false;

            foundIp = false;
            sendCmd = true;
            ping = new Ping();

            receivedata = null;
            ipTmp = null;
            data = null;
            //初始化tmp為Null
            tmp = null;
            temp = null;


            try
            {
                // A missing IPList.txt throws here, and the outer catch ends the sweep before any
                // host is tried.
                myfs = new FileStream("IPList.txt", FileMode.Open);
                sr = new StreamReader(myfs);

                myReceiver = new Receiver();
                guiConf = new GUIConf();

                // Created up front so the Connected check at the start of each host never sees
                // null.
                srvr = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                snmpRecvIp = guiConf.snmpRecvIp;
                // Only the exact lowercase text "true" enables a channel; "True" or an empty
                // setting leaves it off.
                if (guiConf.enMail == "true")
                {
                    sendMail = true;
                }
                if (guiConf.enSnmp == "true")
                {
                    sendSnmp = true;
                }

                // Lines are joined without a separator as in loadIpList, but entries here are
                // neither trimmed nor filtered, so an empty or space-padded entry is pinged as
                // written; if that throws, the host is treated as not found.
                data = "";
                while (sr.Peek() != -1)
                {
                    tmp = sr.ReadLine();
                    data = data + tmp;
                }
                sr.Close();
                myfs.Close();

                if (data != "")
                {
                    //以逗號切割IP清單
                    ips = data.Split(splitComma);

                    // Per-host state is reset so each host starts at command 0 with an empty
                    // buffer; srvr is replaced with a new socket for each host that answers the
                    // ping.
                    foreach (string tmpStr1 in ips)
                    {
                        //初始化命令索引、接收資料與旗標
                        j = 0;
                        ipTmp = null;
                        receivedata = null;
                        sendCmd = true;
                        foundIp = false;
                        System.Diagnostics.Debug.WriteLine("Get all node in node:" + tmpStr1);

                        try
                        {
                            if (srvr.Connected)
                            {
                                srvr.Close();
                            }

                            //取得tmpStr1的ping資訊給res
                            res = ping.Send(tmpStr1);

                            //若主機存在
                            if (res.Status.ToString() == "Success")
                            {
                                //則foundIp為true
                                foundIp = true;

                                //連線到遠端主機
                                srvr = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                                srvr.Connect(tmpStr1, 23);
                            }
                        }
                        //客戶端連線發生exception
                        catch (System.Exception ex)
                        {
                            // Covers ping errors as well as connect errors; foundIp false skips
                            // the host.
                            Debug.WriteLine("Connection Failure! Error MSG:" + ex.Message);
                            srvr.Close();
                            foundIp = false;
                        }

                        //如果foundIp為true
                        if (foundIp)
                        {
                            System.Diagnostics.Debug.WriteLine("Host Exists 1");
                            // j counts stored replies. The loop ends after the reply to the last
                            // of the eight commands, or earlier when the host closes. Receive uses
                            // the socket's default of no timeout, so a host that never sends holds
                            // the sweep.
                            while (j < JBodMonCmds.Length)
                            {
                                //如果srvr連線成功
                                if (srvr.Connected)
                                {
                                    //指派returndata為大小2048的byte陣列
                                    byte[] returndata = new byte[2048];

                                    rec = srvr.Receive(returndata);

                                    if (rec > 0)
                                    {
                                        // Up to 2048 bytes per read, decoded as ASCII and added to
                                        // ipTmp until a prompt arrives.
                                        receivedata = System.Text.Encoding.ASCII.GetString(returndata, 0, rec);
                                        //累積接收的資料
                                        ipTmp = ipTmp + receivedata;
                                        //若出現密碼提示，就送出密碼
                                        if (ipTmp.IndexOf("Password") > -1)
                                        {
                                            byte[] strRequestdata;
                                            // The password goes out UTF-16 encoded like every
                                            // command; clearing ipTmp stops "Password" from
                                            // matching again, so the next ">" is taken as the
                                            // shell prompt.
                                            strRequestdata = System.Text.Encoding.Unicode.GetBytes("DEVICE_PASSWORD\r\n");

                                            srvr.Send(strRequestdata);
                                            System.Threading.Thread.Sleep(200);
                                            ipTmp = null;
                                        }
                                        else if (ipTmp.IndexOf(">") > -1)
                                        {
                                            //第一次出現提示字元時送出第一個命令
                                            if (sendCmd)
                                            {
                                                byte[] strRequestdata;

                                                strRequestdata = System.Text.Encoding.Unicode.GetBytes(JBodMonCmds[j]);
                                                srvr.Send(strRequestdata);
                                                System.Threading.Thread.Sleep(200);
                                                // sendCmd false with j still 0 makes the next prompt
                                                // count as the end of the reply to JBodMonCmds[0].
                                                sendCmd = false;
                                            }
                                            else
                                            {
                                                // First match wins, in the order info, dev,
                                                // counters, link, temp, fan, power, voltage. Link is
                                                // tested before temp here, unlike in Do_Work, so a
                                                // reply holding both words is treated as link.
                                                if (ipTmp.IndexOf("info") > -1)
                                                {
                                                    myReceiver.InfoData = ipTmp;
                                                }
                                                else if (ipTmp.IndexOf("dev") > -1)
                                                {
                                                    myReceiver.DevData = ipTmp;
                                                }
                                                else if (ipTmp.IndexOf("counters") > -1)
                                                {
                                                    myReceiver.PhyData = ipTmp;
                                                }
                                                else if (ipTmp.IndexOf("link") > -1)
                                                {
                                                    myReceiver.LinkData = ipTmp;
                                                }
                                                else if (ipTmp.IndexOf("temp") > -1)
                                                {
                                                    System.Diagnostics.Debug.WriteLine("\nUpdate temp info");
                                                    myReceiver.TempData = ipTmp;

                                                    myStep = 0;

                                                    // +5 skips "temp" and one character; the same
                                                    // 55-degree rule as in UpGridTimer_Tick applies,
                                                    // with the host appended to the alert text.
                                                    temp = new string[2];
                                                    //取出"temp"之後的字串
                                                    tmp = ipTmp.Substring(ipTmp.IndexOf("temp") + 5);
                                                    if (tmp.IndexOf("cmd >") > 0)
                                                    {
                                                        tmp = tmp.Substring(0, tmp.IndexOf("cmd >"));

                                                        //以逗號切割資料
                                                        values = tmp.Split(splitComma);

                                                        foreach (string tmpStr2 in values)
                                                        {

                                                            temp[myStep] = tmpStr2;

                                                            myStep++;
                                                            if (myStep == 2)
                                                            {
                                                                myStep = 0;

                                                                temp[1] = temp[1].Trim();

                                                                if (temp[1] != null && temp[1] != "N/A")
                                                                {
                                                                    try
                                                                    {
                                                                        if (Convert.ToInt32(temp[1]) >= 55)
                                                                        {
                                                                            sendTempFailMsg = "Detect the temperature reach 55 degress. IP:" + tmpStr1;
                                                                        }
                                                                    }
                                                                    catch (System.Exception ex)
                                                                    {
                                                                        Debug.WriteLine("Monitor temp error message:" + ex.Message);
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                    if (sendTempFailMsg == null)
                                                    {
                                                        guiConf.tempFailSent = "false";
                                                    }
                                                }
                                                else if (ipTmp.IndexOf("fan") > -1)
                                                {
                                                    System.Diagnostics.Debug.WriteLine("\nUpdate fan info");

                                                    myReceiver.FanData = ipTmp;

                                                    //初始化step為0
                                                    myStep = 0;
                                                    temp = new string[2];
                                                    //取出"fan"之後的字串
                                                    tmp = ipTmp.Substring(ipTmp.IndexOf("fan") + 4);
                                                    // Unlike UpGridTimer_Tick, a "fail" status gives the
                                                    // text "Detect FAN fail.". The speed check has no
                                                    // inner catch, so a value that is not a number ends
                                                    // the whole sweep through the outer catch.
                                                    if (tmp.IndexOf("cmd >") > 0)
                                                    {
                                                        tmp = tmp.Substring(0, tmp.IndexOf("cmd >"));

                                                        values = tmp.Split(splitComma);

                                                        foreach (string tmpStr2 in values)
                                                        {
                                                            temp[myStep] = tmpStr2;

                                                            myStep++;

                                                            if (myStep == 2)
                                                            {
                                                                myStep = 0;

                                                                if (temp[1].Trim() == "fail")
                                                                {
                                                                    sendFanFailMsg = "Detect FAN fail. IP:" + tmpStr1;
                                                                }
                                                                else
                                                                {
                                                                    // Example: "850 RPM" splits into "850" and "RPM";
                                                                    // 850 is below 1000, so the alert names this host.
                                                                    line = temp[1];
                                                                    fanSpeed = line.Split(splitSpace);

                                                                    if (Convert.ToInt32(fanSpeed[0]) < 1000)
                                                                    {
                                                                        sendFanFailMsg = "Detect FAN speed too slow. IP:" + tmpStr1;
                                                                    }
                                                                }
                                                            }



                                                        }
                                                    }
                                                    if (sendFanFailMsg == null)
                                                    {
                                                        guiConf.fanFailSent = "false";
                                                    }
                                                }
                                                else if (ipTmp.IndexOf("power") > -1)
                                                {
                                                    System.Diagnostics.Debug.WriteLine("\nUpdate power info");

                                                    myReceiver.PwrData = ipTmp;

                                                    //初始化step為0
                                                    myStep = 0;

                                                    temp = new string[2];

                                                    //取出"power"之後的字串
                                                    tmp = ipTmp.Substring(ipTmp.IndexOf("power") + 6);

                                                    // Same rule as the grid: only a trimmed "fail"
                                                    // status raises the power alert for this host.
                                                    if (tmp.IndexOf("cmd >") > 0)
                                                    {
                                                        tmp = tmp.Substring(0, tmp.IndexOf("cmd >"));

                                                        //以逗號切割資料
                                                        values = tmp.Split(splitComma);

                                                        foreach (string tmpStr2 in values)
                                                        {
                                                            temp[myStep] = tmpStr2;

                                                            myStep++;
                                                            if (myStep == 2)
                                                            {
                                                                myStep = 0;

                                                                if (temp[1].Trim() == "fail")
                                                                {
                                                                    sendPwrFailMsg = "Detect power fail. IP:" + tmpStr1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (sendPwrFailMsg == null)
                                                    {
                                                        guiConf.pwrFailSent = "false";
                                                    }
                                                }
                                                else if (ipTmp.IndexOf("voltage") > -1)
                                                {
                                                    System.Diagnostics.Debug.WriteLine("\nUpdate voltage info");
                                                    //set myReceiver's VoltageData
                                                    myReceiver.VoltageData = ipTmp;

                                                    //initial step as 0
                                                    myStep = 0;
                                                    max = 0;
                                                    min = 0;
                                                    temp = new string[2];
                                                    //取出"voltage"之後的字串
                                                    tmp = ipTmp.Substring(ipTmp.IndexOf("voltage") + 8);
                                                    // Same bands as UpGridTimer_Tick (5V 4.70 to 5.30,
                                                    // 3.3V about 3.019 to 3.581, 12V 10.75 to 13.25);
                                                    // parse errors are logged by the inner catch and the
                                                    // next pair continues.
                                                    if (tmp.IndexOf("cmd >") > 0)
                                                    {
                                                        tmp = tmp.Substring(0, tmp.IndexOf("cmd >"));
                                                        //以逗號切割資料
                                                        values = tmp.Split(splitComma);

                                                        foreach (string tmpStr2 in values)
                                                        {
                                                            temp[myStep] = tmpStr2;

                                                            myStep++;

                                                            if (myStep == 2)
                                                            {
                                                                myStep = 0;
                                                                if (temp[1] != "N/A" && temp[1] != " ")
                                                                {
                                                                    try
                                                                    {
                                                                        myVoltage = float.Parse(temp[1]);

                                                                        if (temp[0].IndexOf("5V") > -1)
                                                                        {
                                                                            max = 5 + (5 * 0.05) + 0.05;
                                                                            min = 5 - (5 * 0.05) - 0.05;
                                                                            if (myVoltage > max || myVoltage < min)
                                                                            {
                                                                                sendVoltageFailMsg = "Detect voltage not normal. IP:" + tmpStr1;
                                                                            }
                                                                        }
                                                                        else if (temp[0].IndexOf("3.3V") > -1)
                                                                        {
                                                                            max = 3.3 + (3.3 * 0.07) + 0.05;
                                                                            min = 3.3 - (3.3 * 0.07) - 0.05;
                                                                            if (myVoltage > max || myVoltage < min)
                                                                            {
                                                                                sendVoltageFailMsg = "Detect voltage not normal. IP:" + tmpStr1;
                                                                            }
                                                                        }
                                                                        else if (temp[0].IndexOf("12V") > -1)
                                                                        {
                                                                            max = 12 + (12 * 0.1) + 0.05;
                                                                            min = 12 - (12 * 0.1) - 0.05;
                                                                            if (myVoltage > max || myVoltage < min)
                                                                            {
                                                                                sendVoltageFailMsg = "Detect voltage not normal. IP:" + tmpStr1;
                                                                            }
                                                                        }
                                                                    }
                                                                    catch (System.Exception ex)
                                                                    {
                                                                        Debug.WriteLine("Monitor voltage error message:" + ex.Message);
                                                                    }

                                                                }

                                                            }
                                                        }
                                                        // The flag is reset only when the reply had a prompt
                                                        // after its data.
                                                        if (sendVoltageFailMsg == null)
                                                        {
                                                            guiConf.voltageFailSent = "false";
                                                        }
                                                    }
                                                }
                                                //移到下一個命令
                                                j = j + 1;
                                                //送出下一個命令
                                                if (j < JBodMonCmds.Length)
                                                {
                                                    // The next command is sent only after the current
                                                    // reply has been stored; after the eighth reply j
                                                    // reaches 8, nothing more is sent, and the while
                                                    // loop ends.
                                                    byte[] strRequestdata;
                                                    System.Diagnostics.Debug.WriteLine(JBodMonCmds[j]);
                                                    strRequestdata = System.Text.Encoding.Unicode.GetBytes(JBodMonCmds[j]);
                                                    srvr.Send(strRequestdata);
                                                    System.Threading.Thread.Sleep(200);
                                                }
                                                //清除累積的資料
                                                ipTmp = null;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        //對方已關閉連線
                                        break;
                                    }
                                }
                            }
                            //關閉客戶端連線
                            srvr.Close();

                            // Alerts are handled after every host, in the order power, fan,
                            // temperature, voltage. A text is sent only while this GUIConf's flag
                            // is "false"; after sending, the flag becomes "true" if mail or SNMP
                            // is enabled, and the text is cleared. The flag is set whether or not
                            // delivery worked, since SendMail only logs and SendSnmp's result is
                            // ignored. With the flag "true", the text is kept and nothing is
                            // resent.
                            if (sendPwrFailMsg != null && guiConf.pwrFailSent == "false")
                            {
                                if (sendMail)
                                {
                                    SendMail(sendPwrFailMsg);
                                }
                                if (sendSnmp)
                                {
                                    SendSnmp(snmpRecvIp, sendPwrFailMsg);
                                }

                                if (sendSnmp || sendMail)
                                {
                                    guiConf.pwrFailSent = "true";
                                }
                                // Cleared even when both channels are off, so an alert with no
                                // channel enabled is simply dropped.
                                sendPwrFailMsg = null;
                            }
                            else if (sendPwrFailMsg == null)
                            {
                                guiConf.pwrFailSent = "false";
                            }

                            if (sendFanFailMsg != null && guiConf.fanFailSent == "false")
                            {
                                if (sendMail)
                                {
                                    SendMail(sendFanFailMsg);
                                }
                                if (sendSnmp)
                                {
                                    SendSnmp(snmpRecvIp, sendFanFailMsg);
                                }
                                if (sendSnmp || sendMail)
                                {
                                    guiConf.fanFailSent = "true";
                                }
                                sendFanFailMsg = null;
                            }
                            else if (sendFanFailMsg == null)
                            {
                                guiConf.fanFailSent = "false";
                            }

                            if (sendTempFailMsg != null && guiConf.tempFailSent == "false")
                            {
                                if (sendMail)
                                {
                                    SendMail(sendTempFailMsg);
                                }
                                if (sendSnmp)
                                {
                                    SendSnmp(snmpRecvIp, sendTempFailMsg);
                                }
                                if (sendSnmp || sendMail)
                                {
                                    guiConf.tempFailSent = "true";
                                }
                                sendTempFailMsg = null;

                            }
                            else if (sendTempFailMsg == null)
                            {
                                guiConf.tempFailSent = "false";
                            }

                            if (sendVoltageFailMsg != null && guiConf.voltageFailSent == "false")
                            {
                                if (sendMail)
                                {
                                    SendMail(sendVoltageFailMsg);
                                }
                                if (sendSnmp)
                                {
                                    SendSnmp(snmpRecvIp, sendVoltageFailMsg);
                                }
                                if (sendSnmp || sendMail)
                                {
                                    guiConf.voltageFailSent = "true";
                                }
                                sendVoltageFailMsg = null;
                            }
                            else if (sendVoltageFailMsg == null)
                            {
                                guiConf.voltageFailSent = "false";
                            }
                        }
                        else
                        {
                            //顯示主機不存在
                            System.Diagnostics.Debug.WriteLine("Host : " + tmpStr1 + " not exists.");
                        }
                    }
                }
                //要求取消背景worker
                MonBG.CancelAsync();


            }
            //例外狀況發生
            catch (System.Exception ex)
            {
                // Any error outside the per-host connect try, such as a missing file or a fan
                // speed that is not a number, ends the whole sweep, and the remaining hosts wait
                // for the next tick. CancelAsync only raises CancellationPending and stops nothing
                // by itself.
                Debug.WriteLine("Monitor error message:" + ex.Message);
                //要求取消背景worker
                MonBG.CancelAsync();
                //關閉仍連線中的srvr
                if (srvr != null && srvr.Connected)
                {
                    // Closes the socket of the host in progress so it is not left connected.
                    srvr.Close();
                }
            }

        }

        /// <summary>
        /// Called with false from the finalizer path, which skips managed cleanup; with true,
        /// components are disposed first, and the finally still runs base.Dispose if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(disposing);
                return;
            }

            try { DisposeComponents(); }
            finally
            {
                base.Dispose(disposing);
            };
        }

        // 嵌套類別 SocketEvent
        // 簡述：用於SocketEH輸入回傳值，輸出指定內容作為Log
        private class SocketEvent
        {
            /// <summary>
            /// Receives strings from the receiver event wired in Do_Work and only writes them to
            /// debug output.
            /// </summary>
            public void WriteData(string str)
            {
                //顯示str
                System.Diagnostics.Debug.WriteLine(str);
            }
        }

        /// <summary>
        /// Has a WriteData with the same signature as SocketEvent's but an empty body, so any
        /// string passed to it is dropped.
        /// </summary>
        private class SocketEvent2
        {
            public void WriteData(string str)
            {
            }
        }

        /// <summary>
        /// Runs once before Form1 is first used, so both command tables are filled before any
        /// selection, rescan or sweep. Every command ends in \r\n; the device table starts with the
        /// login password, and the monitor table does not. The order is only the send order,
        /// because replies are classified by keyword, not by position.
        /// </summary>
        static Form1()
        {
            JBodCmds[0] = "DEVICE_PASSWORD\r\n";
            JBodCmds[1] = "gui info\r\n";
            JBodCmds[2] = "gui dev\r\n";
            JBodCmds[3] = "gui counters\r\n";
            JBodCmds[4] = "gui temp\r\n";
            JBodCmds[5] = "gui link\r\n";
            JBodCmds[6] = "gui fan\r\n";
            JBodCmds[7] = "gui power\r\n";
            JBodCmds[8] = "gui voltage\r\n";
            JBodMonCmds[0] = "gui info\r\n";
            JBodMonCmds[1] = "gui dev\r\n";
            JBodMonCmds[2] = "gui counters\r\n";
            JBodMonCmds[3] = "gui temp\r\n";
            JBodMonCmds[4] = "gui link\r\n";
            JBodMonCmds[5] = "gui fan\r\n";
            JBodMonCmds[6] = "gui power\r\n";
            JBodMonCmds[7] = "gui voltage\r\n";
        }
    }
}
