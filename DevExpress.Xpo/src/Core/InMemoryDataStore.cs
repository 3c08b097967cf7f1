/*
 * Keeps a small database in memory and in one XML file: a store holds named tables, and a table
 * holds columns, rows and indexes. A row keeps its values in an array indexed by column position;
 * every value write through a row, and every added or deleted row, bumps the table's Version, and
 * an index rebuilds its lookup dictionary on its next search once it sees another version. Select
 * narrows the candidate rows through indexes where it can, then tests each candidate against the
 * statement's condition. WriteXml writes a temporary file that replaces the target at the end;
 * ReadXml replaces all tables and rebuilds columns, then indexes, then rows, because indexes and
 * cells need the columns first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Generators;

namespace DevExpress.Xpo.DB.Helpers {
	public class InMemoryColumn {
		public readonly InMemoryTable Table;
		public readonly string Name;
		/// <summary>
		/// Position of this column's value in each row's array; equals the number of columns the
		/// table had when the column was added.
		/// </summary>
		public readonly int ColumnIndex;
		public Type Type;
		internal InMemoryColumn(InMemoryTable table, string name, int columnIndex, Type type) {
			Table = table;
			Name = name;
			ColumnIndex = columnIndex;
			Type = type;
		}
		/// <summary>
		/// Scans every index of the table on each call.
		/// </summary>
		public bool HasIndexes { get { return Table.Indexes.Any(i => i.Columns.Contains(this)); } }
		public override string ToString() { return Name; }
	}
	public class InMemoryRow {
		/// <summary>
		/// May be shorter than the table's column list when columns were added after the row was
		/// created.
		/// </summary>
		object[] values;
		internal InMemoryRow(int count) { values = new object[count]; }
		public object this[InMemoryColumn column] {
			// A column added after this row was created reads as null instead of failing.
			get { return column.ColumnIndex < values.Length ? values[column.ColumnIndex] : null; }
			set {
				// Grows the array to the table's current column count: a row made when the table
				// had 2 columns grows to 5 when a value is written to column index 4 of a 5-column
				// table.
				if(column.ColumnIndex >= values.Length) Array.Resize(ref values, column.Table.Columns.Count);
				values[column.ColumnIndex] = value;
				// Any write, even of an unchanged value, makes every index of the table rebuild on
				// its next search.
				column.Table.Changed();
			}
		}
	}
	public class InMemoryRowList : List<InMemoryRow> {
		readonly InMemoryTable table;
		internal InMemoryRowList(InMemoryTable table) { this.table = table; }
		public InMemoryIndexWrapper FindIndex(InMemoryColumn[] columns) {
			// Matches only an index over exactly these columns in the same order: an index on (A,
			// B) is not found for (B, A) or for A alone.
			return table.Indexes.FirstOrDefault(i => i.Columns.SequenceEqual(columns));
		}
	}
	// An index over some columns of a table; rebuilt when the table changed since the last search.
	public class InMemoryIndexWrapper {
		readonly InMemoryTable table;
		readonly List<InMemoryColumn> columns;
		public readonly bool Unique;
		Dictionary<string, List<InMemoryRow>> map;
		/// <summary>
		/// A table's Version starts at 0 and only grows, so the first Find always builds the map.
		/// </summary>
		int version = -1;
		internal InMemoryIndexWrapper(InMemoryTable table, IEnumerable<InMemoryColumn> columns, bool unique) {
			this.table = table;
			this.columns = columns.ToList();
			Unique = unique;
		}
		public IList<InMemoryColumn> Columns { get { return columns; } }
		/// <summary>
		/// Joins the values into one string with a separator character; null gets its own marker, a
		/// DateTime becomes its tick count, an enum its integer value and anything else its
		/// invariant-culture text, so an enum value and its stored integer produce the same key.
		/// </summary>
		internal static string MakeKey(IEnumerable<object> values) {
			return string.Join("\u0001", values.Select(v => v == null ? "\u0002" : v is DateTime ? ((DateTime)v).Ticks.ToString(CultureInfo.InvariantCulture) : Convert.ToString(v is Enum ? Convert.ToInt64(v) : v, CultureInfo.InvariantCulture)));
		}
		/// <summary>
		/// The values must come in the order of Columns; the whole table is scanned only when it
		/// changed since the last search, otherwise this is one dictionary lookup, and a key with
		/// no rows gives a new empty list.
		/// </summary>
		public IList<InMemoryRow> Find(object[] values) {
			if(version != table.Version) {
				map = new Dictionary<string, List<InMemoryRow>>();
				foreach(InMemoryRow row in table.Rows) {
					string key = MakeKey(columns.Select(c => row[c]));
					List<InMemoryRow> list;
					if(!map.TryGetValue(key, out list)) map.Add(key, list = new List<InMemoryRow>());
					list.Add(row);
				}
				// Recorded after the rebuild, so later searches reuse the map until the next
				// change.
				version = table.Version;
			}
			List<InMemoryRow> result;
			return map.TryGetValue(MakeKey(values), out result) ? result : new List<InMemoryRow>();
		}
	}
	public class InMemoryTable {
		public readonly string Name;
		readonly List<InMemoryColumn> columns = new List<InMemoryColumn>();
		readonly List<InMemoryIndexWrapper> indexes = new List<InMemoryIndexWrapper>();
		readonly InMemoryRowList rows;
		/// <summary>
		/// Incremented by Changed on each row add, row delete or value write; indexes compare it
		/// with the version their map was built at.
		/// </summary>
		internal int Version;
		internal InMemoryTable(string name) {
			Name = name;
			rows = new InMemoryRowList(this);
		}
		public List<InMemoryColumn> Columns { get { return columns; } }
		public List<InMemoryIndexWrapper> Indexes { get { return indexes; } }
		public InMemoryRowList Rows { get { return rows; } }
		internal void Changed() { Version++; }
		public InMemoryColumn GetColumn(string name) { return columns.FirstOrDefault(c => c.Name == name); }
		/// <summary>
		/// Returns the existing column when the name is taken, keeping its first type even if
		/// another type is asked for.
		/// </summary>
		public InMemoryColumn EnsureColumn(string name, Type type) {
			InMemoryColumn column = GetColumn(name);
			if(column == null) {
				column = new InMemoryColumn(this, name, columns.Count, type);
				columns.Add(column);
			}
			return column;
		}
		public void EnsureIndex(IEnumerable<string> columnNames, bool unique) {
			InMemoryColumn[] indexColumns = columnNames.Select(n => GetColumn(n)).ToArray();
			// Does nothing when any name is not a column yet or an index over exactly these
			// columns exists, so columns have to be ensured before their indexes.
			if(indexColumns.Any(c => c == null) || rows.FindIndex(indexColumns) != null) return;
			indexes.Add(new InMemoryIndexWrapper(this, indexColumns, unique));
		}
		public InMemoryRow AddRow() {
			// Sized to the current columns; columns added later are handled by the row indexer's
			// resize.
			InMemoryRow row = new InMemoryRow(columns.Count);
			rows.Add(row);
			Changed();
			return row;
		}
		public void DeleteRow(InMemoryRow row) {
			rows.Remove(row);
			Changed();
		}
	}
	// Evaluates statement conditions on the rows of a table.
	class InMemoryRowEvaluator : CriteriaEvaluator, IQueryCriteriaVisitor {
		readonly InMemoryTable table;
		public InMemoryRowEvaluator(InMemoryTable table, CriteriaOperator criteria) : base(criteria) { this.table = table; }
		public object Visit(QueryOperand theOperand) {
			// Column names missing from the table evaluate to null instead of failing.
			InMemoryColumn column = table.GetColumn(theOperand.ColumnName);
			return column == null ? null : ((InMemoryRow)Current)[column];
		}
		public object Visit(QuerySubQueryContainer theOperand) {
			// A condition with a sub-query makes the evaluation fail with NotSupportedException.
			throw new NotSupportedException("Sub-queries are not supported by the in-memory store.");
		}
	}
}

namespace DevExpress.Xpo.DB.Exceptions {
	public class UnableToOpenDatabaseException : Exception {
		public UnableToOpenDatabaseException(string path, Exception inner) : base("Unable to open the data file '" + path + "'.", inner) { }
	}
}

namespace DevExpress.Xpo.DB {
	public interface IDataStore {
		AutoCreateOption AutoCreateOption { get; }
	}
	// XPO's in-memory store: tables of rows kept in memory, read from and written to one XML data file.
	public class InMemoryDataStore : IDataStore {
		public const string XpoProviderTypeString = "InMemoryDataStore";
		readonly List<InMemoryTable> tables = new List<InMemoryTable>();
		readonly AutoCreateOption autoCreateOption;
		readonly string fileName;
		int nextKey = 1;
		public InMemoryDataStore() : this(AutoCreateOption.DatabaseAndSchema) { }
		public InMemoryDataStore(AutoCreateOption autoCreateOption) {
			this.autoCreateOption = autoCreateOption;
		}
		// Opens the data file; when it does not exist it is created on the first commit, unless the option forbids it.
		public InMemoryDataStore(string fileName, AutoCreateOption autoCreateOption) : this(autoCreateOption) {
			// The absolute path is kept, so later changes of the current directory do not move the
			// file.
			this.fileName = Path.GetFullPath(fileName);
			// Only XML, format and I/O errors while reading are wrapped; any other exception
			// passes unchanged. A missing file is accepted with the other creation options,
			// leaving the store empty until the first Flush writes it.
			if(File.Exists(this.fileName)) {
				try { ReadXml(this.fileName); }
				catch(Exception e) when(e is XmlException || e is FormatException || e is IOException) { throw new DevExpress.Xpo.DB.Exceptions.UnableToOpenDatabaseException(fileName, e); }
			}
			else if(autoCreateOption == AutoCreateOption.None || autoCreateOption == AutoCreateOption.SchemaAlreadyExists)
				throw new DevExpress.Xpo.DB.Exceptions.UnableToOpenDatabaseException(fileName, new FileNotFoundException(null, fileName));
		}
		public static string GetConnectionString(string fileName) {
			// For "data.xml" this gives "XpoProvider=InMemoryDataStore;data source=data.xml", the
			// form XpoDefault.GetDataLayer reads.
			return "XpoProvider=" + XpoProviderTypeString + ";data source=" + fileName;
		}
		public AutoCreateOption AutoCreateOption { get { return autoCreateOption; } }
		public string FileName { get { return fileName; } }
		public IList<InMemoryTable> Tables { get { return tables; } }
		public InMemoryTable GetTable(string name) { return tables.FirstOrDefault(t => t.Name == name); }
		public InMemoryTable EnsureTable(string name) {
			InMemoryTable table = GetTable(name);
			if(table == null) {
				// With SchemaAlreadyExists a missing table is an error instead of being created.
				if(autoCreateOption == AutoCreateOption.SchemaAlreadyExists) throw new InvalidOperationException("Table '" + name + "' does not exist.");
				tables.Add(table = new InMemoryTable(name));
			}
			return table;
		}
		/// <summary>
		/// Post-increment: a new store returns 1 on the first call and holds 2 afterwards.
		/// </summary>
		public int GetNextKey() { return nextKey++; }
		internal void SeenKey(object key) {
			// Only int keys move the counter: with nextKey 3, a key of 10 sets it to 11, while a
			// key below the counter changes nothing.
			if(key is int && (int)key >= nextKey) nextKey = (int)key + 1;
		}
		// Rows of the statement's table that fit its condition, found through an index when IndexFinder finds one.
		public List<InMemoryRow> Select(SelectStatement statement) {
			StatementNormalizer.Normalize(statement);
			InMemoryTable table = GetTable(statement.TableName);
			// A table that does not exist yet reads as empty.
			if(table == null) return new List<InMemoryRow>();
			IEnumerable<InMemoryRow> candidates = table.Rows;
			IndexFinderResult found = IndexFinder.Find(statement.Alias, table, statement.Condition);
			// The index path is taken only when the finder returned a result and HasQueryOperand
			// is false for it; otherwise every row of the table is a candidate.
			if(found != null && !IndexFinder.HasQueryOperand(found)) {
				InMemoryIndexWrapper[] indexes = IndexFinder.GetIndexList(table, found);
				List<InMemoryRow> list = new List<InMemoryRow>();
				// Index i is searched with the values of result entry i, so both lists have to
				// keep the same order.
				for(int i = 0; i < indexes.Length; i++)
					list.AddRange(indexes[i].Find(found.Result[i].Select(v => v.Value).ToArray()));
				// Distinct drops rows found by several indexes; the full condition is still
				// evaluated below, so the indexes only narrow the candidates.
				candidates = list.Distinct();
			}
			InMemoryRowEvaluator evaluator = new InMemoryRowEvaluator(table, statement.Condition);
			return candidates.Where(r => evaluator.Fit(r)).ToList();
		}
		// Writes the data file (if the store has one).
		public void Flush() {
			if(fileName != null) WriteXml(fileName);
		}
		public void WriteXml(string path) {
			// The writer fills a file next to the target, which is moved over it only after the
			// writer is closed, so an exception while writing leaves the old file as it was.
			string temp = path + ".tmp";
			// With CheckCharacters off, string values with characters XML does not allow are
			// written instead of throwing.
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CheckCharacters = false };
			using(XmlWriter w = XmlWriter.Create(temp, settings)) {
				w.WriteStartElement("DataStore");
				// Saved so that key numbering continues after the file is read back.
				w.WriteAttributeString("NextKey", nextKey.ToString(CultureInfo.InvariantCulture));
				foreach(InMemoryTable table in tables) {
					w.WriteStartElement("Table");
					w.WriteAttributeString("Name", table.Name);
					foreach(InMemoryColumn column in table.Columns) {
						w.WriteStartElement("Column");
						w.WriteAttributeString("Name", column.Name);
						w.WriteAttributeString("Type", column.Type.FullName);
						w.WriteEndElement();
					}
					foreach(InMemoryIndexWrapper index in table.Indexes) {
						w.WriteStartElement("Index");
						w.WriteAttributeString("Columns", string.Join(";", index.Columns.Select(c => c.Name)));
						w.WriteAttributeString("Unique", index.Unique ? "true" : "false");
						w.WriteEndElement();
					}
					foreach(InMemoryRow row in table.Rows) {
						w.WriteStartElement("Row");
						foreach(InMemoryColumn column in table.Columns) {
							object value = row[column];
							// Null values get no element; on reading, an absent element leaves the
							// slot null.
							if(value == null) continue;
							w.WriteStartElement("C");
							w.WriteAttributeString("n", column.Name);
							// A column of type object records each value's runtime type, which
							// ReadXml needs to parse the text back.
							if(column.Type == typeof(object)) w.WriteAttributeString("t", value.GetType().FullName);
							w.WriteString(ToText(value));
							w.WriteEndElement();
						}
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			// File.Move fails when the target exists, so the old file is deleted first.
			if(File.Exists(path)) File.Delete(path);
			File.Move(temp, path);
		}
		public void ReadXml(string path) {
			// Existing tables are dropped before loading, and nextKey is replaced by the file's
			// value.
			tables.Clear();
			// PreserveWhitespace keeps leading and trailing spaces of string values in InnerText.
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
			using(XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { CheckCharacters = false }))
				doc.Load(reader);
			XmlElement root = doc.DocumentElement;
			// A missing NextKey attribute reads as an empty string, so int.Parse throws
			// FormatException, which the file constructor reports as
			// UnableToOpenDatabaseException.
			nextKey = int.Parse(root.GetAttribute("NextKey"), CultureInfo.InvariantCulture);
			foreach(XmlElement t in root.SelectNodes("Table")) {
				InMemoryTable table = new InMemoryTable(t.GetAttribute("Name"));
				tables.Add(table);
				// Columns come first because indexes and cells look them up by name.
				foreach(XmlElement c in t.SelectNodes("Column"))
					table.EnsureColumn(c.GetAttribute("Name"), ToType(c.GetAttribute("Type")));
				// Column names are split on ';' as WriteXml joined them; an index naming an
				// unknown column is skipped by EnsureIndex.
				foreach(XmlElement i in t.SelectNodes("Index"))
					table.EnsureIndex(i.GetAttribute("Columns").Split(';'), i.GetAttribute("Unique") == "true");
				foreach(XmlElement r in t.SelectNodes("Row")) {
					InMemoryRow row = table.AddRow();
					foreach(XmlElement c in r.SelectNodes("C")) {
						InMemoryColumn column = table.GetColumn(c.GetAttribute("n"));
						Type type = column.Type == typeof(object) ? ToType(c.GetAttribute("t")) : column.Type;
						// Each cell write bumps the table's Version; indexes rebuild once at their
						// first search after loading.
						row[column] = FromText(c.InnerText, type);
					}
				}
			}
		}
		static Type ToType(string name) {
			Type t = Type.GetType(name);
			// An unknown type name becomes FormatException, which the file constructor wraps.
			if(t == null) throw new FormatException("Unknown column type " + name);
			return t;
		}
		/// <summary>
		/// Each format is chosen so that FromText reads back the same value: byte arrays as Base64,
		/// DateTime in the round-trip "o" form, TimeSpan as ticks, double and float with "R".
		/// </summary>
		static string ToText(object value) {
			if(value is byte[]) return Convert.ToBase64String((byte[])value);
			if(value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			if(value is TimeSpan) return ((TimeSpan)value).Ticks.ToString(CultureInfo.InvariantCulture);
			if(value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
			if(value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
		static object FromText(string text, Type type) {
			// Strings return as they are, including an empty string.
			if(type == typeof(string)) return text;
			if(type == typeof(byte[])) return Convert.FromBase64String(text);
			// RoundtripKind keeps the Kind (UTC, local or unspecified) that the "o" format
			// recorded.
			if(type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			if(type == typeof(TimeSpan)) return new TimeSpan(long.Parse(text, CultureInfo.InvariantCulture));
			// Guid does not implement IConvertible, so Convert.ChangeType below could not produce
			// it.
			if(type == typeof(Guid)) return new Guid(text);
			// Remaining types such as int, long, bool or decimal go through IConvertible with the
			// invariant culture.
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
