using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class AboutForm
{
	private void InitializeComponent()
	{
		this.components = new Container();
		this.pictureBox1 = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
		this.label1 = new Label { AutoSize = true, Location = new Point(8, 20) };
		this.label2 = new Label { AutoSize = true, Location = new Point(8, 44), Text = "Version:" };
		this.label5 = new Label { AutoSize = true, Location = new Point(80, 44) };
		this.label3 = new Label { AutoSize = true, Location = new Point(8, 68), Text = "Company:" };
		this.label6 = new Label { AutoSize = true, Location = new Point(80, 68) };
		this.label4 = new Label { AutoSize = true, Location = new Point(8, 92), Text = "Hotkey:" };
		this.label7 = new Label { AutoSize = true, Location = new Point(80, 92) };
		this.groupBox1 = new GroupBox { Location = new Point(56, 8), Size = new Size(260, 120), Text = "About" };
		this.groupBox1.Controls.AddRange(new Control[] { this.label1, this.label2, this.label5, this.label3, this.label6, this.label4, this.label7 });
		this.linkLabel1 = new LinkLabel { AutoSize = true, Location = new Point(56, 136), Text = "Welcome message..." };
		this.linkLabel1.LinkClicked += this.linkLabel1_LinkClicked;
		this.linkLabel2 = new LinkLabel { AutoSize = true, Location = new Point(56, 156), Text = "Open the pads folder..." };
		this.linkLabel2.LinkClicked += this.linkLabel2_LinkClicked;
		this.button2 = new Button { Location = new Point(160, 184), Size = new Size(75, 23), Text = "Settings..." };
		this.button2.Click += this.button2_Click;
		this.button1 = new Button { Location = new Point(241, 184), Size = new Size(75, 23), Text = "OK" };
		this.button1.Click += this.button1_Click;
		this.AcceptButton = this.button1;
		this.ClientSize = new Size(328, 218);
		this.Controls.AddRange(new Control[] { this.pictureBox1, this.groupBox1, this.linkLabel1, this.linkLabel2, this.button2, this.button1 });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "About PopupPad";
	}
}
