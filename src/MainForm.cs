/*
 * Runs a notepad window with a tray icon that slides in and out from a screen edge and holds one
 * RichTextBox tab per Pad in a PadStore. MainForm_Load reads SettingsData and the pads and builds
 * the tabs, then ApplySettings pushes topmost, opacity, the auto-save timer and the hotkey into
 * the form. The same SettingsData instance is shared with SettingsForm, AboutForm and InfoForm
 * through GetSettings. ToggleWindow flips the hidden flag and drives timer1, which steps the
 * window toward the point from Place until it arrives, then hides it or starts delayTimer. Tab
 * index i is kept equal to padStore index i, so every add or remove touches both.
 */
using PopupPad.Entities;
using PopupPad.Enums;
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

	/// <summary>
	/// The cursor position and window location captured at mouse-down on the toolstrip. Moves are
	/// applied as offsets from these two points.
	/// </summary>
	private Point dragStart;

	private Point dragOrigin;

	private readonly static string dataFolder;

	private readonly static string padsPath;

	private readonly static string settingsPath;

	private Timer delayTimer = new Timer();

	/// <summary>
	/// Cleared on the first Activated event, so the first-run InfoForm appears at most once per
	/// run.
	/// </summary>
	private bool firstActivation = true;

	/// <summary>
	/// Set only by Exit. It lets FormClosing tell a real exit apart from a user close, which is
	/// turned into a hide instead.
	/// </summary>
	private bool closing;

	private bool dragging;

	/// <summary>
	/// True while the window is hidden or sliding out. timer1_Tick reads it to choose the
	/// off-screen or on-screen target.
	/// </summary>
	private bool hidden;

	private Font tabFont = new Font(StringResolver.GetString(543514112), 8f, FontStyle.Regular);

	private SettingsForm settingsForm;

	/// <summary>
	/// MainForm_Load replaces this with the instance that settingsFile.Read returns, so callers
	/// fetch it through GetSettings each time rather than keep an early reference.
	/// </summary>
	private SettingsData settings = new SettingsData();

	private FileLocation settingsFile = new FileLocation(MainForm.settingsPath);

	private PadStore padStore = new PadStore(MainForm.padsPath);

	/// <summary>
	/// The time of the last editor text change. timer2_Tick saves only when this falls within the
	/// last auto-save interval.
	/// </summary>
	private DateTime lastActivity;

	/// <summary>
	/// The tab under the cursor when tabMenu opened, or null if the menu opened away from the tab
	/// headers. In that case the tab menu items fall back to the current tab.
	/// </summary>
	private int? pendingTab;

	private HotKeyRegistrar hotKeyRegistrar = new HotKeyRegistrar();

	public MainForm()
	{
		this.InitializeComponent();
	}

	static MainForm()
	{
		// Paths are built once per process from the roaming application data folder, the company
		// name and the product name, joined with strings from StringResolver.
		MainForm.dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringResolver.GetString(543508483) + Application.CompanyName + StringResolver.GetString(543508483) + Application.ProductName;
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
		// base.WndProc runs first, so default handling finishes before the custom cases. Message
		// 786 toggles the window. Message 24 with WParam 1 reselects the saved LastTab, but only
		// when it is a valid index that differs from the current selection.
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

	public SettingsData GetSettings()
	{
		return this.settings;
	}

	/// <summary>
	/// Re-applies every live setting. SettingsForm calls it on each change, so it must be
	/// repeatable.
	/// </summary>
	public void ApplySettings()
	{
		this.TopMost = this.settings.AlwaysOnTop;
		this.toolStripButton12.Checked = this.settings.AlwaysOnTop;
		// When transparency is off, opacity falls back to 1, which is fully opaque.
		this.Opacity = this.settings.Transparency ? this.settings.TransparencyLevel : 1;
		// Converts minutes to milliseconds: 5 minutes gives an interval of 300000.
		this.timer2.Interval = this.settings.AutoSaveMinutes * 60000;
		this.timer2.Enabled = this.settings.AutoSave;
		// The previous hotkey registration is dropped before any new one is made, so a changed key
		// or a disabled hotkey does not leave the old one active.
		this.hotKeyRegistrar.Unregister(this);
		if (this.settings.HotkeyEnabled)
		{
			// Translates WinForms Keys modifier flags into the registrar's Modifiers flags; for
			// example, Control|Shift becomes Ctrl|Shift.
			Modifiers modifiers = Modifiers.None;
			if ((this.settings.HotkeyModifiers & Keys.Control) != 0)
			{
				modifiers |= Modifiers.Ctrl;
			}
			if ((this.settings.HotkeyModifiers & Keys.Alt) != 0)
			{
				modifiers |= Modifiers.Alt;
			}
			if ((this.settings.HotkeyModifiers & Keys.Shift) != 0)
			{
				modifiers |= Modifiers.Shift;
			}
			this.hotKeyRegistrar.Register(this.settings.HotkeyKey, (int)modifiers, this);
		}
	}

	public string HotkeyText()
	{
		// Prefixes are added innermost first. With all three modifiers and key name K, the text
		// becomes "Shift + K", then "Alt + Shift + K", then "Ctrl + Alt + Shift + K".
		string text = HotKeyRegistrar.KeyName(this.settings.HotkeyKey);
		if ((this.settings.HotkeyModifiers & Keys.Shift) != 0)
		{
			text = "Shift + " + text;
		}
		if ((this.settings.HotkeyModifiers & Keys.Alt) != 0)
		{
			text = "Alt + " + text;
		}
		if ((this.settings.HotkeyModifiers & Keys.Control) != 0)
		{
			text = "Ctrl + " + text;
		}
		return text;
	}

	public string DataFolder
	{
		get
		{
			return MainForm.dataFolder;
		}
	}

	public void ShowSettings()
	{
		// Keeps at most one SettingsForm open. settingsForm_FormClosed clears the field so the
		// next call builds a fresh form, while an open form is only brought to the front.
		if (this.settingsForm == null)
		{
			this.settingsForm = new SettingsForm(this);
			this.settingsForm.FormClosed += this.settingsForm_FormClosed;
			this.settingsForm.Show(this);
		}
		this.settingsForm.Activate();
	}

	public void ShowAbout()
	{
		new AboutForm(this).Show(this);
	}

	/// <summary>
	/// Colours are stored as ARGB ints. Cancelling the dialog returns the input colour unchanged.
	/// </summary>
	internal static int ChooseColour(IWin32Window owner, int colour)
	{
		using (ColorDialog dialog = new ColorDialog())
		{
			dialog.Color = Color.FromArgb(colour);
			return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.Color.ToArgb() : colour;
		}
	}

	public void ToggleWindow()
	{
		// Pads are saved as soon as hiding starts, before the slide. Showing first parks the
		// window just past the edge with Place(true), so timer1 can slide it in.
		this.hidden = !this.hidden;
		if (this.hidden)
		{
			this.SavePads();
		}
		else
		{
			this.Location = this.Place(true);
			this.Show();
		}
		this.timer1.Start();
		// Calling the tick directly makes the first step at once instead of after one timer
		// interval.
		this.timer1_Tick(this, EventArgs.Empty);
	}

	/// <summary>
	/// Returns the top-left point for the configured corner of the chosen monitor's working area,
	/// or of the primary screen when Monitor is out of range. With outside true, the window is
	/// pushed fully past the edge along the scroll axis. Example: TopRight with Vertical scroll, a
	/// 1920x1040 area at the origin and a 300x400 window gives (1620,0) inside and (1620,-400)
	/// outside. A scroll style that is neither Vertical nor Horizontal gives the same point both
	/// ways.
	/// </summary>
	private Point Place(bool outside)
	{
		Screen[] screens = Screen.AllScreens;
		Rectangle area = (this.settings.Monitor >= 0 && this.settings.Monitor < screens.Length ? screens[this.settings.Monitor] : Screen.PrimaryScreen).WorkingArea;
		bool left = this.settings.Position == FormPosition.TopLeft || this.settings.Position == FormPosition.BottomLeft;
		bool top = this.settings.Position == FormPosition.TopLeft || this.settings.Position == FormPosition.TopRight;
		Point place = new Point(left ? area.Left : area.Right - this.Width, top ? area.Top : area.Bottom - this.Height);
		if (outside && this.settings.ScrollStyle == ScrollStyle.Vertical)
		{
			place.Y = top ? area.Top - this.Height : area.Bottom;
		}
		if (outside && this.settings.ScrollStyle == ScrollStyle.Horizontal)
		{
			place.X = left ? area.Left - this.Width : area.Right;
		}
		return place;
	}

	private void timer1_Tick(object sender, EventArgs e)
	{
		Point target = this.Place(this.hidden);
		// Each axis moves at most Speed*10 pixels per tick and is clamped so it never overshoots.
		// With Speed 3 and the target 25 px away, the step of 30 is capped to 25, so the window
		// arrives this tick.
		int step = this.settings.Speed * 10;
		Point location = this.Location;
		location.X += Math.Max(-step, Math.Min(step, target.X - location.X));
		location.Y += Math.Max(-step, Math.Min(step, target.Y - location.Y));
		this.Location = location;
		// On arrival the timer stops. A hiding slide then hides the form, while a showing slide
		// starts delayTimer.
		if (location == target)
		{
			this.timer1.Stop();
			if (this.hidden)
			{
				this.Hide();
			}
			else
			{
				this.delayTimer.Start();
			}
		}
	}

	private void delayTimer_Tick(object sender, EventArgs e)
	{
		// One-shot: the timer stops itself, then activates the form and focuses the current tab's
		// editor.
		this.delayTimer.Stop();
		this.Activate();
		this.CurrentEditor().Focus();
	}

	private void timer2_Tick(object sender, EventArgs e)
	{
		// Saves only if an edit happened within the last interval, so idle periods do not rewrite
		// the file. lastActivity starts at DateTime.MinValue, so nothing is saved before the first
		// edit.
		if (this.lastActivity > DateTime.Now.AddMilliseconds(-this.timer2.Interval))
		{
			this.SavePads();
		}
	}

	private void SavePads()
	{
		// Copies each editor's text and selection back into the Pad at the same index, relying on
		// tab i matching pad i, and then writes the whole store.
		for (int index = 0; index < this.padStore.Count; index++)
		{
			RichTextBox editor = this.tabControl.Editor(index);
			this.padStore[index].Text = editor.Text;
			this.padStore[index].SelectionStart = editor.SelectionStart;
			this.padStore[index].SelectionLength = editor.SelectionLength;
		}
		this.padStore.Save();
	}

	private RichTextBox CurrentEditor()
	{
		return this.tabControl.Editor(this.padStore.CurrentIndex);
	}

	private void NewTab()
	{
		// A new pad takes its colours and font from the default settings.
		this.padStore.Add(new Pad(string.Empty, this.settings.BackColour, this.settings.TextColour, this.settings.FontName, this.settings.FontSize, this.settings.FontBold, this.settings.FontItalic));
		this.tabControl.AddPad(this.padStore[this.padStore.Count - 1]).TextChanged += this.Editor_TextChanged;
		this.tabControl.SelectedIndex = this.padStore.Count - 1;
		// The handler is called explicitly so that CurrentIndex, LastTab and the style buttons are
		// synced to the new tab.
		this.tabControl_SelectedIndexChanged(this, EventArgs.Empty);
	}

	private void CloseTab(int index)
	{
		// The pad and the tab are removed at the same index to keep the two lists aligned. If the
		// store becomes empty, a blank tab is created, so at least one tab always remains.
		this.padStore.Remove(index);
		this.tabControl.TabPages.RemoveAt(index);
		if (this.padStore.Count == 0)
		{
			this.NewTab();
		}
		this.tabControl_SelectedIndexChanged(this, EventArgs.Empty);
	}

	private void CloseOtherTabs(int index)
	{
		// Walks from the end so that each removal only shifts indices already visited. With four
		// tabs and index 1 kept, tabs 3, 2 and 0 are closed, and the original tab 1 is left.
		for (int other = this.padStore.Count - 1; other >= 0; other--)
		{
			if (other != index)
			{
				this.CloseTab(other);
			}
		}
	}

	private void ChangeFont(int index)
	{
		using (FontDialog dialog = new FontDialog())
		{
			// The dialog starts from the editor's current font. Only OK writes all four font
			// properties to the pad and redraws it.
			dialog.Font = this.tabControl.Editor(index).Font;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.padStore[index].FontName = dialog.Font.Name;
				this.padStore[index].FontSize = dialog.Font.Size;
				this.padStore[index].FontBold = dialog.Font.Bold;
				this.padStore[index].FontItalic = dialog.Font.Italic;
				this.ShowPad(index);
			}
		}
	}

	private void ChangeColour(int index, bool back)
	{
		// back chooses the background colour rather than the text colour. ShowPad runs even after
		// a cancel, which just redraws the unchanged colour.
		Pad pad = this.padStore[index];
		if (back)
		{
			pad.BackColour = MainForm.ChooseColour(this, pad.BackColour);
		}
		else
		{
			pad.TextColour = MainForm.ChooseColour(this, pad.TextColour);
		}
		this.ShowPad(index);
	}

	private void ToggleStyle(bool bold)
	{
		// Bold and italic buttons act only on the current pad, never on a right-clicked tab.
		Pad pad = this.padStore[this.padStore.CurrentIndex];
		if (bold)
		{
			pad.FontBold = !pad.FontBold;
		}
		else
		{
			pad.FontItalic = !pad.FontItalic;
		}
		this.ShowPad(this.padStore.CurrentIndex);
	}

	private void ShowPad(int index)
	{
		// Formats the given tab, then syncs the bold and italic buttons to the current pad. The
		// current pad can differ from index when a tab menu acted on another tab.
		this.tabControl.ShowFormat(index, this.padStore[index]);
		if (this.padStore.CurrentIndex >= 0)
		{
			this.toolStripButton10.Checked = this.padStore[this.padStore.CurrentIndex].FontBold;
			this.toolStripButton11.Checked = this.padStore[this.padStore.CurrentIndex].FontItalic;
		}
	}

	private void Exit()
	{
		// closing must be set before Close, so that FormClosing lets the close go through instead
		// of hiding the window.
		this.closing = true;
		this.Close();
	}

	private void MainForm_Load(object sender, EventArgs e)
	{
		this.settings = this.settingsFile.Read();
		// LastTab is read before NewTab or any selection change, because
		// tabControl_SelectedIndexChanged overwrites settings.LastTab.
		int lastTab = this.settings.LastTab;
		this.padStore.Load();
		for (int index = 0; index < this.padStore.Count; index++)
		{
			this.tabControl.AddPad(this.padStore[index]).TextChanged += this.Editor_TextChanged;
		}
		if (this.padStore.Count == 0)
		{
			this.NewTab();
		}
		// A saved tab at or beyond the pad count falls back to the first tab.
		this.tabControl.SelectedIndex = lastTab < this.padStore.Count ? lastTab : 0;
		this.tabControl_SelectedIndexChanged(this, EventArgs.Empty);
		this.ApplySettings();
		// Size is set before Place because Place uses Width and Height to compute the visible
		// position.
		this.Size = this.settings.WindowSize;
		this.Location = this.Place(false);
	}

	private void MainForm_Activated(object sender, EventArgs e)
	{
		if (this.firstActivation)
		{
			this.firstActivation = false;
			if (!this.settings.HideFirstRunMessage)
			{
				new InfoForm(this).Show(this);
			}
		}
	}

	private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		// A user close without Exit is cancelled and turned into a hide. Every other close saves
		// the pads and settings, drops the hotkey and removes the tray icon.
		if (!this.closing && e.CloseReason == CloseReason.UserClosing)
		{
			e.Cancel = true;
			if (!this.hidden)
			{
				this.ToggleWindow();
			}
			return;
		}
		this.SavePads();
		this.settingsFile.Write(this.settings);
		this.hotKeyRegistrar.Unregister(this);
		this.notifyIcon.Visible = false;
	}

	private void MainForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape && this.settings.EscapeHides)
		{
			this.ToggleWindow();
		}
	}

	private void MainForm_ResizeEnd(object sender, EventArgs e)
	{
		// Only updates the in-memory settings; the size reaches disk when settings are next
		// written.
		this.settings.WindowSize = this.Size;
	}

	private void Editor_TextChanged(object sender, EventArgs e)
	{
		this.lastActivity = DateTime.Now;
	}

	private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
	{
		// SelectedIndex can be -1 when no tab is selected, so ShowPad is skipped in that case.
		this.padStore.CurrentIndex = this.tabControl.SelectedIndex;
		this.settings.LastTab = this.tabControl.SelectedIndex;
		if (this.padStore.CurrentIndex >= 0)
		{
			this.ShowPad(this.padStore.CurrentIndex);
		}
	}

	private void tabMenu_Opening(object sender, CancelEventArgs e)
	{
		this.pendingTab = null;
		// Hit-tests the cursor against each tab header to record which tab was right-clicked.
		Point point = this.tabControl.PointToClient(Cursor.Position);
		for (int index = 0; index < this.tabControl.TabCount; index++)
		{
			if (this.tabControl.GetTabRect(index).Contains(point))
			{
				this.pendingTab = index;
			}
		}
	}

	private void toolStrip_MouseDown(object sender, MouseEventArgs e)
	{
		// Dragging starts only when the press lands on empty toolstrip space, not on a button.
		this.dragging = this.toolStrip.GetItemAt(e.Location) == null;
		this.dragStart = Cursor.Position;
		this.dragOrigin = this.Location;
	}

	private void toolStrip_MouseMove(object sender, MouseEventArgs e)
	{
		if (this.dragging)
		{
			// New location equals the start location plus how far the cursor has moved since
			// mouse-down.
			this.Location = new Point(this.dragOrigin.X + Cursor.Position.X - this.dragStart.X, this.dragOrigin.Y + Cursor.Position.Y - this.dragStart.Y);
		}
	}

	private void toolStrip_MouseUp(object sender, MouseEventArgs e)
	{
		this.dragging = false;
	}

	private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			this.ToggleWindow();
		}
	}

	private void settingsForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		// Settings are written only when Changed is set. The field is then cleared so ShowSettings
		// creates a new form next time.
		if (this.settings.Changed)
		{
			this.settingsFile.Write(this.settings);
			this.settings.Changed = false;
		}
		this.settingsForm = null;
	}

	private void toolStripButton1_Click(object sender, EventArgs e)
	{
		this.NewTab();
	}

	private void toolStripButton2_Click(object sender, EventArgs e)
	{
		this.CloseTab(this.padStore.CurrentIndex);
	}

	private void toolStripButton3_Click(object sender, EventArgs e)
	{
		this.SavePads();
	}

	private void toolStripButton4_Click(object sender, EventArgs e)
	{
		this.ToggleWindow();
	}

	private void toolStripButton5_Click(object sender, EventArgs e)
	{
		this.CurrentEditor().Cut();
	}

	private void toolStripButton6_Click(object sender, EventArgs e)
	{
		this.CurrentEditor().Copy();
	}

	private void toolStripButton7_Click(object sender, EventArgs e)
	{
		this.CurrentEditor().Paste();
	}

	private void toolStripButton8_Click(object sender, EventArgs e)
	{
		this.CurrentEditor().Undo();
	}

	private void toolStripButton9_Click(object sender, EventArgs e)
	{
		this.ChangeFont(this.padStore.CurrentIndex);
	}

	private void toolStripButton10_Click(object sender, EventArgs e)
	{
		this.ToggleStyle(true);
	}

	private void toolStripButton11_Click(object sender, EventArgs e)
	{
		this.ToggleStyle(false);
	}

	private void toolStripButton12_Click(object sender, EventArgs e)
	{
		// ApplySettings also updates this button's Checked state to match.
		this.settings.AlwaysOnTop = !this.settings.AlwaysOnTop;
		this.ApplySettings();
	}

	private void toolStripButton13_Click(object sender, EventArgs e)
	{
		this.Exit();
	}

	private void toolStripMenuItem1_Click(object sender, EventArgs e)
	{
		this.ChangeColour(this.padStore.CurrentIndex, false);
	}

	private void toolStripMenuItem2_Click(object sender, EventArgs e)
	{
		this.ChangeColour(this.padStore.CurrentIndex, true);
	}

	private void toolStripMenuItem3_Click(object sender, EventArgs e)
	{
		this.ShowSettings();
	}

	private void toolStripMenuItem4_Click(object sender, EventArgs e)
	{
		this.ShowAbout();
	}

	private void tabMenuItem2_Click(object sender, EventArgs e)
	{
		// Acts on the right-clicked tab, or on the current tab when the menu opened away from the
		// tab headers.
		this.CloseTab(this.pendingTab ?? this.padStore.CurrentIndex);
	}

	private void tabMenuItem3_Click(object sender, EventArgs e)
	{
		this.ChangeFont(this.pendingTab ?? this.padStore.CurrentIndex);
	}

	private void tabMenuItem4_Click(object sender, EventArgs e)
	{
		this.ChangeColour(this.pendingTab ?? this.padStore.CurrentIndex, false);
	}

	private void tabMenuItem5_Click(object sender, EventArgs e)
	{
		this.ChangeColour(this.pendingTab ?? this.padStore.CurrentIndex, true);
	}

	private void tabMenuItem6_Click(object sender, EventArgs e)
	{
		this.CloseOtherTabs(this.pendingTab ?? this.padStore.CurrentIndex);
	}
}
