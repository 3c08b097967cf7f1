/*
 * Keeps a most-recent-first list of project ids, capped at nine, mirrored by a clickable label per
 * id in a panel. A checked label is never evicted to make room. Entries are loaded from and saved
 * to numbered option keys, and clicking a label raises ItemClick with the project id.
 */
using System;
using System.Drawing;
using System.Collections;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using TomShane.Velratec.Model;
using TomShane.Velratec;

namespace TomShane.Velratec
{
	class RecentItemList : ArrayList
	{
		private int maxItems = 9;
		PanelControl container;
		Image imgChecked, imgUnchecked;

		public event EventHandler ItemClick;

		public RecentItemList(PanelControl container, Image iChecked, Image iUnchecked)
		{
			imgChecked = iChecked;
			imgUnchecked = iUnchecked;
			this.container = container;
		}

		/// <summary>
		/// Takes a string of the form "id, checked". A project already listed is moved to the front
		/// and keeps its label's current checked state; an id whose project no longer exists is
		/// skipped.
		/// </summary>
		public void AddItem(object value)
		{
			if (value != null)
			{
				string[] vals = value.ToString().Split(new char[] { ',' });
				int id = int.Parse(vals[0].Trim());

				if (Context.Session.GetObjectByKey<Project>(id) == null)
					return;

				bool check = false;
				if (vals.Length > 1)
					check = vals[1].ToLower().Trim().Equals("true");

				foreach (AppMenuFileLabel c in container.Controls)
				{
					if (c.Tag.Equals(id))
					{
						check = c.Checked;
						base.Remove(id);

						c.LabelClick -= OnItemClick;
						c.Dispose();
						break;
					}
				}
				bool add = true;
				// When full, the first unchecked label is evicted; if every label is checked, the
				// new item is not added.
				if (base.Count >= maxItems)
					add = RemoveLastItem();

				if (add)
				{
					base.Insert(0, id);
					AppMenuFileLabel label = new AppMenuFileLabel();
					container.Controls.Add(label);
					label.Tag = id;
					label.Text = GetItemName(id);
					label.Checked = check;
					label.ForeColor = Helpers.GetThemeTextColor();
					label.AutoHeight = true;
					label.Dock = System.Windows.Forms.DockStyle.Top;
					label.Image = imgUnchecked;
					label.SelectedImage = imgChecked;
					label.LabelClick += OnItemClick;

					SetShortcuts();
				}
			}
		}

		private void OnItemClick(object sender, EventArgs e)
		{
			// The sender passed on is the project id, not the label.
			if (ItemClick != null)
				ItemClick((int)((AppMenuFileLabel)sender).Tag, e);
		}

		private bool RemoveLastItem()
		{
			for (int i = 0; i < container.Controls.Count; i++)
			{
				AppMenuFileLabel l = container.Controls[i] as AppMenuFileLabel;
				if (!l.Checked)
				{
					base.Remove(l.Tag);
					l.LabelClick -= OnItemClick;
					l.Dispose();
					return true;
				}
			}
			return false;
		}

		private string GetItemName(int id)
		{
			Project p = Context.Session.GetObjectByKey<Project>(id);
			if (p != null)
				return p.Name;
			return "(Not Available)";
		}

		private void SetShortcuts()
		{
			int i = 0;
			foreach (AppMenuFileLabel l in container.Controls)
			{
				// Numbers labels from Count down to 1 in collection order, and the ampersand makes
				// that digit an access key.
				l.Caption = string.Format("&{0}", container.Controls.Count - i);
				i++;
			}
		}

		private bool IsItemChecked(int id)
		{
			foreach (AppMenuFileLabel c in container.Controls)
			{
				if ((int)c.Tag == id)
					return c.Checked;
			}
			return false;
		}

		public void LoadItems()
		{
			int i = 0;
			while (true)
			{
				string key = "MainView.RecentItem." + i.ToString();
				if (!Context.Options.Exists(key))
					break;
				AddItem(Context.Options[key].Value);
				i++;
			}
		}

		/// <summary>
		/// The newest item, at index 0, gets the highest key number. LoadItems reads keys upward
		/// and each AddItem inserts at the front, so the order comes back: for [7, 3, 5], key 0
		/// holds 5 and key 2 holds 7, which is loaded last and ends up first.
		/// </summary>
		public void SaveItems()
		{
			for (int i = 0; i < Count; i++)
			{
				string value = string.Format("{0}, {1}", this[i].ToString(), IsItemChecked((int)this[i]));
				Context.Options["MainView.RecentItem." + (Count - i - 1).ToString()].Value = value;
			}
			Context.Options.SaveChanges();
		}
	}
}
