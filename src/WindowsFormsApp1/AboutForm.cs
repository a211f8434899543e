using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class AboutForm : Form
{
	private IContainer components;

	private GroupBox groupBox1;

	private Label label1;

	private Label label2;

	private Label label3;

	private PictureBox pictureBox1;

	private Label label4;

	private Button button1;

	private Button button2;

	private Label label5;

	private LinkLabel linkLabel1;

	private LinkLabel linkLabel2;

	private Label label6;

	private Label label7;

	private MainForm mainForm;

	public AboutForm(MainForm mainForm)
	{
		this.mainForm = mainForm;
		this.InitializeComponent();
		this.LoadInfo();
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
