// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Internal;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Ellipsis, Glyph, Combo, Delete, Plus, Minus, OK, Close, Search, Clear, Up, Down, Left, Right, DropDown, SpinUp, SpinDown, Undo, Redo }
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
	public enum PictureStoreMode { Default, Image, ByteArray }
	public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
	public enum CheckStyles { Standard, Radio, UserDefined }
	public enum BestFitMode { None, BestFit, BestFitResizePopup }
	public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		/// <summary>
		/// This stub drops imageLocation, shortcut, appearance, toolTip, superTip and
		/// enableImageTransparency; the DevExpress button keeps these values and uses them when it
		/// draws itself and shows its tooltip.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
			Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
		{
			Kind = kind;
			Caption = caption;
			Width = width;
			Enabled = enabled;
			Visible = visible;
			IsLeft = isLeft;
			Image = image;
			Tag = tag;
		}

		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; } = "";
		public int Width { get; set; } = -1;
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool IsLeft { get; set; }
		public Image Image { get; set; }
		public object Tag { get; set; }
		public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
		internal EditorButtonCollection Collection;
	}

	public class EditorButtonCollection : ChangeNotifyingList<EditorButton>
	{
		public void AddRange(EditorButton[] buttons)
		{
			foreach (EditorButton b in buttons)
				Add(b);
		}

		protected override void OnAdded(EditorButton item) { item.Collection = this; }
	}

	public class ComboBoxItemCollection : ChangeNotifyingList<object>
	{
		public void AddRange(ICollection items)
		{
			foreach (object o in items)
				Add(o);
		}
	}

	public class ImageComboBoxItem
	{
		public ImageComboBoxItem() { }
		public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; } = -1;
		public override string ToString() { return Description; }
	}

	public class ImageComboBoxItemCollection : ChangeNotifyingList<ImageComboBoxItem>
	{
		public void AddRange(ImageComboBoxItem[] items)
		{
			foreach (var i in items)
				Add(i);
		}

		internal ImageComboBoxItem GetItem(object value)
		{
			foreach (ImageComboBoxItem i in this)
				if (Equals(i.Value, value))
					return i;
			return null;
		}
	}

	public class RadioGroupItem
	{
		public RadioGroupItem() { }
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public object Value { get; set; }
		public bool Enabled { get; set; } = true;
		internal RadioGroupItemCollection Collection;
		string description;

		/// <summary>The item's text; a change shows on the radio group at once.</summary>
		public string Description
		{
			get { return description; }
			set { description = value; Collection?.RaiseChanged(); }
		}
	}

	public class RadioGroupItemCollection : ChangeNotifyingList<RadioGroupItem>
	{
		public void AddRange(RadioGroupItem[] items)
		{
			foreach (var i in items)
				Add(i);
		}

		protected override void OnAdded(RadioGroupItem item) { item.Collection = this; }
	}

	public class CheckedListBoxItem
	{
		public CheckedListBoxItem() { }
		public CheckedListBoxItem(object value, string description, CheckState state) { Value = value; Description = description; CheckState = state; }
		public object Value { get; set; }
		public string Description { get; set; }
		public CheckState CheckState { get; set; }
		public bool Enabled { get; set; } = true;
		public override string ToString() { return Description ?? Convert.ToString(Value); }
	}

	public class CheckedListBoxItemCollection : ChangeNotifyingList<CheckedListBoxItem>
	{
		public void Add(object value, string description) { Add(new CheckedListBoxItem(value, description, CheckState.Unchecked)); }
	}

	public class LookUpColumnInfo
	{
		public LookUpColumnInfo() { }
		public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
		public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public bool Visible { get; set; } = true;
		public int Width { get; set; }
	}

	public class LookUpColumnInfoCollection : ChangeNotifyingList<LookUpColumnInfo>
	{
	}

	public class ConvertEditValueEventArgs : EventArgs
	{
		public ConvertEditValueEventArgs(object value) { Value = value; }
		public object Value { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ChangingEventArgs : CancelEventArgs
	{
		/// <summary>
		/// This stub drops oldValue, so the old value cannot be read from the arguments; the
		/// DevExpress ChangingEventArgs carries both the old value and the new value.
		/// </summary>
		public ChangingEventArgs(object oldValue, object newValue) { NewValue = newValue; }
		public object NewValue { get; set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

	public class InvalidValueExceptionEventArgs : EventArgs
	{
		public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) { ErrorText = errorText; Exception = exception; Value = value; }
		public string ErrorText { get; set; }
		public Exception Exception { get; }
		public object Value { get; }
		public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
	}

	public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.Utils.Internal
{
	/// <summary>A list that tells its owner when it changes.</summary>
	public class ChangeNotifyingList<T> : CollectionBase, IEnumerable<T>
	{
		public event EventHandler Changed;

		public T this[int index] { get { return (T)List[index]; } set { List[index] = value; } }
		public int Add(T item) { return List.Add(item); }
		public void Insert(int index, T item) { List.Insert(index, item); }
		public void Remove(T item) { List.Remove(item); }
		public bool Contains(T item) { return List.Contains(item); }
		public int IndexOf(T item) { return List.IndexOf(item); }

		protected virtual void OnAdded(T item) { }
		internal void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }
		protected override void OnInsertComplete(int index, object value) { OnAdded((T)value); Changed?.Invoke(this, EventArgs.Empty); }
		protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { OnAdded((T)newValue); Changed?.Invoke(this, EventArgs.Empty); }
		protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			foreach (object o in List)
				yield return (T)o;
		}
	}

}
