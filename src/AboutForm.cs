/*
 * Shows the product name, version, company, current hotkey text and the main form's icon, all read
 * from Application and MainForm when the form is built. One button closes it, the other opens
 * MainForm's settings window and then closes. The links open an InfoForm owned by MainForm or
 * start a process on MainForm's data folder path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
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
		// LoadInfo must run after InitializeComponent because it writes into the labels and
		// picture box that call creates.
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

	private void LoadInfo()
	{
		this.label1.Text = Application.ProductName;
		this.label5.Text = Application.ProductVersion;
		this.label6.Text = Application.CompanyName;
		this.label7.Text = this.mainForm.HotkeyText();
		this.pictureBox1.Image = this.mainForm.Icon.ToBitmap();
	}

	private void button1_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void button2_Click(object sender, EventArgs e)
	{
		this.mainForm.ShowSettings();
		this.Close();
	}

	private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		new InfoForm(this.mainForm).Show(this.mainForm);
	}

	private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start(this.mainForm.DataFolder);
	}
}
