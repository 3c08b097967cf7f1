/*
 * Defines a small XPO model of owners that aggregate items, with an enum, a comma-separated
 * converter for an int array and a computed Speed, and runs it through in-memory and file-backed
 * data layers. The tests check round trips through a data file, criteria and LINQ queries, nested
 * units of work with rollback, deletion of aggregated children, and rejected criteria strings.
 * Tests that replace XpoDefault.DataLayer restore it in finally, since it is shared process-wide.
 * The last test drives the layout menu through MainWindowFixture, answering the name input box
 * before each command opens it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Exceptions;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	enum XKind { Road, Mountain }

	/// <summary>
	/// Stores an int array as comma-joined text and back, for example {7, 8} as "7,8"; null passes
	/// through unchanged both ways.
	/// </summary>
	class XCsvConverter : ValueConverter
	{
		public override Type StorageType => typeof(string);
		public override object ConvertToStorageType(object value) => value == null ? null : string.Join(",", (int[])value);
		public override object ConvertFromStorageType(object value) => value == null ? null : ((string)value).Split(',').Select(int.Parse).ToArray();
	}

	[NonPersistent]
	abstract class XBase : XPBaseObject
	{
		int id;
		[Key(true)]
		public int Id { get { return id; } set { SetPropertyValue("Id", ref id, value); } }
		protected XBase(Session session) : base(session) { }
	}

	[Persistent("Owners")]
	class XOwner : XBase
	{
		string name;
		[Size(32)]
		public string Name { get { return name; } set { SetPropertyValue("Name", ref name, value); } }
		/// <summary>
		/// Aggregated makes the items part of the owner, so deleting an owner marks its items for
		/// deletion too, as the third test checks.
		/// </summary>
		[Association("Owner-Item", typeof(XItem)), Aggregated]
		public XPCollection<XItem> Items { get { return GetCollection<XItem>("Items"); } }
		public XOwner(Session session) : base(session) { }
	}

	[Persistent("Items")]
	class XItem : XBase
	{
		XOwner owner;
		string name;
		XKind kind;
		DateTime date;
		TimeSpan time;
		double distance;
		byte[] data;
		/// <summary>
		/// The association name pairs this reference with XOwner.Items, keeping both ends in step.
		/// </summary>
		[Association("Owner-Item")]
		public XOwner Owner { get { return owner; } set { SetPropertyValue("Owner", ref owner, value); } }
		public string Name { get { return name; } set { SetPropertyValue("Name", ref name, value); } }
		public XKind Kind { get { return kind; } set { SetPropertyValue("Kind", ref kind, value); } }
		public DateTime Date { get { return date; } set { SetPropertyValue("Date", ref date, value); } }
		public TimeSpan Time { get { return time; } set { SetPropertyValue("Time", ref time, value); } }
		public double Distance { get { return distance; } set { SetPropertyValue("Distance", ref distance, value); } }
		public byte[] Data { get { return data; } set { SetPropertyValue("Data", ref data, value); } }
		/// <summary>
		/// Kept in XPO's property store rather than a field and saved as a string column through
		/// XCsvConverter.
		/// </summary>
		[ValueConverter(typeof(XCsvConverter))]
		public int[] Laps { get { return GetPropertyValue<int[]>("Laps"); } set { SetPropertyValue("Laps", value); } }
		/// <summary>
		/// Computed, not stored; a zero time gives 0 instead of dividing by zero. With Fill's data
		/// b is 42.5/2 = 21.25, c is 80/4 = 20 and a is 0.
		/// </summary>
		public double Speed { get { return time.TotalHours == 0 ? 0 : distance / time.TotalHours; } }
		public XItem(Session session) : base(session) { }
	}

	public class XpoTests
	{
		/// <summary>
		/// Tom owns b and a, Ann owns nothing and c has no owner. The unit of work is committed and
		/// returned open so callers query the same session; disposing it is up to them.
		/// </summary>
		static UnitOfWork Fill(IDataLayer layer)
		{
			var uow = new UnitOfWork(layer);
			var owner = new XOwner(uow) { Name = "Tom" };
			new XOwner(uow) { Name = "Ann" };
			new XItem(uow) { Owner = owner, Name = "b", Kind = XKind.Mountain, Date = new DateTime(2024, 5, 1, 8, 30, 0), Time = TimeSpan.FromHours(2), Distance = 42.5, Data = new byte[] { 1, 2, 3 }, Laps = new[] { 7, 8 } };
			new XItem(uow) { Owner = owner, Name = "a", Distance = 10 };
			new XItem(uow) { Name = "c", Distance = 80, Time = TimeSpan.FromHours(4) };
			uow.CommitChanges();
			return uow;
		}

		/// <summary>
		/// Each call gets its own empty store, so tests share no data.
		/// </summary>
		static IDataLayer MemoryLayer() => new SimpleDataLayer(new InMemoryDataStore());

		[Fact]
		public void DataFileIsReadBackByANewDataLayer()
		{
			string path = Path.Combine(Path.GetTempPath(), "xpo-" + Guid.NewGuid() + ".data2");
			IDataLayer saved = XpoDefault.DataLayer;
			try
			{
				// DatabaseAndSchema creates the file and tables; Fill's commit is what makes the
				// file exist on disk.
				XpoDefault.DataLayer = XpoDefault.GetDataLayer(InMemoryDataStore.GetConnectionString(path), AutoCreateOption.DatabaseAndSchema);
				Fill(XpoDefault.DataLayer).Dispose();
				Assert.True(File.Exists(path));

				// A second layer over the same file reads the data back, and the argument-less
				// UnitOfWork uses XpoDefault.DataLayer, which is why that is replaced.
				XpoDefault.DataLayer = XpoDefault.GetDataLayer(InMemoryDataStore.GetConnectionString(path), AutoCreateOption.SchemaAlreadyExists);
				var uow = new UnitOfWork();
				var owner = uow.FindObject<XOwner>(CriteriaOperator.Parse("Name = ?", "Tom"));
				// Sorted because the collection's order is not what is under test.
				Assert.Equal(new[] { "a", "b" }, owner.Items.Select(i => i.Name).OrderBy(n => n));
				var b = owner.Items.Single(i => i.Name == "b");
				Assert.Same(owner, b.Owner);
				Assert.Equal(XKind.Mountain, b.Kind);
				Assert.Equal(new DateTime(2024, 5, 1, 8, 30, 0), b.Date);
				Assert.Equal(TimeSpan.FromHours(2), b.Time);
				Assert.Equal(42.5, b.Distance);
				Assert.Equal(new byte[] { 1, 2, 3 }, b.Data);
				Assert.Equal(new[] { 7, 8 }, b.Laps);
				// The same session hands back the same instance for a key, and an unknown key
				// gives null.
				Assert.Same(b, uow.GetObjectByKey<XItem>(b.Id));
				Assert.Null(uow.GetObjectByKey<XItem>(9999));

				// A control character in the name checks that it survives the file round trip.
				b.Name = "changed\u0001";
				uow.CommitChanges();
				// A third layer opened with None sees the committed change; with None a missing
				// file throws instead of being created.
				var fresh = new UnitOfWork(XpoDefault.GetDataLayer(InMemoryDataStore.GetConnectionString(path), AutoCreateOption.None));
				Assert.Equal("changed\u0001", fresh.GetObjectByKey<XItem>(b.Id).Name);
				Assert.Throws<DevExpress.Xpo.DB.Exceptions.UnableToOpenDatabaseException>(() => XpoDefault.GetDataLayer(InMemoryDataStore.GetConnectionString(path + ".missing"), AutoCreateOption.None));
			}
			finally
			{
				XpoDefault.DataLayer = saved;
				File.Delete(path);
			}
		}

		[Fact]
		public void CriteriaAndLinqQueriesFindObjects()
		{
			var uow = Fill(MemoryLayer());
			var owner = uow.FindObject<XOwner>(new BinaryOperator("Name", "Tom"));
			// Parses the criteria with positional arguments and sorts by Name so expected arrays
			// can be written in order.
			Func<string, object[], string[]> names = (criteria, args) =>
				new XPCollection<XItem>(uow, CriteriaOperator.Parse(criteria, args), new SortProperty("Name", SortingDirection.Ascending)).Select(i => i.Name).ToArray();

			// "%" matches every name, so only Distance > 20 filters: b at 42.5 and c at 80.
			Assert.Equal(new[] { "b", "c" }, names("Distance > ? and Name like ?", new object[] { 20, "%" }));
			Assert.Equal(new[] { "b" }, names("Kind = ? and Owner.Name = ?", new object[] { XKind.Mountain, "Tom" }));
			Assert.Equal(new[] { "c" }, names("Owner is null", new object[0]));
			// b has Data but a Speed of 21.25, so the negated condition keeps it.
			Assert.Equal(new[] { "a", "b" }, names("Owner = ? and not (Data is not null and Speed > 100)", new object[] { owner }));
			// No item's distance lies in 100 to 200, so only the name list selects.
			Assert.Equal(new[] { "a", "c" }, names("Name in ('a', 'c') or Distance between (100, 200)", new object[0]));
			// c's speed is exactly 20, so the inclusive comparison keeps it.
			Assert.Equal(new[] { "b", "c" }, names("Speed >= 20", new object[0]));
			// Only b has a Date later than that midnight; a and c keep the default date, and c
			// also has no owner.
			Assert.Equal(new[] { "b" }, new XPCollection<XItem>(uow, new BinaryOperator("Date", new DateTime(2024, 5, 1), BinaryOperatorType.Greater) & new UnaryOperator(UnaryOperatorType.Not, new NullOperator("Owner"))).Select(i => i.Name));

			Assert.Equal(new[] { "c", "b" }, uow.Query<XItem>().Where(x => x.Distance > 20).OrderByDescending(x => x.Distance).Select(x => x.Name).ToList());
			string tom = "TOM";
			// Upper-casing against a captured variable matches Tom's two items, a and b.
			Assert.Equal(2, uow.Query<XItem>().Count(x => x.Owner.Name.ToUpper() == tom));
			Assert.True(uow.Query<XOwner>().Any(x => x.Items.Any(i => i.Kind == XKind.Mountain)));
			Assert.Equal("Ann", uow.Query<XOwner>().FirstOrDefault(x => !x.Items.Any()).Name);
			Assert.Null(uow.Query<XItem>().FirstOrDefault(x => x.Distance < 0));

			// The unsaved item is invisible to Query, which reads the store, but found by
			// QueryInTransaction and by InTransaction evaluation.
			var unsaved = new XItem(uow) { Name = "new", Distance = 30 };
			Assert.Equal(2, uow.Query<XItem>().Count(x => x.Distance > 20));
			Assert.Equal(3, uow.QueryInTransaction<XItem>().Count(x => x.Distance > 20));
			Assert.Same(unsaved, uow.FindObject<XItem>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("Name = 'new'")));

			// InTransaction with null criteria takes every item including the unsaved one, sorted
			// by Distance descending: c 80, b 42.5, new 30, a 10.
			var grid = new XPCollection<XItem>(PersistentCriteriaEvaluationBehavior.InTransaction, uow, null);
			((System.ComponentModel.IBindingList)grid).ApplySort(System.ComponentModel.TypeDescriptor.GetProperties(typeof(XItem))["Distance"], System.ComponentModel.ListSortDirection.Descending);
			Assert.Equal(new[] { "c", "b", "new", "a" }, grid.Select(i => i.Name));
			Assert.Equal("Name", ((System.ComponentModel.ITypedList)grid).GetItemProperties(null)["Name"].Name);
		}

		[Fact]
		public void ChangesAreTrackedNestedAndRolledBackAndAggregatesDeleted()
		{
			var uow = Fill(MemoryLayer());
			var owner = uow.FindObject<XOwner>(CriteriaOperator.Parse("Name = ?", "Tom"));
			var changes = 0;
			var saves = 0;
			// Counts property changes only on objects pending a save.
			uow.ObjectChanged += (s, e) => { if (e.Reason == ObjectChangeReason.PropertyChanged && uow.IsObjectToSave(e.Object)) changes++; };
			uow.ObjectsSaved += (s, e) => saves++;

			// The nested unit works on copies; the parent sees nothing until the nested commit,
			// which passes changes up to the parent, not to the store.
			using (var nested = uow.BeginNestedUnitOfWork())
			{
				var copy = nested.GetObjectByKey<XOwner>(owner.Id);
				Assert.NotSame(owner, copy);
				copy.Name = "Thomas";
				new XItem(nested) { Owner = copy, Name = "d" };
				Assert.Equal("Tom", owner.Name);
				nested.CommitChanges();
				Assert.Same(owner, nested.GetParentObject(copy));
			}
			Assert.Equal("Thomas", owner.Name);
			Assert.Equal(3, owner.Items.Count);
			Assert.True(uow.IsObjectToSave(owner));
			Assert.True(changes > 0);

			// Discards the parent's uncommitted changes, bringing back the old name and two items.
			uow.RollbackTransaction();
			Assert.Equal("Tom", owner.Name);
			Assert.Equal(2, owner.Items.Count);

			// The list is taken before deleting so each aggregated item can be checked afterwards.
			var items = owner.Items.ToList();
			uow.Delete(owner);
			Assert.True(uow.IsObjectToDelete(owner) && items.All(i => uow.IsObjectToDelete(i)));
			uow.CommitChanges();
			// One commit raises ObjectsSaved once.
			Assert.Equal(1, saves);
			// A new session on the same layer sees only the store: the ownerless item and the
			// other owner remain.
			var fresh = new UnitOfWork(uow.DataLayer);
			Assert.Equal(new[] { "c" }, fresh.Query<XItem>().Select(x => x.Name).ToList());
			Assert.Equal(new[] { "Ann" }, fresh.Query<XOwner>().Select(x => x.Name).ToList());
		}

		[Fact]
		public void AboutReadsTheDatafileVersionTheDataFileHoldsAfterARestart()
		{
			string path = Path.Combine(Path.GetTempPath(), "xpo-" + Guid.NewGuid() + ".xml");
			IDataLayer saved = XpoDefault.DataLayer;
			// a start: the data file opened, then SystemData's statics read its row as About first uses the class
			Action start = () =>
			{
				Datafile.Initialize(path);
				// Static initialisation normally runs once per process, so invoking it again makes
				// the second start reload from the file.
				typeof(SystemData).TypeInitializer.Invoke(null, null);
			};
			try
			{
				start();
				SystemData.SetDatafileVersion("2026.12.11");
				start();
				Assert.Equal("2026.12.11", SystemData.GetDatafileVersion());
			}
			finally
			{
				XpoDefault.DataLayer = saved;
				File.Delete(path);
			}
		}

		[Fact]
		public void BadCriteriaStringsDoNotParse()
		{
			// Each string is malformed differently: a doubled operator, a placeholder without an
			// argument, an unclosed parenthesis and an incomplete is.
			Assert.Throws<CriteriaParserException>(() => CriteriaOperator.Parse("Name = = ?", "x"));
			Assert.Throws<CriteriaParserException>(() => CriteriaOperator.Parse("Name = ?"));
			Assert.Throws<CriteriaParserException>(() => CriteriaOperator.Parse("(Name = 'x'"));
			Assert.Throws<CriteriaParserException>(() => CriteriaOperator.Parse("Name is"));
		}
	}

	// a query finds what the store holds: layouts are looked up by name in GridLayout's session, renamed in LayoutManager's
	public class XpoLayoutTests : MainWindowFixture
	{
		[Fact]
		public void LayoutRenamedFromTheLayoutMenuIsLoadedAndSavedOverByItsNewName()
		{
			OpenNewProject();
			var menu = Get<BarSubItem>(module.View, "bmiHomeLayout");
			var splits = Get<BarCheckItem>(module.View, "bmiLayoutSplits");
			// Matches commands by Name and saved layouts by Caption, returning an array so
			// duplicates can be counted.
			Func<string, BarButtonItem[]> items = name => menu.ItemLinks.Cast<BarItemLink>().Select(x => x.Item).OfType<BarButtonItem>().Where(x => x.Name == name || x.Caption == name).ToArray();
			// the save and rename commands ask for the layout's name in an input box
			Action<string, string> ask = (command, name) =>
			{
				// Registered before the click so the handler is in place when the input box opens.
				Answer(x => x.GetType() == typeof(XtraForm), x =>
				{
					x.Controls.OfType<TextEdit>().Single().Text = name;
					x.Controls.OfType<SimpleButton>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
				});
				items(command)[0].PerformClick();
			};

			// Start with splits off so "Compact A" is saved without them and "Full A" with them.
			if (splits.Checked)
				splits.PerformClick();
			ask("bmiViewSaveAs", "Compact A");
			splits.PerformClick();
			ask("bmiViewSaveAs", "Full A");
			items("Compact A")[0].PerformClick();
			ask("bmiViewRename", "Compact Z");

			// Loading each layout restores its own splits state.
			items("Full A")[0].PerformClick();
			Assert.True(splits.Checked);
			items("Compact Z")[0].PerformClick();
			Assert.False(splits.Checked);
			// Saving under an existing name overwrites it instead of adding a second entry.
			ask("bmiViewSaveAs", "Compact Z");
			Assert.Single(items("Compact Z"));
		}
	}
}
