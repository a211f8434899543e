  /*
   * Holds the popup's user preferences for behaviour, appearance, animation, placement, hotkey and
   * monitor as plain fields with defaults, and tracks whether any of them has been altered. Each
   * property setter compares the incoming value with the stored one and returns early when they
   * are equal. Otherwise it stores the value and raises the shared changed flag, so Changed means
   * at least one real change since it was last cleared. Field initializers set the defaults
   * directly without going through the setters, so a freshly constructed instance reports Changed
   * as false. The Font property builds a font object from the four font fields each time it is
   * read rather than keeping one.
   */
  using System.Windows.Forms;
  using System.Drawing;
  using PopupPad.Enums;

  namespace PopupPad.Entities
  {
      /// <summary>
      /// Setters store whatever value they receive with no clamping or validation, so limits on
      /// opacity, minutes, speed or monitor index must be enforced by callers.
      /// </summary>
      public class SettingsData
      {
          /// <summary>
          /// Shared by every setter below: they only ever set it to true, and it returns to false
          /// only through the Changed setter.
          /// </summary>
          private bool changed;

          /// <summary>
          /// Use this to determine whether to save the settings file
          /// </summary>
          public bool Changed
          {
              get { return this.changed; }
              // Assigning false is how a caller marks the current values as saved. Any later
              // assignment of a differing value sets it back to true, so code that fills this
              // object through its setters leaves it true unless it is reset afterward.
              set { this.changed = value; }
          }

          private bool escapeHides = true;

          /// <summary>
          /// When set, [Esc] hides the popup.
          /// </summary>
          public bool EscapeHides
          {
              get { return this.escapeHides; }
              set
              {
                  // The early return keeps Changed untouched when the same value is assigned
                  // again. For example, setting EscapeHides to true on a fresh instance leaves
                  // Changed false; every setter below follows this pattern.
                  if (value == this.escapeHides) return;

                  this.escapeHides = value;
                  this.changed = true;
              }
          }

          private bool alwaysOnTop = true;

          /// <summary>
          /// When set, the popup is always on top
          /// </summary>
          public bool AlwaysOnTop
          {
              get { return this.alwaysOnTop; }
              set
              {
                  if (value == this.alwaysOnTop) return;

                  this.alwaysOnTop = value;
                  this.changed = true;
              }
          }

          private bool autoSave = true;

          /// <summary>
          /// When set, the popup's text is auto saved.
          /// </summary>
          public bool AutoSave
          {
              get { return this.autoSave; }
              set
              {
                  if (value == this.autoSave) return;

                  this.autoSave = value;
                  this.changed = true;
              }
          }

          /// <summary>
          /// Defaults to 10. The setter accepts zero or negative values as they are.
          /// </summary>
          private int autoSaveMinutes = 10;

          /// <summary>
          /// The interval at which to auto save (if we're auto saving).
          /// </summary>
          public int AutoSaveMinutes
          {
              get { return this.autoSaveMinutes; }
              set
              {
                  if (value == this.autoSaveMinutes) return;

                  this.autoSaveMinutes = value;
                  this.changed = true;
              }
          }


          private bool transparency;

          /// <summary>
          /// Use this to determine whether the window is transparent
          /// </summary>
          public bool Transparency
          {
              get { return this.transparency; }
              set
              {
                  if (value == this.transparency) return;
                  this.transparency = value;
                  this.changed = true;
              }
          }


          private double transparencyLevel = 0.8;

          /// <summary>
          /// If we're transparent,what is the opacity?
          /// </summary>
          public double TransparencyLevel
          {
              get { return this.transparencyLevel; }
              set
              {
                  // Doubles are compared with ==, so only an exactly equal value counts as no
                  // change. Assigning 0.8 to a fresh instance leaves Changed false, while
                  // 0.80000001 sets it.
                  if (value == this.transparencyLevel) return;
                  this.transparencyLevel = value;
                  this.changed = true;
              }
          }


          /// <summary>
          /// Defaults to Vertical, the enum's second member with value 1.
          /// </summary>
          private ScrollStyle scrollStyle = ScrollStyle.Vertical;

          /// <summary>
          /// How should the window animate.
          /// </summary>
          public ScrollStyle ScrollStyle
          {
              get { return this.scrollStyle; }
              set
              {
                  if (value == this.scrollStyle) return;
                  this.scrollStyle = value;
                  this.changed = true;
              }
          }


          private FormPosition position = FormPosition.BottomRight;

          /// <summary>
          /// What is the position of the window
          /// </summary>
          public FormPosition Position
          {
              get { return this.position; }
              set
              {
                  if (value == this.position) return;
                  this.position = value;
                  this.changed = true;
              }
          }


          /// <summary>
          /// Defaults to 1 and is stored without any bounds check.
          /// </summary>
          private int speed = 1;

          /// <summary>
          /// The speed of the animation.
          /// </summary>
          public int Speed
          {
              get { return this.speed; }
              set
              {
                  if (value == this.speed) return;
                  this.speed = value;
                  this.changed = true;
              }
          }


          private int lastTab = 0;

          /// <summary>
          /// The index of the last tab opened.
          /// </summary>
          public int LastTab
          {
              get { return this.lastTab; }
              set
              {
                  if (value == this.lastTab) return;
                  this.lastTab = value;
                  this.changed = true;
              }
          }


          /// <summary>
          /// The default face name is fetched from StringResolver by numeric key once per instance,
          /// at construction. The setter compares strings by content, because == on strings
          /// compares their characters.
          /// </summary>
          private string fontName = StringResolver.GetString(543514112);
          public string FontName
          {
              get { return this.fontName; }
              set
              {
                  if (value == this.fontName) return;
                  this.fontName = value;
                  this.changed = true;
              }
          }

          private float fontSize = 11f;
          public float FontSize
          {
              get { return this.fontSize; }
              set
              {
                  // Floats are compared exactly, so 11f assigned to a fresh instance is not a
                  // change.
                  if (value == this.fontSize) return;
                  this.fontSize = value;
                  this.changed = true;
              }
          }

          private bool fontBold = true;
          public bool FontBold
          {
              get { return this.fontBold; }
              set
              {
                  if (value == this.fontBold) return;
                  this.fontBold = value;
                  this.changed = true;
              }
          }

          private bool fontItalic;
          public bool FontItalic
          {
              get { return this.fontItalic; }
              set
              {
                  if (value == this.fontItalic) return;
                  this.fontItalic = value;
                  this.changed = true;
              }
          }

          /// <summary>
          /// Gets the font for this popup.
          /// </summary>
          public Font Font
          {
              // A new Font is created on every read, so two reads return distinct objects. Because
              // Font is IDisposable, each caller owns and should dispose the one it receives. With
              // the defaults (bold on, italic off), style goes from Regular to Bold only; when
              // both flags are set, the bitwise OR yields Bold | Italic.
              get
              {
                  var style = FontStyle.Regular;
                  if (this.FontBold) style |= FontStyle.Bold;
                  if (this.FontItalic) style |= FontStyle.Italic;
                  return new Font(this.FontName, this.FontSize, style);
              }
          }

          /// <summary>
          /// Colours are stored as 32-bit ARGB ints rather than Color values. White packs to
          /// 0xFFFFFFFF, which is -1 as a signed int, and Color.FromArgb turns the int back into a
          /// Color.
          /// </summary>
          private int backColour = Color.White.ToArgb();
          public int BackColour
          {
              get { return this.backColour; }
              set
              {
                  if (value == this.backColour) return;
                  this.backColour = value;
                  this.changed = true;
              }
          }

          /// <summary>
          /// Black packs to 0xFF000000, which is -16777216 as a signed int.
          /// </summary>
          private int textColour = Color.Black.ToArgb();
          public int TextColour
          {
              get { return this.textColour; }
              set
              {
                  if (value == this.textColour) return;
                  this.textColour = value;
                  this.changed = true;
              }
          }

          private Size windowSize = new Size(325, 300);

          /// <summary>
          /// The last size of the window
          /// </summary>
          public Size WindowSize
          {
              get { return this.windowSize; }
              set
              {
                  // Size's == compares both Width and Height, so assigning new Size(325, 300) to a
                  // fresh instance counts as no change.
                  if (value == this.windowSize) return;
                  this.windowSize = value;
                  this.changed = true;
              }
          }

          /// <summary>
          /// With no initializer, this starts at the enum's zero member, General.
          /// </summary>
          private SettingsGroup selectedSettingsGroup;

          /// <summary>
          /// The last selected settings group.
          /// </summary>
          public SettingsGroup SelectedSettingsGroup
          {
              get { return this.selectedSettingsGroup; }
              set
              {
                  if (value == this.selectedSettingsGroup) return;
                  this.selectedSettingsGroup = value;
                  this.changed = true;
              }
          }

          private bool hotkeyEnabled = true;

          /// <summary>
          /// Is the global hotkey enabled.
          /// </summary>
          public bool HotkeyEnabled
          {
              get { return this.hotkeyEnabled; }
              set
              {
                  if (value == this.hotkeyEnabled) return;
                  this.hotkeyEnabled = value;
                  this.changed = true;
              }
          }


          /// <summary>
          /// Defaults to F9, paired with no modifiers below.
          /// </summary>
          private Keys hotkeyKey = Keys.F9;
          /// <summary>
          /// The non-modifier key, if we're hotkeying
          /// </summary>
          public Keys HotkeyKey
          {
              get { return this.hotkeyKey; }
              set
              {
                  if (value == this.hotkeyKey) return;
                  this.hotkeyKey = value;
                  this.changed = true;
              }
          }



          /// <summary>
          /// Stored as Windows Forms Keys flags such as Keys.Control | Keys.Shift, not as the
          /// separate Modifiers enum. Keys.None means no modifier is recorded.
          /// </summary>
          private Keys hotkeyModifiers = Keys.None;
          /// <summary>
          /// The modifier key, if we're hotkeying
          /// </summary>
          public Keys HotkeyModifiers
          {
              get { return this.hotkeyModifiers; }
              set
              {
                  if (value == this.hotkeyModifiers) return;
                  this.hotkeyModifiers = value;
                  this.changed = true;
              }
          }


          /// <summary>
          /// Defaults to false, so a fresh instance reports that the first-run message is not
          /// hidden.
          /// </summary>
          private bool hideFirstRunMessage;

          /// <summary>
          /// Used to determine whether the initial message should appear.
          /// </summary>
          public bool HideFirstRunMessage
          {
              get
              {
                  return this.hideFirstRunMessage;
              }
              set
              {
                  if (value == this.hideFirstRunMessage) return;

                  this.hideFirstRunMessage = value;
                  this.changed = true;
              }
          }


          /// <summary>
          /// Defaults to 0 and is stored without being checked against the number of attached
          /// screens.
          /// </summary>
          private int monitor;

          /// <summary>
          /// Gets/sets which monitor to show on across all positions
          /// </summary>
          public int Monitor
          {
              get { return this.monitor; }
              set
              {
                  if (value == this.monitor) return;

                  this.monitor = value;
                  this.changed = true;
              }
          }
      }
  }
