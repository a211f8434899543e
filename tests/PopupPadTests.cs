/*
 * Drives the whole app through xUnit. Each test builds a shown MainForm over a temporary data
 * folder and reaches private fields, private handlers and protected Control methods by reflection.
 * It then checks the window, the tabs, and the Pads.xml and Settings.xml files written under
 * DataFolder. Tests run one at a time because they share that folder, the cursor position and the
 * primary screen; one test also writes the current user's Run registry key.
 */
using Microsoft.Win32;
using PopupPad.Entities;
using PopupPad.Enums;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PopupPadTests
{
	/// <summary>
	/// Every test's data lives under this temp folder.
	/// </summary>
	private static readonly string root = Path.Combine(Path.GetTempPath(), "PopupPadTests");

	static PopupPadTests()
	{
		// Runs once, before any test creates a MainForm.
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(PopupPadTests.root, "AppData"));
	}

	/// <summary>
	/// keepData true acts as a restart: the new form starts over the files the previous one wrote.
	/// Showing the form creates its handle and raises Load before the test touches it.
	/// </summary>
	private static MainForm NewMainForm(bool keepData = false)
	{
		if (!keepData && Directory.Exists(PopupPadTests.root))
		{
			Directory.Delete(PopupPadTests.root, true);
		}
		Directory.CreateDirectory(PopupPadTests.root);
		MainForm form = new MainForm();
		form.Show();
		return form;
	}

	private static T Field<T>(object owner, string name)
	{
		// Finds only non-public instance fields declared on the owner's runtime type; a wrong name
		// gives a null and then a NullReferenceException.
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	private static object Call(object owner, Type type, string name, params object[] arguments)
	{
		// The type is passed separately so protected methods declared on base classes, such as
		// Control.OnKeyDown, can be reached.
		return type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
	}

	private static void Click(object owner, string name)
	{
		PopupPadTests.Field<ToolStripItem>(owner, name).PerformClick();
	}

	private static void Pump(Func<bool> done)
	{
		// Polls for up to ten seconds, letting timers and messages run every 5 ms, then asserts,
		// so a timeout fails the test.
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	[Fact]
	public void PackedStringTableServesTheCallers()
	{
		Assert.Equal("Backspace", HotKeyRegistrar.KeyName(Keys.Back));
		// Keys.Next has the same value as Keys.PageDown, so both read as "Page Down".
		Assert.Equal("Page Down", HotKeyRegistrar.KeyName(Keys.Next));
		Assert.Equal("1", HotKeyRegistrar.KeyName(Keys.D1));
		Assert.Equal("Tahoma", new SettingsData().FontName);
	}

	[Fact]
	public void PadsSurviveARestartWithTheirTextAndFormatting()
	{
		MainForm form = PopupPadTests.NewMainForm();
		PadTabControl tabs = PopupPadTests.Field<PadTabControl>(form, "tabControl");
		// Text is two lines, and the selection covers characters 3 and 4.
		tabs.Editor(0).Text = "Shopping\nmilk";
		tabs.Editor(0).Select(3, 2);
		PopupPadTests.Click(form, "toolStripButton10");
		Assert.False(PopupPadTests.Field<ToolStripButton>(form, "toolStripButton10").Checked);
		PopupPadTests.Click(form, "toolStripButton1");
		PopupPadTests.Click(form, "toolStripButton13");
		// The asserts expect the clicks to leave a second, bold, empty pad selected and the first
		// pad not bold.
		form = PopupPadTests.NewMainForm(true);
		tabs = PopupPadTests.Field<PadTabControl>(form, "tabControl");
		Assert.Equal(2, tabs.TabCount);
		Assert.Equal(1, tabs.SelectedIndex);
		Assert.Equal("Shopping", tabs.TabPages[0].Text);
		Assert.Equal("New pad", tabs.TabPages[1].Text);
		Assert.Equal("Shopping\nmilk", tabs.Editor(0).Text);
		// The selection comes back as saved because AddPad restores it with editor.Select.
		Assert.Equal(3, tabs.Editor(0).SelectionStart);
		Assert.Equal(2, tabs.Editor(0).SelectionLength);
		Assert.False(tabs.Editor(0).Font.Bold);
		Assert.True(tabs.Editor(1).Font.Bold);
		form.Dispose();
	}

	[Fact]
	public void ClosingTabsLeavesAtLeastOneEmptyPad()
	{
		MainForm form = PopupPadTests.NewMainForm();
		PadTabControl tabs = PopupPadTests.Field<PadTabControl>(form, "tabControl");
		tabs.Editor(0).Text = "first";
		PopupPadTests.Click(form, "tabMenuItem1");
		tabs.Editor(1).Text = "second";
		// After this click only the pad titled "second" remains.
		PopupPadTests.Click(form, "tabMenuItem6");
		Assert.Equal(1, tabs.TabCount);
		Assert.Equal("second", tabs.TabPages[0].Text);
		// Closing the last pad still leaves one tab: an empty pad captioned "New pad".
		PopupPadTests.Click(form, "toolStripButton2");
		Assert.Equal(1, tabs.TabCount);
		Assert.Equal(string.Empty, tabs.Editor(0).Text);
		Assert.Equal("New pad", tabs.TabPages[0].Text);
		form.Dispose();
	}

	[Fact]
	public void AMissingPadsFileGivesNoPads()
	{
		// Neither the folder nor the file exists, and Load must give zero pads.
		PadStore store = new PadStore(Path.Combine(PopupPadTests.root, "missing", "Pads.xml"));
		store.Load();
		Assert.Equal(0, store.Count);
	}

	[Fact]
	public void TypingIsSavedByTheAutoSaveTimer()
	{
		MainForm form = PopupPadTests.NewMainForm();
		Assert.True(PopupPadTests.Field<System.Windows.Forms.Timer>(form, "timer2").Enabled);
		// The tick is called by hand. Before any typing it writes no Pads.xml; after the text
		// changes, the next tick writes a file containing it.
		PopupPadTests.Call(form, typeof(MainForm), "timer2_Tick", form, EventArgs.Empty);
		Assert.False(File.Exists(form.DataFolder + "\\Pads.xml"));
		PopupPadTests.Field<PadTabControl>(form, "tabControl").Editor(0).Text = "typed";
		PopupPadTests.Call(form, typeof(MainForm), "timer2_Tick", form, EventArgs.Empty);
		Assert.Contains("typed", File.ReadAllText(form.DataFolder + "\\Pads.xml"));
		form.Dispose();
	}

	[Fact]
	public void ToggleSlidesTheWindowOutAndBackToItsCorner()
	{
		MainForm form = PopupPadTests.NewMainForm();
		form.GetSettings().Position = FormPosition.TopLeft;
		form.ToggleWindow();
		// Hiding is animated, so the test waits on messages until the window is invisible; hiding
		// also saves Pads.xml.
		PopupPadTests.Pump(() => !form.Visible);
		Assert.True(File.Exists(form.DataFolder + "\\Pads.xml"));
		form.ToggleWindow();
		Assert.True(form.Visible);
		// Showing is immediate, but the slide to the TopLeft corner of the working area is
		// awaited.
		PopupPadTests.Pump(() => form.Location == Screen.PrimaryScreen.WorkingArea.Location);
		form.Dispose();
	}

	[Fact]
	public void HotkeyMessageAndEscToggleTheWindow()
	{
		MainForm form = PopupPadTests.NewMainForm();
		// Scrolling is switched off, so Escape hides the window at once and the asserts need no
		// waiting.
		form.GetSettings().ScrollStyle = ScrollStyle.None;
		form.GetSettings().EscapeHides = false;
		PopupPadTests.Call(form, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Escape));
		Assert.True(form.Visible);
		form.GetSettings().EscapeHides = true;
		PopupPadTests.Call(form, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Escape));
		Assert.False(form.Visible);
		// A message with code 786 sent to WndProc must show the window again, placed against the
		// bottom-right of the working area.
		PopupPadTests.Call(form, typeof(MainForm), "WndProc", Message.Create(form.Handle, 786, IntPtr.Zero, IntPtr.Zero));
		Assert.True(form.Visible);
		Assert.Equal(Screen.PrimaryScreen.WorkingArea.Right, form.Right);
		Assert.Equal(Screen.PrimaryScreen.WorkingArea.Bottom, form.Bottom);
		form.Dispose();
	}

	[Fact]
	public void DraggingTheToolStripMovesTheWindow()
	{
		MainForm form = PopupPadTests.NewMainForm();
		ToolStrip toolStrip = PopupPadTests.Field<ToolStrip>(form, "toolStrip");
		Point start = form.Location;
		Cursor.Position = new Point(500, 500);
		PopupPadTests.Call(toolStrip, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 5, 0));
		Cursor.Position = new Point(470, 480);
		// The cursor moved from (500, 500) to (470, 480), so the window must move by (-30, -20).
		PopupPadTests.Call(toolStrip, typeof(Control), "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 2, 5, 0));
		Assert.Equal(new Point(start.X - 30, start.Y - 20), form.Location);
		form.Dispose();
	}

	[Fact]
	public void SettingsAreKeptAcrossARestart()
	{
		MainForm form = PopupPadTests.NewMainForm();
		form.GetSettings().HotkeyKey = Keys.F2;
		form.GetSettings().Position = FormPosition.TopLeft;
		form.GetSettings().WindowSize = new Size(400, 250);
		// The asserts expect this tray item to save the settings before the second form starts.
		PopupPadTests.Click(form, "trayMenuItem2");
		form = PopupPadTests.NewMainForm(true);
		Assert.Equal(Keys.F2, form.GetSettings().HotkeyKey);
		Assert.False(form.GetSettings().Changed);
		// After the restart the window sits at the TopLeft corner with the saved 400 x 250 size,
		// and Changed is false.
		Assert.Equal(new Rectangle(Screen.PrimaryScreen.WorkingArea.Location, new Size(400, 250)), form.Bounds);
		form.Dispose();
	}

	[Fact]
	public void SettingsControlsChangeTheSettingsAndTheWindow()
	{
		MainForm form = PopupPadTests.NewMainForm();
		PopupPadTests.Click(form, "toolStripMenuItem3");
		SettingsForm settingsForm = PopupPadTests.Field<SettingsForm>(form, "settingsForm");
		// Choosing the Animation group shows groupBox3 and hides groupBox1.
		PopupPadTests.Click(settingsForm, "toolStripButton3");
		Assert.Equal(SettingsGroup.Animation, form.GetSettings().SelectedSettingsGroup);
		Assert.True(PopupPadTests.Field<GroupBox>(settingsForm, "groupBox3").Visible);
		Assert.False(PopupPadTests.Field<GroupBox>(settingsForm, "groupBox1").Visible);
		PopupPadTests.Field<CheckBox>(settingsForm, "checkBox2").Checked = false;
		PopupPadTests.Field<CheckBox>(settingsForm, "checkBox6").Checked = true;
		// The trackbar value 50 becomes an opacity of 0.5 and the label text "50 %".
		PopupPadTests.Field<TrackBar>(settingsForm, "trackBar3").Value = 50;
		Assert.False(form.TopMost);
		Assert.Equal(0.5, form.Opacity, 2);
		Assert.Equal("50 %", PopupPadTests.Field<Label>(settingsForm, "label11").Text);
		settingsForm.Close();
		// Closing the settings form saves Settings.xml and clears Changed.
		Assert.False(form.GetSettings().Changed);
		Assert.Contains("<TransparencyLevel>0.5</TransparencyLevel>", File.ReadAllText(form.DataFolder + "\\Settings.xml"));
		form.Dispose();
	}

	[Fact]
	public void StartWithWindowsWritesAndRemovesTheRunValue()
	{
		MainForm form = PopupPadTests.NewMainForm();
		SettingsForm settingsForm = new SettingsForm(form);
		settingsForm.Show();
		CheckBox box = PopupPadTests.Field<CheckBox>(settingsForm, "checkBox7");
		RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
		object before = run.GetValue("PopupPad");
		try
		{
			box.Checked = true;
			// The Run value is the quoted executable path.
			Assert.Equal("\"" + Application.ExecutablePath + "\"", run.GetValue("PopupPad"));
			box.Checked = false;
			Assert.Null(run.GetValue("PopupPad"));
		}
		finally
		{
			// A value present before the test is put back; if there was none, the value stays
			// removed.
			if (before != null)
			{
				run.SetValue("PopupPad", before);
			}
			form.Dispose();
		}
	}

	[Fact]
	public void AKeyPressedInTheHotkeyBoxBecomesTheHotkey()
	{
		MainForm form = PopupPadTests.NewMainForm();
		SettingsForm settingsForm = new SettingsForm(form);
		settingsForm.Show();
		TextBox box = PopupPadTests.Field<TextBox>(settingsForm, "textBox1");
		Assert.Equal("F9", box.Text);
		// A lone Ctrl press leaves the hotkey at F9. The next call sets both the key and the
		// modifiers and shows them joined with " + ".
		PopupPadTests.Call(box, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
		Assert.Equal(Keys.F9, form.GetSettings().HotkeyKey);
		PopupPadTests.Call(box, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.PageDown | Keys.Control | Keys.Alt));
		Assert.Equal(Keys.PageDown, form.GetSettings().HotkeyKey);
		Assert.Equal(Keys.Control | Keys.Alt, form.GetSettings().HotkeyModifiers);
		Assert.Equal("Ctrl + Alt + Page Down", box.Text);
		form.Dispose();
	}

	[Fact]
	public void AboutShowsTheVersionAndHotkey()
	{
		MainForm form = PopupPadTests.NewMainForm();
		// Shift is combined with the default F9 key in the About text.
		form.GetSettings().HotkeyModifiers = Keys.Shift;
		PopupPadTests.Click(form, "toolStripMenuItem4");
		AboutForm about = (AboutForm)Array.Find(form.OwnedForms, owned => owned is AboutForm);
		Assert.Equal(Application.ProductVersion, PopupPadTests.Field<Label>(about, "label5").Text);
		Assert.Equal("Shift + F9", PopupPadTests.Field<Label>(about, "label7").Text);
		form.Dispose();
	}

	[Fact]
	public void FirstActivationShowsInfoUntilItsOkIsPressed()
	{
		MainForm form = PopupPadTests.NewMainForm();
		// First activation opens InfoForm as an owned form. Its OK button sets
		// HideFirstRunMessage.
		PopupPadTests.Call(form, typeof(Form), "OnActivated", EventArgs.Empty);
		InfoForm info = (InfoForm)Array.Find(form.OwnedForms, owned => owned is InfoForm);
		Assert.Contains("F9", PopupPadTests.Field<Label>(info, "label2").Text);
		PopupPadTests.Field<Button>(info, "button1").PerformClick();
		Assert.True(form.GetSettings().HideFirstRunMessage);
		form.Dispose();
	}
}
