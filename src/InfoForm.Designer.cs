using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class InfoForm
{
	private void InitializeComponent()
	{
		this.components = new Container();
		this.pictureBox1 = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32) };
		this.label1 = new Label { AutoSize = true, Location = new Point(56, 20), Text = "PopupPad runs in the notification area (system tray)." };
		this.pictureBox2 = new PictureBox { Location = new Point(12, 52), Size = new Size(32, 32) };
		this.label2 = new Label { AutoSize = true, Location = new Point(56, 60), Text = "Press " + this.mainForm.HotkeyText() + " to show or hide it." };
		this.linkLabel1 = new LinkLabel { AutoSize = true, Location = new Point(56, 96), Text = "Settings..." };
		this.linkLabel1.LinkClicked += this.linkLabel1_LinkClicked;
		this.linkLabel2 = new LinkLabel { AutoSize = true, Location = new Point(140, 96), Text = "About..." };
		this.linkLabel2.LinkClicked += this.linkLabel2_LinkClicked;
		this.button1 = new Button { Location = new Point(293, 124), Size = new Size(75, 23), Text = "OK" };
		this.button1.Click += this.button1_Click;
		this.AcceptButton = this.button1;
		this.ClientSize = new Size(380, 158);
		this.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.pictureBox2, this.label2, this.linkLabel1, this.linkLabel2, this.button1 });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Welcome to PopupPad";
	}
}
