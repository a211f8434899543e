/*
 * Edits MainForm's SettingsData instance in place, with no confirm step. SettingsForm_Load copies
 * the values into the controls, then every control change copies all fields back and calls
 * MainForm.ApplySettings, so changes take effect at once. The hotkey box captures a key press
 * directly, the colour links edit the default colours through MainForm.ChooseColour, and
 * pictureBox1 previews the default font and colours. One checkbox adds or removes a value under a
 * per-user registry key opened when the form is created.
 */
using Microsoft.Win32;
using PopupPad.Entities;
using PopupPad.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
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

	/// <summary>
	/// Opened writable so checkBox7_CheckedChanged can both set and delete its value.
	/// </summary>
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

	/// <summary>
	/// All controls are filled before any change handlers are attached. This stops loading from
	/// firing Setting_Changed and rewriting settings from half-filled controls.
	/// </summary>
	private void SettingsForm_Load(object sender, EventArgs e)
	{
		SettingsData settings = this.mainForm.GetSettings();
		this.hotKey = settings.HotkeyKey;
		this.hotKeyModifiers = settings.HotkeyModifiers;
		this.checkBox1.Checked = settings.EscapeHides;
		this.checkBox2.Checked = settings.AlwaysOnTop;
		this.checkBox3.Checked = settings.AutoSave;
		this.trackBar1.Value = settings.AutoSaveMinutes;
		this.checkBox7.Checked = this.runKey.GetValue(Application.ProductName) != null;
		foreach (FontFamily family in FontFamily.Families)
		{
			this.comboBox3.Items.Add(family.Name);
		}
		this.comboBox3.Text = settings.FontName;
		this.comboBox4.Text = settings.FontSize.ToString();
		this.checkBox4.Checked = settings.FontBold;
		this.checkBox5.Checked = settings.FontItalic;
		this.checkBox6.Checked = settings.Transparency;
		// Maps a 0 to 1 level to a percent; for example, 0.85 becomes 85.
		this.trackBar3.Value = (int)Math.Round(settings.TransparencyLevel * 100);
		this.comboBox1.SelectedIndex = (int)settings.ScrollStyle;
		this.comboBox2.SelectedIndex = (int)settings.Position;
		this.trackBar2.Value = settings.Speed;
		for (int index = 0; index < Screen.AllScreens.Length; index++)
		{
			// Items are numbered from 1 for display, while SelectedIndex stays the 0-based screen
			// index stored in Monitor. A saved Monitor beyond the current screen count selects the
			// first screen.
			this.comboBox5.Items.Add(index + 1);
		}
		this.comboBox5.SelectedIndex = settings.Monitor < this.comboBox5.Items.Count ? settings.Monitor : 0;
		this.checkBox8.Checked = settings.HotkeyEnabled;
		this.textBox1.Text = this.mainForm.HotkeyText();
		this.ShowGroup(settings.SelectedSettingsGroup);
		this.ShowValues();
		foreach (CheckBox box in new CheckBox[] { this.checkBox1, this.checkBox2, this.checkBox3, this.checkBox4, this.checkBox5, this.checkBox6, this.checkBox8 })
		{
			box.CheckedChanged += this.Setting_Changed;
		}
		foreach (TrackBar bar in new TrackBar[] { this.trackBar1, this.trackBar2, this.trackBar3 })
		{
			bar.ValueChanged += this.Setting_Changed;
		}
		foreach (ComboBox box in new ComboBox[] { this.comboBox1, this.comboBox2, this.comboBox5 })
		{
			box.SelectedIndexChanged += this.Setting_Changed;
		}
		this.comboBox3.TextChanged += this.Setting_Changed;
		this.comboBox4.TextChanged += this.Setting_Changed;
		this.checkBox7.CheckedChanged += this.checkBox7_CheckedChanged;
	}

	private void Setting_Changed(object sender, EventArgs e)
	{
		// Copies every control back regardless of which one fired, so the whole settings object
		// always matches the form.
		SettingsData settings = this.mainForm.GetSettings();
		settings.EscapeHides = this.checkBox1.Checked;
		settings.AlwaysOnTop = this.checkBox2.Checked;
		settings.AutoSave = this.checkBox3.Checked;
		settings.AutoSaveMinutes = this.trackBar1.Value;
		settings.FontName = this.comboBox3.Text;
		float size;
		// Font size text that cannot be parsed, or that is zero or negative, leaves the previous
		// FontSize in place.
		if (float.TryParse(this.comboBox4.Text, out size) && size > 0)
		{
			settings.FontSize = size;
		}
		settings.FontBold = this.checkBox4.Checked;
		settings.FontItalic = this.checkBox5.Checked;
		settings.Transparency = this.checkBox6.Checked;
		// Trackbar 85 becomes a TransparencyLevel of 0.85.
		settings.TransparencyLevel = this.trackBar3.Value / 100.0;
		// Combo indices are cast straight to the enums, so the item order must match the enum
		// value order.
		settings.ScrollStyle = (ScrollStyle)this.comboBox1.SelectedIndex;
		settings.Position = (FormPosition)this.comboBox2.SelectedIndex;
		settings.Speed = this.trackBar2.Value;
		settings.Monitor = this.comboBox5.SelectedIndex;
		settings.HotkeyEnabled = this.checkBox8.Checked;
		this.ShowValues();
		this.mainForm.ApplySettings();
	}

	private void ShowValues()
	{
		this.label1.Text = "Every " + this.trackBar1.Value + " minutes";
		this.label5.Text = this.trackBar2.Value.ToString();
		this.label11.Text = this.trackBar3.Value + " %";
		// Invalidate repaints the preview with the current default font and colours.
		this.pictureBox1.Invalidate();
	}

	/// <summary>
	/// Shows only the group box at the enum's position and checks its button. A value outside 0 to
	/// 3 hides all four boxes and checks no button.
	/// </summary>
	private void ShowGroup(SettingsGroup group)
	{
		GroupBox[] groups = { this.groupBox1, this.groupBox2, this.groupBox3, this.groupBox4 };
		ToolStripButton[] buttons = { this.toolStripButton1, this.toolStripButton2, this.toolStripButton3, this.toolStripButton4 };
		for (int index = 0; index < groups.Length; index++)
		{
			groups[index].Visible = index == (int)group;
			buttons[index].Checked = index == (int)group;
		}
		this.mainForm.GetSettings().SelectedSettingsGroup = group;
	}

	private void toolStripButton_Click(object sender, EventArgs e)
	{
		// Array.IndexOf turns the clicked button into its position, which is cast to
		// SettingsGroup. A sender not in the list gives -1.
		this.ShowGroup((SettingsGroup)Array.IndexOf(new object[] { this.toolStripButton1, this.toolStripButton2, this.toolStripButton3, this.toolStripButton4 }, sender));
	}

	private void checkBox7_CheckedChanged(object sender, EventArgs e)
	{
		if (this.checkBox7.Checked)
		{
			// Stores the quoted executable path under the product name. DeleteValue is passed
			// false, so removing a missing value does not throw.
			this.runKey.SetValue(Application.ProductName, "\"" + Application.ExecutablePath + "\"");
		}
		else
		{
			this.runKey.DeleteValue(Application.ProductName, false);
		}
	}

	private void textBox1_KeyDown(object sender, KeyEventArgs e)
	{
		// Suppressing the key press keeps typed characters out of the box, so it only shows the
		// formatted hotkey. A modifier pressed alone is ignored: holding Ctrl and then pressing K
		// records K with Control.
		e.SuppressKeyPress = true;
		if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu || e.KeyCode == Keys.ShiftKey)
		{
			return;
		}
		this.hotKey = e.KeyCode;
		this.hotKeyModifiers = e.Modifiers;
		// The new key is written into settings, shown, and registered at once through
		// ApplySettings.
		this.mainForm.GetSettings().HotkeyKey = this.hotKey;
		this.mainForm.GetSettings().HotkeyModifiers = this.hotKeyModifiers;
		this.textBox1.Text = this.mainForm.HotkeyText();
		this.mainForm.ApplySettings();
	}

	private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.mainForm.GetSettings().TextColour = MainForm.ChooseColour(this, this.mainForm.GetSettings().TextColour);
		this.pictureBox1.Invalidate();
	}

	private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.mainForm.GetSettings().BackColour = MainForm.ChooseColour(this, this.mainForm.GetSettings().BackColour);
		this.pictureBox1.Invalidate();
	}

	private void pictureBox1_Paint(object sender, PaintEventArgs e)
	{
		SettingsData settings = this.mainForm.GetSettings();
		// Clears to the default background colour, then draws a sample string at (4,4) in the
		// default text colour. The Font from settings.Font is disposed by the using block after
		// drawing.
		e.Graphics.Clear(Color.FromArgb(settings.BackColour));
		using (Font font = settings.Font)
		{
			using (Brush brush = new SolidBrush(Color.FromArgb(settings.TextColour)))
			{
				e.Graphics.DrawString("AaBbCc 123", font, brush, 4, 4);
			}
		}
	}

	private void button1_Click(object sender, EventArgs e)
	{
		this.Close();
	}
}
