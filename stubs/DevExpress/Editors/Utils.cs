// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, NoWrap, Wrap }
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

	public class FormatInfo
	{
		FormatType formatType;
		string formatString = "";
		IFormatProvider format;

		public FormatType FormatType { get { return formatType; } set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public string FormatString { get { return formatString; } set { formatString = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public IFormatProvider Format { get { return format; } set { format = value; Changed?.Invoke(this, EventArgs.Empty); } }

		/// <summary>Raised when the format is set, so that what shows it redraws.</summary>
		public event EventHandler Changed;

		public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString) && Format == null; } }

		public void Assign(FormatInfo info)
		{
			FormatType = info.FormatType;
			FormatString = info.FormatString;
			Format = info.Format;
		}

		public virtual string GetDisplayText(object value)
		{
			if (value == null || value is DBNull)
				return "";
			string fs = FormatString ?? "";
			if (Format == null && fs.Length == 0)
				return value.ToString();
			try
			{
				if (fs.Contains("{"))
					return string.Format(Format, fs, value);
				return string.Format(Format, fs.Length > 0 ? "{0:" + fs + "}" : "{0}", value);
			}
			catch (FormatException)
			{
			}
			return value.ToString();
		}
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
		public Trimming Trimming { get; set; }
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
	}

	public class AppearanceObject
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color BorderColor { get; set; }
		public Font Font { get; set; }
		public Image Image { get; set; }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();

		/// <summary>
		/// Copies colours, font and image but leaves Options and TextOptions as they were, while
		/// the DevExpress Assign copies those too.
		/// </summary>
		public virtual void Assign(AppearanceObject source)
		{
			BackColor = source.BackColor;
			ForeColor = source.ForeColor;
			BorderColor = source.BorderColor;
			Font = source.Font;
			Image = source.Image;
		}
	}

	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	public class KeyShortcut
	{
		public KeyShortcut(Keys key) { Key = key; }
		public Keys Key { get; }
	}

	[Serializable]
	public class ImageCollectionStreamer
	{
	}

	public class ImageCollectionImages : List<Image>
	{
		Dictionary<int, string> keys = new Dictionary<int, string>();

		public void SetKeyName(int index, string name) { keys[index] = name; }

		public new Image this[int index]
		{
			get { return index >= 0 && index < Count ? base[index] : null; }
			set { base[index] = value; }
		}

		public Image this[string key]
		{
			get
			{
				foreach (var p in keys)
					if (p.Value == key)
						return this[p.Key];
				return null;
			}
		}
	}

	public class ImageCollection : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public ImageCollection() { }
		public ImageCollection(IContainer container) { container?.Add(this); }

		public ImageCollectionImages Images { get; } = new ImageCollectionImages();
		public Size ImageSize { get; set; } = new Size(16, 16);
		/// <summary>
		/// Setting the stream loads nothing into Images here, whereas the DevExpress
		/// ImageCollection fills Images from its ImageStream.
		/// </summary>
		public ImageCollectionStreamer ImageStream { get; set; }
	}

	/// <summary>
	/// Holds no items or text, unlike the DevExpress SuperToolTip.
	/// </summary>
	public class SuperToolTip
	{
	}
}
