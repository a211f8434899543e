/*
 * Shows each pad as a tab page that holds one borderless RichTextBox filling the page. AddPad
 * builds the editor from a Pad's text, selection and format; ShowFormat can re-apply a Pad's font
 * and colours later; and typing keeps the tab's caption equal to the first line of the text.
 */
using PopupPad.Entities;
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class PadTabControl : TabControl
{
	public RichTextBox AddPad(Pad pad)
	{
		// The editor must stay the page's first control, because Editor(index) reads Controls[0].
		RichTextBox editor = new RichTextBox();
		editor.BorderStyle = BorderStyle.None;
		editor.Dock = DockStyle.Fill;
		editor.Text = pad.Text;
		TabPage page = new TabPage(PadTabControl.Caption(editor.Text));
		page.Controls.Add(editor);
		this.TabPages.Add(page);
		// The page was just appended, so its index is TabCount - 1.
		this.ShowFormat(this.TabCount - 1, pad);
		editor.Select(pad.SelectionStart, pad.SelectionLength);
		// Hooked after Text is set, so loading the text does not fire the handler; the caption was
		// already set when the page was made.
		editor.TextChanged += this.Editor_TextChanged;
		return editor;
	}

	public RichTextBox Editor(int index)
	{
		return (RichTextBox)this.TabPages[index].Controls[0];
	}

	public void ShowFormat(int index, Pad pad)
	{
		FontStyle style = FontStyle.Regular;
		if (pad.FontBold)
		{
			style |= FontStyle.Bold;
		}
		if (pad.FontItalic)
		{
			style |= FontStyle.Italic;
		}
		RichTextBox editor = this.Editor(index);
		// A new Font is built on each call from the name, size and bold and italic flags.
		editor.Font = new Font(pad.FontName, pad.FontSize, style);
		// Each colour int is read as a packed ARGB value, alpha byte included.
		editor.ForeColor = Color.FromArgb(pad.TextColour);
		editor.BackColor = Color.FromArgb(pad.BackColour);
	}

	private void Editor_TextChanged(object sender, EventArgs e)
	{
		RichTextBox editor = (RichTextBox)sender;
		// The editor's parent is its TabPage.
		editor.Parent.Text = PadTabControl.Caption(editor.Text);
	}

	private static string Caption(string text)
	{
		// Example: "Shopping\nmilk" gives "Shopping"; Trim also drops a trailing '\r' from "\r\n"
		// text. Blank or whitespace-only first lines fall back to "New pad".
		string line = text.Split('\n')[0].Trim();
		return line.Length == 0 ? "New pad" : line;
	}
}
