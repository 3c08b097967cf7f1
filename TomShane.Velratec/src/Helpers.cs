using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using ICSharpCode.SharpZipLib.Zip;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// Provides helper and utility methods.
	/// </summary>
	internal static class Helpers
	{
      /// <summary>
      /// Shared for the life of the application, so callers must not dispose these fonts.
      /// </summary>
      private static Font defaultFont = new Font("Segoe UI", 8);

      public static Font DefaultFont
      {
         get { return Helpers.defaultFont; }
      }

      private static Font boldFont = new Font("Segoe UI", 8, FontStyle.Bold);

      public static Font BoldFont
      {
         get { return Helpers.boldFont; }
      }


      /// <summary>
      /// Creates a lookup list based on the provided enum type.
      /// </summary>
      /// <param name="type">Type cotaining enum.</param>
      /// <param name="intKey">Determines if whether the enum value is converted into an integer before assigning it to the lookup key.</param>
      /// <returns></returns>
		static LookupList CreateLookupList(Type type, Boolean intKey = false)
		{
			// type must be an enum, because GetUnderlyingType throws otherwise. Each public
			// constant becomes one Lookup.
			LookupList result = new LookupList();

			// Determine underlying type of enum
			Type underlyingType = Enum.GetUnderlyingType(type);

			// Generate lookup list using definition fields 
			foreach (FieldInfo info in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
			{
            // Determine whether this value is a skippable lookup item
            SkipLookupAttribute[] skipAttributes = (SkipLookupAttribute[])info.GetCustomAttributes(
               typeof(SkipLookupAttribute), true);
            // A member is dropped only when its SkipLookupAttribute has Skip set to true. The
            // attribute's presence alone is not enough.
            if (skipAttributes.Length > 0 && skipAttributes[0].Skip == true)
               continue;

				// Determine whether the lookup key will be an integer
				// (default), or will be left unchanged according to the
				// underlying enumeration data type.
				object key = (intKey ? (Int32)info.GetValue(null) : info.GetValue(null));
				// The value defaults to the member name and is replaced below by a
				// LookupValueAttribute when present.
				string value = info.GetValue(null).ToString();

				//
				// Begin validate alternate lookup attributes
				// 

				// Use alternate lookup key if one is available
				object[] infos = info.GetCustomAttributes(typeof(LookupKeyAttribute),
					true);
				// A LookupKeyAttribute replaces the key, and with intKey it is also converted to
				// Int32. This keeps key types consistent within one list.
				if (infos.Length > 0)
				{
					if (intKey)
						key = (Int32)((LookupKeyAttribute)infos[0]).Key;
					else
						key = ((LookupKeyAttribute)infos[0]).Key;
				}

				// Use alternate lookup value if one is available
				infos = info.GetCustomAttributes(typeof(LookupValueAttribute),
					true);
				if (infos.Length > 0)
					value = ((LookupValueAttribute)infos[0]).Value;

				//
				// End validate alternate lookup attributes
				// 

				// Add value to lookup list
				result.Add(new Lookup(key, value));
			}

			return result;
      }


      /// <summary>
      /// Populates the provided look-up edit control with the lookup enum values.
      /// </summary>
      /// <param name="edit">Reference to the look-up control.</param>
      /// <param name="type">Enum type that represents the lookup values.</param>
      public static void SetupLookupEdit(
			ref LookUpEdit edit, Type type)
		{
			// Assign control datasource and lookup fields
			edit.Properties.DataSource = CreateLookupList(type);
			edit.Properties.ValueMember = "Key";
			edit.Properties.DisplayMember = "Value";
			// The popup is at least as wide as the control less 24 pixels.
			edit.Properties.PopupFormMinSize = new Size(edit.Width - 24, 0);

			// Remove predefined look-up columns and add
			// a design-time looking meta column
			edit.Properties.Columns.Clear();
			edit.Properties.Columns.Add(new LookUpColumnInfo("Value"));

			// Hide column headers and lines
			edit.Properties.PopupWidth = 0;
			edit.Properties.PopupSizeable = false;
			edit.Properties.AutoHeight = true;
			edit.Properties.HotTrackItems = true;
			edit.Properties.ShowFooter = false;
			edit.Properties.ShowHeader = false;
			edit.Properties.ShowLines = false;
			edit.Properties.ExportMode = ExportMode.Value;

			// Reset number of dropdown rows
			edit.Properties.DropDownRows = (edit.Properties.DataSource as List<Lookup>).Count;
			// The list grows with the enum, so the visible rows are capped at 20.
			if (edit.Properties.DropDownRows > 20)
				edit.Properties.DropDownRows = 20;
		}


		/// <summary>
		/// Populates the provided repository look-up edit with the lookup enum values.
		/// </summary>
		/// <param name="edit">Reference to the look-up edit repository.</param>
      /// <param name="type">Enum type that represents the lookup values.</param>
		/// <param name="width">Width of the look-up edit control to be associated with the repository.</param>
		public static void SetupLookupEdit(ref RepositoryItemLookUpEdit edit,
				Type type, Int32 width = 0)
		{
			// Assign control datasource and lookup fields
			edit.DataSource = CreateLookupList(type);
			edit.ValueMember = "Key";
			edit.DisplayMember = "Value";
			// With the default width of 0 no real minimum width is imposed.
			edit.PopupFormMinSize = new Size(width - 24, 0);

			// Remove predefined look-up columns and add
			// a design-time looking meta column
			edit.Columns.Clear();
			edit.Columns.Add(new LookUpColumnInfo("Value"));

			// Hide column headers and lines
			edit.PopupWidth = 0;
			edit.PopupSizeable = false;
			edit.AutoHeight = true;
			edit.HotTrackItems = true;
			edit.ShowFooter = false;
			edit.ShowHeader = false;
			edit.ShowLines = false;
			edit.ExportMode = ExportMode.Value;

			// Reset number of dropdown rows
			edit.DropDownRows = (edit.DataSource as List<Lookup>).Count;
		}


		/// <summary>
		/// Populates the provided look-up edit with a custom collection of entries.
		/// </summary>
		/// <param name="edit">Reference to the look-up control.</param>
		/// <param name="collection">Collection to be used as the lookups.</param>
      /// <param name="key">Field name that represents the key.</param>
      /// <param name="value">Field name that represents the value.</param>
		public static void SetupLookupEdit(
			ref LookUpEdit edit, ICollection collection,
         string key,
         string value)
		{
			// Assign control datasource and lookup fields
			edit.Properties.DataSource = collection;
			edit.Properties.ValueMember = key;
			edit.Properties.DisplayMember = value;
			edit.Properties.PopupFormMinSize = new Size(edit.Width - 24, 0);

			// Remove predefined look-up columns and add
			// a design-time looking meta column
			edit.Properties.Columns.Clear();
			edit.Properties.Columns.Add(new LookUpColumnInfo(value));

			// Hide column headers and lines
			edit.Properties.PopupWidth = 0;
			edit.Properties.PopupSizeable = false;
			edit.Properties.AutoHeight = true;
			edit.Properties.HotTrackItems = true;
			edit.Properties.ShowFooter = false;
			edit.Properties.ShowHeader = false;
			edit.Properties.ShowLines = false;
			edit.Properties.ExportMode = ExportMode.Value;

			// Reset number of dropdown rows
			edit.Properties.DropDownRows = (edit.Properties.DataSource as ICollection).Count;
		}


      /// <summary>
      /// Populates the provided look-up repository with a custom collection of entries.
      /// </summary>
      /// <param name="edit">Reference to the look-up repository.</param>
      /// <param name="collection">Collection to be used as the lookups.</param>
      /// <param name="key">Field name that represents the key.</param>
      /// <param name="value">Field name that represents the value.</param>
      public static void SetupLookupEdit(
			ref RepositoryItemLookUpEdit edit, ICollection collection,
         string key,
			string value)
		{
			// Assign control datasource and lookup fields
			edit.DataSource = collection;
			edit.ValueMember = key;
			edit.DisplayMember = value;
			edit.PopupFormMinSize = new Size(0, 0);

			// Remove predefined look-up columns and add
			// a design-time looking meta column
			edit.Columns.Clear();
			edit.Columns.Add(new LookUpColumnInfo(value));

			// Hide column headers and lines
			edit.PopupWidth = 0;
			edit.PopupSizeable = false;
			edit.AutoHeight = true;
			edit.HotTrackItems = true;
			edit.ShowFooter = false;
			edit.ShowHeader = false;
			edit.ShowLines = false;
			edit.ExportMode = ExportMode.Value;

			// Reset number of dropdown rows
         edit.DropDownRows = (edit.DataSource as ICollection).Count;
		}


      /// <summary>
      /// Populates the provided repository's look-up properties with a 
      /// custom collection of entries.
      /// </summary>
      /// <param name="edit">Reference to the look-up repository.</param>
      /// <param name="width">Control's width.</param>
      public static void SetupLookupEdit(
			ref RepositoryItemLookUpEdit edit, Int32 width)
		{
			// Assign control datasource and lookup fields
			// ASSUMING KEY AND VALUE
			edit.ValueMember = "Key";
			// No data source is assigned here. The caller must already have set a list of Lookup
			// items exposing Key and Value, or the row count below throws.
			edit.DisplayMember = "Value";
			edit.PopupFormMinSize = new Size(width - 24, 0);

			// Remove predefined look-up columns and add
			// a design-time looking meta column
			edit.Columns.Clear();
			edit.Columns.Add(new LookUpColumnInfo("Value"));

			// Hide column headers and lines
			edit.PopupWidth = 0;
			edit.PopupSizeable = false;
			edit.AutoHeight = true;
			edit.HotTrackItems = true;
			edit.ShowFooter = false;
			edit.ShowHeader = false;
			edit.ShowLines = false;
			edit.ExportMode = ExportMode.Value;

			// Reset number of dropdown rows
			edit.DropDownRows = (edit.DataSource as List<Lookup>).Count;
		}


      /// <summary>
      /// Populates the provided look-up edit with a collection of object references.
      /// </summary>
      /// <param name="edit">Reference to the look-up control.</param>
      /// <param name="collection">Collection to be used as the lookups.</param>
      /// <param name="width">Control's width.</param>
      public static void SetupLookupEdit(
         ref CheckedComboBoxEdit edit,
         ICollection collection,
         Int32 width)
      {
         // Assign control datasource and lookup fields
         edit.Properties.DataSource = collection;
         edit.Properties.ValueMember = "Id";
         edit.Properties.DisplayMember = "Value";
         edit.Properties.PopupFormMinSize = new Size(width - 24, 0);
         edit.Properties.PopupFormSize = new Size(0, 0);

         // Hide column headers and lines
         edit.Properties.AutoHeight = true;
         edit.Properties.PopupSizeable = false;
         edit.Properties.ExportMode = ExportMode.Value;
         edit.Properties.ShowPopupCloseButton = false;
         edit.Properties.ShowButtons = false;
         edit.Properties.PopupBorderStyle = PopupBorderStyles.NoBorder;

         // Reset number of dropdown rows
         edit.Properties.DropDownRows = collection.Count + 1;
         edit.Properties.GetItems();
      }

      /// <summary>
      /// Populates the provided look-up edit with a custom collection of entries.
      /// </summary>
      /// <param name="edit">Reference to the look-up control.</param>
      /// <param name="collection">Collection to be used as the lookups.</param>
      /// <param name="key">Field name that represents the key.</param>
      /// <param name="value">Field name that represents the value.</param>
      public static void SetupLookupEdit(
         ref CheckedComboBoxEdit edit, ICollection collection,
         String key,
         String value)
      {
         // Assign control datasource and lookup fields
         edit.Properties.DataSource = collection;
         edit.Properties.ValueMember = key;
         edit.Properties.DisplayMember = value;
         edit.Properties.PopupFormMinSize = new Size(0, 0);
         edit.Properties.PopupFormSize = new Size(0, 0);

         // Hide column headers and lines
         edit.Properties.AutoHeight = true;
         edit.Properties.PopupSizeable = false;
         edit.Properties.ExportMode = ExportMode.Value;
         edit.Properties.ShowPopupCloseButton = false;
         edit.Properties.ShowButtons = false;
         edit.Properties.PopupBorderStyle = PopupBorderStyles.NoBorder;

         // Reset number of dropdown rows
         edit.Properties.DropDownRows = collection.Count + 1;
         edit.Properties.GetItems();
      }


      /// <summary>
      /// Populates the provided look-up edit with a collection of object references.
      /// </summary>
      /// <param name="edit">Reference to the look-up control.</param>
      /// <param name="collection">Collection to be used as the lookups.</param>
		/// <param name="field">Field name of the value to use as the key and value</param>
      public static void SetupLookupEdit(
			ref CheckedComboBoxEdit edit, ICollection collection, String field)
		{
			// Assign control datasource and lookup fields
			edit.Properties.DataSource = collection;
			edit.Properties.ValueMember = field;
			edit.Properties.DisplayMember = field;
			edit.Properties.PopupFormMinSize = new Size(edit.Width - 24, 0);
			edit.Properties.PopupFormSize = new Size(0, 0);

			// Hide column headers and lines
			edit.Properties.AutoHeight = true;
			edit.Properties.PopupSizeable = false;
			edit.Properties.ExportMode = ExportMode.Value;
			edit.Properties.ShowPopupCloseButton = false;
			edit.Properties.ShowButtons = false;
			edit.Properties.PopupBorderStyle = PopupBorderStyles.NoBorder;

			// Reset number of dropdown rows
			edit.Properties.DropDownRows = collection.Count + 1;
			edit.Properties.GetItems();
		}


      /// <summary>
      /// Populates the provided look-up edit with a collection of object references.
      /// </summary>
      /// <param name="edit">Reference to the look-up control.</param>
      /// <param name="collection">Collection to be used as the lookups.</param>
      public static void SetupLookupEdit(
         ref ComboBoxEdit edit, ICollection collection)
      {
         // Replace the items with the collection
         edit.Properties.Items.Clear();
         edit.Properties.Items.AddRange(collection);

         // Hide column headers and lines
         edit.Properties.AutoHeight = true;
         edit.Properties.PopupSizeable = false;
         edit.Properties.ExportMode = ExportMode.Value;
         edit.Properties.PopupBorderStyle = PopupBorderStyles.Default;

         // Reset number of dropdown rows
         edit.Properties.DropDownRows = collection.Count + 1;
      }


		/// <summary>
		/// Populates the provided check box edit with the lookup enum values.
		/// </summary>
		/// <param name="edit">Reference to the look-up control.</param>
		/// <param name="type">Enum type that represents the lookup values.</param>
		/// <param name="width">Control's width.</param>
		public static void SetupLookupEdit(
			ref CheckedComboBoxEdit edit, Type type, Int32 width = 0)
		{
			// Assign control datasource and lookup fields
			edit.Properties.DataSource = CreateLookupList(type, true);
			edit.Properties.ValueMember = "Key";
			edit.Properties.DisplayMember = "Value";
			edit.Properties.PopupFormMinSize = new Size(width - 24, 0);
			edit.Properties.PopupFormSize = new Size(0, 0);

			// Hide column headers and lines
			edit.Properties.AutoHeight = true;
			edit.Properties.PopupSizeable = false;
			edit.Properties.ExportMode = ExportMode.Value;
			edit.Properties.ShowPopupCloseButton = false;
			edit.Properties.ShowButtons = false;
			edit.Properties.PopupBorderStyle = PopupBorderStyles.NoBorder;

			// Reset number of dropdown rows
			edit.Properties.GetItems();
			// Items are fetched from the data source before the row count is taken from that same
			// list.
			edit.Properties.DropDownRows = (edit.Properties.DataSource as List<Lookup>).Count + 1;
		}


      /// <summary>
      /// Applies a DeflateStream style compression to the supplied data.
      /// </summary>
      /// <param name="data">Data to be compressed.</param>
      /// <returns>Compressed data.</returns>
      public static Byte[] CompressData(Byte[] data)
      {
         // The output layout is a 4-byte original length followed by the raw deflate bytes, and
         // DecompressData reads exactly this layout. For example, 1000 input bytes that deflate to
         // 120 bytes return a 124-byte array whose first 4 bytes hold 1000.
         MemoryStream ms = null;
         try
         {
            // Setup a memory stream
            ms = new MemoryStream();

            // Setup a compression stream
            using (DeflateStream zipStream = new DeflateStream(ms,
               CompressionMode.Compress, true))
            {
               // The deflate stream is created with leaveOpen true and disposed before the memory
               // stream is read. Disposing it writes the final compressed block, and leaving the
               // memory stream open keeps it usable afterwards.
               zipStream.Write(data, 0, data.Length);
            }

            // Reset position to write length
            ms.Position = 0;

            // Copy compressed data to a buffer, and create a
            // buffer that will have the new length. Prefix it
            // with the original length so we can decompress
            // it later.
            Byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);
            Byte[] buffer = new byte[compressed.Length + 4];
            Buffer.BlockCopy(compressed, 0, buffer, 4, compressed.Length);
            // BitConverter writes the length in the machine's byte order, and DecompressData reads
            // it back with the same converter.
            Buffer.BlockCopy(BitConverter.GetBytes(data.Length), 0, buffer, 0, 4);

            return buffer;
         }
         finally
         {
            // Close
            if (ms != null)
               ms.Dispose();
         }
      }


      /// <summary>
      /// Decompresses data input compressed with a DeflateStream style comrpessor.
      /// </summary>
      /// <param name="data">Comrpessed data.</param>
      /// <returns></returns>
      public static Byte[] DecompressData(Byte[] data)
      {
         // Expects the layout written by CompressData: a 4-byte length, then deflate data. Input
         // shorter than 4 bytes makes BitConverter throw, and a negative length makes the buffer
         // allocation throw.
         MemoryStream ms = null;
         try
         {
            // Setup a memory stream
            ms = new MemoryStream();

            // Read the original length
            Int32 size = BitConverter.ToInt32(data, 0);

            // Copy compressed data to memory stream without the original length
            ms.Write(data, 4, data.Length - 4);
            // The buffer is sized from the stored length, not from the stream. If the deflate data
            // ends early, the remaining bytes stay zero.
            Byte[] buffer = new Byte[size];

            // Reset position before stream data to uncompress
            ms.Position = 0;

            // Uncompress
            using (DeflateStream zipStream = new DeflateStream(ms, CompressionMode.Decompress))
            {
               int offset = 0, read;
               // A single Read may return fewer bytes than requested, so reading repeats until the
               // buffer is full or the stream reports 0.
               while (offset < buffer.Length && (read = zipStream.Read(buffer, offset, buffer.Length - offset)) > 0)
                  offset += read;
            }

            return buffer;
         }
         finally
         {
            // Release
            if (ms != null)
               ms.Dispose();
         }
      }

      /// <summary>
      /// Calculates the age today based on birthdate.
      /// </summary>
      /// <param name="birthDate">Birthdate to use.</param>
      /// <returns>The age at today's date.</returns>
      public static Int32 CalcAge(DateTime birthDate)
      {
         return CalcAge(birthDate, DateTime.Today);
      }

      /// <summary>
      /// Calculates age based on birthdate and target date.
      /// </summary>
      /// <param name="birthDate">Birthdate to use.</param>
      /// <param name="target">Target date to calculate age at.</param>
      /// <returns>The age at the target date.</returns>
      public static Int32 CalcAge(DateTime birthDate, DateTime target)
      {
         // Only year, month and day are compared, so the time of day on either date has no effect.
         target = target.Date;
         int age = target.Year - birthDate.Year;

         // The year difference is reduced by one when the target's month and day come before the
         // birthday's. For example, a birthday of 15 March and a target of 14 March 24 years later
         // gives 23. Someone born on 29 February turns a year older on 1 March in non-leap years.
         if (target.Month < birthDate.Month ||
            (target.Month == birthDate.Month && target.Day < birthDate.Day))
            age--;

         return age;
      }


      /// <summary>
      /// Creates the opacity lookup list of the map's and the chart's ribbons: 10% to 100%, with 25% and 75%.
      /// </summary>
      public static List<Lookup> CreateOpacityLookupList()
      {
         List<Lookup> styles = new List<Lookup>();

         // Keys are rounded to one decimal so the sums land on 0.1 .. 1.0 exactly instead of
         // values like 0.30000000000000004.
         for (double d = 1.0; d <= 10; d++)
            styles.Add(new Lookup(Math.Round(d / 10, 1), ((int)Math.Ceiling(d * 10)).ToString() + "%"));

         // Inserting 0.25 at index 2 places it after 0.1 and 0.2.
         styles.Insert(2, new Lookup(0.25, "25%"));
         // This index already counts the 0.25 inserted above, so 0.75 lands between 0.7 and 0.8.
         // Swapping the two inserts would shift it one place.
         styles.Insert(8, new Lookup(0.75, "75%"));

         return styles;
      }

      /// <summary>
      /// Creates the line weight lookup list of the map's and the chart's ribbons: 1 px to 10 px.
      /// </summary>
      public static List<Lookup> CreateLineLookupList()
      {
         List<Lookup> lines = new List<Lookup>();

         for (int i = 1; i <= 10; i++)
            lines.Add(new Lookup(i, i.ToString() + " px"));

         return lines;
      }

      /// <summary>
      /// Creates an overview lookup list based on the provided enum type and function.
      /// </summary>
      /// <param name="type">Type cotaining enum.</param>
      /// <param name="function">Function to sort and filter lookups by.</param>
      /// <returns></returns>
      public static List<Lookup> CreateOverviewLookupList(Type type, OverviewFunction function)
      {
         // A member is listed only when it carries the overview attribute for the requested
         // function. Unlike CreateLookupList, SkipLookupAttribute is not consulted here.
         List<Lookup> result = new List<Lookup>();

         // Determine underlying type of enum
         Type underlyingType = Enum.GetUnderlyingType(type);

         // Generate lookup list using definition fields 
         foreach (FieldInfo info in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
         {
            // Filter based on provided function
            OverviewAttribute[] overviewAttributes = (OverviewAttribute[])
               info.GetCustomAttributes(typeof(OverviewAttribute), true);

            // Determine whether this value should be in the list
            if ((overviewAttributes.Length > 0 && function == OverviewFunction.Total && overviewAttributes.Contains(new OverviewSumAttribute())) ||
                (function == OverviewFunction.Average && overviewAttributes.Contains(new OverviewAvgAttribute())) ||
                (function == OverviewFunction.Minimum && overviewAttributes.Contains(new OverviewMinAttribute())) ||
                (function == OverviewFunction.Maximum && overviewAttributes.Contains(new OverviewMaxAttribute())))
            {
               // Use the enum value as the lookup key
               object key = info.GetValue(null);
               // The key stays the boxed enum value unless a LookupKeyAttribute replaces it.
               string value = info.GetValue(null).ToString();

               //
               // Begin validate alternate lookup attributes
               // 

               // Use alternate lookup key if one is available
               object[] infos = info.GetCustomAttributes(typeof(LookupKeyAttribute),
                  true);
               if (infos.Length > 0)
                  key = ((LookupKeyAttribute)infos[0]).Key;

               // Use alternate lookup value if one is available
               infos = info.GetCustomAttributes(typeof(LookupValueAttribute),
                  true);
               if (infos.Length > 0)
                  value = ((LookupValueAttribute)infos[0]).Value;

               //
               // End validate alternate lookup attributes
               // 

               // Add value to lookup list
               result.Add(new Lookup(key, value));
            }
         }

         return result;
      }


      /// <summary>
      /// Populates the provided repository look-up edit with the lookup values for the given function.
      /// </summary>
      /// <param name="edit">Reference to the look-up edit repository.</param>
      /// <param name="width">Width of the look-up edit control to be associated with the repository.</param>
      /// <param name="function">The Function to show quantities for.</param>
      public static void SetupOverviewLookupEdit(ref RepositoryItemLookUpEdit edit, Int32 width, OverviewFunction function)
      {
			// Assign control datasource and lookup fields
         edit.DataSource = CreateOverviewLookupList(typeof(OverviewQuantity), function);
			edit.ValueMember = "Key";
			edit.DisplayMember = "Value";
			edit.PopupFormMinSize = new Size(width - 24, 0);

			// Remove predefined look-up columns and add
			// a design-time looking meta column
			edit.Columns.Clear();
			edit.Columns.Add(new LookUpColumnInfo("Value"));

			// Hide column headers and lines
			edit.PopupWidth = 0;
			edit.PopupSizeable = false;
			edit.AutoHeight = true;
			edit.HotTrackItems = true;
			edit.ShowFooter = false;
			edit.ShowHeader = false;
			edit.ShowLines = false;
			edit.ExportMode = ExportMode.Value;

			// Reset number of dropdown rows
         edit.DropDownRows = (edit.DataSource as List<Lookup>).Count;
      }


      /// <summary>
      /// Calculate the first date of te given date's week.
      /// </summary>
      /// <param name="date">Date to be orientated in week.</param>
      /// <returns>The first date of the given date's week.</returns>
      public static DateTime FirstDateOfWeek(DateTime date)
      {
         // The result depends on the current thread's culture. For example, a Sunday steps back 6
         // days where weeks start on Monday, but stays put where they start on Sunday.
         CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
         DateTime result = date.Date;
         // At most 6 steps are taken, because one of any 7 consecutive days matches the first day
         // of the week.
         while (result.DayOfWeek != culture.DateTimeFormat.FirstDayOfWeek)
            result = result.AddDays(-1);
         return result;
      }


      /// <summary>
      /// Forces a full reload of all objects withing the collection, as well as 
      /// the collection itself.
      /// </summary>
      /// <param name="collection">Collection to iterate through and reload all records.</param>
      public static void ReloadCollection(XPBaseCollection collection)
      {
         // The collection is reloaded first, then each item. Items already held in the session
         // would otherwise keep their old property values. A null collection is ignored.
         if (collection != null)
         {
            // Reload collection
            collection.Reload();

            // Reload individual items
            foreach (XPBaseObject item in collection)
               item.Reload();
         }
      }


      /// <summary>
      /// Gets the total months between two dates, with exact accuracy between days.
      /// </summary>
      /// <param name="start">Start date.</param>
      /// <param name="finish">Finish date.</param>
      /// <returns></returns>
      public static Double GetTotalMonths(DateTime? start, DateTime? finish)
      {
         // A missing start yields 0, and a missing finish is measured up to today.
         if (!start.HasValue || start.HasValue == false)
            return 0;
         if (!finish.HasValue || finish.HasValue == false)
            finish = DateTime.Today;

         // Check if we need to swap dates
         double multi = 1;
         // When the dates are reversed they are swapped and the result is negated, so the month
         // count is signed.
         if (finish < start)
         {
            DateTime? swap = start;
            start = finish;
            finish = swap;
            multi = -1;
         }

         Double totalMonths = ((finish.Value.Year - start.Value.Year) * 12);
         totalMonths += finish.Value.Month - start.Value.Month;
         // 30.436875 is 365.2425 / 12, the mean Gregorian month in days, so days are counted as
         // fractions of an average month. For example, the 10th of one month to the 25th two
         // months later gives 2 + (25 - 10) / 30.436875, about 2.49.
         totalMonths -= start.Value.Day / 30.436875;
         totalMonths += finish.Value.Day / 30.436875;
         return totalMonths * multi;
      }


      /// <summary>
      /// Creates an input box to retrieve a string value from the user.
      /// </summary>
      /// <param name="title">Title to show for the input dialog.</param>
      /// <param name="promptText">Prompt to show to the user.</param>
      /// <param name="max">Maximum string length.</param>
      /// <param name="value">Reference to be populated with the entered string.</param>
      /// <returns>Result of the dialog box.</returns>
      public static DialogResult InputBox(
         String title, String promptText, Int32 max, ref String value)
      {
         // The form is built in code and disposed in the finally block below, which also disposes
         // its child controls.
         XtraForm form = new XtraForm();
         LabelControl label = new LabelControl();
         TextEdit textBox = new TextEdit();
         SimpleButton buttonOk = new SimpleButton();
         SimpleButton buttonCancel = new SimpleButton();

         // Setup form
         form.Text = title;
         label.Text = promptText;
         textBox.Text = value;
         textBox.Properties.MaxLength = max;

         // Setup buttons
         buttonOk.Text = "OK";
         buttonCancel.Text = "Cancel";
         buttonOk.DialogResult = DialogResult.OK;
         buttonCancel.DialogResult = DialogResult.Cancel;

         // Setup bounds
         label.AutoSizeMode = LabelAutoSizeMode.Vertical;
         label.SetBounds(16, 16, 320, 16);
         textBox.SetBounds(16, 32, label.Width, 20);
         // OK and Cancel are 72 pixels wide, 4 pixels apart and right-aligned with the label. With
         // the label at 16..336, Cancel starts at 264 and OK at 188.
         buttonOk.SetBounds(label.Right - 72 - 4 - 72, textBox.Bottom + 8, 72, 24);
         buttonCancel.SetBounds(label.Right - 72, buttonOk.Top, 72, 24);

         // Setup anchors
         label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         // Adding Right to the default Top | Left anchors makes the box stretch with the form.
         textBox.Anchor |= AnchorStyles.Right;
         buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

         // Setup the form
         form.ClientSize = new Size(label.Width + 32, buttonCancel.Bottom + 16);
         form.Controls.AddRange(new Control[] {
				label, textBox, buttonOk, buttonCancel });
         form.FormBorderStyle = FormBorderStyle.FixedDialog;
         form.StartPosition = FormStartPosition.CenterScreen;
         form.MinimizeBox = false;
         form.MaximizeBox = false;
         form.ShowIcon = false;
         form.ShowInTaskbar = false;
         form.AcceptButton = buttonOk;
         form.CancelButton = buttonCancel;

         // The entered text is written back even when the dialog is cancelled, so callers must
         // check the result before using value.
         try
         {
            // Show form
            DialogResult result = form.ShowDialog(Context.MainModule.View);

            // Save back input
            value = textBox.Text;

            return result;
         }
         finally
         {
            // Clean up
            form.Dispose();
         }
      }

      /// <summary>
      /// Creates an input box to retrieve a distance value from the user.
      /// </summary>
      /// <param name="title">Title to show for the input dialog.</param>
      /// <param name="promptText">Prompt to show to the user.</param>
      /// <param name="value">Reference to be populated with the entered distance.</param>
      /// <returns>Result of the dialog box.</returns>
      public static DialogResult DistanceInputBox(
         String title, String promptText, ref Double value)
      {
         XtraForm form = new XtraForm();
         LabelControl label = new LabelControl();
         UnitsEdit unitBox = new UnitsEdit();
         SimpleButton buttonOk = new SimpleButton();
         SimpleButton buttonCancel = new SimpleButton();

         // Setup form
         form.Text = title;
         label.Text = promptText;
         unitBox.Properties.FormatterType = FormatterType.Distance;
         unitBox.EditValue = value;

         // Setup buttons
         buttonOk.Text = "OK";
         buttonCancel.Text = "Cancel";
         buttonOk.DialogResult = DialogResult.OK;
         buttonCancel.DialogResult = DialogResult.Cancel;

         // Setup bounds
         label.AutoSizeMode = LabelAutoSizeMode.Vertical;
         label.SetBounds(16, 16, 320, 16);
         unitBox.SetBounds(16, 32, label.Width, 20);
         buttonOk.SetBounds(label.Right - 72 - 4 - 72, unitBox.Bottom + 8, 72, 24);
         buttonCancel.SetBounds(label.Right - 72, buttonOk.Top, 72, 24);

         // Setup anchors
         label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         unitBox.Anchor |= AnchorStyles.Right;
         buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

         // Setup the form
         form.ClientSize = new Size(label.Width + 32, buttonCancel.Bottom + 16);
         form.Controls.AddRange(new Control[] {
				label, unitBox, buttonOk, buttonCancel });
         form.FormBorderStyle = FormBorderStyle.FixedDialog;
         form.StartPosition = FormStartPosition.CenterScreen;
         form.MinimizeBox = false;
         form.MaximizeBox = false;
         form.ShowIcon = false;
         form.ShowInTaskbar = false;
         form.AcceptButton = buttonOk;
         form.CancelButton = buttonCancel;

         // value changes only when the result is OK and the editor's value converts to Double. A
         // failed conversion leaves it untouched.
         try
         {
            // Show form
            DialogResult result = form.ShowDialog(Context.MainModule.View);

            // Save back input
            if (result == DialogResult.OK)
               try { value = Convert.ToDouble(unitBox.EditValue); }
               catch { }

            return result;
         }
         finally
         {
            // Clean up
            form.Dispose();
         }
      }


      /// <summary>
      /// Returns a string with months and days based on the dates provided.
      /// </summary>
      /// <param name="start">Start date.</param>
      /// <param name="stop">Stop date.</param>
      /// <returns>A reabable string.</returns>
      public static String GetMonthsAndDays(DateTime? start, DateTime? stop)
      {
         // A missing start yields an empty string, and a missing stop is measured up to today.
         if (!start.HasValue || start.HasValue == false)
            return "";
         if (!stop.HasValue || stop.HasValue == false)
            stop = DateTime.Today;

         int months = 0;
         DateTime tempDate = start.Value;
         // Whole months are counted by stepping forward one calendar month at a time while the
         // next step does not pass the stop date. The remaining days are what is left after the
         // last step.
         while (tempDate.AddMonths(1) <= stop.Value)
         {
            tempDate = tempDate.AddMonths(1);
            months++;
         }
         // Days are truncated, so any time-of-day fraction is dropped.
         int days = (int)((TimeSpan)(stop.Value - tempDate)).TotalDays;

         // Force days to zero, when negative
         if (months < 0)
            months = 0;
         if (days < 0)
            days = 0;

         string result = "";
         if (months > 0)
            result = String.Format("{0} {1}", months, Global.Strings["Format.Months"]);
         // With no whole months the day count is always shown, even "0", so the result is never
         // empty unless start is missing. With whole months and zero days, only the months are
         // shown.
         if (days > 0 || months <= 0)
            result += String.Format("{0}{1} {2}", (months > 0 ? " " : ""), days, Global.Strings["Format.Days"]);

         return result;
      }


      /// <summary>
      /// Returns a boolean indicating whether the code is running in a designer.
      /// </summary>
      public static Boolean InDesigner()
      {
         // Reports true only when the host process is named "devenv", so other designer hosts are
         // not detected.
         Boolean result = false;
         Process curProcess = Process.GetCurrentProcess();
         try
         {
            result = curProcess.ProcessName.ToLower().Trim() == "devenv";
         }
         finally
         {
            curProcess.Dispose();
         }
         return result;
      }


      /// <summary>
      /// Returns the local URL of the requested marker.
      /// </summary>
      /// <param name="name">Marker part of the name.</param>
      /// <returns>Full path.</returns>
      public static String GetGeneralMarkerUrl(String name)
      {
         return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "markers", "general", name + ".png");
      }

      /// <summary>
      /// Returns the local URL of the requested marker based on the compass bearing.
      /// </summary>
      /// <param name="bearing">Bearing to match.</param>
      /// <returns>Full path.</returns>
      public static String GetDirectionMarkerUrl(double bearing)
      {
         // Rounds to the nearest multiple of 30 degrees by adding half a step before truncating.
         // For example, 44 becomes (59 / 30) * 30 = 30 and 46 becomes 60. Bearings of 345 and
         // above give 360, so a "360.png" marker is needed alongside "0.png".
         int bearingIncrement = (int)((bearing + 15) / 30) * 30; // keep in 30 degress multiples
         return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "markers", "directions", bearingIncrement + ".png");
      }


      /// <summary>
      /// Generates a series of split markers with the same number on them.
      /// </summary>
      /// <param name="number">Number to draw.</param>
      /// <returns>Full path.</returns>
      public static String GetSplitMarkerUrl(Int32 number)
      {
         // Check if it's already generated
         string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "markers", "splits", number + ".png");
         // A marker drawn earlier is reused from disk, so each number is rendered once per install
         // folder.
         if (File.Exists(file))
            return file;

         // Draw a marker from scratch
         Image image = Image.FromFile(GetGeneralMarkerUrl("Split"), true);

         // Assign graphics
         Graphics gfx = Graphics.FromImage(image);
         Font font = new Font("Tahoma", 6f);
         try
         {
            // Assign anit-aliased text
            gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // Setup text bounds
            Rectangle rect = new Rectangle(-1, -1, image.Width, image.Height);
            // The text rectangle is shifted one pixel up and left of the image bounds, which
            // nudges the centered number off true center.
            TextRenderer.DrawText(gfx, number.ToString(), font, rect, Color.White, System.Windows.Forms.TextFormatFlags.HorizontalCenter |
                                                                                    System.Windows.Forms.TextFormatFlags.NoClipping |
                                                                                    System.Windows.Forms.TextFormatFlags.SingleLine |
                                                                                    System.Windows.Forms.TextFormatFlags.VerticalCenter |
                                                                                    System.Windows.Forms.TextFormatFlags.NoPadding);

            // Save file
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The directory is created first because saving to a missing folder fails.
            image.Save(file, ImageFormat.Png);
         }
         finally
         {
            // Release
            gfx.Dispose();
            image.Dispose();
            font.Dispose();
         }

         return file;
      }


      /// <summary>
      /// Resizes a source image to the width and height provided.
      /// </summary>
      /// <param name="image">Source image</param>
      /// <param name="width">Desired width.</param>
      /// <param name="height">Desired height.</param>
      /// <param name="frame">Whether to put a small grey frame around the resized image.</param>
      /// <returns>The resized image.</returns>
      public static Bitmap ResizeImage(Image image, int width, int height, bool frame)
      {
         Bitmap bitmap = new Bitmap(width, height);
         using (Graphics graphics = Graphics.FromImage(bitmap))
         {
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            // With a frame, the image is drawn one pixel in from every edge, leaving a one-pixel
            // border for the rectangle.
            int offset = frame ? 1 : 0;
            graphics.DrawImage(image, offset, offset, bitmap.Width - (2 * offset), bitmap.Height - (2 * offset));
            if (frame)
            {
               // The rectangle ends at width - 1 and height - 1 because a one-pixel outline drawn
               // at the full size would fall outside the bitmap.
               graphics.DrawRectangle(Pens.LightGray, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
            }
         }
         // The caller owns the returned bitmap and must dispose it.
         return bitmap;
      }

      /// <summary>
      /// Calculates the minimum amount of calories, according to the Harris-Benedict equation.
      /// </summary>
      /// <param name="gender">Male or female.</param>
      /// <param name="weight">Weight in kg.</param>
      /// <param name="height">Height in cm.</param>
      /// <param name="age">Age in years.</param>
      /// <returns>Calories in kcal.</returns>
      public static Double CalcBasalMetabolicRate(
         TomShane.Velratec.Gender gender, double weight, double height, double age)
      {
         double result = 0;
         // For example, a male weighing 70 kg, 175 cm tall and aged 30 gives 66 + 962.5 + 875 -
         // 202.8 = 1700.7 kcal.
         if (gender == TomShane.Velratec.Gender.Male)
            result = 66.0 + (13.75 * weight) + (5.0 * height) - (6.76 * age);
         else
            result = 655.0 + (9.56 * weight) + (1.85 * height) - (4.68 * age);
         // Extreme inputs can make the formula negative, so the result is clamped to 0.
         return (result <= 0 ? 0 : result);
      }

      /// <summary>
      /// Calculates the most likely amount of calories, according to the Keytel equation (2005).
      /// </summary>
      /// <param name="gender">Male or female.</param>
      /// <param name="weight">Weight in kg.</param>
      /// <param name="height">Height in cm.</param>
      /// <param name="age">Age in years.</param>
      /// <param name="avgHeartRate">The average heartrate to assume for the duration of the exercise.</param>
      /// <param name="time">The length of the session.</param>
      /// <returns></returns>
      public static double CalcEnergyBurned(
         TomShane.Velratec.Gender gender, double weight, double height, double age, double avgHeartRate, TimeSpan time)
      {
         double result = 0;
         // Resting burn is 1.1 times the daily basal rate spread over 1440 minutes per day, times
         // the session minutes. It acts as a floor for the exercise estimate below.
         double restingCalories = 1.1 * CalcBasalMetabolicRate(gender, weight, height, age) / 1440 * time.TotalMinutes;

         if (gender == TomShane.Velratec.Gender.Male)
         {
            // The heart-rate regression yields kilojoules per minute, and dividing by 4.184
            // converts to kcal. For example, a male aged 30, weighing 70 kg, averaging 150 bpm for
            // 60 min gives 51.914 * 60 / 4.184, about 744 kcal.
            result = (((0.2017 * age) +
                       (0.09036 * weight) +
                       (0.6309 * avgHeartRate) -
                       55.0969) *
                     time.TotalMinutes / 4.184);
         }
         else
         {
            result = (((0.074 * age) -
                           (0.05741 * weight) +
                           (0.4472 * avgHeartRate) -
                           20.4022) *
                         time.TotalMinutes / 4.184);
         }

         // A low heart rate can make the regression small or negative, so the larger of the two
         // figures is kept. Height therefore only influences the result through this resting
         // floor.
         if (restingCalories > result)
            result = restingCalories;
         return (result <= 0 ? 0 : result);
      }


		/// <summary>
		/// Runs a check for any unproccessed challenges.
		/// </summary>
      public static void PeformChallengeCheck()
      {
			// InTransaction evaluation includes changes not yet committed in the session. The null
			// criteria loads every challenge, and the Processed filter runs in memory over that
			// list.
			using (XPCollection<Challenge> challenges = new XPCollection<Challenge>(PersistentCriteriaEvaluationBehavior.InTransaction,
				Context.Session, null))
			{
				// Loop through each challenge and check it
				foreach (Challenge challenge in challenges.Where(x => x.Processed == false))
				{
					// PerformCheck runs while the collection is still being enumerated.
					challenge.PerformCheck();
				}
			}
		}

		/// <summary>
		/// Returns the local URL of a managed document .
		/// </summary>
		/// <param name="document">Document file name.</param>
		/// <returns>Full path.</returns>
		public static String GetDocumentPath(String document)
		{
			// Resolved against the executable's folder, so the result does not depend on the
			// current working directory.
			return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Documents", document);
		}

		static Int32 CalcTrainingZone(Double hr, Double max)
		{
			int zone = 0;

			// A zero or negative max would divide by zero or flip the sign, so every point counts
			// as zone 0.
			if (max <= 0)
				return zone;

			// Zone is the heart-rate percentage of max in tens, minus 4, clamped to 0..5. For
			// example, hr 150 and max 200 gives (int)7.5 - 4 = 3. Anything at or above 90% of max
			// lands in zone 5, and anything below 50% lands in zone 0.
			zone = (int)((hr / max) * 10) - 4;
			if (zone > 5)
				zone = 5;
			if (zone < 0)
				zone = 0;
			return zone;
		}

		/// <summary>
		/// Calculates the Training Stress score based on HRmax.
		/// </summary>
		/// <param name="activity"></param>
		/// <returns></returns>
		public static Double CalcTrainingScore(Activity activity)
		{
			double result = 0;

			double hrMax = Context.Options.MaximumHeartRate;
			// Without a configured maximum heart rate the score stays 0 rather than being computed
			// against an unknown ceiling.
			if (hrMax > 0)
			{
				// Track points are grouped by zone, and their durations are summed in ticks before
				// converting to minutes. Each zone's minutes are then weighted by the zone number,
				// so time in zone 0 adds nothing. For example, 30 min in zone 3 plus 10 min in
				// zone 5 gives 90 + 50 = 140.
				var groups = activity.TrackPoints
					.GroupBy(g => CalcTrainingZone(g.HeartRate, hrMax))
					.Select(x => new { Zone = x.Key, Time = TimeSpan.FromTicks(x.Sum(v => v.Duration.Ticks)).TotalMinutes });

				// Add each group into the result var
				foreach (var group in groups)
					result += group.Time * group.Zone;
			}

			return result;
		}

      public static String GetDistanceColumnInterval(object val)
      {
         if (val == null)
            return "";

         // Imperial users get feet and everyone else gets metres, so the interval bounds apply to
         // the small unit of either system.
         LengthUnits distUnits = (Context.Options.DistanceUnits == LengthUnits.Ft || 
            Context.Options.DistanceUnits == LengthUnits.Mi ? 
            LengthUnits.Ft : LengthUnits.M);
         // val must be a boxed Double, because unboxing any other numeric type throws.
         double value = Length.Convert((double)val, Context.Options.DistanceUnits, distUnits);
         double lower = 0;
         double upper = 0;

         // Intervals are half-open: lower bound included, upper excluded.
         if (value < 10)
         {
            lower = 0;
            upper = 10;
         }
         else if (value >= 10 && value < 20)
         {
            lower = 10;
            upper = 20;
         }
         else if (value >= 20 && value < 50)
         {
            lower = 20;
            upper = 50;
         }
         else if (value >= 50 && value < 100)
         {
            lower = 50;
            upper = 100;
         }
         else if (value >= 100)
         {
            lower = 100;
            upper = 999;
         }

         // Labels look like "<10 m ", "10-20 m " or ">100 m ". The upper bound 999 only marks the
         // open-ended top interval and never appears in the text.
         string less = lower + "-";
         string high = upper.ToString();
         if (lower == 0)
            less = "<";
         if (upper == 999)
         {
            less = ">" + (int)lower;
            high = "";
         }
         return String.Format("{0}{1} {2} ", less, high, Units.ToString(distUnits));
      }


      public static String GetTimeColumnInterval(object val)
      {
         // val must be a non-null boxed TimeSpan, because unboxing anything else throws.
         double value = ((((TimeSpan)val).TotalHours));
         double lower = 0;
         double upper = 0;

         if (value < 1)
         {
            lower = 0;
            upper = 1;
         }
         else if (value >= 1 && value < 3)
         {
            lower = 1;
            upper = 3;
         }
         else if (value >= 3 && value < 6)
         {
            lower = 3;
            upper = 6;
         }
         else if (value >= 6 && value < 12)
         {
            lower = 6;
            upper = 12;
         }
         else if (value >= 12)
         {
            lower = 12;
            upper = 999;
         }

         // Labels look like "<1 ", "1-3 " or ">12 ", each followed by the localized hours text.
         // The upper bound 999 only marks the open-ended top interval.
         string less = lower + "-";
         string high = upper.ToString();
         if (lower == 0)
            less = "<";
         if (upper == 999)
         {
            less = ">" + (int)lower;
            high = "";
         }
         return String.Format("{0}{1} {2} ", less, high, Global.Strings["Format.Hours"]);
      }


      public static Int32 GetDistanceColumnGroup(Double value1, Double value2)
      {
         LengthUnits distUnits = (Context.Options.DistanceUnits == LengthUnits.Ft || 
            Context.Options.DistanceUnits == LengthUnits.Mi ? 
            LengthUnits.Ft : LengthUnits.M);
         double v1 = Length.Convert(value1, Context.Options.DistanceUnits, distUnits);
         double v2 = Length.Convert(value2, Context.Options.DistanceUnits, distUnits);
         // Returns 0 when both values fall in the same interval, so they group together. Otherwise
         // the ordinary comparison keeps groups ordered. The bounds 10, 20, 50 and 100 must stay
         // in step with GetDistanceColumnInterval.
         int result = Comparer.Default.Compare(v1, v2);

         if (v1 < 10 && v2 < 10)
            result = 0;
         else if (v1 >= 10 && v1 < 20 && v2 >= 10 && v2 < 20)
            result = 0;
         else if (v1 >= 20 && v1 < 50 && v2 >= 20 && v2 < 50)
            result = 0;
         else if (v1 >= 50 && v1 < 100 && v2 >= 50 && v2 < 100)
            result = 0;
         else if (v1 >= 100 && v2 >= 100)
            result = 0;

         return result;
      }


      public static Int32 GetTimeColumnGroup(TimeSpan value1, TimeSpan value2)
      {
         double v1 = value1.TotalHours;
         double v2 = value2.TotalHours;
         // Returns 0 when both durations fall in the same hour interval. Otherwise the plain
         // comparison orders them. The bounds 1, 3, 6 and 12 must stay in step with
         // GetTimeColumnInterval.
         int result = Comparer.Default.Compare(v1, v2);

         if (v1 < 1 && v2 < 1)
            result = 0;
         else if (v1 >= 1 && v1 < 3 && v2 >= 1 && v2 < 3)
            result = 0;
         else if (v1 >= 3 && v1 < 6 && v2 >= 3 && v2 < 6)
            result = 0;
         else if (v1 >= 6 && v1 < 12 && v2 >= 6 && v2 < 12)
            result = 0;
         else if (v1 >= 12 && v2 >= 12)
            result = 0;

         return result;
      }

      /// <summary>
      /// Returns the back color based on the 'Theme' user setting.
      /// </summary>
      /// <returns></returns>
      public static System.Drawing.Color GetThemeBackColor()
      {
         // Setup theme
         switch (Context.Options.Theme)
         {
            case Theme.Dark: return Color.FromArgb(104, 104, 104);
            case Theme.Silver: return Color.FromArgb(242, 246, 250);
            case Theme.Blue: return Color.FromArgb(240, 244, 255);
            case Theme.Black: return Color.FromArgb(160, 160, 160);
            default: return Color.White;
         }
      }


      public static System.Drawing.Color GetThemeDocumentColor()
      {
         Theme theme = Context.Options.Theme;

         switch (theme)
         {
            case Theme.Dark:
                  return Color.FromArgb(104, 104, 104);
            default:
                  return Color.White;
         }
      }


      public static System.Drawing.Color GetThemeTextColor()
      {
         Theme theme = Context.Options.Theme;

         switch (theme)
         {
            case Theme.Dark:
               return Color.FromArgb(235, 235, 235);
            case Theme.Black:
               // Black and every other theme except Dark use black text.
               return Color.Black;
            default:
               return Color.Black;
         }
      }

      /// <summary>
      /// Returns the SkinName of the assigned theme.
      /// </summary>
      /// <param name="theme">The theme to get.</param>
      /// <returns>The skin name.</returns>
      public static String GetThemeName(Theme theme)
      {
         switch (theme)
         {
            case Theme.Dark: return "Velratec Dark";
            case Theme.Silver: return "Office 2010 Silver";
            case Theme.Blue: return "Office 2010 Blue";
            case Theme.Black: return "Office 2010 Black";
            default: return "Velratec Default";
         }
      }

		/// <summary>
		/// Sets the 'MenuManager' property for all controls that have it based on the main window menu manager.
		/// </summary>
		public static void SetMenuManager(Control root)
		{
			foreach (Control ctl in root.Controls)
			{
				// Any control exposing a public property named "MenuManager" receives the main
				// menu manager, whatever its type.
				PropertyInfo pInfo = ctl.GetType().GetProperty("MenuManager");
				if (pInfo != null)
					pInfo.SetValue(ctl, Context.MenuManager, null);

				// The walk is recursive, so controls nested inside panels and containers are
				// reached as well.
				if (ctl.HasChildren)
					SetMenuManager(ctl);
			}
		}

      /// <summary>
      /// Updates the split index for each trackpoint based on the duration of the point.
      /// </summary>
      /// <param name="points">The collection of points to iterate through.</param>
      public static void UpdateSplits(TrackPointCollection points)
      {
         // Renumbers splits to consecutive indices in collection order, starting at 1 on the first
         // change. Leading points whose split is 0 stay 0. For example, 0,0,3,3,7 becomes
         // 0,0,1,1,2. A value that reappears after a different one gets a new index, so 3,7,3
         // becomes 1,2,3.
         Int32 split = 0;
         Int32 newSplit = 0;

         // Iterate each point
         foreach (TrackPoint point in points)
         {
            // If not the same recalculate the split index
            if (point.Split != newSplit)
            {
               newSplit = point.Split;
               split++;
            }

            // Update the split index
            point.Split = split;
         }
      }

      /// <summary>
      /// Decompresses a zip file.
      /// </summary>
      /// <param name="file">Filename of zip file.</param>
      /// <param name="outDir">Output path for uncompressed files.</param>
      public static List<String> DecompressFiles(String file, String outDir)
      {
         // Only files actually written are returned. Directory entries and entries resolving
         // outside the output folder are left out.
         List<String> paths = new List<String>();

         // Resolve the output folder so that every entry can be kept inside it
         string basePath = Path.GetFullPath(String.IsNullOrEmpty(outDir) ? "." : outDir);
         // The trailing separator makes the prefix test below match whole folder names, so an
         // output folder "out" does not accept paths under "output". An empty folder resolves
         // against the working directory.
         if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            basePath += Path.DirectorySeparatorChar;

         // Open up our compressed file as a zipInput-Stream
         using (ZipInputStream streamInput = new ZipInputStream(File.OpenRead(file)))
         {
            // Iterate through files in compressed archive and decompress them
            ZipEntry entry;
            while ((entry = streamInput.GetNextEntry()) != null)
            {
               string directoryName = Path.Combine(outDir, Path.GetDirectoryName(entry.Name));
               string fileName = Path.Combine(directoryName, Path.GetFileName(entry.Name));

               // Skip entries that would resolve outside the output folder
               string fullDirectory = Path.GetFullPath(directoryName.Length > 0 ? directoryName : ".");
               if (!fullDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                  fullDirectory += Path.DirectorySeparatorChar;
               // Entry names containing ".." or rooted paths can resolve outside the output
               // folder. Such entries are skipped before any directory or file is created.
               if (!fullDirectory.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                  continue;
               // The file path is checked separately from its directory because a file name alone
               // can still resolve elsewhere. Entries with an empty file name are directories and
               // only need the directory check.
               if (Path.GetFileName(entry.Name) != String.Empty &&
                  !Path.GetFullPath(fileName).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                  continue;

               // create directory
               if (directoryName.Length > 0 && !Directory.Exists(directoryName))
               {
                  Directory.CreateDirectory(directoryName);
               }

               // An empty file name marks a directory entry, which was already handled by creating
               // the directory above.
               if (Path.GetFileName(entry.Name) != String.Empty)
               {
                  using (FileStream streamWriter = File.Create(fileName))
                  {
                     int count = 2048;
                     byte[] data = new byte[2048];

                     while (true)
                     {
                        // The zip stream reports 0 at the end of the current entry, not the whole
                        // archive, so each entry is copied in 2048-byte chunks until then.
                        count = streamInput.Read(data, 0, data.Length);
                        if (count > 0)
                        {
                           streamWriter.Write(data, 0, count);
                        }
                        else
                        {
                           break;
                        }
                     }

							paths.Add(fileName);
						}
               }
            }
         }

			return paths;
		}

		/// <summary>
		/// Gets the color to use for a particular category.
		/// </summary>
		/// <param name="category">Category to check.</param>
		/// <returns></returns>
		public static Color GetCategoryColor(ActivityCategory category)
		{
			// Each call opens its own unit of work, so the lookup does not depend on the caller's
			// session.
			using (UnitOfWork unit = new UnitOfWork())
			{
				// Find category color entity
				CategoryColor color = unit.Query<CategoryColor>().FirstOrDefault(x => x.Category == category);

				// If not null, return it.
				if (color != null)
					return Color.FromArgb((int)color.Color);
			}

			// else return default
			return Color.WhiteSmoke;
		}

		/// <summary>
		/// Including setup of grid columns and data source.
		/// </summary>
		/// <param name="editor">Reference to grid look up.</param>
		public static void SetupCategoryLookupEdit(ref GridLookUpEdit editor)
		{
			// Setup repository properties
			editor.Properties.ShowFooter = false;
			editor.Properties.PopupSizeable = false;
			// The popup height is fixed at 506, and its width follows the editor less 2 pixels.
			// The Resize handler below keeps the width current after layout changes.
			editor.Properties.PopupFormSize = new Size(editor.Width - 2, 506);
			editor.Properties.ViewType = GridLookUpViewType.GridView;
			editor.Properties.View.OptionsView.ShowDetailButtons = false;
			editor.Properties.View.OptionsView.ShowFooter = false;
			editor.Properties.View.OptionsView.ShowGroupedColumns = false;
			editor.Properties.View.OptionsView.ShowGroupPanel = false;
			editor.Properties.View.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			editor.Properties.View.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			editor.Properties.View.OptionsView.ShowIndicator = false;
			editor.Properties.View.OptionsView.ShowColumnHeaders = false;
			editor.Properties.View.OptionsBehavior.AutoExpandAllGroups = true;
			editor.Properties.View.OptionsBehavior.Editable = false;
			editor.Properties.View.OptionsBehavior.ReadOnly = true;
			editor.Properties.View.OptionsMenu.EnableColumnMenu = false;
			editor.Properties.View.OptionsMenu.EnableFooterMenu = false;
			editor.Properties.View.OptionsMenu.EnableGroupPanelMenu = false;
			editor.Properties.View.OptionsCustomization.AllowColumnMoving = false;
			editor.Properties.View.OptionsCustomization.AllowColumnResizing = false;
			editor.Properties.View.OptionsCustomization.AllowFilter = false;
			editor.Properties.View.OptionsCustomization.AllowGroup = false;
			editor.Properties.View.OptionsCustomization.AllowSort = false;

			// Add event handler to resize popup when the outer control is resized
			editor.Resize += (sender, args) =>
			{
				(sender as GridLookUpEdit).Properties.PopupFormSize = new Size((sender as GridLookUpEdit).Width - 2, 506);
			};

			// Setup lookup columns
			editor.Properties.View.GroupFormat = "{1}";
			// Text is the display member even though its column is hidden, so the edit box shows
			// the text while Key is stored.
			editor.Properties.ValueMember = "Key";
			editor.Properties.DisplayMember = "Text";

			// Setup category column
			GridColumn column = editor.Properties.View.Columns.Add();
			column.FieldName = "Key";
			column.Caption = "Category";
			column.SortIndex = 1;
			column.Visible = true;
			RepositoryItemLookUpEdit editCategory = new RepositoryItemLookUpEdit();
			SetupLookupEdit(ref editCategory, typeof(ActivityCategory), 0);
			column.ColumnEdit = editCategory;

			// Setup group column
			column = editor.Properties.View.Columns.Add();
			column.FieldName = "Group";
			column.Caption = "Group";
			// Grouping by this column with all groups auto-expanded shows categories under their
			// group headings. The group format above shows only the group's display text in each
			// heading.
			column.GroupIndex = 0;
			// Groups are sorted by the underlying enum value rather than by their display text.
			column.SortMode = ColumnSortMode.Value;
			RepositoryItemLookUpEdit editGroup = new RepositoryItemLookUpEdit();
			SetupLookupEdit(ref editGroup, typeof(ActivityCategoryGroup), 0);
			column.ColumnEdit = editGroup;

			// Setup text column
			column = editor.Properties.View.Columns.Add();
			column.FieldName = "Text";
			column.Caption = "Text";
			// The column must exist for Text to be usable as the display member, but it is not
			// shown in the popup.
			column.Visible = false;

			// Assign data
			editor.Properties.DataSource = GetCategoryData();
		}

		/// <summary>
		/// Gets the category group for the specified category.
		/// </summary>
		/// <param name="category">Child category</param>
		/// <returns></returns>
      public static ActivityCategoryGroup GetCategoryGroup(ActivityCategory category)
      {
         // category must be a defined member of ActivityCategory. Its name is used to find the
         // member, and an undefined value yields no member and throws on the index below.
         ActivityCategoryGroup result = ActivityCategoryGroup.None;

         // Get member
         MemberInfo[] info = typeof(ActivityCategory).GetMember(category.ToString());

         // Get attribute
         object[] groups = info[0].GetCustomAttributes(typeof(ActivityCategoryGroupAttribute), false);
         // Members without the group attribute fall back to ActivityCategoryGroup.None.
         result = (groups.Length > 0 ? (groups[0] as ActivityCategoryGroupAttribute).Group : ActivityCategoryGroup.None);

         return result;
      }

		/// <summary>
		/// Row type for the category grid lookup. Key is the stored value, Group drives the
		/// grouping, and Text is the display text.
		/// </summary>
		class CategoryData {
			public ActivityCategory Key { get; set; }
			public ActivityCategoryGroup Group { get; set; }
			public String Text { get; set; }
      }

		/// <summary>
		/// Rows follow the order reflection returns the enum fields. A LookupKeyAttribute replaces
		/// the key, but Text is always taken from the final key.
		/// </summary>
		static IEnumerable<CategoryData> GetCategoryData()
		{
			List<CategoryData> list = new List<CategoryData>();

			// Generate lookup list using definition fields 
			foreach (FieldInfo info in typeof(ActivityCategory).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
			{
				// Use the enum value as the category key
				ActivityCategory key = (ActivityCategory)(info.GetValue(null));
				ActivityCategoryGroup group = ActivityCategoryGroup.None;

				//
				// Begin validate alternate lookup attributes
				// 

				// Use alternate lookup key if one is available
				object[] keys = info.GetCustomAttributes(typeof(LookupKeyAttribute), true);
				if (keys.Length > 0)
					key = (ActivityCategory)((LookupKeyAttribute)keys[0]).Key;

				// Get group for category
				object[] groups = info.GetCustomAttributes(typeof(ActivityCategoryGroupAttribute), true);
				if (groups.Length > 0)
					group = (groups[0] as ActivityCategoryGroupAttribute).Group;

				//
				// End validate alternate lookup attributes
				// 

				// Add value to lookup list
				list.Add(new CategoryData() { Key = key, Group = group, Text = key.ToLookupValue() });
			}

			return list;
		}

	}	// class

}	// namespace
