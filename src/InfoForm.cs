/*
 * A small window owned by MainForm that links to MainForm's settings and about windows and has a
 * button that closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class InfoForm : Form
{
	private MainForm mainForm;

	private IContainer components;

	private LinkLabel linkLabel1;

	private Label label1;

	private Button button1;

	private PictureBox pictureBox1;

	private LinkLabel linkLabel2;

	private Label label2;

	private PictureBox pictureBox2;

	public InfoForm(MainForm mainForm)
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

	private void button1_Click(object sender, EventArgs e)
	{
		// Once this flag is set, MainForm_Activated no longer shows this form on later runs. The
		// flag reaches disk the next time MainForm writes its settings.
		this.mainForm.GetSettings().HideFirstRunMessage = true;
		this.Close();
	}

	private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.mainForm.ShowSettings();
	}

	private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.mainForm.ShowAbout();
	}
}
