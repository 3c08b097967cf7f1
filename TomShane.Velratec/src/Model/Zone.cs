/*
 * Defines a persisted training zone: a numbered band from Low to High for one ZoneType, with a
 * name and a color stored as an int, owned by a project. New zones default to the current project
 * of their session, and the full constructor fills every other value at once.
 */
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
	[Persistent("Zones")]
	class Zone : BaseObject
	{
		Project project;
		ZoneType type;
		int no;
		string name;
		double low;
		double high;
		int color;

		[Association("Project-Zone")]
		public Project Project
		{
			get { return project; }
			set { SetPropertyValue("Project", ref project, value); }
		}

		[LocalizableDisplayName("Zone.Type")]
		public ZoneType Type
		{
			get { return type; }
			set { SetPropertyValue("Type", ref type, value); }
		}

		[LocalizableDisplayName("Zone.No")]
		public int No
		{
			get { return no; }
			set { SetPropertyValue("No", ref no, value); }
		}

		[Size(16), LocalizableDisplayName("Zone.Name")]
		public string Name
		{
			get { return name; }
			set { SetPropertyValue("Name", ref name, value); }
		}
		
		[LocalizableDisplayName("Zone.Low")]
		public double Low
		{
			get { return low; }
			set { SetPropertyValue("Low", ref low, value); }
		}

		[LocalizableDisplayName("Zone.High")]
		public double High
		{
			get { return high; }
			set { SetPropertyValue("High", ref high, value); }
		}

		[LocalizableDisplayName("Zone.Color")]
		public int Color
		{
			get { return color; }
			set { SetPropertyValue("Color", ref color, value); }
		}

		public Zone() : base() { }
		public Zone(Session session) : base(session) { }
		/// <summary>
		/// Writes the backing fields directly rather than through the setters, so SetPropertyValue
		/// is not called for these values during construction.
		/// </summary>
		public Zone(Session session, ZoneType type, int no, string name, double low, double high, int color) : base(session)
		{
			this.type = type;
			this.no = no;
			this.name = name;
			this.low = low;
			this.high = high;
			this.color = color;
		}
		/// <summary>
		/// Defaults Project to whatever Context reports as current for this zone's session.
		/// CopyZones overwrites it afterwards.
		/// </summary>
		public override void AfterConstruction()
		{
			base.AfterConstruction();
			this.project = Context.GetCurrentProject(Session);
		}
	}
}
