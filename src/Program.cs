/*
 * Holds the application's shared state in static fields and starts the program: Main runs
 * Initialize and then the message loop on MainForm. Initialize builds the folder paths from the
 * startup folder and creates the forms and shared objects. It shows the main form early, sets the
 * mode values and opens the auto-load model named in the registry. It can show the license dialog,
 * then enables monitoring and picks the current page and tab. Any exception there is logged and
 * thrown again. GraphView and ActiveView walk the control tree to find where the graph sits and
 * what is showing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace Lanneria
{
    /// <summary>
    /// Application entry point and shared application state.
    /// </summary>
    public class Program
    {
        public static MainForm MainForm;
        public static FormTest TestForm;
        public static MibLoader MibLoader;
        public static FormMonitorIcmp IcmpMonitorForm;
        public static FormMonitorUrl UrlMonitorForm;
        public static FormMonitorSmtp SmtpMonitorForm;
        public static FormMonitorTcp TcpMonitorForm;
        public static FormMonitorSnmp SnmpMonitorForm;
        public static FormMonitorPop3 Pop3MonitorForm;
        public static FormMonitorDns DnsMonitorForm;
        public static FormDefaultServiceProperties DefaultServicePropertiesForm;
        public static FormSnmpMan SnmpManForm;
        public static FormAbout AboutForm;
        public static FormReports ReportsForm;
        public static FormPopupWindow PopupWindowForm;
        public static ClassModel Model;
        public static TypeList Types;
        public static ModelDocument ConfigStore;
        public static SyncSettings AlarmSettings;
        public static IconLoader Icons;
        public static ResponseDirectory ResponseFolder;
        public static ResponseDirectory DataReader;
        public static StatusNotifier TodayArchive;
        public static StatusNotifier YesterdayArchive;
        public static StatusNotifier TomorrowArchive;
        public static MonitorClock Clock;
        public static ClientProgramList Clients;
        public static ResizeFrame Frame;
        public static ShapeGroup Shapes;
        public static HttpServer WebServer;
        public static InlineEditor Editor;
        public static string LocalHostName;
        public static string LocalIpAddress;
        public static string AppName;
        public static string AppVersion;
        public static string FullTitle;
        public static string StartupPath;
        public static string BasePath;
        public static string ModelsPath;
        public static string ReportsPath;
        public static string MibsPath;
        public static string DocumentationPath;
        public static string BackgroundsPath;
        public static string ResponsesPath;
        public static string ExportPath;
        public static string BackgroundsDirectory;
        public static string BitmapsPath;
        public static DateTime StartTime;
        /// <summary>
        /// Holds one of ModeInitial, ModeDisabled or ModeEnabled; all three are 0 until Initialize
        /// gives them 1, 2 and 3.
        /// </summary>
        public static byte Mode;
        public static byte ModeInitial;
        public static byte ModeDisabled;
        public static byte ModeEnabled;
        public static ArrayList RecentVersions = new ArrayList();
        public static OidLookup Oids = new OidLookup();

        /// <summary>
        /// Where the Graph tab's service list takes its services from: the interface selected on
        /// the page or in the tree (TreeViewMemory) is the only source.
        /// </summary>
        public const int TreeViewMemory = 1;
        public static int SelectionMemory = TreeViewMemory;

        /// <summary>
        /// The tab page that holds the graph (panelData), or null while it sits in none.
        /// </summary>
        public static Control GraphView
        {
            get
            {
                // Climbs the parents of panelData until a TabPage is found; if none is found it
                // returns null.
                Control view = MainForm.panelData;
                while (view != null && !(view is TabPage))
                    view = view.Parent;
                return view;
            }
        }

        /// <summary>
        /// The page shown by the tab control that holds GraphView. NetworkService.SetSelected
        /// queues a newly selected service for the graph only while this is GraphView.
        /// </summary>
        public static Control ActiveView
        {
            get
            {
                Control view = GraphView;
                // When the graph's page is not directly inside a TabControl, that page itself is
                // returned.
                if (view == null || !(view.Parent is TabControl))
                    return view;
                return ((TabControl)view.Parent).SelectedTab;
            }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the main thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Initialize();
            // MainForm is already shown by Initialize; closing it ends the message loop.
            Application.Run(MainForm);
        } // Main

        /// <summary>
        /// Enables the drawing panel and starts monitoring.
        /// </summary>
        public static void EnableMonitoring()
        {
            MainForm.drawingPanel.Enabled = true;
            Mode = ModeEnabled;
            // The mode is set before the clock starts, so code run by monitoring already sees
            // ModeEnabled.
            MonitorClock.StartMonitoring();
        } // EnableMonitoring

        /// <summary>
        /// Disables the drawing panel and stops monitoring.
        /// </summary>
        public static void DisableMonitoring()
        {
            MainForm.drawingPanel.Enabled = false;
            Mode = ModeDisabled;
            MonitorClock.StopTimers();
        } // DisableMonitoring

        /// <summary>
        /// Returns application name and version in an XmlNode structure.
        /// </summary>
        public static XmlNode SaveApplicationProperties()
        {
            XmlNode node = XmlNodeFactory.CreateElement("applicationProperties", "");
            node.AppendChild(XmlNodeFactory.CreateElement("name", AppName));
            node.AppendChild(XmlNodeFactory.CreateElement("version", AppVersion));
            return node;
        } // SaveApplicationProperties

        /// <summary>
        /// Sets up paths, forms and shared objects and opens the start model.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                AppName = "Lanneria";
                string version = "2.30";
                AppVersion = version;
                FullTitle = AppName + " " + AppVersion;
                StartupPath = Application.StartupPath;
                BasePath = StartupPath;
                // StartupPath ends in the "bin" folder without a trailing separator: cutting "bin"
                // leaves the root with its separator.
                BasePath = BasePath.Remove(StartupPath.Length - 3, 3);
                // With StartupPath D:\App\bin, BasePath is D:\App\ and models live in
                // D:\App\Models\.
                ModelsPath = BasePath + "Models\\";
                ReportsPath = BasePath + "Reports\\";
                MibsPath = BasePath + "Mibs\\";
                ResponsesPath = BasePath + "Responses\\";
                ExportPath = BasePath + "Export\\";
                DocumentationPath = BasePath + "Documentation\\";
                BackgroundsDirectory = BasePath + "Backgrounds\\";
                BitmapsPath = BasePath + "Bitmaps\\";

                RegistrySettings.EnsureAutoLoad();
                MainForm = new MainForm();
                // The drawing panel is set right after the form is created; EnableMonitoring and
                // DisableMonitoring use MainForm.drawingPanel.
                MainForm.drawingPanel = new DrawingPanel();
                TestForm = new FormTest();
                MibLoader = new MibLoader();
                AboutForm = new FormAbout();
                PopupWindowForm = new FormPopupWindow();
                MainForm.trayIcon.Icon = MainForm.Icon;
                Model = new ClassModel();
                Types = new TypeList();
                ConfigStore = new ModelDocument();
                AlarmSettings = new SyncSettings();
                Icons = new IconLoader();
                ResponseFolder = new ResponseDirectory();
                DataReader = new ResponseDirectory();
                TodayArchive = new StatusNotifier();
                YesterdayArchive = new StatusNotifier();
                TomorrowArchive = new StatusNotifier();
                Clock = new MonitorClock();
                Clients = new ClientProgramList();
                Frame = new ResizeFrame(0, 0, 0, 0, null);
                Shapes = new ShapeGroup();
                WebServer = new HttpServer();
                Editor = new InlineEditor();

                // Show and Refresh paint the form at once, before Application.Run starts the
                // message loop, so the status text is visible during the slower steps that follow.
                MainForm.AppendStatusText("Initializing Lanneria" + Constants.CrLf);
                MainForm.Show();
                MainForm.Refresh();

                LocalIpAddress = FormMonitorIcmp.GetLocalIpAddress();
                LocalHostName = FormMonitorIcmp.GetLocalHostName();
                RecentVersions.Add("2.20");
                RecentVersions.Add("2.30");
                Icons.LoadIcons();
                StartTime = DateTime.Now;

                ModeInitial = 1;
                ModeDisabled = 2;
                ModeEnabled = 3;
                Mode = ModeInitial;

                Types.AddDefaultTypes();
                Model.Initialize();
                MibFile.RegisterStandardFiles();
                // Each archive gets a response file name for its own date: today, one day back and
                // one day ahead.
                TodayArchive.BuildResponseFileName(DateTime.Today);
                YesterdayArchive.BuildResponseFileName(DateTime.Today.AddDays(-1));
                TomorrowArchive.BuildResponseFileName(DateTime.Today.AddDays(1));

                // The pending auto-load flag and name have to be in place before OpenFile runs.
                ConfigStore.HasPendingName = RegistrySettings.ReadBool("AutoLoadEnabled");
                ConfigStore.PendingName = RegistrySettings.ReadString("AutoLoadFile");
                // If OpenFile throws, the tree stays hidden and the exception reaches the catch
                // below.
                MainForm.nodeTreeView.Visible = false;
                ConfigStore.OpenFile();
                MainForm.nodeTreeView.Visible = true;
                PingGraph.ResetState();

                // The license dialog is modal, so startup waits until it is closed; readme.txt is
                // then opened relative to the process's working directory.
                if (!Registration.IsRegistered())
                {
                    FormLicense license = new FormLicense();
                    license.ShowDialog();
                    license.Dispose();
                    Process.Start("Notepad", "readme.txt");
                }
                // Monitoring starts only after the model is loaded and any license dialog has
                // closed.
                EnableMonitoring();

                if (ConfigStore.fileType == "OriginalSampleFile")
                    LocalNetworkPage.Build();
                else
                    Page.CurrentPage = (Page)Page.Pages[0];

                // Index 1 selects the second tab of the main tabs.
                MainForm.mainTabs.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(ex);
                // A bare throw keeps the original stack trace; Main then never reaches
                // Application.Run.
                throw;
            }
        } // Initialize
    } // Program
} // Lanneria
