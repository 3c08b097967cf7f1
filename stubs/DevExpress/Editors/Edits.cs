// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>An editor: a Control that holds its EditValue in an inner WinForms control.</summary>
	public class BaseEdit : Control
	{
		RepositoryItem properties;
		object editValue;
		internal bool Updating;
		static ErrorProvider errors;

		public BaseEdit()
		{
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			properties = info != null ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : new RepositoryItem();
			properties.OwnerEdit = this;
			SetStyle(ControlStyles.Selectable, false);
			Size = new Size(100, 20);
			Inner = CreateInner();
			if (Inner != null)
			{
				Inner.Dock = DockStyle.Fill;
				Inner.MouseDown += (s, e) => OnMouseDown(e);
				Inner.MouseUp += (s, e) => OnMouseUp(e);
				Inner.MouseClick += (s, e) => OnMouseClick(e);
				Inner.DoubleClick += (s, e) => OnDoubleClick(e);
				Inner.KeyDown += (s, e) => OnKeyDown(e);
				Inner.KeyPress += (s, e) => OnKeyPress(e);
				Inner.KeyUp += (s, e) => OnKeyUp(e);
				Inner.GotFocus += (s, e) => OnGotFocus(e);
				Inner.LostFocus += (s, e) => OnLostFocus(e);
				Controls.Add(Inner);
			}
			// Mono's Binding hands DBNull for an empty value, where .NET hands null: the editor keeps null (EditValue)
			// and gives null back to the bound property
			DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding b) { b.DataSourceNullValue = null; Track(b, e.Action); } Release(this, bound); FollowSources(); };
		}

		readonly List<Binding> bound = new List<Binding>();

		/// <summary>Mono's Binding taken off the control (DataBindings.Clear) goes on writing the control's value to its object, and showing the
		/// object's: as in .NET, it stops (a group dialog's name box and hide button bound anew to another group).</summary>
		internal static void Release(Control control, List<Binding> bound)
		{
			foreach (Binding b in bound.Except(control.DataBindings.Cast<Binding>()).ToList())
			{
				b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				b.ControlUpdateMode = ControlUpdateMode.Never;
				bound.Remove(b);
			}
			bound.AddRange(control.DataBindings.Cast<Binding>().Except(bound));
		}

		readonly List<INotifyPropertyChanged> sources = new List<INotifyPropertyChanged>();
		readonly List<Action> unfollow = new List<Action>();
		object written;

		/// <summary>Keeps the value last read from or written to the bound object (written), to tell a value not written yet.</summary>
		void Track(Binding b, CollectionChangeAction action)
		{
			if (action != CollectionChangeAction.Add || b.PropertyName != "EditValue")
				return;
			written = EditValue;
			b.Format += (s, e) => written = e.Value is DBNull ? null : e.Value;
			b.Parse += (s, e) => written = e.Value;
		}

		/// <summary>True while the editor holds a value its binding has not written yet (set by the program before EndCurrentEdit).</summary>
		bool Unwritten(Binding b) { return b.PropertyName == "EditValue" && !Equals(EditValue, written); }

		/// <summary>Mono's Binding does not follow the PropertyChanged of a bound object: the editor does, and shows the object's values
		/// anew when it raises it (another property of the object may follow from the one changed: a health record's BMI from its weight).</summary>
		void FollowSources()
		{
			sources.ForEach(x => x.PropertyChanged -= OnSourceChanged);
			sources.Clear();
			unfollow.ForEach(x => x());
			unfollow.Clear();
			if (IsDisposed || Disposing)
				return;
			foreach (Binding b in DataBindings)
			{
				if (b.DataSource is INotifyPropertyChanged source && !sources.Contains(source))
				{
					source.PropertyChanged += OnSourceChanged;
					sources.Add(source);
				}
				Binding binding = b;
				PropertyDescriptor property = TypeDescriptor.GetProperties(b.DataSource).Find(b.BindingMemberInfo.BindingField, true);
				if (property == null)
					continue;
				EventHandler announce = (s, e) => Announce(binding);
				property.AddValueChanged(b.DataSource, announce);
				unfollow.Add(() => property.RemoveValueChanged(binding.DataSource, announce));
			}
		}

		/// <summary>A focused editor takes only its own property, so that a value being entered is kept; an editor keeps a value not written yet.</summary>
		void OnSourceChanged(object sender, PropertyChangedEventArgs e)
		{
			foreach (Binding b in DataBindings)
				if (b.DataSource == sender && (!ContainsFocus || b.BindingMemberInfo.BindingField == e.PropertyName) && !Unwritten(b))
					b.ReadValue();
		}

		/// <summary>A value written through the property's descriptor is shown by the other bindings of that property, as .NET does
		/// (the Update dialog's value label beside its slider).</summary>
		void Announce(Binding b)
		{
			if (b.BindingManagerBase == null)
				return;
			foreach (Binding x in b.BindingManagerBase.Bindings)
				if (x.Control != this && x.BindingMemberInfo.BindingField == b.BindingMemberInfo.BindingField && !(x.Control is BaseEdit edit && edit.Unwritten(x)))
					x.ReadValue();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			FollowSources();
		}

		/// <summary>The WinForms control that shows the value.</summary>
		protected internal Control Inner { get; private set; }

		protected virtual Control CreateInner() { return null; }

		public virtual string EditorTypeName { get { return "BaseEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties { get { return properties; } }

		/// <summary>
		/// Only stored: nothing in these editors reads it, so no context menu comes from it,
		/// whereas DevExpress editors take their menus from the menu manager they are given.
		/// </summary>
		public IDXMenuManager MenuManager { get; set; }
		bool isModified;

		/// <summary>True once the user has changed the value since it was last set; Modified fires when it turns true.</summary>
		public bool IsModified
		{
			get { return isModified; }
			set
			{
				bool raise = value && !isModified;
				isModified = value;
				if (raise)
					Modified?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler Modified;
		public bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; } }
		public AppearanceObject Appearance { get { return Properties.Appearance; } }
		public BorderStyles BorderStyle { get { return Properties.BorderStyle; } set { Properties.BorderStyle = value; } }

		public virtual object EditValue
		{
			get { return editValue; }
			set
			{
				// A DBNull value is stored as null here, so EditValue never holds DBNull;
				// DevExpress editors keep DBNull.Value as their EditValue when it is assigned.
				if (value is DBNull)
					value = null;
				if (Equals(editValue, value))
					return;
				editValue = value;
				RefreshDisplay();
				OnEditValueChanged();
			}
		}

		public event EventHandler EditValueChanged { add { Properties.EditValueChanged += value; } remove { Properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { Properties.EditValueChanging += value; } remove { Properties.EditValueChanging -= value; } }
		public event ConvertEditValueEventHandler ParseEditValue { add { Properties.ParseEditValue += value; } remove { Properties.ParseEditValue -= value; } }
		public event ConvertEditValueEventHandler FormatEditValue { add { Properties.FormatEditValue += value; } remove { Properties.FormatEditValue -= value; } }
		public event CustomDisplayTextEventHandler CustomDisplayText { add { Properties.CustomDisplayText += value; } remove { Properties.CustomDisplayText -= value; } }
		public event InvalidValueExceptionEventHandler InvalidValue { add { Properties.InvalidValue += value; } remove { Properties.InvalidValue -= value; } }

		protected virtual void OnEditValueChanged() { Properties.RaiseEditValueChanged(); }

		/// <summary>Takes a value the user chose: EditValueChanging may cancel it.</summary>
		protected internal void CommitUserValue(object value)
		{
			if (!Equals(editValue, value))
				IsModified = true;
			isModified = false;
			if (Equals(editValue, value))
				return;
			if (!Properties.RaiseEditValueChanging(editValue, value))
			{
				RefreshDisplay();
				return;
			}
			editValue = value;
			OnEditValueChanged();
		}

		/// <summary>Shows the EditValue in the inner control.</summary>
		protected internal virtual void RefreshDisplay() { }

		protected internal virtual void OnPropertiesChanged()
		{
			if (Inner != null && !(Inner is TextBoxBase))
				Inner.Enabled = !Properties.ReadOnly;
			Color back = Properties.Appearance.BackColor;
			if (Inner != null && Properties.Appearance.Options.UseBackColor && !back.IsEmpty && back.A == 255)
				Inner.BackColor = back;
			RefreshDisplay();
		}

		public void RefreshEditValue() { RefreshDisplay(); }

		/// <summary>Takes what the user typed, if anything; false if it is not a valid value.</summary>
		public virtual bool DoValidate() { return true; }

		/// <summary>Takes the typed value, then asks the Validating handlers; a refusal raises InvalidValue, which shows the error text.</summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if (!DoValidate())
			{
				e.Cancel = true;
				return;
			}
			base.OnValidating(e);
			if (!e.Cancel)
			{
				if (!string.IsNullOrEmpty(ErrorText))
					ErrorText = "";
				return;
			}
			var args = new InvalidValueExceptionEventArgs("Invalid Value", null, EditValue);
			Properties.RaiseInvalidValue(args);
			if (args.ExceptionMode == ExceptionMode.Ignore)
			{
				e.Cancel = false;
				RefreshDisplay();
			}
			else if (args.ExceptionMode == ExceptionMode.DisplayError)
				ErrorText = args.ErrorText;
		}

		/// <summary>
		/// All editors share one WinForms ErrorProvider, which puts its icon beside the editor,
		/// outside its bounds; a DevExpress editor draws its error icon inside its own edit box.
		/// </summary>
		public string ErrorText
		{
			get { return errors == null ? "" : errors.GetError(this); }
			set
			{
				if (errors == null)
					errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
				errors.SetError(this, value ?? "");
			}
		}

		public new bool Focus() { return Inner != null ? Inner.Focus() : base.Focus(); }

		/// <summary>Mono focuses the editor itself when it refuses its value (Validating cancelled): its inner control takes the keys.</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			if (Inner != null && !Inner.Focused)
				Inner.Focus();
			else
				base.OnGotFocus(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			RefreshDisplay();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			OnPropertiesChanged();
		}
	}

	public class TextEdit : BaseEdit
	{
		public override string EditorTypeName { get { return "TextEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

		protected override Control CreateInner()
		{
			var box = new TextBox();
			box.TextChanged += (s, e) => OnInnerTextChanged();
			box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && !box.Multiline) DoValidate(); };
			box.Enter += (s, e) => ShowText(true);
			box.Leave += (s, e) => { DoValidate(); ShowText(false); };
			return box;
		}

		protected TextBoxBase Box { get { return Inner as TextBoxBase; } }

		internal virtual void OnInnerTextChanged()
		{
			if (Updating)
				return;
			IsModified = true;
			OnTextChanged(EventArgs.Empty);
			// A plain text value follows every key, as the user types.
			if ((EditValue == null || EditValue is string) && !Properties.HasParseHandler)
				DoValidate();
		}


		public override string Text
		{
			get { return Inner != null ? Inner.Text : base.Text; }
			set { EditValue = value; }
		}

		public override bool DoValidate()
		{
			if (!IsModified)
				return true;
			try
			{
				CommitUserValue(Properties.ParseText(Inner.Text, EditValue));
				return true;
			}
			catch (Exception ex)
			{
				var e = new InvalidValueExceptionEventArgs(ex.Message, ex, Inner.Text);
				Properties.RaiseInvalidValue(e);
				if (e.ExceptionMode == ExceptionMode.Ignore)
				{
					IsModified = false;
					RefreshDisplay();
					return true;
				}
				if (e.ExceptionMode == ExceptionMode.DisplayError)
					ErrorText = e.ErrorText;
				return false;
			}
		}

		void ShowText(bool editing)
		{
			if (IsModified)
				return;
			Updating = true;
			Inner.Text = editing ? EditText : Properties.GetDisplayText(EditValue);
			Updating = false;
		}

		/// <summary>The text shown for editing while the editor has the focus.</summary>
		internal virtual string EditText { get { return Properties.GetEditText(EditValue); } }

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			IsModified = false;
			ShowText(Inner.Focused);
		}

		protected internal override void OnPropertiesChanged()
		{
			if (Box != null)
			{
				Box.ReadOnly = Properties.ReadOnly;
				if (Properties.MaxLength > 0)
					Box.MaxLength = Properties.MaxLength;
				if (Box is TextBox t)
					t.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
			base.OnPropertiesChanged();
		}

		public void SelectAll()
		{
			if (Inner is TextBoxBase b)
				b.SelectAll();
			else if (Inner is ComboBox c)
				c.SelectAll();
		}

		public string SelectedText
		{
			get { return Inner is TextBoxBase b ? b.SelectedText : (Inner as ComboBox)?.SelectedText ?? ""; }
			set { if (Inner is TextBoxBase b) b.SelectedText = value; }
		}
	}

	public class MemoEdit : TextEdit
	{
		public override string EditorTypeName { get { return "MemoEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

		protected override Control CreateInner()
		{
			var box = (TextBox)base.CreateInner();
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.ScrollBars = ScrollBars.Vertical;
			return box;
		}
	}

	public class ButtonEdit : TextEdit
	{
		readonly List<Button> shown = new List<Button>();

		public override string EditorTypeName { get { return "ButtonEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

		public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }

		/// <summary>True for a button the inner control already shows (a combo box's arrow).</summary>
		protected virtual bool IsBuiltIn(EditorButton b) { return false; }

		protected internal override void OnPropertiesChanged()
		{
			foreach (Button b in shown)
			{
				Controls.Remove(b);
				b.Dispose();
			}
			shown.Clear();
			foreach (EditorButton eb in Properties.Buttons)
			{
				if (!eb.Visible || IsBuiltIn(eb))
					continue;
				EditorButton button = eb;
				var b = new Button { Width = eb.Width > 0 ? eb.Width : 20, Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right, Enabled = eb.Enabled, Image = eb.Image, TabStop = false, Padding = Padding.Empty, Margin = Padding.Empty, Font = new Font(FontFamily.GenericSansSerif, 7f) };
				if (eb.Image == null)
					b.Text = !string.IsNullOrEmpty(eb.Caption) && eb.Kind == ButtonPredefines.Glyph ? eb.Caption : Glyph(eb.Kind);
				b.Click += (s, e) => OnButtonClick(button);
				shown.Add(b);
				Controls.Add(b);
			}
			if (Inner != null)
				Inner.BringToFront();
			base.OnPropertiesChanged();
		}

		static string Glyph(ButtonPredefines kind)
		{
			switch (kind)
			{
				case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "v";
				case ButtonPredefines.Plus: return "+";
				case ButtonPredefines.Minus: return "-";
				case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "x";
				case ButtonPredefines.OK: return "OK";
				case ButtonPredefines.SpinUp: case ButtonPredefines.Up: return "^";
				case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "v";
				default: return "...";
			}
		}

		protected virtual void OnButtonClick(EditorButton button)
		{
			if (!Properties.ReadOnly)
				Properties.RaiseButtonClick(button);
		}
	}

	public class PopupBaseEdit : ButtonEdit
	{
		public override string EditorTypeName { get { return "PopupBaseEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

		protected override void OnButtonClick(EditorButton button)
		{
			if (button.Kind == ButtonPredefines.Combo && !Properties.ReadOnly)
				ShowPopup();
			base.OnButtonClick(button);
		}

		public virtual void ShowPopup() { DoShowPopup(); }

		protected virtual void DoShowPopup() { }
	}

	/// <summary>An editor whose list shows in a WinForms ComboBox.</summary>
	public class ComboBoxEdit : PopupBaseEdit
	{
		public override string EditorTypeName { get { return "ComboBoxEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

		protected ComboBox Combo { get { return (ComboBox)Inner; } }

		protected override Control CreateInner()
		{
			var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
			combo.SelectedIndexChanged += (s, e) => { if (!Updating) OnUserSelected(); };
			combo.TextChanged += (s, e) => { if (!Updating && combo.DropDownStyle == ComboBoxStyle.DropDown && combo.SelectedIndex < 0) IsModified = true; };
			combo.Leave += (s, e) => DoValidate();
			return combo;
		}

		protected override bool IsBuiltIn(EditorButton b) { return b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown; }

		protected virtual void OnUserSelected() { CommitUserValue(Combo.SelectedItem); }

		protected virtual IList ListItems { get { return new ArrayList(Properties.Items); } }

		protected internal override void OnPropertiesChanged()
		{
			Updating = true;
			Combo.Items.Clear();
			foreach (object o in ListItems)
				Combo.Items.Add(o);
			Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
			Combo.DropDownStyle = AllowsText ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			Updating = false;
			base.OnPropertiesChanged();
		}

		protected virtual bool AllowsText { get { return true; } }

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			Updating = true;
			IsModified = false;
			int i = IndexOfValue(EditValue);
			Combo.SelectedIndex = i;
			if (i < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown)
				Combo.Text = Properties.GetDisplayText(EditValue);
			Updating = false;
		}

		protected virtual int IndexOfValue(object value) { return value == null ? -1 : Combo.Items.IndexOf(value); }

		public override bool DoValidate()
		{
			if (!IsModified || Combo.SelectedIndex >= 0)
				return true;
			return base.DoValidate();
		}

		public override void ShowPopup() { Combo.DroppedDown = true; }


		public int SelectedIndex
		{
			get { return Combo.SelectedIndex; }
			set { CommitUserValue(value >= 0 && value < Combo.Items.Count ? ValueAt(value) : null); RefreshDisplay(); }
		}

		protected virtual object ValueAt(int index) { return Combo.Items[index]; }

		public event EventHandler SelectedIndexChanged
		{
			add { Combo.SelectedIndexChanged += value; }
			remove { Combo.SelectedIndexChanged -= value; }
		}
	}

	public class ImageComboBoxEdit : ComboBoxEdit
	{
		public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

		protected override IList ListItems { get { return new ArrayList(Properties.Items); } }
		protected override bool AllowsText { get { return false; } }
		protected override void OnUserSelected() { CommitUserValue((Combo.SelectedItem as ImageComboBoxItem)?.Value); }
		protected override object ValueAt(int index) { return ((ImageComboBoxItem)Combo.Items[index]).Value; }
		protected override int IndexOfValue(object value)
		{
			ImageComboBoxItem item = Properties.Items.GetItem(value);
			return item == null ? -1 : Combo.Items.IndexOf(item);
		}
	}

	/// <summary>One row of a look-up list as the ComboBox shows it.</summary>
	internal class LookUpRow
	{
		public object Row, Value;
		public string Text;
		public override string ToString() { return Text; }
	}

	/// <summary>A look-up editor: its list (DataSource, DisplayMember, ValueMember) shows in a ComboBox; EditValue is the ValueMember of the chosen row.</summary>
	public class LookUpEditBase : PopupBaseEdit
	{
		public override string EditorTypeName { get { return "LookUpEditBase"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

		internal ComboBox Combo { get { return (ComboBox)Inner; } }

		protected override Control CreateInner()
		{
			var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			combo.SelectedIndexChanged += (s, e) =>
			{
				if (!Updating)
					CommitUserValue((combo.SelectedItem as LookUpRow)?.Value);
			};
			combo.SizeChanged += (s, e) => FitDropDown();
			return combo;
		}

		protected override bool IsBuiltIn(EditorButton b) { return b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown; }

		/// <summary>
		/// Each row shows only its DisplayMember text as one ComboBox line; DevExpress's look-up
		/// popup lists the rows in columns with headers. GridLookUpEdit fills the same ComboBox, so
		/// its grid View is not shown either.
		/// </summary>
		protected internal override void OnPropertiesChanged()
		{
			Updating = true;
			Combo.Items.Clear();
			RepositoryItemLookUpEditBase p = Properties;
			foreach (object row in p.Rows)
				Combo.Items.Add(new LookUpRow { Row = row, Value = RepositoryItemLookUpEditBase.GetMember(row, p.ValueMember), Text = Convert.ToString(RepositoryItemLookUpEditBase.GetMember(row, p.DisplayMember)) });
			Updating = false;
			FitDropDown();
			base.OnPropertiesChanged();
		}

		/// <summary>The list drops down as wide as its widest item (Chart Presets' Data cell).</summary>
		void FitDropDown()
		{
			int width = Combo.Width;
			foreach (object item in Combo.Items)
				width = Math.Max(width, TextRenderer.MeasureText(item.ToString(), Combo.Font).Width + SystemInformation.VerticalScrollBarWidth + 8);
			Combo.DropDownWidth = width;
		}

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			Updating = true;
			int index = -1;
			for (int i = 0; i < Combo.Items.Count; i++)
				if (RepositoryItemLookUpEditBase.SameValue(((LookUpRow)Combo.Items[i]).Value, EditValue))
					index = i;
			Combo.SelectedIndex = index;
			Updating = false;
		}

		public override bool DoValidate() { return true; }

		public int ItemIndex
		{
			get { return Combo.SelectedIndex; }
			set { CommitUserValue(value >= 0 && value < Combo.Items.Count ? ((LookUpRow)Combo.Items[value]).Value : null); RefreshDisplay(); }
		}

		public override string Text
		{
			get { return Combo.SelectedItem != null ? Combo.SelectedItem.ToString() : Properties.NullText; }
			set { base.Text = value; }
		}

		public override void ShowPopup() { Combo.DroppedDown = true; }
	}

	public class LookUpEdit : LookUpEditBase
	{
		public override string EditorTypeName { get { return "LookUpEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
	}

	/// <summary>A look-up whose list is described by a grid view (Properties.View); the rows show in the ComboBox.</summary>
	public class GridLookUpEdit : LookUpEditBase
	{
		public override string EditorTypeName { get { return "GridLookUpEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
	}

	/// <summary>A list of check boxes filled from DataSource (ValueMember, DisplayMember).</summary>
	public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
	{
		public CheckedListBoxControl() { CheckOnClick = true; }
		public void BeginInit() { }
		public void EndInit() { }

		public int FindItem(object value)
		{
			for (int i = 0; i < Items.Count; i++)
				if (Equals(FilterItemOnProperty(Items[i], ValueMember), value))
					return i;
			return -1;
		}
	}

	/// <summary>A list of checkable items that drops down under a read-only text box; EditValue is the checked values joined by SeparatorChar.</summary>
	public class CheckedComboBoxEdit : PopupBaseEdit
	{
		ToolStripDropDown dropDown;
		CheckedListBox list;

		public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

		protected internal override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			Box.ReadOnly = true;
		}

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			Updating = true;
			IsModified = false;
			Inner.Text = Properties.GetDisplayText(EditValue);
			Updating = false;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (!Properties.ReadOnly)
				ShowPopup();
		}

		protected override void DoShowPopup()
		{
			list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
			foreach (CheckedListBoxItem i in Properties.Items)
				list.Items.Add(i, i.CheckState);
			list.Size = new Size(Math.Max(Width, Properties.PopupFormMinSize.Width), Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows)) * list.ItemHeight + 4);
			dropDown = new ToolStripDropDown { Padding = Padding.Empty };
			dropDown.Items.Add(new ToolStripControlHost(list) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = list.Size });
			dropDown.Closed += (s, e) => ApplyPopup();
			dropDown.Show(this, new Point(0, Height));
		}

		void ApplyPopup()
		{
			for (int i = 0; i < list.Items.Count; i++)
				((CheckedListBoxItem)list.Items[i]).CheckState = list.GetItemCheckState(i);
			RefreshEditValue();
		}

		/// <summary>Takes the checked items into EditValue.</summary>
		public new void RefreshEditValue()
		{
			string value = Properties.GetCheckedText(true);
			CommitUserValue(value);
			RefreshDisplay();
		}
	}

	public class DateEdit : PopupBaseEdit
	{
		public override string EditorTypeName { get { return "DateEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

		DateTimePicker Picker { get { return (DateTimePicker)Inner; } }
		bool typing;

		/// <summary>Mono's picker, whose next part the date or time separator typed moves to, as in a masked date; a digit is its input, not a
		/// dialog character (in the ribbon Mono lost the first digit of each part on that way). Mono selects no part as the picker gets the
		/// focus: typing starts at the first part (a click then selects the part clicked).</summary>
		internal class DatePicker : DateTimePicker
		{
			internal void NextPart() { OnKeyDown(new KeyEventArgs(Keys.Right)); }
			protected override bool IsInputChar(char charCode) { return char.IsDigit(charCode) || base.IsInputChar(charCode); }

			protected override void OnGotFocus(EventArgs e)
			{
				base.OnGotFocus(e);
				NextPart();
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				var format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
				if (e.KeyChar.ToString() == format.DateSeparator || e.KeyChar.ToString() == format.TimeSeparator)
					NextPart();
				base.OnKeyPress(e);
			}
		}

		/// <summary>Typed digits are taken with the whole date (Enter, leaving the box); a day picked, Up or Down at once. The calendar in a font
		/// whose days fit Mono's rows (see CalendarView); Mono's picker raises no change for a day it holds already (Today on an empty box):
		/// its calendar's DateSelected takes it. The format stays Custom, the short date or none (NoDate): Mono makes its picker's window
		/// anew for another Format, and a focused picker loses the key typed.</summary>
		protected override Control CreateInner()
		{
			var p = new DatePicker { Format = DateTimePickerFormat.Custom, CustomFormat = ShortDate, CalendarFont = new Font("Arial", 8.25f) };
			p.ValueChanged += (s, e) => { if (!Updating && !typing) Take(p.Value); };
			p.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
					typing = false;
				else if (e.KeyCode == Keys.Enter)
					DoValidate();
				else if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 || e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
				{
					// an empty box shows no parts: the date's parts come back to be typed into
					if (p.CustomFormat == NoDate)
					{
						p.CustomFormat = ShortDate;
						p.NextPart();
					}
					typing = true;
				}
			};
			// losing the focus (in a ribbon no Leave comes), or Tab, which the ribbon keeps to itself, takes the date
			p.LostFocus += (s, e) => DoValidate();
			p.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.Tab) DoValidate(); };
			p.DropDown += (s, e) => typing = false;
			var calendar = typeof(DateTimePicker).GetField("month_calendar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(p) as MonthCalendar;
			if (calendar != null)
				calendar.DateSelected += (s, e) => Take(e.Start);
			return p;
		}

		/// <summary>Takes the date, with the time of day of the value held (none in an empty box), and shows it (an empty box shows nothing until then).</summary>
		void Take(DateTime date)
		{
			typing = false;
			CommitUserValue(EditValue is DateTime held ? date.Date + held.TimeOfDay : date.Date);
			if (Picker.CustomFormat == NoDate)
				RefreshDisplay();
		}

		const string NoDate = " ";
		static string ShortDate { get { return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; } }

		protected override bool IsBuiltIn(EditorButton b) { return b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown; }

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			Updating = true;
			if (EditValue is DateTime d && d >= Picker.MinDate && d <= Picker.MaxDate)
			{
				Picker.CustomFormat = ShortDate;
				Picker.Value = d;
			}
			else
				Picker.CustomFormat = NoDate;
			Updating = false;
		}

		public override bool DoValidate()
		{
			if (typing)
				Take(Picker.Value);
			return true;
		}

		public DateTime DateTime
		{
			get { return EditValue is DateTime d ? d : DateTime.MinValue; }
			set { EditValue = value; }
		}

		public event EventHandler DateTimeChanged { add { EditValueChanged += value; } remove { EditValueChanged -= value; } }
	}

	public class BaseSpinEdit : ButtonEdit
	{
		public override string EditorTypeName { get { return "BaseSpinEdit"; } }
	}

	public class SpinEdit : BaseSpinEdit
	{
		public override string EditorTypeName { get { return "SpinEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

		/// <summary>
		/// Every button counts as built in, so buttons added to Properties.Buttons are never shown;
		/// DevExpress's SpinEdit shows added buttons next to its spin buttons.
		/// </summary>
		protected override bool IsBuiltIn(EditorButton b) { return true; }

		protected override Control CreateInner()
		{
			var n = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2 };
			n.ValueChanged += (s, e) => { if (!Updating) CommitUserValue(n.Value); };
			return n;
		}

		protected internal override void OnPropertiesChanged()
		{
			var n = (NumericUpDown)Inner;
			Updating = true;
			bool limited = Properties.MaxValue > Properties.MinValue;
			n.Minimum = limited ? Properties.MinValue : decimal.MinValue;
			n.Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
			n.Increment = Properties.Increment;
			n.DecimalPlaces = 2;
			Updating = false;
			base.OnPropertiesChanged();
		}

		protected internal override void RefreshDisplay()
		{
			var n = Inner as NumericUpDown;
			if (n == null)
				return;
			Updating = true;
			n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, Value));
			Updating = false;
		}

		public override bool DoValidate() { return true; }

		public decimal Value
		{
			get { return EditValue == null ? 0 : Convert.ToDecimal(EditValue); }
			set { EditValue = value; }
		}
	}

	public class TimeEdit : BaseSpinEdit
	{
		public override string EditorTypeName { get { return "TimeEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

		/// <summary>
		/// As in SpinEdit, every button is treated as built in, so no added button is shown, unlike
		/// DevExpress's TimeEdit, which shows the buttons in its Buttons collection.
		/// </summary>
		protected override bool IsBuiltIn(EditorButton b) { return true; }

		protected override Control CreateInner()
		{
			var p = new DateEdit.DatePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true };
			p.ValueChanged += (s, e) => { if (!Updating) CommitUserValue(p.Value); };
			return p;
		}

		protected internal override void RefreshDisplay()
		{
			if (Inner != null && EditValue is DateTime d)
			{
				Updating = true;
				((DateTimePicker)Inner).Value = d;
				Updating = false;
			}
		}

		public override bool DoValidate() { return true; }

		public DateTime Time
		{
			get { return EditValue is DateTime d ? d : DateTime.MinValue; }
			set { EditValue = value; }
		}
	}

	public class CheckEdit : BaseEdit
	{
		public override string EditorTypeName { get { return "CheckEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

		CheckBox Box { get { return (CheckBox)Inner; } }

		public CheckEdit() { EditValue = false; }

		protected override Control CreateInner()
		{
			var c = new CheckBox();
			c.CheckedChanged += (s, e) =>
			{
				if (!Updating)
					CommitUserValue(c.Checked ? Properties.ValueChecked : Properties.ValueUnchecked);
			};
			return c;
		}

		protected internal override void OnPropertiesChanged()
		{
			Box.Text = Properties.Caption;
			Box.Enabled = !Properties.ReadOnly;
			if (Properties.AutoWidth)
				Width = Box.GetPreferredSize(Size.Empty).Width;
			base.OnPropertiesChanged();
		}

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			Updating = true;
			Box.Checked = Equals(EditValue, Properties.ValueChecked);
			Updating = false;
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			OnCheckedChanged(EventArgs.Empty);
		}

		public bool Checked
		{
			get { return Equals(EditValue, Properties.ValueChecked); }
			set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
		}

		/// <summary>
		/// Only two states: setting Indeterminate unchecks the box, and the getter never returns
		/// it; DevExpress's CheckEdit can hold a grayed state through its ValueGrayed value.
		/// </summary>
		public CheckState CheckState
		{
			get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { Checked = value == CheckState.Checked; }
		}

		public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

		public event EventHandler CheckedChanged;
		protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }
	}

	public class PictureEdit : BaseEdit
	{
		public override string EditorTypeName { get { return "PictureEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

		protected override Control CreateInner() { return new PictureBox(); }

		protected internal override void RefreshDisplay()
		{
			var box = Inner as PictureBox;
			if (box == null)
				return;
			box.SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom;
			box.Image = Image;
		}

		public Image Image
		{
			get
			{
				if (EditValue is byte[] bytes && bytes.Length > 0)
					return Image.FromStream(new System.IO.MemoryStream(bytes));
				return EditValue as Image;
			}
			set { EditValue = value; }
		}
	}

	public class ProgressBarControl : BaseEdit
	{
		public override string EditorTypeName { get { return "ProgressBarControl"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

		protected override Control CreateInner() { return new ProgressBar(); }

		protected internal override void RefreshDisplay()
		{
			var bar = Inner as ProgressBar;
			if (bar == null)
				return;
			bar.Minimum = Properties.Minimum;
			bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
			bar.Step = Properties.Step;
			bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
		}

		public int Position
		{
			get { return EditValue == null ? Properties.Minimum : Convert.ToInt32(EditValue); }
			set { EditValue = value; }
		}

	}

	public class TrackBarControl : BaseEdit, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public override string EditorTypeName { get { return "TrackBarControl"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }

		protected override Control CreateInner()
		{
			var t = new TrackBar();
			t.ValueChanged += (s, e) => { if (!Updating) CommitUserValue(t.Value); };
			return t;
		}

		protected internal override void RefreshDisplay()
		{
			var t = Inner as TrackBar;
			if (t == null)
				return;
			Updating = true;
			t.Minimum = Properties.Minimum;
			t.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
			t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, Value));
			Updating = false;
		}

		public int Value
		{
			get { return EditValue == null ? Properties.Minimum : Convert.ToInt32(EditValue); }
			set { EditValue = value; }
		}
	}

	public class ColorEdit : PopupBaseEdit
	{
		public override string EditorTypeName { get { return "ColorEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

		/// <summary>A designer's Combo button stands for the default one: the arrow is shown once (the activity list's Color cell).</summary>
		protected override bool IsBuiltIn(EditorButton b)
		{
			foreach (EditorButton x in Properties.Buttons)
				if (x.Kind == ButtonPredefines.Combo)
					return b.Kind == ButtonPredefines.Combo && x != b;
			return false;
		}

		/// <summary>An open editor shows the colour as it does closed, not its integer (a colour cell being edited).</summary>
		internal override string EditText { get { return Properties.GetDisplayText(EditValue); } }

		protected internal override void RefreshDisplay()
		{
			base.RefreshDisplay();
			if (Inner != null && !Color.IsEmpty)
				Inner.BackColor = Color.FromArgb(255, Color);
		}

		/// <summary>
		/// A modal WinForms ColorDialog picks the colour here; DevExpress's ColorEdit drops down
		/// its own colour palette under the box instead.
		/// </summary>
		protected override void DoShowPopup()
		{
			using (var d = new ColorDialog { Color = Color })
				if (d.ShowDialog(this) == DialogResult.OK)
				{
					CommitUserValue(Properties.StoreColorAsInteger ? (object)d.Color.ToArgb() : d.Color);
					RefreshDisplay();
				}
			// the keys come back to the box once the dialog is closed
			Focus();
		}

		public Color Color
		{
			get { return EditValue is int i ? Color.FromArgb(i) : EditValue is Color c ? c : Color.Empty; }
			set { EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value; }
		}
	}

	public class RadioGroup : BaseEdit
	{
		public event EventHandler SelectedIndexChanged;

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
		}

		public override string EditorTypeName { get { return "RadioGroup"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

		/// <summary>The items share the height, one under another.</summary>
		protected override Control CreateInner()
		{
			var panel = new Panel();
			panel.Layout += (s, e) =>
			{
				int n = panel.Controls.Count;
				for (int i = 0; i < n; i++)
					panel.Controls[i].SetBounds(0, i * panel.Height / n, panel.Width, panel.Height / n);
			};
			return panel;
		}

		protected internal override void OnPropertiesChanged()
		{
			Inner.Controls.Clear();
			foreach (RadioGroupItem item in Properties.Items)
			{
				RadioGroupItem it = item;
				var r = new RadioButton { Text = item.Description, Enabled = item.Enabled };
				r.CheckedChanged += (s, e) => { if (!Updating && r.Checked) CommitUserValue(it.Value); };
				Inner.Controls.Add(r);
			}
			base.OnPropertiesChanged();
		}

		protected internal override void RefreshDisplay()
		{
			if (Inner == null)
				return;
			Updating = true;
			for (int i = 0; i < Inner.Controls.Count && i < Properties.Items.Count; i++)
			{
				((RadioButton)Inner.Controls[i]).Text = Properties.Items[i].Description;
				((RadioButton)Inner.Controls[i]).Checked = Equals(Properties.Items[i].Value, EditValue);
			}
			Updating = false;
		}

		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < Properties.Items.Count; i++)
					if (Equals(Properties.Items[i].Value, EditValue))
						return i;
				return -1;
			}
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
		}
	}

	public class HyperLinkEdit : ButtonEdit
	{
		public override string EditorTypeName { get { return "HyperLinkEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

		protected override Control CreateInner()
		{
			var link = new LinkLabel();
			link.LinkClicked += (s, e) => { if (EditValue != null) System.Diagnostics.Process.Start(EditValue.ToString()); };
			return link;
		}

		protected internal override void RefreshDisplay()
		{
			if (Inner != null)
				Inner.Text = string.IsNullOrEmpty(Properties.Caption) ? Convert.ToString(EditValue) : Properties.Caption;
		}

		public override bool DoValidate() { return true; }
	}
}

namespace DevExpress.XtraEditors.Registrator
{
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.ViewInfo;

	[AttributeUsage(AttributeTargets.Class)]
	public class UserRepositoryItemAttribute : Attribute
	{
		/// <summary>
		/// The method name is dropped; DevExpress's attribute keeps it in a RegisterMethodName
		/// property.
		/// </summary>
		public UserRepositoryItemAttribute(string registerMethodName) { }
	}

	public class EditorClassInfo
	{
		/// <summary>
		/// Only the name, editor type and repository item type are kept; the view info type,
		/// painter, design-time flag, image and accessible type are ignored, while DevExpress's
		/// EditorClassInfo exposes them as properties.
		/// </summary>
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
		{
			Name = name;
			EditorType = editorType;
			PropertiesType = propertiesType;
		}

		public string Name { get; }
		public Type EditorType { get; }
		public Type PropertiesType { get; }
	}

	public class EditorClassInfoCollection : CollectionBase
	{
		public void Add(EditorClassInfo info) { List.Add(info); }

		public EditorClassInfo this[string name]
		{
			get
			{
				foreach (EditorClassInfo i in List)
					if (i.Name == name)
						return i;
				return null;
			}
		}
	}

	/// <summary>Which editor and repository item go by each editor name.</summary>
	public class EditorRegistrationInfo
	{
		public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

		public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

		EditorRegistrationInfo()
		{
			Add("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit));
			Add("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit));
			Add("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit));
			Add("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase));
			Add("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox));
			Add("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox));
			Add("LookUpEditBase", typeof(LookUpEditBase), typeof(RepositoryItemLookUpEditBase));
			Add("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit));
			Add("GridLookUpEdit", typeof(GridLookUpEdit), typeof(RepositoryItemGridLookUpEdit));
			Add("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit));
			Add("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit));
			Add("BaseSpinEdit", typeof(BaseSpinEdit), typeof(RepositoryItemBaseSpinEdit));
			Add("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit));
			Add("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit));
			Add("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit));
			Add("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit));
			Add("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar));
			Add("TrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemTrackBar));
			// The zoom name creates a plain TrackBarControl here; DevExpress has a separate
			// ZoomTrackBarControl editor with its own zoom scale.
			Add("ZoomTrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemZoomTrackBar));
			Add("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit));
			Add("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup));
			Add("HyperLinkEdit", typeof(HyperLinkEdit), typeof(RepositoryItemHyperLinkEdit));
		}

		void Add(string name, Type edit, Type properties) { Editors.Add(new EditorClassInfo(name, edit, properties, null, null, true, null, null)); }
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	/// <summary>
	/// Only the state is held; no button bounds or caption are kept, unlike DevExpress's button
	/// view info.
	/// </summary>
	public class BaseButtonViewInfo
	{
		public DevExpress.Utils.Drawing.ObjectState State { get; set; }
	}

	public class CheckButtonViewInfo : BaseButtonViewInfo { }

	/// <summary>
	/// These view info classes are empty: they compute no layout, unlike the DevExpress classes of
	/// the same names.
	/// </summary>
	public class BaseEditViewInfo { }
	public class TextEditViewInfo : BaseEditViewInfo { }
	public class ButtonEditViewInfo : TextEditViewInfo { }
}

namespace DevExpress.XtraEditors.Drawing
{
	/// <summary>
	/// These painter classes are empty and draw nothing; in DevExpress they draw the editors.
	/// </summary>
	public class BaseEditPainter { }
	public class TextEditPainter : BaseEditPainter { }
	public class ButtonEditPainter : TextEditPainter { }
}

namespace DevExpress.Accessibility
{
	/// <summary>
	/// These accessibility classes are empty and report nothing to accessibility clients, unlike
	/// their DevExpress namesakes.
	/// </summary>
	public class BaseAccessible { }
	public class ButtonEditAccessible : BaseAccessible { }
}
