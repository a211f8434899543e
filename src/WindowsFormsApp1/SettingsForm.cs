using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class SettingsForm : Form
{
	private IContainer components;

	private ImageList imageList;

	private ToolStrip toolStrip;

	private ToolStripButton toolStripButton1;

	private ToolStripSeparator toolStripSeparator1;

	private ToolStripSeparator toolStripSeparator2;

	private ToolStripButton toolStripButton2;

	private ToolStripSeparator toolStripSeparator3;

	private ToolStripButton toolStripButton3;

	private ToolStripSeparator toolStripSeparator4;

	private ToolStripButton toolStripButton4;

	private ToolStripSeparator toolStripSeparator5;

	private GroupBox groupBox1;

	private GroupBox groupBox2;

	private GroupBox groupBox3;

	private GroupBox groupBox4;

	private TrackBar trackBar1;

	private CheckBox checkBox1;

	private Label label1;

	private CheckBox checkBox2;

	private CheckBox checkBox3;

	private Label label2;

	private Label label3;

	private Label label4;

	private Label label5;

	private TrackBar trackBar2;

	private ComboBox comboBox1;

	private ComboBox comboBox2;

	private GroupBox groupBox5;

	private Label label6;

	private Label label7;

	private PictureBox pictureBox1;

	private CheckBox checkBox4;

	private CheckBox checkBox5;

	private Label label8;

	private Label label9;

	private ComboBox comboBox3;

	private Label label10;

	private GroupBox groupBox6;

	private TrackBar trackBar3;

	private Label label11;

	private TextBox textBox1;

	private CheckBox checkBox6;

	private LinkLabel linkLabel1;

	private Button button1;

	private Label label12;

	private ComboBox comboBox4;

	private CheckBox checkBox7;

	private GroupBox groupBox7;

	private Label label13;

	private Label label14;

	private Label label15;

	private LinkLabel linkLabel2;

	private Label label16;

	private CheckBox checkBox8;

	private ComboBox comboBox5;

	private Label label17;

	private MainForm mainForm;

	private Keys hotKey;

	private Keys hotKeyModifiers;

	private RegistryKey runKey = Registry.CurrentUser.OpenSubKey(StringResolver.GetString(543512250), true);

	public SettingsForm(MainForm mainForm)
	{
		this.mainForm = mainForm;
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
