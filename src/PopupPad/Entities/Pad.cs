/*
 * Holds one note's state as plain data: its text, two colours stored as integers, font settings
 * and the caret selection. The full constructor sets everything except the selection, which stays
 * at zero until its properties are set. The empty constructor leaves strings null and numbers
 * zero. No property checks or converts its value.
 */
namespace PopupPad.Entities
{
	public class Pad
	{
		private string text;

		/// <summary>
		/// Both colours are stored as raw ints, and nothing here converts them to or from a Color.
		/// </summary>
		private int backColour;

		private int textColour;

		private string fontName;

		private float fontSize;

		private bool fontBold;

		private bool fontItalic;

		/// <summary>
		/// Selection start and length are never checked against the length of text.
		/// </summary>
		private int selectionStart;

		private int selectionLength;

		public Pad()
		{
		}

		public Pad(string text, int backColour, int textColour, string fontName, float fontSize, bool fontBold, bool fontItalic)
		{
			this.text = text;
			this.backColour = backColour;
			this.textColour = textColour;
			this.fontName = fontName;
			this.fontSize = fontSize;
			this.fontBold = fontBold;
			this.fontItalic = fontItalic;
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public int SelectionStart
		{
			get
			{
				return selectionStart;
			}
			set
			{
				selectionStart = value;
			}
		}

		public int SelectionLength
		{
			get
			{
				return selectionLength;
			}
			set
			{
				selectionLength = value;
			}
		}

		public string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		}

		public float FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}

		public bool FontBold
		{
			get
			{
				return fontBold;
			}
			set
			{
				fontBold = value;
			}
		}

		public bool FontItalic
		{
			get
			{
				return fontItalic;
			}
			set
			{
				fontItalic = value;
			}
		}

		public int TextColour
		{
			get
			{
				return textColour;
			}
			set
			{
				textColour = value;
			}
		}

		public int BackColour
		{
			get
			{
				return backColour;
			}
			set
			{
				backColour = value;
			}
		}
	}
}
