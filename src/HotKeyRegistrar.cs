/*
 * Registers and releases one system-wide hot key for a form and maps key codes to display names.
 * Register builds a global atom name from the current managed thread id and the form name, then
 * uses the atom both as the hot key id and as the stored state. Unregister needs that same atom
 * and the same form's handle. A failure in either native call is caught inside Register and rolled
 * back through Unregister, so the caller gets no exception. KeyName returns a resolved string for
 * each listed key and falls back to the enum name.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class HotKeyRegistrar
{
	[DllImport("user32", EntryPoint = "RegisterHotKey", SetLastError = true)]
	private static extern int RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

	[DllImport("user32", EntryPoint = "UnregisterHotKey", SetLastError = true)]
	private static extern int UnregisterHotKey(IntPtr hWnd, int id);

	[DllImport("kernel32", EntryPoint = "GlobalAddAtom", SetLastError = true)]
	private static extern short GlobalAddAtom(string lpString);

	[DllImport("kernel32", EntryPoint = "GlobalDeleteAtom", SetLastError = true)]
	private static extern short GlobalDeleteAtom(short nAtom);

	/// <summary>
	/// Zero means no hot key is held. Any nonzero value is both the atom and the hot key id, so one
	/// instance tracks at most one registration.
	/// </summary>
	private short atom;

	public void Register(Keys key, int modifiers, Form form)
	{
		try
		{
			int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			// The format string comes from StringResolver. Appending form.Name gives forms with
			// different names on the same thread different atoms.
			string atomName = threadId.ToString(StringResolver.GetString(543507569)) + form.Name;
			atom = GlobalAddAtom(atomName);
			if (atom == 0)
			{
				throw new Exception(StringResolver.GetString(543507578) + Marshal.GetLastWin32Error().ToString());
			}
			// RegisterHotKey returns zero on failure. The error text is only put into an
			// exception, and the catch below discards that exception.
			if (RegisterHotKey(form.Handle, atom, modifiers, (int)key) == 0)
			{
				throw new Exception(StringResolver.GetString(543507634) + Marshal.GetLastWin32Error().ToString());
			}
		}
		catch (Exception)
		{
			// Rollback: if the atom was added, it is deleted and reset to zero. If GlobalAddAtom
			// itself failed, the atom is already zero and nothing is done.
			this.Unregister(form);
		}
	}

	public void Unregister(Form form)
	{
		// The guard makes repeated calls do nothing. The form must be the one passed to Register,
		// because the hot key is bound to that window handle.
		if (atom != 0)
		{
			UnregisterHotKey(form.Handle, atom);
			GlobalDeleteAtom(atom);
			atom = 0;
		}
	}

	/// <summary>
	/// Digit, paging, caps lock, backspace and OEM punctuation keys get names from StringResolver.
	/// Every other key uses its Keys enum name; for example, Keys.F5 gives "F5".
	/// </summary>
	public static string KeyName(Keys key)
	{
		switch (key)
		{
		case Keys.Back:
			return StringResolver.GetString(543507752);
		case Keys.Capital:
			return StringResolver.GetString(543507768);
		case Keys.D0:
			return StringResolver.GetString(543507680);
		case Keys.D1:
			return StringResolver.GetString(543514619);
		case Keys.D2:
			return StringResolver.GetString(543507688);
		case Keys.D3:
			return StringResolver.GetString(543507696);
		case Keys.D4:
			return StringResolver.GetString(543507704);
		case Keys.D5:
			return StringResolver.GetString(543513603);
		case Keys.D6:
			return StringResolver.GetString(543507712);
		case Keys.D7:
			return StringResolver.GetString(543507720);
		case Keys.D8:
			return StringResolver.GetString(543507728);
		case Keys.D9:
			return StringResolver.GetString(543507736);
		case Keys.Prior:
			return StringResolver.GetString(543507816);
		case Keys.Next:
			return StringResolver.GetString(543507838);
		case Keys.OemPeriod:
			return StringResolver.GetString(543507744);
		case Keys.OemMinus:
			return StringResolver.GetString(543507784);
		case Keys.Oemcomma:
			return StringResolver.GetString(543507792);
		case Keys.Oemplus:
			return StringResolver.GetString(543507800);
		case Keys.Oem8:
			return StringResolver.GetString(543507808);
		case Keys.OemPipe:
			return StringResolver.GetString(543508483);
		case Keys.OemQuestion:
			return StringResolver.GetString(543507854);
		case Keys.OemSemicolon:
			return StringResolver.GetString(543507862);
		case Keys.Oemtilde:
			return StringResolver.GetString(543512242);
		case Keys.OemQuotes:
			return StringResolver.GetString(543507870);
		case Keys.OemOpenBrackets:
			return StringResolver.GetString(543507878);
		case Keys.OemCloseBrackets:
			return StringResolver.GetString(543507886);
		default:
			return key.ToString();
		}
	}
}
