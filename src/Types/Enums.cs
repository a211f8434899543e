  using System;

  namespace PopupPad.Enums
  {
      /// <summary>
      /// The behaviour of the scrolling
      /// </summary>
      [Serializable]
      public enum ScrollStyle
      {
          /// <summary>
          /// Zero is the value an unset field of this type holds.
          /// </summary>
          None = 0,
          Vertical,
          Horizontal
      }


      /// <summary>
      /// The position on screen for the window
      /// </summary>
      [Serializable]
      public enum FormPosition
      {
          TopLeft = 0,
          TopRight,
          BottomLeft,
          BottomRight
      }

      /// <summary>
      /// Each value is a distinct bit, so values can be combined with bitwise OR; Ctrl | Alt gives
      /// 3.
      /// </summary>
      [Serializable]
      internal enum Modifiers
      {
          None = 0,
          Alt = 1,
          Ctrl = 2,
          Shift = 4,
          Win = 8
      }

      /// <summary>
      /// The settings group
      /// </summary>
      [Serializable]
      public enum SettingsGroup
      {
          General = 0,
          Appearance,
          Animation,
          Hotkey
      }
  }
