// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
	public enum ExportMode { Default, Value, DisplayText }
	public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

	/// <summary>The settings and events an editor shares with the editors made from it.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		int updateCount;

		public virtual string EditorTypeName { get { return ""; } }
		internal BaseEdit OwnerEdit { get; set; }
		public string Name { get; set; }
		public object Tag { get; set; }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
		bool readOnly;
		public bool Enabled { get; set; } = true;
		public bool AutoHeight { get; set; } = true;
		public bool AllowFocused { get; set; } = true;
		public string NullText { get { return nullText; } set { nullText = value; OnPropertiesChanged(); } }
		string nullText = "";
		public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
		public ExportMode ExportMode { get; set; }
		public BorderStyles BorderStyle { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public event ConvertEditValueEventHandler ParseEditValue;
		public event ConvertEditValueEventHandler FormatEditValue;
		public event CustomDisplayTextEventHandler CustomDisplayText;
		public event InvalidValueExceptionEventHandler InvalidValue;

		public RepositoryItem()
		{
			DisplayFormat.Changed += delegate { OnPropertiesChanged(); };
			EditFormat.Changed += delegate { OnPropertiesChanged(); };
		}

		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; OnPropertiesChanged(); } }
		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }

		/// <summary>Counts the changes of the settings, and tells them to whoever holds an editor made from them (a bar's editor).</summary>
		internal int Version { get; private set; }
		internal event EventHandler Changed;

		protected internal void OnPropertiesChanged()
		{
			if (updateCount != 0)
				return;
			Version++;
			if (OwnerEdit != null)
				OwnerEdit.OnPropertiesChanged();
			else if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// This Assign and its overrides copy only the settings they list, so a copy keeps defaults
		/// for others such as PopupFormSize, HotTrackItems or NullValuePromptShowForEmptyValue,
		/// unlike DevExpress, whose Assign copies an item's whole set of settings.
		/// </summary>
		public virtual void Assign(RepositoryItem item)
		{
			BeginUpdate();
			try
			{
				readOnly = item.ReadOnly;
				Enabled = item.Enabled;
				AutoHeight = item.AutoHeight;
				AllowFocused = item.AllowFocused;
				nullText = item.NullText;
				AllowNullInput = item.AllowNullInput;
				ExportMode = item.ExportMode;
				BorderStyle = item.BorderStyle;
				Appearance.Assign(item.Appearance);
				DisplayFormat.Assign(item.DisplayFormat);
				EditFormat.Assign(item.EditFormat);
				Tag = item.Tag;
				EditValueChanged = item.EditValueChanged;
				EditValueChanging = item.EditValueChanging;
				ParseEditValue = item.ParseEditValue;
				FormatEditValue = item.FormatEditValue;
				CustomDisplayText = item.CustomDisplayText;
				InvalidValue = item.InvalidValue;
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>Makes an editor of this kind that holds these settings (used by in-place editing).</summary>
		public virtual BaseEdit CreateEditor() { return CreateEditor(null); }

		// an editor that starts with a value: given before the settings and their events, it raises no EditValueChanged
		internal BaseEdit CreateEditor(object value)
		{
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			BaseEdit edit = info != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : new TextEdit();
			edit.EditValue = value;
			edit.Properties.Assign(this);
			return edit;
		}

		object Sender { get { return (object)OwnerEdit ?? this; } }

		internal bool HasParseHandler { get { return ParseEditValue != null; } }

		internal void RaiseEditValueChanged() { EditValueChanged?.Invoke(Sender, EventArgs.Empty); }

		internal bool RaiseEditValueChanging(object oldValue, object newValue)
		{
			if (EditValueChanging == null)
				return true;
			var e = new ChangingEventArgs(oldValue, newValue);
			EditValueChanging(Sender, e);
			return !e.Cancel;
		}

		internal void RaiseInvalidValue(InvalidValueExceptionEventArgs e) { InvalidValue?.Invoke(Sender, e); }

		/// <summary>Turns an edit value into the value that is shown (FormatEditValue).</summary>
		internal object FormatValue(object value)
		{
			if (FormatEditValue == null)
				return value;
			var e = new ConvertEditValueEventArgs(value);
			FormatEditValue(Sender, e);
			return e.Value;
		}

		/// <summary>Turns the typed text into an edit value (ParseEditValue, then the old value's type).</summary>
		internal virtual object ParseText(string text, object oldValue)
		{
			if (ParseEditValue != null)
			{
				var e = new ConvertEditValueEventArgs(text);
				ParseEditValue(Sender, e);
				if (e.Handled || !(e.Value is string))
					return e.Value;
			}
			if (string.IsNullOrEmpty(text))
				return oldValue is string || oldValue == null ? (object)text : null;
			if (oldValue != null && !(oldValue is string))
			{
				Type t = oldValue.GetType();
				if (t == typeof(TimeSpan))
					return TimeSpan.Parse(text);
				return Convert.ChangeType(text, t);
			}
			return text;
		}

		public virtual string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }

		/// <summary>The text a focused editor shows for editing (EditFormat, no CustomDisplayText).</summary>
		internal string GetEditText(object editValue)
		{
			return editValue == null || editValue is DBNull ? "" : EditFormat.GetDisplayText(FormatValue(editValue));
		}

		public virtual string GetDisplayText(FormatInfo format, object editValue)
		{
			string text = editValue == null || editValue is DBNull ? NullText : format.GetDisplayText(FormatValue(editValue));
			return RaiseCustomDisplayText(editValue, text);
		}

		protected string RaiseCustomDisplayText(object value, string text)
		{
			if (CustomDisplayText == null)
				return text;
			var e = new CustomDisplayTextEventArgs(value, text);
			CustomDisplayText(Sender, e);
			return e.DisplayText;
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public override string EditorTypeName { get { return "TextEdit"; } }
		/// <summary>
		/// Here MaxLength, Mask, NullValuePrompt and most other settings are plain properties whose
		/// setters raise no OnPropertiesChanged, unlike DevExpress, where changing a setting
		/// refreshes the editors that use the item.
		/// </summary>
		public int MaxLength { get; set; }
		public string NullValuePrompt { get; set; }
		public bool NullValuePromptShowForEmptyValue { get; set; }
		public bool UseParentBackground { get; set; }
		public MaskProperties Mask { get; } = new MaskProperties();

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemTextEdit t)
			{
				MaxLength = t.MaxLength;
				Mask.Assign(t.Mask);
				NullValuePrompt = t.NullValuePrompt;
				UseParentBackground = t.UseParentBackground;
			}
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		/// <summary>
		/// DevExpress gives a new button edit one default button of the Ellipsis kind; in this stub
		/// Buttons starts empty.
		/// </summary>
		public RepositoryItemButtonEdit()
		{
			// no default button: a designer lists all of an editor's buttons itself, the default one too
			Buttons.Changed += delegate { OnPropertiesChanged(); };
		}

		public override string EditorTypeName { get { return "ButtonEdit"; } }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public event ButtonPressedEventHandler ButtonClick;

		internal void RaiseButtonClick(EditorButton button)
		{
			ButtonClick?.Invoke((object)OwnerEdit ?? this, new ButtonPressedEventArgs(button));
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemButtonEdit b)
			{
				Buttons.Clear();
				foreach (EditorButton eb in b.Buttons)
					Buttons.Add(eb);
				ButtonClick = b.ButtonClick;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public RepositoryItemPopupBase()
		{
			Buttons.Clear();
			Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		public override string EditorTypeName { get { return "PopupBaseEdit"; } }
		public bool PopupSizeable { get; set; } = true;
		public Size PopupFormSize { get; set; }
		public Size PopupFormMinSize { get; set; }
		public bool ShowPopupCloseButton { get; set; } = true;
		public PopupBorderStyles PopupBorderStyle { get; set; }
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		public RepositoryItemComboBox() { Items.Changed += delegate { OnPropertiesChanged(); }; }

		public override string EditorTypeName { get { return "ComboBoxEdit"; } }
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		public int DropDownRows { get; set; } = 7;
		public bool HotTrackItems { get; set; } = true;

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemComboBox c)
			{
				Items.Clear();
				foreach (object o in c.Items)
					Items.Add(o);
				DropDownRows = c.DropDownRows;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		public RepositoryItemImageComboBox() { Items.Changed += delegate { OnPropertiesChanged(); }; }

		public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
		public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
		public object SmallImages { get; set; }
		public object LargeImages { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			ImageComboBoxItem i = Items.GetItem(editValue);
			return RaiseCustomDisplayText(editValue, i != null ? i.Description : "");
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemImageComboBox c)
			{
				Items.Clear();
				foreach (ImageComboBoxItem o in c.Items)
					Items.Add(o);
				SmallImages = c.SmallImages;
				GlyphAlignment = c.GlyphAlignment;
			}
			EndUpdate();
		}
	}

	/// <summary>Common part of the editors whose list comes from a DataSource.</summary>
	public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
	{
		object dataSource;
		string displayMember = "", valueMember = "";

		public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
		public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; OnPropertiesChanged(); } }
		public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; OnPropertiesChanged(); } }
		public int PopupWidth { get; set; }
		public BestFitMode BestFitMode { get; set; }

		internal static object GetMember(object row, string member)
		{
			if (row == null || string.IsNullOrEmpty(member))
				return row;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
			return pd != null ? pd.GetValue(row) : null;
		}

		internal IEnumerable Rows { get { return dataSource as IEnumerable ?? (dataSource as IListSource)?.GetList() ?? new object[0]; } }

		public object GetDataSourceRowByKeyValue(object keyValue) { return GetRowByKeyValue(keyValue); }

		/// <summary>Equal values, or an enum and a number of the same value.</summary>
		internal static bool SameValue(object a, object b)
		{
			if (Equals(a, b))
				return true;
			if (a == null || b == null || !(a is Enum || b is Enum))
				return false;
			try
			{
				return Convert.ToInt64(a) == Convert.ToInt64(b);
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal object GetRowByKeyValue(object keyValue)
		{
			foreach (object row in Rows)
				if (SameValue(GetMember(row, ValueMember), keyValue))
					return row;
			return null;
		}

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			object row = GetRowByKeyValue(editValue);
			string text = row == null ? NullText : format.GetDisplayText(GetMember(row, DisplayMember));
			return RaiseCustomDisplayText(editValue, text);
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemLookUpEditBase l)
			{
				dataSource = l.DataSource;
				displayMember = l.DisplayMember;
				valueMember = l.ValueMember;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		public RepositoryItemLookUpEdit() { Columns.Changed += delegate { OnPropertiesChanged(); }; }

		public override string EditorTypeName { get { return "LookUpEdit"; } }
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
		public int DropDownRows { get; set; } = 7;
		public bool ShowFooter { get; set; } = true;
		public bool ShowHeader { get; set; } = true;
		public bool ShowLines { get; set; } = true;
		public bool HotTrackItems { get; set; } = true;

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemLookUpEdit l)
			{
				Columns.Clear();
				foreach (LookUpColumnInfo c in l.Columns)
					Columns.Add(c);
				DropDownRows = l.DropDownRows;
			}
			EndUpdate();
		}
	}

	public enum GridLookUpViewType { Default, GridView, BandedView, AdvBandedView, CardView, LayoutView }

	public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
	{
		public override string EditorTypeName { get { return "GridLookUpEdit"; } }
		public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; } = new DevExpress.XtraGrid.Views.Grid.GridView();
		public GridLookUpViewType ViewType { get; set; }
		public bool ShowFooter { get; set; }

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemGridLookUpEdit g)
				View = g.View;
		}
	}

	public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
	{
		object dataSource;

		public RepositoryItemCheckedComboBoxEdit() { Items.Changed += delegate { OnPropertiesChanged(); }; }

		public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }
		public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
		public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
		public string DisplayMember { get; set; } = "";
		public string ValueMember { get; set; } = "";
		public int DropDownRows { get; set; } = 7;
		public bool ShowButtons { get; set; } = true;
		const char SeparatorChar = ',';

		/// <summary>Fills Items from DataSource, DisplayMember and ValueMember.</summary>
		public void GetItems()
		{
			BeginUpdate();
			Items.Clear();
			IEnumerable rows = dataSource as IEnumerable ?? (dataSource as IListSource)?.GetList();
			if (rows != null)
				foreach (object row in rows)
					Items.Add(new CheckedListBoxItem(RepositoryItemLookUpEditBase.GetMember(row, ValueMember),
						Convert.ToString(RepositoryItemLookUpEditBase.GetMember(row, DisplayMember)), CheckState.Unchecked));
			EndUpdate();
		}

		internal string GetCheckedText(bool values)
		{
			var parts = new List<string>();
			foreach (CheckedListBoxItem i in Items)
				if (i.CheckState == CheckState.Checked)
					parts.Add(values ? Convert.ToString(i.Value) : i.ToString());
			return string.Join(SeparatorChar + " ", parts);
		}

		internal void SetChecked(object editValue)
		{
			var set = new HashSet<string>();
			foreach (string s in Convert.ToString(editValue).Split(SeparatorChar))
				if (s.Trim().Length > 0)
					set.Add(s.Trim());
			foreach (CheckedListBoxItem i in Items)
				i.CheckState = set.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
		}

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			SetChecked(editValue);
			return RaiseCustomDisplayText(editValue, GetCheckedText(false));
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemCheckedComboBoxEdit c)
			{
				Items.Clear();
				foreach (CheckedListBoxItem i in c.Items)
					Items.Add(new CheckedListBoxItem(i.Value, i.Description, i.CheckState));
				dataSource = c.DataSource;
				DisplayMember = c.DisplayMember;
				ValueMember = c.ValueMember;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public override string EditorTypeName { get { return "DateEdit"; } }
		public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			if (editValue is DateTime d && format.FormatType == FormatType.None && string.IsNullOrEmpty(format.FormatString) && format.Format == null)
				return RaiseCustomDisplayText(editValue, d.ToShortDateString());
			return base.GetDisplayText(format, editValue);
		}
	}

	public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemBaseSpinEdit()
		{
			Buttons.Clear();
			Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
		}
	}

	public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
	{
		public override string EditorTypeName { get { return "SpinEdit"; } }
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public decimal Increment { get; set; } = 1;

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemSpinEdit p)
			{
				MinValue = p.MinValue;
				MaxValue = p.MaxValue;
				Increment = p.Increment;
			}
		}
	}

	public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
	{
		public override string EditorTypeName { get { return "TimeEdit"; } }
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public override string EditorTypeName { get { return "MemoEdit"; } }
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		public override string EditorTypeName { get { return "CheckEdit"; } }
		public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
		string caption = "Check";
		public CheckStyles CheckStyle { get; set; }
		public object Images { get; set; }
		public int ImageIndexChecked { get; set; } = -1;
		public HorzAlignment GlyphAlignment { get; set; }
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public bool AutoWidth { get; set; }

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			return RaiseCustomDisplayText(editValue, Equals(editValue, ValueChecked) ? "Checked" : "Unchecked");
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemCheckEdit c)
			{
				caption = c.Caption;
				CheckStyle = c.CheckStyle;
				Images = c.Images;
				ImageIndexChecked = c.ImageIndexChecked;
				ValueChecked = c.ValueChecked;
				ValueUnchecked = c.ValueUnchecked;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public override string EditorTypeName { get { return "PictureEdit"; } }
		public PictureSizeMode SizeMode { get; set; }
		public PictureStoreMode PictureStoreMode { get; set; }
		public System.Drawing.Drawing2D.InterpolationMode PictureInterpolationMode { get; set; }
		public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
		public bool ShowMenu { get; set; } = true;
		public int CustomHeight { get; set; }

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemPictureEdit p)
			{
				SizeMode = p.SizeMode;
				PictureStoreMode = p.PictureStoreMode;
				PictureAlignment = p.PictureAlignment;
				ShowMenu = p.ShowMenu;
			}
			EndUpdate();
		}

		public override string GetDisplayText(FormatInfo format, object editValue) { return RaiseCustomDisplayText(editValue, ""); }
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		public override string EditorTypeName { get { return "ProgressBarControl"; } }
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int Step { get; set; } = 10;
		public bool ShowTitle { get; set; }

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemProgressBar p)
			{
				Minimum = p.Minimum;
				Maximum = p.Maximum;
				Step = p.Step;
				ShowTitle = p.ShowTitle;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemTrackBar : RepositoryItem
	{
		public override string EditorTypeName { get { return "TrackBarControl"; } }
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 10;
		public bool AutoSize { get; set; } = true;
		public bool UseParentBackground { get; set; }

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemTrackBar t)
			{
				Minimum = t.Minimum;
				Maximum = t.Maximum;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
	{
		public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
		public ScrollThumbStyle ScrollThumbStyle { get; set; }
	}

	public class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
		public override string EditorTypeName { get { return "ColorEdit"; } }
		public bool StoreColorAsInteger { get; set; }
		public HorzAlignment ColorAlignment { get; set; }
		public bool ShowCustomColors { get; set; } = true;
		public Color[] CustomColors { get; set; }

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			Color c = editValue is int i ? Color.FromArgb(i) : editValue is Color col ? col : Color.Empty;
			return RaiseCustomDisplayText(editValue, c.IsEmpty ? "" : c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}", c.R, c.G, c.B));
		}

		/// <summary>A colour is typed as it is shown ("0, 128, 0"), by its name or as its ARGB integer.</summary>
		internal override object ParseText(string text, object oldValue)
		{
			if (string.IsNullOrEmpty(text))
				return base.ParseText(text, oldValue);
			var color = (Color)new ColorConverter().ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, text);
			return StoreColorAsInteger ? (object)color.ToArgb() : color;
		}

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemColorEdit c)
				StoreColorAsInteger = c.StoreColorAsInteger;
		}
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public RepositoryItemRadioGroup() { Items.Changed += delegate { OnPropertiesChanged(); }; }

		public override string EditorTypeName { get { return "RadioGroup"; } }
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public VertAlignment ItemsVertAlign { get; set; }
		public int Columns { get; set; }

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemRadioGroup r)
			{
				Items.Clear();
				foreach (RadioGroupItem i in r.Items)
					Items.Add(i);
				ItemsVertAlign = r.ItemsVertAlign;
				Columns = r.Columns;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemHyperLinkEdit() { Buttons.Clear(); }
		public override string EditorTypeName { get { return "HyperLinkEdit"; } }
		public string Caption { get; set; }

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemHyperLinkEdit h)
			{
				Caption = h.Caption;
			}
		}
	}

	public class RepositoryItemCollection : DevExpress.Utils.Internal.ChangeNotifyingList<RepositoryItem>
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem i in items)
				Add(i);
		}
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

	public class MaskProperties
	{
		public MaskType MaskType { get; set; }
		public string EditMask { get; set; } = "";
		public bool IgnoreMaskBlank { get; set; } = true;
		public char PlaceHolder { get; set; } = '_';

		public void Assign(MaskProperties m)
		{
			MaskType = m.MaskType;
			EditMask = m.EditMask;
			IgnoreMaskBlank = m.IgnoreMaskBlank;
			PlaceHolder = m.PlaceHolder;
		}
	}
}
