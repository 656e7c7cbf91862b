namespace Lanneria
{
	public partial class MainForm
	{
		// Controls that other classes use and MainForm.cs does not declare: the scrolling host of
		// drawingPanel, the Graph tab panels and labels (PingGraph), a status bar message panel
		// (StatusBarHelper index 0) and a caption label.
		public System.Windows.Forms.Panel containerPanel;
		public System.Windows.Forms.Panel panelData;
		public System.Windows.Forms.Panel panelTime;
		public System.Windows.Forms.Label averageLine;
		public System.Windows.Forms.Label averageLineLabel;
		public System.Windows.Forms.StatusBarPanel messagePanel;
		private System.Windows.Forms.Label interfaceTypeLabel;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.newMenuItem = new System.Windows.Forms.MenuItem();
			this.openMenuItem = new System.Windows.Forms.MenuItem();
			this.saveMenuItem = new System.Windows.Forms.MenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.exportSeparator = new System.Windows.Forms.MenuItem();
			this.exportMenuItem = new System.Windows.Forms.MenuItem();
			this.printSeparator = new System.Windows.Forms.MenuItem();
			this.printMenuItem = new System.Windows.Forms.MenuItem();
			this.copyToClipboardMenuItem = new System.Windows.Forms.MenuItem();
			this.exitSeparator = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.optionsMenuItem = new System.Windows.Forms.MenuItem();
			this.modelPropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.defaultServicePropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.recipientListsMenuItem = new System.Windows.Forms.MenuItem();
			this.reportsSeparator = new System.Windows.Forms.MenuItem();
			this.reportsMenuItem = new System.Windows.Forms.MenuItem();
			this.clientsMenuItem = new System.Windows.Forms.MenuItem();
			this.dataModelMenuItem = new System.Windows.Forms.MenuItem();
			this.licenseSeparator = new System.Windows.Forms.MenuItem();
			this.licenseMenuItem = new System.Windows.Forms.MenuItem();
			this.testFormMenuItem = new System.Windows.Forms.MenuItem();
			this.popupTestMenuItem = new System.Windows.Forms.MenuItem();
			this.helpMenuItem = new System.Windows.Forms.MenuItem();
			this.contentsMenuItem = new System.Windows.Forms.MenuItem();
			this.aboutSeparator = new System.Windows.Forms.MenuItem();
			this.aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteSegmentMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteReferenceMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteMemoMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteConnectionMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteLinkMenuItem = new System.Windows.Forms.MenuItem();
			this.newPageMenuItem = new System.Windows.Forms.MenuItem();
			this.addSeparator = new System.Windows.Forms.MenuItem();
			this.addNodeMenuItem = new System.Windows.Forms.MenuItem();
			this.addSegmentMenuItem = new System.Windows.Forms.MenuItem();
			this.addMemoMenuItem = new System.Windows.Forms.MenuItem();
			this.deletePageSeparator = new System.Windows.Forms.MenuItem();
			this.deletePageMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteNodeMenuItem = new System.Windows.Forms.MenuItem();
			this.dataEntryMenuItem = new System.Windows.Forms.MenuItem();
			this.debugSeparator = new System.Windows.Forms.MenuItem();
			this.icmpMenuItem = new System.Windows.Forms.MenuItem();
			this.tcpMenuItem = new System.Windows.Forms.MenuItem();
			this.urlMenuItem = new System.Windows.Forms.MenuItem();
			this.smtpMenuItem = new System.Windows.Forms.MenuItem();
			this.pop3MenuItem = new System.Windows.Forms.MenuItem();
			this.snmpMenuItem = new System.Windows.Forms.MenuItem();
			this.dnsMenuItem = new System.Windows.Forms.MenuItem();
			this.debugMenuItem = new System.Windows.Forms.MenuItem();
			this.nodeMenuItem = new System.Windows.Forms.MenuItem();
			this.addReferenceMenuItem = new System.Windows.Forms.MenuItem();
			this.segmentContextMenu = new System.Windows.Forms.ContextMenu();
			this.referenceContextMenu = new System.Windows.Forms.ContextMenu();
			this.memoContextMenu = new System.Windows.Forms.ContextMenu();
			this.connectionContextMenu = new System.Windows.Forms.ContextMenu();
			this.endMarkerContextMenu = new System.Windows.Forms.ContextMenu();
			this.pageContextMenu = new System.Windows.Forms.ContextMenu();
			this.nodeContextMenu = new System.Windows.Forms.ContextMenu();
			this.addServiceContextMenu = new System.Windows.Forms.ContextMenu();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.messagePanel = new System.Windows.Forms.StatusBarPanel();
			this.statusPanel = new System.Windows.Forms.StatusBarPanel();
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.largeImageList = new System.Windows.Forms.ImageList(this.components);
			this.discoveryTimer = new System.Windows.Forms.Timer(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.leftPanel = new System.Windows.Forms.Panel();
			this.leftTabs = new System.Windows.Forms.TabControl();
			this.pagesTab = new System.Windows.Forms.TabPage();
			this.nodeTreeView = new System.Windows.Forms.TreeView();
			this.iconsTab = new System.Windows.Forms.TabPage();
			this.pagePanel = new System.Windows.Forms.Panel();
			this.leftSplitter = new System.Windows.Forms.Splitter();
			this.rightSplitter = new System.Windows.Forms.Splitter();
			this.mainTabs = new System.Windows.Forms.TabControl();
			this.logTab = new System.Windows.Forms.TabPage();
			this.statusTextBox = new System.Windows.Forms.TextBox();
			this.pageTab = new System.Windows.Forms.TabPage();
			this.containerPanel = new System.Windows.Forms.Panel();
			this.graphTab = new System.Windows.Forms.TabPage();
			this.graphTabs = new System.Windows.Forms.TabControl();
			this.datesTab = new System.Windows.Forms.TabPage();
			this.responseDatesListBox = new System.Windows.Forms.ListBox();
			this.servicesTab = new System.Windows.Forms.TabPage();
			this.graphServicesListBox = new System.Windows.Forms.ListBox();
			this.graphValuesPanel = new System.Windows.Forms.Panel();
			this.lastValueLabel = new System.Windows.Forms.Label();
			this.minimumLabel = new System.Windows.Forms.Label();
			this.averageLabel = new System.Windows.Forms.Label();
			this.maximumLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.graphScrollPanel = new System.Windows.Forms.Panel();
			this.panelTime = new System.Windows.Forms.Panel();
			this.averageLineLabel = new System.Windows.Forms.Label();
			this.averageLine = new System.Windows.Forms.Label();
			this.panelData = new System.Windows.Forms.Panel();
			this.errorsTab = new System.Windows.Forms.TabPage();
			this.errorsTextBox = new System.Windows.Forms.TextBox();
			this.propertyTabs = new System.Windows.Forms.TabControl();
			this.propertyPage = new System.Windows.Forms.TabPage();
			this.pagePropertiesPanel = new System.Windows.Forms.Panel();
			this.pageTitleLabel = new System.Windows.Forms.Label();
			this.pageTitleTextBox = new System.Windows.Forms.TextBox();
			this.paperSizeLabel = new System.Windows.Forms.Label();
			this.paperSizeComboBox = new System.Windows.Forms.ComboBox();
			this.orientationPanel = new System.Windows.Forms.Panel();
			this.portraitRadioButton = new System.Windows.Forms.RadioButton();
			this.landscapeRadioButton = new System.Windows.Forms.RadioButton();
			this.snapToGridCheckBox = new System.Windows.Forms.CheckBox();
			this.showGridCheckBox = new System.Windows.Forms.CheckBox();
			this.gridSizeLabel = new System.Windows.Forms.Label();
			this.gridSizeTextBox = new System.Windows.Forms.TextBox();
			this.useBackgroundCheckBox = new System.Windows.Forms.CheckBox();
			this.backgroundFileTextBox = new System.Windows.Forms.TextBox();
			this.browseBackgroundButton = new System.Windows.Forms.Button();
			this.nodeDetailsPanel = new System.Windows.Forms.Panel();
			this.nodePropertiesPanel = new System.Windows.Forms.Panel();
			this.nodeGroupBox = new System.Windows.Forms.GroupBox();
			this.captionLabel = new System.Windows.Forms.Label();
			this.nodeCaptionTextBox = new System.Windows.Forms.TextBox();
			this.commentLabel = new System.Windows.Forms.Label();
			this.commentTextBox = new System.Windows.Forms.TextBox();
			this.communityLabel = new System.Windows.Forms.Label();
			this.communityTextBox = new System.Windows.Forms.TextBox();
			this.snmpVersionLabel = new System.Windows.Forms.Label();
			this.snmpVersionTextBox = new System.Windows.Forms.TextBox();
			this.interfacesLabel = new System.Windows.Forms.Label();
			this.interfacesComboBox = new System.Windows.Forms.ComboBox();
			this.interfaceGroupBox = new System.Windows.Forms.GroupBox();
			this.nodeNameLabel = new System.Windows.Forms.Label();
			this.nodeNameTextBox = new System.Windows.Forms.TextBox();
			this.interfaceTypeLabel = new System.Windows.Forms.Label();
			this.interfaceTypeComboBox = new System.Windows.Forms.ComboBox();
			this.interfaceNameLabel = new System.Windows.Forms.Label();
			this.interfaceNameTextBox = new System.Windows.Forms.TextBox();
			this.dnsNameLabel = new System.Windows.Forms.Label();
			this.dnsNameTextBox = new System.Windows.Forms.TextBox();
			this.macAddressLabel = new System.Windows.Forms.Label();
			this.macAddressTextBox = new System.Windows.Forms.TextBox();
			this.servicesLabel = new System.Windows.Forms.Label();
			this.servicesListBox = new System.Windows.Forms.ListBox();
			this.addServiceButton = new System.Windows.Forms.Button();
			this.editServiceButton = new System.Windows.Forms.Button();
			this.deleteServiceButton = new System.Windows.Forms.Button();
			this.segmentDetailsPanel = new System.Windows.Forms.Panel();
			this.segmentPanel = new System.Windows.Forms.Panel();
			this.segmentNameLabel = new System.Windows.Forms.Label();
			this.segmentNameTextBox = new System.Windows.Forms.TextBox();
			this.networkAddressLabel = new System.Windows.Forms.Label();
			this.networkAddressTextBox = new System.Windows.Forms.TextBox();
			this.netMaskLabel = new System.Windows.Forms.Label();
			this.netMaskTextBox = new System.Windows.Forms.TextBox();
			this.discoverButton = new System.Windows.Forms.Button();
			this.segmentAlarmsButton = new System.Windows.Forms.Button();
			this.autoDiscoverCheckBox = new System.Windows.Forms.CheckBox();
			this.discoveredNodesLabel = new System.Windows.Forms.Label();
			this.discoveredCountLabel = new System.Windows.Forms.Label();
			this.clearDiscoveredButton = new System.Windows.Forms.Button();
			this.discoveredNodesListView = new System.Windows.Forms.ListView();
			this.addressColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.firstSeenColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.lastSeenColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.segmentPropertiesPanel = new System.Windows.Forms.Panel();
			this.connectionPanel = new System.Windows.Forms.Panel();
			this.connectionCommentLabel = new System.Windows.Forms.Label();
			this.connectionCommentTextBox = new System.Windows.Forms.TextBox();
			this.referencePanel = new System.Windows.Forms.Panel();
			this.targetPageLabel = new System.Windows.Forms.Label();
			this.referencePageComboBox = new System.Windows.Forms.ComboBox();
			this.alarmsTab = new System.Windows.Forms.TabPage();
			this.alarmsTextBox = new System.Windows.Forms.TextBox();
			this.imagesPanel = new System.Windows.Forms.Panel();
			this.nodePictureBox = new System.Windows.Forms.PictureBox();
			this.referencePictureBox = new System.Windows.Forms.PictureBox();
			this.alarmPictureBox = new System.Windows.Forms.PictureBox();
			this.leftPanel.SuspendLayout();
			this.leftTabs.SuspendLayout();
			this.pagesTab.SuspendLayout();
			this.iconsTab.SuspendLayout();
			this.pagePanel.SuspendLayout();
			this.mainTabs.SuspendLayout();
			this.logTab.SuspendLayout();
			this.pageTab.SuspendLayout();
			this.containerPanel.SuspendLayout();
			this.graphTab.SuspendLayout();
			this.graphTabs.SuspendLayout();
			this.datesTab.SuspendLayout();
			this.servicesTab.SuspendLayout();
			this.graphValuesPanel.SuspendLayout();
			this.graphScrollPanel.SuspendLayout();
			this.panelTime.SuspendLayout();
			this.panelData.SuspendLayout();
			this.errorsTab.SuspendLayout();
			this.propertyTabs.SuspendLayout();
			this.propertyPage.SuspendLayout();
			this.pagePropertiesPanel.SuspendLayout();
			this.orientationPanel.SuspendLayout();
			this.nodeDetailsPanel.SuspendLayout();
			this.nodePropertiesPanel.SuspendLayout();
			this.nodeGroupBox.SuspendLayout();
			this.interfaceGroupBox.SuspendLayout();
			this.segmentDetailsPanel.SuspendLayout();
			this.segmentPanel.SuspendLayout();
			this.segmentPropertiesPanel.SuspendLayout();
			this.connectionPanel.SuspendLayout();
			this.referencePanel.SuspendLayout();
			this.alarmsTab.SuspendLayout();
			this.imagesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.messagePanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nodePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.referencePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fileMenuItem,
				this.optionsMenuItem,
				this.helpMenuItem});
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.newMenuItem,
				this.openMenuItem,
				this.saveMenuItem,
				this.saveAsMenuItem,
				this.exportSeparator,
				this.exportMenuItem,
				this.printSeparator,
				this.printMenuItem,
				this.copyToClipboardMenuItem,
				this.exitSeparator,
				this.exitMenuItem});
			this.fileMenuItem.Index = 0;
			this.fileMenuItem.Text = "&File";
			// 
			// newMenuItem
			// 
			this.newMenuItem.Index = 0;
			this.newMenuItem.Text = "&New";
			this.newMenuItem.Click += new System.EventHandler(this.OnNew);
			// 
			// openMenuItem
			// 
			this.openMenuItem.Index = 1;
			this.openMenuItem.Text = "&Open...";
			this.openMenuItem.Click += new System.EventHandler(this.OnOpen);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Index = 2;
			this.saveMenuItem.Text = "&Save";
			this.saveMenuItem.Click += new System.EventHandler(this.OnSave);
			// 
			// saveAsMenuItem
			// 
			this.saveAsMenuItem.Index = 3;
			this.saveAsMenuItem.Text = "Save &As...";
			this.saveAsMenuItem.Click += new System.EventHandler(this.OnSaveAs);
			// 
			// exportSeparator
			// 
			this.exportSeparator.Index = 4;
			this.exportSeparator.Text = "-";
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Index = 5;
			this.exportMenuItem.Text = "&Export...";
			this.exportMenuItem.Click += new System.EventHandler(this.OnExport);
			// 
			// printSeparator
			// 
			this.printSeparator.Index = 6;
			this.printSeparator.Text = "-";
			// 
			// printMenuItem
			// 
			this.printMenuItem.Index = 7;
			this.printMenuItem.Text = "&Print...";
			this.printMenuItem.Click += new System.EventHandler(this.OnPrint);
			// 
			// copyToClipboardMenuItem
			// 
			this.copyToClipboardMenuItem.Index = 8;
			this.copyToClipboardMenuItem.Text = "&Copy page to clipboard";
			this.copyToClipboardMenuItem.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// exitSeparator
			// 
			this.exitSeparator.Index = 9;
			this.exitSeparator.Text = "-";
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Index = 10;
			this.exitMenuItem.Text = "E&xit";
			this.exitMenuItem.Click += new System.EventHandler(this.OnExit);
			// 
			// optionsMenuItem
			// 
			this.optionsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.modelPropertiesMenuItem,
				this.defaultServicePropertiesMenuItem,
				this.recipientListsMenuItem,
				this.reportsSeparator,
				this.reportsMenuItem,
				this.clientsMenuItem,
				this.dataModelMenuItem,
				this.licenseSeparator,
				this.licenseMenuItem,
				this.debugSeparator,
				this.debugMenuItem});
			this.optionsMenuItem.Index = 1;
			this.optionsMenuItem.Text = "&Options";
			// 
			// modelPropertiesMenuItem
			// 
			this.modelPropertiesMenuItem.Index = 0;
			this.modelPropertiesMenuItem.Text = "&Model Properties...";
			this.modelPropertiesMenuItem.Click += new System.EventHandler(this.OnModelProperties);
			// 
			// defaultServicePropertiesMenuItem
			// 
			this.defaultServicePropertiesMenuItem.Index = 1;
			this.defaultServicePropertiesMenuItem.Text = "&Default service properties...";
			this.defaultServicePropertiesMenuItem.Click += new System.EventHandler(this.OnDefaultServiceProperties);
			// 
			// recipientListsMenuItem
			// 
			this.recipientListsMenuItem.Index = 2;
			this.recipientListsMenuItem.Text = "&Recipient Lists...";
			this.recipientListsMenuItem.Click += new System.EventHandler(this.OnMailLists);
			// 
			// reportsSeparator
			// 
			this.reportsSeparator.Index = 3;
			this.reportsSeparator.Text = "-";
			// 
			// reportsMenuItem
			// 
			this.reportsMenuItem.Index = 4;
			this.reportsMenuItem.Text = "R&eports...";
			this.reportsMenuItem.Click += new System.EventHandler(this.OnReports);
			// 
			// clientsMenuItem
			// 
			this.clientsMenuItem.Index = 5;
			this.clientsMenuItem.Text = "&Clients...";
			this.clientsMenuItem.Click += new System.EventHandler(this.OnClients);
			// 
			// dataModelMenuItem
			// 
			this.dataModelMenuItem.Index = 6;
			this.dataModelMenuItem.Text = "Data Mode&l...";
			this.dataModelMenuItem.Click += new System.EventHandler(this.OnDataModel);
			// 
			// licenseSeparator
			// 
			this.licenseSeparator.Index = 7;
			this.licenseSeparator.Text = "-";
			// 
			// licenseMenuItem
			// 
			this.licenseMenuItem.Index = 8;
			this.licenseMenuItem.Text = "License &Information...";
			this.licenseMenuItem.Click += new System.EventHandler(this.OnLicense);
			// 
			// debugSeparator
			// 
			this.debugSeparator.Index = 9;
			this.debugSeparator.Text = "-";
			// 
			// debugMenuItem
			// 
			this.debugMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.testFormMenuItem,
				this.popupTestMenuItem});
			this.debugMenuItem.Index = 10;
			this.debugMenuItem.Text = "De&bug";
			// 
			// testFormMenuItem
			// 
			this.testFormMenuItem.Index = 0;
			this.testFormMenuItem.Text = "&Test form...";
			this.testFormMenuItem.Click += new System.EventHandler(this.OnTest);
			// 
			// popupTestMenuItem
			// 
			this.popupTestMenuItem.Index = 1;
			this.popupTestMenuItem.Text = "&Popup test";
			this.popupTestMenuItem.Click += new System.EventHandler(this.OnPopupTest);
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.contentsMenuItem,
				this.aboutSeparator,
				this.aboutMenuItem});
			this.helpMenuItem.Index = 2;
			this.helpMenuItem.Text = "&Help";
			// 
			// contentsMenuItem
			// 
			this.contentsMenuItem.Index = 0;
			this.contentsMenuItem.Text = "&Contents";
			this.contentsMenuItem.Click += new System.EventHandler(this.OnHelp);
			// 
			// aboutSeparator
			// 
			this.aboutSeparator.Index = 1;
			this.aboutSeparator.Text = "-";
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Index = 2;
			this.aboutMenuItem.Text = "&About...";
			this.aboutMenuItem.Click += new System.EventHandler(this.OnAbout);
			// 
			// segmentContextMenu
			// 
			this.segmentContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.deleteSegmentMenuItem});
			// 
			// deleteSegmentMenuItem
			// 
			this.deleteSegmentMenuItem.Index = 0;
			this.deleteSegmentMenuItem.Text = "Delete segment";
			this.deleteSegmentMenuItem.Click += new System.EventHandler(this.OnDeleteSegment);
			// 
			// referenceContextMenu
			// 
			this.referenceContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.deleteReferenceMenuItem});
			// 
			// deleteReferenceMenuItem
			// 
			this.deleteReferenceMenuItem.Index = 0;
			this.deleteReferenceMenuItem.Text = "Delete reference";
			this.deleteReferenceMenuItem.Click += new System.EventHandler(this.OnDeleteReference);
			// 
			// memoContextMenu
			// 
			this.memoContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.deleteMemoMenuItem});
			// 
			// deleteMemoMenuItem
			// 
			this.deleteMemoMenuItem.Index = 0;
			this.deleteMemoMenuItem.Text = "Delete memo";
			this.deleteMemoMenuItem.Click += new System.EventHandler(this.OnDeleteText);
			// 
			// connectionContextMenu
			// 
			this.connectionContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.deleteConnectionMenuItem});
			// 
			// deleteConnectionMenuItem
			// 
			this.deleteConnectionMenuItem.Index = 0;
			this.deleteConnectionMenuItem.Text = "Delete connection";
			this.deleteConnectionMenuItem.Click += new System.EventHandler(this.OnDeleteConnection);
			// 
			// endMarkerContextMenu
			// 
			this.endMarkerContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.deleteLinkMenuItem});
			// 
			// deleteLinkMenuItem
			// 
			this.deleteLinkMenuItem.Index = 0;
			this.deleteLinkMenuItem.Text = "Delete link";
			this.deleteLinkMenuItem.Click += new System.EventHandler(this.OnDeleteLink);
			// 
			// pageContextMenu
			// 
			this.pageContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.newPageMenuItem,
				this.addSeparator,
				this.addNodeMenuItem,
				this.addSegmentMenuItem,
				this.addMemoMenuItem,
				this.addReferenceMenuItem,
				this.deletePageSeparator,
				this.deletePageMenuItem});
			// 
			// newPageMenuItem
			// 
			this.newPageMenuItem.Index = 0;
			this.newPageMenuItem.Text = "New page";
			this.newPageMenuItem.Click += new System.EventHandler(this.OnNewPage);
			// 
			// addSeparator
			// 
			this.addSeparator.Index = 1;
			this.addSeparator.Text = "-";
			// 
			// addNodeMenuItem
			// 
			this.addNodeMenuItem.Index = 2;
			this.addNodeMenuItem.Text = "Add node";
			this.addNodeMenuItem.Click += new System.EventHandler(this.OnAddNode);
			// 
			// addSegmentMenuItem
			// 
			this.addSegmentMenuItem.Index = 3;
			this.addSegmentMenuItem.Text = "Add segment";
			this.addSegmentMenuItem.Click += new System.EventHandler(this.OnAddSegment);
			// 
			// addMemoMenuItem
			// 
			this.addMemoMenuItem.Index = 4;
			this.addMemoMenuItem.Text = "Add memo";
			this.addMemoMenuItem.Click += new System.EventHandler(this.OnAddText);
			// 
			// addReferenceMenuItem
			// 
			this.addReferenceMenuItem.Index = 5;
			this.addReferenceMenuItem.Text = "Add reference";
			this.addReferenceMenuItem.Click += new System.EventHandler(this.OnAddReference);
			// 
			// deletePageSeparator
			// 
			this.deletePageSeparator.Index = 6;
			this.deletePageSeparator.Text = "-";
			// 
			// deletePageMenuItem
			// 
			this.deletePageMenuItem.Index = 7;
			this.deletePageMenuItem.Text = "Delete page";
			this.deletePageMenuItem.Click += new System.EventHandler(this.OnDeletePage);
			// 
			// nodeContextMenu
			// 
			this.nodeContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.nodeMenuItem});
			// 
			// nodeMenuItem
			// 
			this.nodeMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.deleteNodeMenuItem,
				this.dataEntryMenuItem});
			this.nodeMenuItem.Index = 0;
			this.nodeMenuItem.Text = "Node";
			// 
			// deleteNodeMenuItem
			// 
			this.deleteNodeMenuItem.Index = 0;
			this.deleteNodeMenuItem.Text = "Delete node";
			this.deleteNodeMenuItem.Click += new System.EventHandler(this.OnDeleteNode);
			// 
			// dataEntryMenuItem
			// 
			this.dataEntryMenuItem.Index = 1;
			this.dataEntryMenuItem.Text = "Data entry...";
			this.dataEntryMenuItem.Click += new System.EventHandler(this.OnDataEntry);
			// 
			// addServiceContextMenu
			// 
			this.addServiceContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.icmpMenuItem,
				this.tcpMenuItem,
				this.urlMenuItem,
				this.smtpMenuItem,
				this.pop3MenuItem,
				this.snmpMenuItem,
				this.dnsMenuItem});
			// 
			// icmpMenuItem
			// 
			this.icmpMenuItem.Index = 0;
			this.icmpMenuItem.Text = "Icmp";
			this.icmpMenuItem.Click += new System.EventHandler(this.OnAddIcmp);
			// 
			// tcpMenuItem
			// 
			this.tcpMenuItem.Index = 1;
			this.tcpMenuItem.Text = "Tcp";
			this.tcpMenuItem.Click += new System.EventHandler(this.OnAddTcp);
			// 
			// urlMenuItem
			// 
			this.urlMenuItem.Index = 2;
			this.urlMenuItem.Text = "Url";
			this.urlMenuItem.Click += new System.EventHandler(this.OnAddUrl);
			// 
			// smtpMenuItem
			// 
			this.smtpMenuItem.Index = 3;
			this.smtpMenuItem.Text = "Smtp";
			this.smtpMenuItem.Click += new System.EventHandler(this.OnAddSmtp);
			// 
			// pop3MenuItem
			// 
			this.pop3MenuItem.Index = 4;
			this.pop3MenuItem.Text = "Pop3";
			this.pop3MenuItem.Click += new System.EventHandler(this.OnAddPop3);
			// 
			// snmpMenuItem
			// 
			this.snmpMenuItem.Index = 5;
			this.snmpMenuItem.Text = "Snmp";
			this.snmpMenuItem.Click += new System.EventHandler(this.OnAddSnmp);
			// 
			// dnsMenuItem
			// 
			this.dnsMenuItem.Index = 6;
			this.dnsMenuItem.Text = "Dns";
			this.dnsMenuItem.Click += new System.EventHandler(this.OnAddDns);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 598);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.messagePanel,
				this.statusPanel});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(900, 22);
			this.statusBar.TabIndex = 5;
			// 
			// messagePanel
			// 
			this.messagePanel.Width = 260;
			// 
			// statusPanel
			// 
			this.statusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusPanel.Width = 740;
			// 
			// trayIcon
			// 
			this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
			this.trayIcon.Text = "Lanneria";
			this.trayIcon.Visible = true;
			this.trayIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTrayMouseDown);
			// 
			// printDialog
			// 
			this.printDialog.AllowSelection = true;
			// 
			// smallImageList
			// 
			this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// largeImageList
			// 
			this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.largeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.largeImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("largeImageList.Down"))));
			this.largeImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("largeImageList.Error"))));
			this.largeImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("largeImageList.Up"))));
			this.largeImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("largeImageList.Unknown"))));
			// 
			// discoveryTimer
			// 
			this.discoveryTimer.Interval = 100;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			// 
			// leftPanel
			// 
			this.leftPanel.Controls.Add(this.leftTabs);
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 0);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(200, 598);
			this.leftPanel.TabIndex = 0;
			// 
			// leftTabs
			// 
			this.leftTabs.Controls.Add(this.pagesTab);
			this.leftTabs.Controls.Add(this.iconsTab);
			this.leftTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftTabs.Location = new System.Drawing.Point(0, 0);
			this.leftTabs.Name = "leftTabs";
			this.leftTabs.SelectedIndex = 0;
			this.leftTabs.Size = new System.Drawing.Size(200, 598);
			this.leftTabs.TabIndex = 0;
			// 
			// pagesTab
			// 
			this.pagesTab.Controls.Add(this.nodeTreeView);
			this.pagesTab.Location = new System.Drawing.Point(4, 22);
			this.pagesTab.Name = "pagesTab";
			this.pagesTab.Size = new System.Drawing.Size(192, 653);
			this.pagesTab.TabIndex = 0;
			this.pagesTab.Text = "Pages";
			// 
			// nodeTreeView
			// 
			this.nodeTreeView.AllowDrop = true;
			this.nodeTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodeTreeView.HideSelection = false;
			this.nodeTreeView.ImageList = this.largeImageList;
			this.nodeTreeView.Location = new System.Drawing.Point(0, 0);
			this.nodeTreeView.Name = "nodeTreeView";
			this.nodeTreeView.Size = new System.Drawing.Size(192, 653);
			this.nodeTreeView.TabIndex = 0;
			this.nodeTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnTreeItemDrag);
			this.nodeTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnTreeDragEnter);
			this.nodeTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnTreeDragDrop);
			this.nodeTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeAfterSelect);
			// 
			// iconsTab
			// 
			this.iconsTab.Controls.Add(this.pagePanel);
			this.iconsTab.Location = new System.Drawing.Point(4, 22);
			this.iconsTab.Name = "iconsTab";
			this.iconsTab.Size = new System.Drawing.Size(192, 653);
			this.iconsTab.TabIndex = 1;
			this.iconsTab.Text = "Icons";
			// 
			// pagePanel
			// 
			this.pagePanel.AutoScroll = true;
			this.pagePanel.BackColor = System.Drawing.Color.White;
			this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pagePanel.Location = new System.Drawing.Point(0, 0);
			this.pagePanel.Name = "pagePanel";
			this.pagePanel.Size = new System.Drawing.Size(192, 653);
			this.pagePanel.TabIndex = 0;
			this.pagePanel.MouseEnter += new System.EventHandler(this.OnIconsHint);
			this.pagePanel.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// leftSplitter
			// 
			this.leftSplitter.Location = new System.Drawing.Point(200, 0);
			this.leftSplitter.Name = "leftSplitter";
			this.leftSplitter.Size = new System.Drawing.Size(3, 598);
			this.leftSplitter.TabIndex = 1;
			this.leftSplitter.TabStop = false;
			this.leftSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMoved);
			// 
			// rightSplitter
			// 
			this.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSplitter.Location = new System.Drawing.Point(637, 0);
			this.rightSplitter.Name = "rightSplitter";
			this.rightSplitter.Size = new System.Drawing.Size(3, 598);
			this.rightSplitter.TabIndex = 3;
			this.rightSplitter.TabStop = false;
			// 
			// mainTabs
			// 
			this.mainTabs.Controls.Add(this.logTab);
			this.mainTabs.Controls.Add(this.pageTab);
			this.mainTabs.Controls.Add(this.graphTab);
			this.mainTabs.Controls.Add(this.errorsTab);
			this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTabs.Location = new System.Drawing.Point(203, 0);
			this.mainTabs.Name = "mainTabs";
			this.mainTabs.SelectedIndex = 0;
			this.mainTabs.Size = new System.Drawing.Size(434, 598);
			this.mainTabs.TabIndex = 2;
			// 
			// logTab
			// 
			this.logTab.Controls.Add(this.statusTextBox);
			this.logTab.Location = new System.Drawing.Point(4, 22);
			this.logTab.Name = "logTab";
			this.logTab.Size = new System.Drawing.Size(542, 653);
			this.logTab.TabIndex = 0;
			this.logTab.Text = "Log";
			// 
			// statusTextBox
			// 
			this.statusTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusTextBox.Location = new System.Drawing.Point(0, 0);
			this.statusTextBox.Multiline = true;
			this.statusTextBox.Name = "statusTextBox";
			this.statusTextBox.ReadOnly = true;
			this.statusTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.statusTextBox.Size = new System.Drawing.Size(542, 653);
			this.statusTextBox.TabIndex = 0;
			this.statusTextBox.Text = "";
			this.statusTextBox.WordWrap = false;
			// 
			// pageTab
			// 
			this.pageTab.Controls.Add(this.containerPanel);
			this.pageTab.Location = new System.Drawing.Point(4, 22);
			this.pageTab.Name = "pageTab";
			this.pageTab.Size = new System.Drawing.Size(542, 653);
			this.pageTab.TabIndex = 1;
			this.pageTab.Text = "Page";
			// 
			// containerPanel
			// 
			this.containerPanel.AutoScroll = true;
			this.containerPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerPanel.Location = new System.Drawing.Point(0, 0);
			this.containerPanel.Name = "containerPanel";
			this.containerPanel.Size = new System.Drawing.Size(542, 653);
			this.containerPanel.TabIndex = 0;
			// 
			// graphTab
			// 
			this.graphTab.Controls.Add(this.graphScrollPanel);
			this.graphTab.Controls.Add(this.graphValuesPanel);
			this.graphTab.Controls.Add(this.graphTabs);
			this.graphTab.Location = new System.Drawing.Point(4, 22);
			this.graphTab.Name = "graphTab";
			this.graphTab.Size = new System.Drawing.Size(542, 653);
			this.graphTab.TabIndex = 2;
			this.graphTab.Text = "Graph";
			// 
			// graphTabs
			// 
			this.graphTabs.Controls.Add(this.datesTab);
			this.graphTabs.Controls.Add(this.servicesTab);
			this.graphTabs.Dock = System.Windows.Forms.DockStyle.Left;
			this.graphTabs.Location = new System.Drawing.Point(0, 0);
			this.graphTabs.Name = "graphTabs";
			this.graphTabs.SelectedIndex = 0;
			this.graphTabs.Size = new System.Drawing.Size(160, 653);
			this.graphTabs.TabIndex = 0;
			// 
			// datesTab
			// 
			this.datesTab.Controls.Add(this.responseDatesListBox);
			this.datesTab.Location = new System.Drawing.Point(4, 22);
			this.datesTab.Name = "datesTab";
			this.datesTab.Size = new System.Drawing.Size(152, 627);
			this.datesTab.TabIndex = 0;
			this.datesTab.Text = "Dates";
			// 
			// responseDatesListBox
			// 
			this.responseDatesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.responseDatesListBox.Location = new System.Drawing.Point(0, 0);
			this.responseDatesListBox.Name = "responseDatesListBox";
			this.responseDatesListBox.Size = new System.Drawing.Size(152, 627);
			this.responseDatesListBox.TabIndex = 0;
			this.responseDatesListBox.SelectedIndexChanged += new System.EventHandler(this.OnResponseDateSelected);
			this.responseDatesListBox.MouseEnter += new System.EventHandler(this.OnResponseDatesHint);
			this.responseDatesListBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// servicesTab
			// 
			this.servicesTab.Controls.Add(this.graphServicesListBox);
			this.servicesTab.Location = new System.Drawing.Point(4, 22);
			this.servicesTab.Name = "servicesTab";
			this.servicesTab.Size = new System.Drawing.Size(152, 627);
			this.servicesTab.TabIndex = 1;
			this.servicesTab.Text = "Services";
			// 
			// graphServicesListBox
			// 
			this.graphServicesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphServicesListBox.Location = new System.Drawing.Point(0, 0);
			this.graphServicesListBox.Name = "graphServicesListBox";
			this.graphServicesListBox.Size = new System.Drawing.Size(152, 627);
			this.graphServicesListBox.TabIndex = 0;
			this.graphServicesListBox.SelectedIndexChanged += new System.EventHandler(this.OnGraphServiceSelected);
			// 
			// graphValuesPanel
			// 
			this.graphValuesPanel.Controls.Add(this.lastValueLabel);
			this.graphValuesPanel.Controls.Add(this.minimumLabel);
			this.graphValuesPanel.Controls.Add(this.averageLabel);
			this.graphValuesPanel.Controls.Add(this.maximumLabel);
			this.graphValuesPanel.Controls.Add(this.label1);
			this.graphValuesPanel.Controls.Add(this.label2);
			this.graphValuesPanel.Controls.Add(this.label7);
			this.graphValuesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.graphValuesPanel.Location = new System.Drawing.Point(160, 0);
			this.graphValuesPanel.Name = "graphValuesPanel";
			this.graphValuesPanel.Size = new System.Drawing.Size(382, 24);
			this.graphValuesPanel.TabIndex = 1;
			// 
			// lastValueLabel
			// 
			this.lastValueLabel.Location = new System.Drawing.Point(4, 4);
			this.lastValueLabel.Name = "lastValueLabel";
			this.lastValueLabel.Size = new System.Drawing.Size(90, 16);
			this.lastValueLabel.TabIndex = 0;
			this.lastValueLabel.Text = "Last :";
			this.lastValueLabel.MouseEnter += new System.EventHandler(this.OnLastValueHint);
			this.lastValueLabel.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// minimumLabel
			// 
			this.minimumLabel.Location = new System.Drawing.Point(98, 4);
			this.minimumLabel.Name = "minimumLabel";
			this.minimumLabel.Size = new System.Drawing.Size(90, 16);
			this.minimumLabel.TabIndex = 0;
			this.minimumLabel.Text = "Min :";
			this.minimumLabel.MouseEnter += new System.EventHandler(this.OnMinimumHint);
			this.minimumLabel.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// averageLabel
			// 
			this.averageLabel.Location = new System.Drawing.Point(192, 4);
			this.averageLabel.Name = "averageLabel";
			this.averageLabel.Size = new System.Drawing.Size(90, 16);
			this.averageLabel.TabIndex = 0;
			this.averageLabel.Text = "Avg :";
			this.averageLabel.MouseEnter += new System.EventHandler(this.OnAverageHint);
			this.averageLabel.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// maximumLabel
			// 
			this.maximumLabel.Location = new System.Drawing.Point(286, 4);
			this.maximumLabel.Name = "maximumLabel";
			this.maximumLabel.Size = new System.Drawing.Size(90, 16);
			this.maximumLabel.TabIndex = 0;
			this.maximumLabel.Text = "Max :";
			this.maximumLabel.MouseEnter += new System.EventHandler(this.OnMaximumHint);
			this.maximumLabel.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(380, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			this.label1.MouseEnter += new System.EventHandler(this.OnMiscHint1);
			this.label1.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(474, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "";
			this.label2.MouseEnter += new System.EventHandler(this.OnMiscHint2);
			this.label2.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(568, 4);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "";
			this.label7.MouseEnter += new System.EventHandler(this.OnMiscHint3);
			this.label7.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// graphScrollPanel
			// 
			this.graphScrollPanel.Controls.Add(this.panelTime);
			this.graphScrollPanel.AutoScroll = true;
			this.graphScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphScrollPanel.Location = new System.Drawing.Point(160, 24);
			this.graphScrollPanel.Name = "graphScrollPanel";
			this.graphScrollPanel.Size = new System.Drawing.Size(382, 629);
			this.graphScrollPanel.TabIndex = 2;
			// 
			// panelTime
			// 
			this.panelTime.Controls.Add(this.averageLineLabel);
			this.panelTime.Controls.Add(this.averageLine);
			this.panelTime.Controls.Add(this.panelData);
			this.panelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panelTime.BackColor = System.Drawing.Color.White;
			this.panelTime.Location = new System.Drawing.Point(0, 0);
			this.panelTime.Name = "panelTime";
			this.panelTime.Size = new System.Drawing.Size(1470, 612);
			this.panelTime.TabIndex = 0;
			this.panelTime.Paint += new System.Windows.Forms.PaintEventHandler(this.OnGraphPaint);
			// 
			// averageLineLabel
			// 
			this.averageLineLabel.AutoSize = true;
			this.averageLineLabel.BackColor = System.Drawing.Color.White;
			this.averageLineLabel.Location = new System.Drawing.Point(4, 300);
			this.averageLineLabel.Name = "averageLineLabel";
			this.averageLineLabel.Size = new System.Drawing.Size(40, 13);
			this.averageLineLabel.TabIndex = 0;
			this.averageLineLabel.Text = "Avg:";
			this.averageLineLabel.Visible = false;
			// 
			// averageLine
			// 
			this.averageLine.BackColor = System.Drawing.Color.Blue;
			this.averageLine.Location = new System.Drawing.Point(0, 314);
			this.averageLine.Name = "averageLine";
			this.averageLine.Size = new System.Drawing.Size(1440, 1);
			this.averageLine.TabIndex = 1;
			this.averageLine.Visible = false;
			// 
			// panelData
			// 
			this.panelData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panelData.BackColor = System.Drawing.Color.White;
			this.panelData.Location = new System.Drawing.Point(0, 16);
			this.panelData.Name = "panelData";
			this.panelData.Size = new System.Drawing.Size(1470, 596);
			this.panelData.TabIndex = 2;
			this.panelData.Paint += new System.Windows.Forms.PaintEventHandler(this.OnGraphPanelPaint);
			// 
			// errorsTab
			// 
			this.errorsTab.Controls.Add(this.errorsTextBox);
			this.errorsTab.Location = new System.Drawing.Point(4, 22);
			this.errorsTab.Name = "errorsTab";
			this.errorsTab.Size = new System.Drawing.Size(542, 653);
			this.errorsTab.TabIndex = 3;
			this.errorsTab.Text = "Errors";
			// 
			// errorsTextBox
			// 
			this.errorsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorsTextBox.Location = new System.Drawing.Point(0, 0);
			this.errorsTextBox.Multiline = true;
			this.errorsTextBox.Name = "errorsTextBox";
			this.errorsTextBox.ReadOnly = true;
			this.errorsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.errorsTextBox.Size = new System.Drawing.Size(542, 653);
			this.errorsTextBox.TabIndex = 0;
			this.errorsTextBox.Text = "";
			this.errorsTextBox.WordWrap = false;
			// 
			// propertyTabs
			// 
			this.propertyTabs.Controls.Add(this.propertyPage);
			this.propertyTabs.Controls.Add(this.alarmsTab);
			this.propertyTabs.Dock = System.Windows.Forms.DockStyle.Right;
			this.propertyTabs.Location = new System.Drawing.Point(640, 0);
			this.propertyTabs.Name = "propertyTabs";
			this.propertyTabs.SelectedIndex = 0;
			this.propertyTabs.Size = new System.Drawing.Size(260, 598);
			this.propertyTabs.TabIndex = 4;
			// 
			// propertyPage
			// 
			this.propertyPage.Controls.Add(this.pagePropertiesPanel);
			this.propertyPage.Controls.Add(this.nodeDetailsPanel);
			this.propertyPage.Controls.Add(this.segmentDetailsPanel);
			this.propertyPage.Controls.Add(this.connectionPanel);
			this.propertyPage.Controls.Add(this.referencePanel);
			this.propertyPage.Controls.Add(this.segmentPropertiesPanel);
			this.propertyPage.Location = new System.Drawing.Point(4, 22);
			this.propertyPage.Name = "propertyPage";
			this.propertyPage.Size = new System.Drawing.Size(252, 653);
			this.propertyPage.TabIndex = 0;
			this.propertyPage.Text = "Properties";
			// 
			// pagePropertiesPanel
			// 
			this.pagePropertiesPanel.Controls.Add(this.pageTitleLabel);
			this.pagePropertiesPanel.Controls.Add(this.pageTitleTextBox);
			this.pagePropertiesPanel.Controls.Add(this.paperSizeLabel);
			this.pagePropertiesPanel.Controls.Add(this.paperSizeComboBox);
			this.pagePropertiesPanel.Controls.Add(this.orientationPanel);
			this.pagePropertiesPanel.Controls.Add(this.snapToGridCheckBox);
			this.pagePropertiesPanel.Controls.Add(this.showGridCheckBox);
			this.pagePropertiesPanel.Controls.Add(this.gridSizeLabel);
			this.pagePropertiesPanel.Controls.Add(this.gridSizeTextBox);
			this.pagePropertiesPanel.Controls.Add(this.useBackgroundCheckBox);
			this.pagePropertiesPanel.Controls.Add(this.backgroundFileTextBox);
			this.pagePropertiesPanel.Controls.Add(this.browseBackgroundButton);
			this.pagePropertiesPanel.AutoScroll = true;
			this.pagePropertiesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pagePropertiesPanel.Location = new System.Drawing.Point(0, 0);
			this.pagePropertiesPanel.Name = "pagePropertiesPanel";
			this.pagePropertiesPanel.Size = new System.Drawing.Size(252, 653);
			this.pagePropertiesPanel.TabIndex = 0;
			// 
			// pageTitleLabel
			// 
			this.pageTitleLabel.Location = new System.Drawing.Point(8, 8);
			this.pageTitleLabel.Name = "pageTitleLabel";
			this.pageTitleLabel.Size = new System.Drawing.Size(80, 20);
			this.pageTitleLabel.TabIndex = 0;
			this.pageTitleLabel.Text = "Title :";
			// 
			// pageTitleTextBox
			// 
			this.pageTitleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pageTitleTextBox.Location = new System.Drawing.Point(88, 8);
			this.pageTitleTextBox.Name = "pageTitleTextBox";
			this.pageTitleTextBox.Size = new System.Drawing.Size(156, 20);
			this.pageTitleTextBox.TabIndex = 1;
			this.pageTitleTextBox.Text = "";
			this.pageTitleTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnPageTitleKeyUp);
			this.pageTitleTextBox.MouseEnter += new System.EventHandler(this.OnPageTitleHint);
			this.pageTitleTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// paperSizeLabel
			// 
			this.paperSizeLabel.Location = new System.Drawing.Point(8, 34);
			this.paperSizeLabel.Name = "paperSizeLabel";
			this.paperSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.paperSizeLabel.TabIndex = 2;
			this.paperSizeLabel.Text = "Paper size :";
			// 
			// paperSizeComboBox
			// 
			this.paperSizeComboBox.Items.AddRange(new object[] {
				"A4",
				"A3",
				"Letter",
				"Legal",
				"Tabloid"});
			this.paperSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paperSizeComboBox.Location = new System.Drawing.Point(88, 34);
			this.paperSizeComboBox.Name = "paperSizeComboBox";
			this.paperSizeComboBox.Size = new System.Drawing.Size(156, 21);
			this.paperSizeComboBox.TabIndex = 3;
			this.paperSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPaperSizeChanged);
			this.paperSizeComboBox.MouseEnter += new System.EventHandler(this.OnPaperSizeHint);
			this.paperSizeComboBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// orientationPanel
			// 
			this.orientationPanel.Controls.Add(this.portraitRadioButton);
			this.orientationPanel.Controls.Add(this.landscapeRadioButton);
			this.orientationPanel.Location = new System.Drawing.Point(8, 60);
			this.orientationPanel.Name = "orientationPanel";
			this.orientationPanel.Size = new System.Drawing.Size(236, 24);
			this.orientationPanel.TabIndex = 4;
			this.orientationPanel.MouseEnter += new System.EventHandler(this.OnOrientationHint);
			this.orientationPanel.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// portraitRadioButton
			// 
			this.portraitRadioButton.Checked = true;
			this.portraitRadioButton.Location = new System.Drawing.Point(0, 2);
			this.portraitRadioButton.Name = "portraitRadioButton";
			this.portraitRadioButton.Size = new System.Drawing.Size(80, 20);
			this.portraitRadioButton.TabIndex = 0;
			this.portraitRadioButton.TabStop = true;
			this.portraitRadioButton.Text = "Portrait";
			this.portraitRadioButton.CheckedChanged += new System.EventHandler(this.OnOrientationChanged);
			// 
			// landscapeRadioButton
			// 
			this.landscapeRadioButton.Location = new System.Drawing.Point(88, 2);
			this.landscapeRadioButton.Name = "landscapeRadioButton";
			this.landscapeRadioButton.Size = new System.Drawing.Size(88, 20);
			this.landscapeRadioButton.TabIndex = 1;
			this.landscapeRadioButton.Text = "Landscape";
			// 
			// snapToGridCheckBox
			// 
			this.snapToGridCheckBox.Location = new System.Drawing.Point(8, 88);
			this.snapToGridCheckBox.Name = "snapToGridCheckBox";
			this.snapToGridCheckBox.Size = new System.Drawing.Size(236, 20);
			this.snapToGridCheckBox.TabIndex = 5;
			this.snapToGridCheckBox.Text = "Snap to grid";
			this.snapToGridCheckBox.CheckedChanged += new System.EventHandler(this.OnSnapToGridChanged);
			this.snapToGridCheckBox.MouseEnter += new System.EventHandler(this.OnSnapToGridHint);
			this.snapToGridCheckBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// showGridCheckBox
			// 
			this.showGridCheckBox.Location = new System.Drawing.Point(8, 110);
			this.showGridCheckBox.Name = "showGridCheckBox";
			this.showGridCheckBox.Size = new System.Drawing.Size(236, 20);
			this.showGridCheckBox.TabIndex = 6;
			this.showGridCheckBox.Text = "Show grid";
			this.showGridCheckBox.CheckedChanged += new System.EventHandler(this.OnShowGridChanged);
			this.showGridCheckBox.MouseEnter += new System.EventHandler(this.OnShowGridHint);
			this.showGridCheckBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// gridSizeLabel
			// 
			this.gridSizeLabel.Location = new System.Drawing.Point(8, 136);
			this.gridSizeLabel.Name = "gridSizeLabel";
			this.gridSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.gridSizeLabel.TabIndex = 7;
			this.gridSizeLabel.Text = "Grid size :";
			// 
			// gridSizeTextBox
			// 
			this.gridSizeTextBox.Location = new System.Drawing.Point(88, 136);
			this.gridSizeTextBox.Name = "gridSizeTextBox";
			this.gridSizeTextBox.Size = new System.Drawing.Size(48, 20);
			this.gridSizeTextBox.TabIndex = 8;
			this.gridSizeTextBox.Text = "20";
			this.gridSizeTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridSizeKeyUp);
			this.gridSizeTextBox.MouseEnter += new System.EventHandler(this.OnGridSizeHint);
			this.gridSizeTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// useBackgroundCheckBox
			// 
			this.useBackgroundCheckBox.Location = new System.Drawing.Point(8, 162);
			this.useBackgroundCheckBox.Name = "useBackgroundCheckBox";
			this.useBackgroundCheckBox.Size = new System.Drawing.Size(236, 20);
			this.useBackgroundCheckBox.TabIndex = 9;
			this.useBackgroundCheckBox.Text = "Use background image";
			this.useBackgroundCheckBox.CheckedChanged += new System.EventHandler(this.OnUseBackgroundChanged);
			this.useBackgroundCheckBox.MouseEnter += new System.EventHandler(this.OnUseBackgroundHint);
			this.useBackgroundCheckBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// backgroundFileTextBox
			// 
			this.backgroundFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.backgroundFileTextBox.Location = new System.Drawing.Point(8, 186);
			this.backgroundFileTextBox.Name = "backgroundFileTextBox";
			this.backgroundFileTextBox.Size = new System.Drawing.Size(176, 20);
			this.backgroundFileTextBox.TabIndex = 10;
			this.backgroundFileTextBox.Text = "";
			this.backgroundFileTextBox.MouseEnter += new System.EventHandler(this.OnBackgroundFileHint);
			this.backgroundFileTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// browseBackgroundButton
			// 
			this.browseBackgroundButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseBackgroundButton.Location = new System.Drawing.Point(188, 185);
			this.browseBackgroundButton.Name = "browseBackgroundButton";
			this.browseBackgroundButton.Size = new System.Drawing.Size(56, 23);
			this.browseBackgroundButton.TabIndex = 11;
			this.browseBackgroundButton.Text = "Browse";
			this.browseBackgroundButton.Click += new System.EventHandler(this.OnBrowseBackground);
			this.browseBackgroundButton.MouseEnter += new System.EventHandler(this.OnBrowseBackgroundHint);
			this.browseBackgroundButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// nodeDetailsPanel
			// 
			this.nodeDetailsPanel.Controls.Add(this.interfaceGroupBox);
			this.nodeDetailsPanel.Controls.Add(this.nodePropertiesPanel);
			this.nodeDetailsPanel.AutoScroll = true;
			this.nodeDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodeDetailsPanel.Location = new System.Drawing.Point(0, 0);
			this.nodeDetailsPanel.Name = "nodeDetailsPanel";
			this.nodeDetailsPanel.Size = new System.Drawing.Size(252, 653);
			this.nodeDetailsPanel.TabIndex = 1;
			// 
			// nodePropertiesPanel
			// 
			this.nodePropertiesPanel.Controls.Add(this.nodeGroupBox);
			this.nodePropertiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.nodePropertiesPanel.Location = new System.Drawing.Point(0, 0);
			this.nodePropertiesPanel.Name = "nodePropertiesPanel";
			this.nodePropertiesPanel.Size = new System.Drawing.Size(252, 184);
			this.nodePropertiesPanel.TabIndex = 0;
			// 
			// nodeGroupBox
			// 
			this.nodeGroupBox.Controls.Add(this.captionLabel);
			this.nodeGroupBox.Controls.Add(this.nodeCaptionTextBox);
			this.nodeGroupBox.Controls.Add(this.commentLabel);
			this.nodeGroupBox.Controls.Add(this.commentTextBox);
			this.nodeGroupBox.Controls.Add(this.communityLabel);
			this.nodeGroupBox.Controls.Add(this.communityTextBox);
			this.nodeGroupBox.Controls.Add(this.snmpVersionLabel);
			this.nodeGroupBox.Controls.Add(this.snmpVersionTextBox);
			this.nodeGroupBox.Controls.Add(this.interfacesLabel);
			this.nodeGroupBox.Controls.Add(this.interfacesComboBox);
			this.nodeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodeGroupBox.Location = new System.Drawing.Point(0, 0);
			this.nodeGroupBox.Name = "nodeGroupBox";
			this.nodeGroupBox.Size = new System.Drawing.Size(252, 184);
			this.nodeGroupBox.TabIndex = 0;
			this.nodeGroupBox.TabStop = false;
			this.nodeGroupBox.Text = "Node";
			// 
			// captionLabel
			// 
			this.captionLabel.Location = new System.Drawing.Point(8, 20);
			this.captionLabel.Name = "captionLabel";
			this.captionLabel.Size = new System.Drawing.Size(80, 20);
			this.captionLabel.TabIndex = 0;
			this.captionLabel.Text = "Caption :";
			// 
			// nodeCaptionTextBox
			// 
			this.nodeCaptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nodeCaptionTextBox.Location = new System.Drawing.Point(88, 20);
			this.nodeCaptionTextBox.Name = "nodeCaptionTextBox";
			this.nodeCaptionTextBox.Size = new System.Drawing.Size(156, 20);
			this.nodeCaptionTextBox.TabIndex = 1;
			this.nodeCaptionTextBox.Text = "";
			this.nodeCaptionTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnNodeCaptionKeyUp);
			this.nodeCaptionTextBox.MouseEnter += new System.EventHandler(this.OnNodeNameHint);
			this.nodeCaptionTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// commentLabel
			// 
			this.commentLabel.Location = new System.Drawing.Point(8, 46);
			this.commentLabel.Name = "commentLabel";
			this.commentLabel.Size = new System.Drawing.Size(80, 20);
			this.commentLabel.TabIndex = 2;
			this.commentLabel.Text = "Comment :";
			// 
			// commentTextBox
			// 
			this.commentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.commentTextBox.Location = new System.Drawing.Point(88, 46);
			this.commentTextBox.Multiline = true;
			this.commentTextBox.Name = "commentTextBox";
			this.commentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.commentTextBox.Size = new System.Drawing.Size(156, 44);
			this.commentTextBox.TabIndex = 3;
			this.commentTextBox.Text = "";
			this.commentTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCommentKeyUp);
			this.commentTextBox.MouseEnter += new System.EventHandler(this.OnCommentHint);
			this.commentTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// communityLabel
			// 
			this.communityLabel.Location = new System.Drawing.Point(8, 96);
			this.communityLabel.Name = "communityLabel";
			this.communityLabel.Size = new System.Drawing.Size(80, 20);
			this.communityLabel.TabIndex = 4;
			this.communityLabel.Text = "Community :";
			// 
			// communityTextBox
			// 
			this.communityTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.communityTextBox.Location = new System.Drawing.Point(88, 96);
			this.communityTextBox.Name = "communityTextBox";
			this.communityTextBox.Size = new System.Drawing.Size(156, 20);
			this.communityTextBox.TabIndex = 5;
			this.communityTextBox.Text = "";
			this.communityTextBox.TextChanged += new System.EventHandler(this.OnCommunityChanged);
			this.communityTextBox.MouseEnter += new System.EventHandler(this.OnCommunityHint);
			this.communityTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// snmpVersionLabel
			// 
			this.snmpVersionLabel.Location = new System.Drawing.Point(8, 122);
			this.snmpVersionLabel.Name = "snmpVersionLabel";
			this.snmpVersionLabel.Size = new System.Drawing.Size(80, 20);
			this.snmpVersionLabel.TabIndex = 6;
			this.snmpVersionLabel.Text = "Snmp version :";
			// 
			// snmpVersionTextBox
			// 
			this.snmpVersionTextBox.Location = new System.Drawing.Point(88, 122);
			this.snmpVersionTextBox.Name = "snmpVersionTextBox";
			this.snmpVersionTextBox.Size = new System.Drawing.Size(40, 20);
			this.snmpVersionTextBox.TabIndex = 7;
			this.snmpVersionTextBox.Text = "";
			this.snmpVersionTextBox.TextChanged += new System.EventHandler(this.OnSnmpVersionChanged);
			this.snmpVersionTextBox.MouseEnter += new System.EventHandler(this.OnSnmpVersionHint);
			this.snmpVersionTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// interfacesLabel
			// 
			this.interfacesLabel.Location = new System.Drawing.Point(8, 150);
			this.interfacesLabel.Name = "interfacesLabel";
			this.interfacesLabel.Size = new System.Drawing.Size(80, 20);
			this.interfacesLabel.TabIndex = 8;
			this.interfacesLabel.Text = "Interfaces :";
			// 
			// interfacesComboBox
			// 
			this.interfacesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.interfacesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.interfacesComboBox.Location = new System.Drawing.Point(88, 150);
			this.interfacesComboBox.Name = "interfacesComboBox";
			this.interfacesComboBox.Size = new System.Drawing.Size(156, 21);
			this.interfacesComboBox.TabIndex = 9;
			this.interfacesComboBox.SelectedIndexChanged += new System.EventHandler(this.OnInterfaceSelected);
			this.interfacesComboBox.MouseEnter += new System.EventHandler(this.OnInterfacesHint);
			this.interfacesComboBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// interfaceGroupBox
			// 
			this.interfaceGroupBox.Controls.Add(this.nodeNameLabel);
			this.interfaceGroupBox.Controls.Add(this.nodeNameTextBox);
			this.interfaceGroupBox.Controls.Add(this.interfaceTypeLabel);
			this.interfaceGroupBox.Controls.Add(this.interfaceTypeComboBox);
			this.interfaceGroupBox.Controls.Add(this.interfaceNameLabel);
			this.interfaceGroupBox.Controls.Add(this.interfaceNameTextBox);
			this.interfaceGroupBox.Controls.Add(this.dnsNameLabel);
			this.interfaceGroupBox.Controls.Add(this.dnsNameTextBox);
			this.interfaceGroupBox.Controls.Add(this.macAddressLabel);
			this.interfaceGroupBox.Controls.Add(this.macAddressTextBox);
			this.interfaceGroupBox.Controls.Add(this.servicesLabel);
			this.interfaceGroupBox.Controls.Add(this.servicesListBox);
			this.interfaceGroupBox.Controls.Add(this.addServiceButton);
			this.interfaceGroupBox.Controls.Add(this.editServiceButton);
			this.interfaceGroupBox.Controls.Add(this.deleteServiceButton);
			this.interfaceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.interfaceGroupBox.Location = new System.Drawing.Point(0, 184);
			this.interfaceGroupBox.Name = "interfaceGroupBox";
			this.interfaceGroupBox.Size = new System.Drawing.Size(252, 469);
			this.interfaceGroupBox.TabIndex = 1;
			this.interfaceGroupBox.TabStop = false;
			this.interfaceGroupBox.Text = "Interface";
			// 
			// nodeNameLabel
			// 
			this.nodeNameLabel.Location = new System.Drawing.Point(8, 20);
			this.nodeNameLabel.Name = "nodeNameLabel";
			this.nodeNameLabel.Size = new System.Drawing.Size(80, 20);
			this.nodeNameLabel.TabIndex = 0;
			this.nodeNameLabel.Text = "IP address :";
			// 
			// nodeNameTextBox
			// 
			this.nodeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nodeNameTextBox.Location = new System.Drawing.Point(88, 20);
			this.nodeNameTextBox.Name = "nodeNameTextBox";
			this.nodeNameTextBox.Size = new System.Drawing.Size(156, 20);
			this.nodeNameTextBox.TabIndex = 1;
			this.nodeNameTextBox.Text = "";
			this.nodeNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnIpAddressKeyUp);
			// 
			// interfaceTypeLabel
			// 
			this.interfaceTypeLabel.Location = new System.Drawing.Point(8, 46);
			this.interfaceTypeLabel.Name = "interfaceTypeLabel";
			this.interfaceTypeLabel.Size = new System.Drawing.Size(80, 20);
			this.interfaceTypeLabel.TabIndex = 2;
			this.interfaceTypeLabel.Text = "Type :";
			// 
			// interfaceTypeComboBox
			// 
			this.interfaceTypeComboBox.Items.AddRange(new object[] {
				"Ethernet",
				"Serial"});
			this.interfaceTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.interfaceTypeComboBox.Location = new System.Drawing.Point(88, 46);
			this.interfaceTypeComboBox.Name = "interfaceTypeComboBox";
			this.interfaceTypeComboBox.Size = new System.Drawing.Size(156, 21);
			this.interfaceTypeComboBox.TabIndex = 3;
			this.interfaceTypeComboBox.TextChanged += new System.EventHandler(this.OnInterfaceTypeChanged);
			this.interfaceTypeComboBox.MouseEnter += new System.EventHandler(this.OnInterfaceTypeHint);
			this.interfaceTypeComboBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// interfaceNameLabel
			// 
			this.interfaceNameLabel.Location = new System.Drawing.Point(8, 72);
			this.interfaceNameLabel.Name = "interfaceNameLabel";
			this.interfaceNameLabel.Size = new System.Drawing.Size(80, 20);
			this.interfaceNameLabel.TabIndex = 4;
			this.interfaceNameLabel.Text = "Name :";
			// 
			// interfaceNameTextBox
			// 
			this.interfaceNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.interfaceNameTextBox.Location = new System.Drawing.Point(88, 72);
			this.interfaceNameTextBox.Name = "interfaceNameTextBox";
			this.interfaceNameTextBox.Size = new System.Drawing.Size(156, 20);
			this.interfaceNameTextBox.TabIndex = 5;
			this.interfaceNameTextBox.Text = "";
			this.interfaceNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnInterfaceNameKeyPress);
			this.interfaceNameTextBox.MouseEnter += new System.EventHandler(this.OnInterfaceNameHint);
			this.interfaceNameTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// dnsNameLabel
			// 
			this.dnsNameLabel.Location = new System.Drawing.Point(8, 98);
			this.dnsNameLabel.Name = "dnsNameLabel";
			this.dnsNameLabel.Size = new System.Drawing.Size(80, 20);
			this.dnsNameLabel.TabIndex = 6;
			this.dnsNameLabel.Text = "DNS name :";
			// 
			// dnsNameTextBox
			// 
			this.dnsNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dnsNameTextBox.Location = new System.Drawing.Point(88, 98);
			this.dnsNameTextBox.Name = "dnsNameTextBox";
			this.dnsNameTextBox.Size = new System.Drawing.Size(156, 20);
			this.dnsNameTextBox.TabIndex = 7;
			this.dnsNameTextBox.Text = "";
			this.dnsNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDnsNameKeyUp);
			this.dnsNameTextBox.MouseEnter += new System.EventHandler(this.OnDnsNameHint);
			this.dnsNameTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// macAddressLabel
			// 
			this.macAddressLabel.Location = new System.Drawing.Point(8, 124);
			this.macAddressLabel.Name = "macAddressLabel";
			this.macAddressLabel.Size = new System.Drawing.Size(80, 20);
			this.macAddressLabel.TabIndex = 8;
			this.macAddressLabel.Text = "MAC address :";
			// 
			// macAddressTextBox
			// 
			this.macAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.macAddressTextBox.Location = new System.Drawing.Point(88, 124);
			this.macAddressTextBox.Name = "macAddressTextBox";
			this.macAddressTextBox.Size = new System.Drawing.Size(156, 20);
			this.macAddressTextBox.TabIndex = 9;
			this.macAddressTextBox.Text = "";
			this.macAddressTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnMacAddressKeyUp);
			this.macAddressTextBox.MouseEnter += new System.EventHandler(this.OnMacAddressHint);
			this.macAddressTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// servicesLabel
			// 
			this.servicesLabel.Location = new System.Drawing.Point(8, 150);
			this.servicesLabel.Name = "servicesLabel";
			this.servicesLabel.Size = new System.Drawing.Size(80, 20);
			this.servicesLabel.TabIndex = 10;
			this.servicesLabel.Text = "Services :";
			// 
			// servicesListBox
			// 
			this.servicesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.servicesListBox.Location = new System.Drawing.Point(8, 170);
			this.servicesListBox.Name = "servicesListBox";
			this.servicesListBox.Size = new System.Drawing.Size(236, 264);
			this.servicesListBox.TabIndex = 11;
			this.servicesListBox.SelectedIndexChanged += new System.EventHandler(this.OnServiceSelected);
			this.servicesListBox.MouseEnter += new System.EventHandler(this.OnServicesHint);
			this.servicesListBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// addServiceButton
			// 
			this.addServiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addServiceButton.Location = new System.Drawing.Point(8, 438);
			this.addServiceButton.Name = "addServiceButton";
			this.addServiceButton.Size = new System.Drawing.Size(76, 23);
			this.addServiceButton.TabIndex = 12;
			this.addServiceButton.Text = "Add";
			this.addServiceButton.Click += new System.EventHandler(this.OnAddServiceClick);
			this.addServiceButton.MouseEnter += new System.EventHandler(this.OnAddServiceHint);
			this.addServiceButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// editServiceButton
			// 
			this.editServiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.editServiceButton.Location = new System.Drawing.Point(88, 438);
			this.editServiceButton.Name = "editServiceButton";
			this.editServiceButton.Size = new System.Drawing.Size(76, 23);
			this.editServiceButton.TabIndex = 13;
			this.editServiceButton.Text = "Edit";
			this.editServiceButton.Click += new System.EventHandler(this.OnEditService);
			this.editServiceButton.MouseEnter += new System.EventHandler(this.OnEditServiceHint);
			this.editServiceButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// deleteServiceButton
			// 
			this.deleteServiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.deleteServiceButton.Location = new System.Drawing.Point(168, 438);
			this.deleteServiceButton.Name = "deleteServiceButton";
			this.deleteServiceButton.Size = new System.Drawing.Size(76, 23);
			this.deleteServiceButton.TabIndex = 14;
			this.deleteServiceButton.Text = "Delete";
			this.deleteServiceButton.Click += new System.EventHandler(this.OnDeleteService);
			this.deleteServiceButton.MouseEnter += new System.EventHandler(this.OnDeleteServiceHint);
			this.deleteServiceButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// segmentDetailsPanel
			// 
			this.segmentDetailsPanel.Controls.Add(this.discoveredNodesListView);
			this.segmentDetailsPanel.Controls.Add(this.segmentPanel);
			this.segmentDetailsPanel.AutoScroll = true;
			this.segmentDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.segmentDetailsPanel.Location = new System.Drawing.Point(0, 0);
			this.segmentDetailsPanel.Name = "segmentDetailsPanel";
			this.segmentDetailsPanel.Size = new System.Drawing.Size(252, 653);
			this.segmentDetailsPanel.TabIndex = 2;
			// 
			// segmentPanel
			// 
			this.segmentPanel.Controls.Add(this.segmentNameLabel);
			this.segmentPanel.Controls.Add(this.segmentNameTextBox);
			this.segmentPanel.Controls.Add(this.networkAddressLabel);
			this.segmentPanel.Controls.Add(this.networkAddressTextBox);
			this.segmentPanel.Controls.Add(this.netMaskLabel);
			this.segmentPanel.Controls.Add(this.netMaskTextBox);
			this.segmentPanel.Controls.Add(this.discoverButton);
			this.segmentPanel.Controls.Add(this.segmentAlarmsButton);
			this.segmentPanel.Controls.Add(this.autoDiscoverCheckBox);
			this.segmentPanel.Controls.Add(this.discoveredNodesLabel);
			this.segmentPanel.Controls.Add(this.discoveredCountLabel);
			this.segmentPanel.Controls.Add(this.clearDiscoveredButton);
			this.segmentPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.segmentPanel.Location = new System.Drawing.Point(0, 0);
			this.segmentPanel.Name = "segmentPanel";
			this.segmentPanel.Size = new System.Drawing.Size(252, 172);
			this.segmentPanel.TabIndex = 0;
			// 
			// segmentNameLabel
			// 
			this.segmentNameLabel.Location = new System.Drawing.Point(8, 8);
			this.segmentNameLabel.Name = "segmentNameLabel";
			this.segmentNameLabel.Size = new System.Drawing.Size(96, 20);
			this.segmentNameLabel.TabIndex = 0;
			this.segmentNameLabel.Text = "Name :";
			// 
			// segmentNameTextBox
			// 
			this.segmentNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.segmentNameTextBox.Location = new System.Drawing.Point(104, 8);
			this.segmentNameTextBox.Name = "segmentNameTextBox";
			this.segmentNameTextBox.Size = new System.Drawing.Size(140, 20);
			this.segmentNameTextBox.TabIndex = 1;
			this.segmentNameTextBox.Text = "";
			this.segmentNameTextBox.TextChanged += new System.EventHandler(this.OnSegmentNameChanged);
			this.segmentNameTextBox.MouseEnter += new System.EventHandler(this.OnSegmentNameHint);
			this.segmentNameTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// networkAddressLabel
			// 
			this.networkAddressLabel.Location = new System.Drawing.Point(8, 34);
			this.networkAddressLabel.Name = "networkAddressLabel";
			this.networkAddressLabel.Size = new System.Drawing.Size(96, 20);
			this.networkAddressLabel.TabIndex = 2;
			this.networkAddressLabel.Text = "Network address :";
			// 
			// networkAddressTextBox
			// 
			this.networkAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.networkAddressTextBox.Location = new System.Drawing.Point(104, 34);
			this.networkAddressTextBox.Name = "networkAddressTextBox";
			this.networkAddressTextBox.Size = new System.Drawing.Size(140, 20);
			this.networkAddressTextBox.TabIndex = 3;
			this.networkAddressTextBox.Text = "";
			this.networkAddressTextBox.TextChanged += new System.EventHandler(this.OnNetworkAddressChanged);
			this.networkAddressTextBox.MouseEnter += new System.EventHandler(this.OnNetworkAddressHint);
			this.networkAddressTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// netMaskLabel
			// 
			this.netMaskLabel.Location = new System.Drawing.Point(8, 60);
			this.netMaskLabel.Name = "netMaskLabel";
			this.netMaskLabel.Size = new System.Drawing.Size(96, 20);
			this.netMaskLabel.TabIndex = 4;
			this.netMaskLabel.Text = "Net mask :";
			// 
			// netMaskTextBox
			// 
			this.netMaskTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.netMaskTextBox.Location = new System.Drawing.Point(104, 60);
			this.netMaskTextBox.Name = "netMaskTextBox";
			this.netMaskTextBox.Size = new System.Drawing.Size(140, 20);
			this.netMaskTextBox.TabIndex = 5;
			this.netMaskTextBox.Text = "";
			this.netMaskTextBox.TextChanged += new System.EventHandler(this.OnNetMaskChanged);
			this.netMaskTextBox.MouseEnter += new System.EventHandler(this.OnNetMaskHint);
			this.netMaskTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// discoverButton
			// 
			this.discoverButton.Location = new System.Drawing.Point(8, 88);
			this.discoverButton.Name = "discoverButton";
			this.discoverButton.Size = new System.Drawing.Size(76, 23);
			this.discoverButton.TabIndex = 6;
			this.discoverButton.Text = "Discover";
			this.discoverButton.Click += new System.EventHandler(this.OnDiscoverClick);
			this.discoverButton.MouseEnter += new System.EventHandler(this.OnDiscoverHint);
			this.discoverButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// segmentAlarmsButton
			// 
			this.segmentAlarmsButton.Location = new System.Drawing.Point(88, 88);
			this.segmentAlarmsButton.Name = "segmentAlarmsButton";
			this.segmentAlarmsButton.Size = new System.Drawing.Size(76, 23);
			this.segmentAlarmsButton.TabIndex = 7;
			this.segmentAlarmsButton.Text = "Alarms";
			this.segmentAlarmsButton.Click += new System.EventHandler(this.OnSegmentAlarms);
			this.segmentAlarmsButton.MouseEnter += new System.EventHandler(this.OnAlarmsHint);
			this.segmentAlarmsButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// autoDiscoverCheckBox
			// 
			this.autoDiscoverCheckBox.Location = new System.Drawing.Point(8, 116);
			this.autoDiscoverCheckBox.Name = "autoDiscoverCheckBox";
			this.autoDiscoverCheckBox.Size = new System.Drawing.Size(236, 20);
			this.autoDiscoverCheckBox.TabIndex = 8;
			this.autoDiscoverCheckBox.Text = "Auto discover (once per hour)";
			this.autoDiscoverCheckBox.CheckedChanged += new System.EventHandler(this.OnAutoDiscoverChanged);
			this.autoDiscoverCheckBox.MouseEnter += new System.EventHandler(this.OnAutoDiscoverHint);
			this.autoDiscoverCheckBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// discoveredNodesLabel
			// 
			this.discoveredNodesLabel.Location = new System.Drawing.Point(8, 144);
			this.discoveredNodesLabel.Name = "discoveredNodesLabel";
			this.discoveredNodesLabel.Size = new System.Drawing.Size(100, 20);
			this.discoveredNodesLabel.TabIndex = 9;
			this.discoveredNodesLabel.Text = "Discovered nodes :";
			// 
			// discoveredCountLabel
			// 
			this.discoveredCountLabel.Location = new System.Drawing.Point(108, 144);
			this.discoveredCountLabel.Name = "discoveredCountLabel";
			this.discoveredCountLabel.Size = new System.Drawing.Size(56, 20);
			this.discoveredCountLabel.TabIndex = 10;
			this.discoveredCountLabel.Text = "";
			// 
			// clearDiscoveredButton
			// 
			this.clearDiscoveredButton.Location = new System.Drawing.Point(168, 141);
			this.clearDiscoveredButton.Name = "clearDiscoveredButton";
			this.clearDiscoveredButton.Size = new System.Drawing.Size(76, 23);
			this.clearDiscoveredButton.TabIndex = 11;
			this.clearDiscoveredButton.Text = "Clear";
			this.clearDiscoveredButton.Click += new System.EventHandler(this.OnClearDiscovered);
			this.clearDiscoveredButton.MouseEnter += new System.EventHandler(this.OnClearDiscoveredHint);
			this.clearDiscoveredButton.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// discoveredNodesListView
			// 
			this.discoveredNodesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.addressColumnHeader,
				this.nameColumnHeader,
				this.firstSeenColumnHeader,
				this.lastSeenColumnHeader});
			this.discoveredNodesListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.discoveredNodesListView.FullRowSelect = true;
			this.discoveredNodesListView.Location = new System.Drawing.Point(0, 172);
			this.discoveredNodesListView.Name = "discoveredNodesListView";
			this.discoveredNodesListView.Size = new System.Drawing.Size(252, 481);
			this.discoveredNodesListView.TabIndex = 1;
			this.discoveredNodesListView.View = System.Windows.Forms.View.Details;
			this.discoveredNodesListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnDiscoveredColumnClick);
			this.discoveredNodesListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDiscoveredItemDrag);
			this.discoveredNodesListView.MouseEnter += new System.EventHandler(this.OnDiscoveredNodesHint);
			this.discoveredNodesListView.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// addressColumnHeader
			// 
			this.addressColumnHeader.Text = "Address";
			this.addressColumnHeader.Width = 90;
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = "Name";
			this.nameColumnHeader.Width = 100;
			// 
			// firstSeenColumnHeader
			// 
			this.firstSeenColumnHeader.Text = "First seen";
			this.firstSeenColumnHeader.Width = 120;
			// 
			// lastSeenColumnHeader
			// 
			this.lastSeenColumnHeader.Text = "Last seen";
			this.lastSeenColumnHeader.Width = 120;
			// 
			// segmentPropertiesPanel
			// 
			this.segmentPropertiesPanel.AutoScroll = true;
			this.segmentPropertiesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.segmentPropertiesPanel.Location = new System.Drawing.Point(0, 0);
			this.segmentPropertiesPanel.Name = "segmentPropertiesPanel";
			this.segmentPropertiesPanel.Size = new System.Drawing.Size(252, 653);
			this.segmentPropertiesPanel.TabIndex = 5;
			// 
			// connectionPanel
			// 
			this.connectionPanel.Controls.Add(this.connectionCommentLabel);
			this.connectionPanel.Controls.Add(this.connectionCommentTextBox);
			this.connectionPanel.AutoScroll = true;
			this.connectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.connectionPanel.Location = new System.Drawing.Point(0, 0);
			this.connectionPanel.Name = "connectionPanel";
			this.connectionPanel.Size = new System.Drawing.Size(252, 653);
			this.connectionPanel.TabIndex = 3;
			// 
			// connectionCommentLabel
			// 
			this.connectionCommentLabel.Location = new System.Drawing.Point(8, 8);
			this.connectionCommentLabel.Name = "connectionCommentLabel";
			this.connectionCommentLabel.Size = new System.Drawing.Size(80, 20);
			this.connectionCommentLabel.TabIndex = 0;
			this.connectionCommentLabel.Text = "Comment :";
			// 
			// connectionCommentTextBox
			// 
			this.connectionCommentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.connectionCommentTextBox.Location = new System.Drawing.Point(88, 8);
			this.connectionCommentTextBox.Name = "connectionCommentTextBox";
			this.connectionCommentTextBox.Size = new System.Drawing.Size(156, 20);
			this.connectionCommentTextBox.TabIndex = 1;
			this.connectionCommentTextBox.Text = "";
			this.connectionCommentTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnConnectionCommentKeyUp);
			this.connectionCommentTextBox.MouseEnter += new System.EventHandler(this.OnConnectionCommentHint);
			this.connectionCommentTextBox.MouseLeave += new System.EventHandler(this.OnHintLeave);
			// 
			// referencePanel
			// 
			this.referencePanel.Controls.Add(this.targetPageLabel);
			this.referencePanel.Controls.Add(this.referencePageComboBox);
			this.referencePanel.AutoScroll = true;
			this.referencePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.referencePanel.Location = new System.Drawing.Point(0, 0);
			this.referencePanel.Name = "referencePanel";
			this.referencePanel.Size = new System.Drawing.Size(252, 653);
			this.referencePanel.TabIndex = 4;
			// 
			// targetPageLabel
			// 
			this.targetPageLabel.Location = new System.Drawing.Point(8, 8);
			this.targetPageLabel.Name = "targetPageLabel";
			this.targetPageLabel.Size = new System.Drawing.Size(80, 20);
			this.targetPageLabel.TabIndex = 0;
			this.targetPageLabel.Text = "Target page :";
			// 
			// referencePageComboBox
			// 
			this.referencePageComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.referencePageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.referencePageComboBox.Location = new System.Drawing.Point(88, 8);
			this.referencePageComboBox.Name = "referencePageComboBox";
			this.referencePageComboBox.Size = new System.Drawing.Size(156, 21);
			this.referencePageComboBox.TabIndex = 1;
			this.referencePageComboBox.SelectionChangeCommitted += new System.EventHandler(this.OnReferencePageChanged);
			// 
			// alarmsTab
			// 
			this.alarmsTab.Controls.Add(this.alarmsTextBox);
			this.alarmsTab.Location = new System.Drawing.Point(4, 22);
			this.alarmsTab.Name = "alarmsTab";
			this.alarmsTab.Size = new System.Drawing.Size(252, 653);
			this.alarmsTab.TabIndex = 1;
			this.alarmsTab.Text = "Alarms";
			// 
			// alarmsTextBox
			// 
			this.alarmsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alarmsTextBox.Location = new System.Drawing.Point(0, 0);
			this.alarmsTextBox.Multiline = true;
			this.alarmsTextBox.Name = "alarmsTextBox";
			this.alarmsTextBox.ReadOnly = true;
			this.alarmsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.alarmsTextBox.Size = new System.Drawing.Size(252, 653);
			this.alarmsTextBox.TabIndex = 0;
			this.alarmsTextBox.Text = "";
			this.alarmsTextBox.WordWrap = false;
			// 
			// imagesPanel
			// 
			this.imagesPanel.Controls.Add(this.nodePictureBox);
			this.imagesPanel.Controls.Add(this.referencePictureBox);
			this.imagesPanel.Controls.Add(this.alarmPictureBox);
			this.imagesPanel.Location = new System.Drawing.Point(0, 0);
			this.imagesPanel.Name = "imagesPanel";
			this.imagesPanel.Size = new System.Drawing.Size(112, 40);
			this.imagesPanel.TabIndex = 6;
			this.imagesPanel.Visible = false;
			// 
			// nodePictureBox
			// 
			this.nodePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.nodePictureBox.Location = new System.Drawing.Point(4, 4);
			this.nodePictureBox.Name = "nodePictureBox";
			this.nodePictureBox.Size = new System.Drawing.Size(32, 32);
			this.nodePictureBox.TabIndex = 0;
			this.nodePictureBox.TabStop = false;
			// 
			// referencePictureBox
			// 
			this.referencePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.referencePictureBox.Location = new System.Drawing.Point(40, 4);
			this.referencePictureBox.Name = "referencePictureBox";
			this.referencePictureBox.Size = new System.Drawing.Size(32, 32);
			this.referencePictureBox.TabIndex = 1;
			this.referencePictureBox.TabStop = false;
			// 
			// alarmPictureBox
			// 
			this.alarmPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("zoomPictureBox.Image")));
			this.alarmPictureBox.Location = new System.Drawing.Point(76, 4);
			this.alarmPictureBox.Name = "alarmPictureBox";
			this.alarmPictureBox.Size = new System.Drawing.Size(32, 32);
			this.alarmPictureBox.TabIndex = 2;
			this.alarmPictureBox.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(900, 620);
			this.Controls.Add(this.mainTabs);
			this.Controls.Add(this.rightSplitter);
			this.Controls.Add(this.propertyTabs);
			this.Controls.Add(this.leftSplitter);
			this.Controls.Add(this.leftPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.imagesPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lanneria";
			this.Resize += new System.EventHandler(this.OnResize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			((System.ComponentModel.ISupportInitialize)(this.messagePanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nodePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.referencePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmPictureBox)).EndInit();
			this.leftPanel.ResumeLayout(false);
			this.leftTabs.ResumeLayout(false);
			this.pagesTab.ResumeLayout(false);
			this.iconsTab.ResumeLayout(false);
			this.pagePanel.ResumeLayout(false);
			this.mainTabs.ResumeLayout(false);
			this.logTab.ResumeLayout(false);
			this.pageTab.ResumeLayout(false);
			this.containerPanel.ResumeLayout(false);
			this.graphTab.ResumeLayout(false);
			this.graphTabs.ResumeLayout(false);
			this.datesTab.ResumeLayout(false);
			this.servicesTab.ResumeLayout(false);
			this.graphValuesPanel.ResumeLayout(false);
			this.graphScrollPanel.ResumeLayout(false);
			this.panelTime.ResumeLayout(false);
			this.panelData.ResumeLayout(false);
			this.errorsTab.ResumeLayout(false);
			this.propertyTabs.ResumeLayout(false);
			this.propertyPage.ResumeLayout(false);
			this.pagePropertiesPanel.ResumeLayout(false);
			this.orientationPanel.ResumeLayout(false);
			this.nodeDetailsPanel.ResumeLayout(false);
			this.nodePropertiesPanel.ResumeLayout(false);
			this.nodeGroupBox.ResumeLayout(false);
			this.interfaceGroupBox.ResumeLayout(false);
			this.segmentDetailsPanel.ResumeLayout(false);
			this.segmentPanel.ResumeLayout(false);
			this.segmentPropertiesPanel.ResumeLayout(false);
			this.connectionPanel.ResumeLayout(false);
			this.referencePanel.ResumeLayout(false);
			this.alarmsTab.ResumeLayout(false);
			this.imagesPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
