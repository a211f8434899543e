using PopupPad.Entities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	private IContainer components;

	private NotifyIcon notifyIcon;

	private ContextMenuStrip trayMenu;

	private ToolStripMenuItem trayMenuItem1;

	private ToolStripMenuItem trayMenuItem2;

	private ToolStrip toolStrip;

	private ToolStripButton toolStripButton1;

	private ToolStripButton toolStripButton2;

	private ToolStripButton toolStripButton3;

	private ToolStripButton toolStripButton4;

	private ToolStripSeparator toolStripSeparator1;

	private ToolStripButton toolStripButton5;

	private ToolStripButton toolStripButton6;

	private ToolStripButton toolStripButton7;

	private ToolStripButton toolStripButton8;

	private ToolStripSeparator toolStripSeparator2;

	private ToolStripButton toolStripButton9;

	private ToolStripSeparator toolStripSeparator3;

	private ToolStripDropDownButton toolStripDropDownButton1;

	private ToolStripDropDownButton toolStripDropDownButton2;

	private ToolStripMenuItem toolStripMenuItem1;

	private ToolStripMenuItem toolStripMenuItem2;

	private ToolStripMenuItem toolStripMenuItem3;

	private ToolStripMenuItem toolStripMenuItem4;

	private ToolStripButton toolStripButton10;

	private Timer timer1;

	private ToolStripButton toolStripButton11;

	private ToolStripButton toolStripButton12;

	private ContextMenuStrip tabMenu;

	private ToolStripMenuItem tabMenuItem1;

	private ToolStripMenuItem tabMenuItem2;

	private ToolStripSeparator tabMenuSeparator1;

	private ToolStripMenuItem tabMenuItem3;

	private ToolStripMenuItem tabMenuItem4;

	private ToolStripMenuItem tabMenuItem5;

	private ToolStripSeparator tabMenuSeparator2;

	private Timer timer2;

	private ToolStripMenuItem tabMenuItem6;

	private ToolStripSeparator toolStripSeparator4;

	private ToolStripSeparator toolStripSeparator5;

	private ToolStripButton toolStripButton13;

	private PadTabControl tabControl;

	private Point dragStart = default(Point);

	private Point dragOrigin = default(Point);

	private readonly static string dataFolder;

	private readonly static string padsPath;

	private readonly static string settingsPath;

	private Timer delayTimer = new Timer();

	private bool firstActivation = true;

	private bool closing;

	private bool dragging;

	private bool hidden;

	private Font tabFont = new Font(StringResolver.GetString(543514112), 8f, FontStyle.Regular);

	private SettingsForm settingsForm;

	private SettingsData settings = new SettingsData();

	private FileLocation settingsFile = new FileLocation(MainForm.settingsPath);

	private PadStore padStore = new PadStore(MainForm.padsPath);

	private DateTime lastActivity;

	private int? pendingTab;

	private HotKeyRegistrar hotKeyRegistrar = new HotKeyRegistrar();

	public MainForm()
	{
		this.InitializeComponent();
	}

	static MainForm()
	{
		string[] array = new string[5];
		array[0] = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		array[1] = StringResolver.GetString(543508483);
		array[2] = Application.CompanyName;
		array[3] = StringResolver.GetString(543508483);
		array[4] = Application.ProductName;
		MainForm.dataFolder = string.Concat(array);
		MainForm.padsPath = MainForm.dataFolder + StringResolver.GetString(543508491);
		MainForm.settingsPath = MainForm.dataFolder + StringResolver.GetString(543508507);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	protected override void WndProc(ref Message m)
	{
		base.WndProc(ref m);
		switch (m.Msg)
		{
		case 786:
			this.ToggleWindow();
			return;
		case 24:
			if (m.WParam.ToInt32() == 1 && this.GetSettings().LastTab < this.tabControl.TabCount && this.GetSettings().LastTab != this.tabControl.SelectedIndex)
			{
				this.tabControl.SelectTab(this.GetSettings().LastTab);
			}
			return;
		default:
			return;
		}
	}
}
