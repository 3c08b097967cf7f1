using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// Represents an equipment link
    /// </summary>
    [Persistent("EquipmentLinks")]
    class EquipmentLink : BaseObject
    {
        /// <summary>
        /// A join row between one group and one item. Both ends hold these links in an aggregated
        /// collection, so deleting either the group or the item also deletes its links.
        /// </summary>
        EquipmentGroup group;
        EquipmentItem item;

        /// <summary>
        /// The equipment group of this link
        /// </summary>
        [Association("EquipmentGroup-EquipmentLink")]
        public EquipmentGroup EquipmentGroup
        {
            get { return group; }
            // The name passed must match the property name, because XPO uses it for change
            // tracking and to keep the group's EquipmentLinks collection in step.
            set { SetPropertyValue("EquipmentGroup", ref group, value); }
        }

        /// <summary>
        /// The equipment item of this link
        /// </summary>
        [Association("EquipmentItem-EquipmentLink")]
        public EquipmentItem EquipmentItem
        {
            get { return item; }
            set { SetPropertyValue("EquipmentItem", ref item, value); }
        }

        /// <summary>
        /// Create a new equipment link.
        /// </summary>
        public EquipmentLink() { }

        /// <summary>
        /// Create a new equipment link.
        /// </summary>
        public EquipmentLink(Session session) : base(session) { }
    }

    /// <summary>
    /// Represents a item group.
    /// </summary>
    [Persistent("EquipmentGroups")]
    class EquipmentGroup : BaseObject
    {
        /// <summary>
        /// The localized placeholder name is shown until the user renames the group.
        /// </summary>
        string name = Global.Strings["Data.NewEquipmentGroup"];
        string description;
        /// <summary>
        /// New groups start visible; VisibleInverted is the same flag seen from the hidden side.
        /// </summary>
        bool visible = true;

        /// <summary>
        /// Name of the equipment group
        /// </summary>
        [LocalizableDisplayName("EquipmentGroup.Name")]
        [Size(64)]
        public string Name
        {
            get { return name; }
            set { SetPropertyValue("Name", ref name, value); }
        }

        /// <summary>
        /// Description of the group
        /// </summary>
        [LocalizableDisplayName("EquipmentGroup.Description")]
        [Size(SizeAttribute.Unlimited)]
        public string Description
        {
            get { return description; }
            set { SetPropertyValue("Description", ref description, value); }
        }

        /// <summary>
        /// Whether this group should be visible in activity step 2
        /// </summary>
        [LocalizableDisplayName("EquipmentGroup.Visible")]
        public bool Visible
        {
            get { return visible; }
            set { SetPropertyValue("Visible", ref visible, value); }
        }


        /// <summary>
        /// Whether this group should be hidden in activity step 2
        /// </summary>
        [NonPersistent]
        [LocalizableDisplayName("EquipmentGroup.Visible")]
        public bool VisibleInverted { get { return !Visible; } set { Visible = !value; } }

        /// <summary>
        /// The equipment links in this group
        /// </summary>
        [Association("EquipmentGroup-EquipmentLink", typeof(EquipmentLink))]
        [Aggregated]
        public XPCollection<EquipmentLink> EquipmentLinks
        {
            // The collection name must match the property name for XPO to resolve the association.
            get { return GetCollection<EquipmentLink>("EquipmentLinks"); }
        }


        /// <summary>
        /// Create a new equipment group.
        /// </summary>
        public EquipmentGroup() : this(null) { }

        /// <summary>
        /// Create a new equipment group.
        /// </summary>
        public EquipmentGroup(Session session) : base(session) { ImmediateUpdate = true; }
    }

    /// <summary>
    /// Represents a single piece of equipment
    /// </summary>
    [Persistent("EquipmentItems")]
    class EquipmentItem : BaseObject
    {
        /// <summary>
        /// Name falls back to Model alone when Brand is null or empty, so a new item still shows
        /// this localized placeholder.
        /// </summary>
        string model = Global.Strings["Data.NewEquipmentItem"];
        string brand, type;
        ActivityCategory category;
        double weight;
        /// <summary>
        /// Purchase date starts as today, so CurrentMonths counts from creation unless the user
        /// changes it. DateRetired stays null until set directly or by Retired.
        /// </summary>
        DateTime? datePurchased = DateTime.Today;
        DateTime? dateRetired = null;
        double price;
        string store;
        string notes;
        bool retired;
        System.Drawing.Image image;
        /// <summary>
        /// These are starting offsets added on top of totals from linked activities. For example,
        /// InitDistance 1200 plus activities summing 300 gives CurrentDistance 1500.
        /// </summary>
        double initDistance, initHours, initUses;

        /// <summary>
        /// Get the full name of the item
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Name")]
        public string Name => string.IsNullOrEmpty(Brand) ? Model : Brand + " " + Model;

        /// <summary>
        /// The common model of this equipment (e.g. "Jade 9400", "Garmin 910XT", "DA20011-MAGB21 Luxe 29")
        /// </summary>
        [Size(64)]
        [LocalizableDisplayName("EquipmentItem.Model")]
        public string Model
        {
            get { return model; }
            set { SetPropertyValue("Model", ref model, value); }
        }

        /// <summary>
        /// The brand name of this equipment (e.g. "Bryton", "Garmin", "Specialized" etc.)
        /// </summary>
        [Size(32)]
        [LocalizableDisplayName("EquipmentItem.Brand")]
        public string Brand
        {
            get { return brand; }
            set { SetPropertyValue("Brand", ref brand, value); }
        }

        /// <summary>
        /// The common type of this equipment (i.e. "Bike Computer", "Power Measurement" etc.)
        /// </summary>
        [Size(32)]
        [LocalizableDisplayName("EquipmentItem.Type")]
        public string Type
        {
            get { return type; }
            set { SetPropertyValue("Type", ref type, value); }
        }

        /// <summary>
        /// The type of activity in where this equipment is relevant to
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Category")]
        public ActivityCategory Category
        {
            get { return category; }
            set { SetPropertyValue("Category", ref category, value); }
        }

        /// <summary>
        /// The weight or mass of the item
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Weight")]
        public double Weight
        {
            get { return weight; }
            set { SetPropertyValue("Weight", ref weight, value); }
        }

        /// <summary>
        /// The date the item was purchased
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.DatePurchased")]
        public DateTime? DatePurchased
        {
            get { return datePurchased; }
            set { SetPropertyValue("DatePurchased", ref datePurchased, value); }
        }

        /// <summary>
        /// The date the item should/was retired
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.DateRetired")]
        public DateTime? DateRetired
        {
            get { return dateRetired; }
            set { SetPropertyValue("DateRetired", ref dateRetired, value); }
        }

        /// <summary>
        /// The total price of the item
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Price")]
        public double Price
        {
            get { return price; }
            set { SetPropertyValue("Price", ref price, value); }
        }

        /// <summary>
        /// Where the item was purchased from
        /// </summary>
        [Size(64)]
        [LocalizableDisplayName("EquipmentItem.Store")]
        public string Store
        {
            get { return store; }
            set { SetPropertyValue("Store", ref store, value); }
        }

        /// <summary>
        /// Notes, comments and other remarks on this item
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Notes")]
        [Size(SizeAttribute.Unlimited)]
        public string Notes
        {
            get { return notes; }
            set { SetPropertyValue("Notes", ref notes, value); }
        }

        /// <summary>
        /// If the item is retired it is hidden and not shown in activities
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Retired")]
        [Browsable(false)]
        public bool Retired
        {
            get { return retired; }
            set
            {
                // The flag is stored first. The date is filled only on user changes, not while XPO
                // loads or deletes the object, and only when no date exists yet. The field is set
                // directly, so no change notification is raised for DateRetired.
                SetPropertyValue("Retired", ref retired, value);
                // Automatically set date retired
                if (!IsLoading && !IsDeleted && (!dateRetired.HasValue || !dateRetired.HasValue)) dateRetired = DateTime.Today;
            }
        }

        /// <summary>
        /// Initial distance used with this item
        /// </summary>
        public double InitDistance
        {
            get { return initDistance; }
            set { SetPropertyValue("InitDistance", ref initDistance, value); }
        }

        /// <summary>
        /// Initial number of hours used with this item
        /// </summary>
        public double InitHours
        {
            get { return initHours; }
            set { SetPropertyValue("InitHours", ref initHours, value); }
        }

        /// <summary>
        /// Initial number of uses used with this item
        /// </summary>
        public double InitUses
        {
            get { return initUses; }
            set { SetPropertyValue("InitUses", ref initUses, value); }
        }

        /// <summary>
        /// An image or a photograph that represents the product
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        [LocalizableDisplayName("EquipmentItem.Image")]
        public System.Drawing.Image Image
        {
            get { return image; }
            set { SetPropertyValue("Image", ref image, value); }
        }

        /// <summary>
        /// Current distance used
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.CurrentDistance")]
        public double CurrentDistance
        {
            // Links without an activity are skipped so they add nothing and cannot throw.
            get { return ActivityEquipmentLinks.Where(x => x.Activity != null).Sum(x => x.Activity.Distance) + initDistance; }
        }

        /// <summary>
        /// Current hours used
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.CurrentHours")]
        public double CurrentHours
        {
            // Sums TotalTime in hours from each linked activity, skipping links without one, then
            // adds InitHours.
            get { return ActivityEquipmentLinks.Where(x => x.Activity != null).Sum(x => x.Activity.TotalTime.TotalHours) + initHours; }
        }

        /// <summary>
        /// Current months used
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.CurrentMonths")]
        public double CurrentMonths
        {
            // Months run from the purchase date to the retired date.
            get { return Helpers.GetTotalMonths(datePurchased, dateRetired); }
        }

        /// <summary>
        /// Current uses used
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.CurrentUses")]
        public double CurrentUses
        {
            // Counts every activity link, including ones without an activity, unlike distance and
            // hours. For example, 10 links plus InitUses 5 gives 15.
            get { return ActivityEquipmentLinks.Count + initUses; }
        }

        /// <summary>
        /// Returns the next check that has not reached its value yet
        /// </summary>
        public EquipmentCheck NextCheck { get { return GetNextCheck(); } }

        /// <summary>
        /// Returns true if any check has reached or exceeded its value 
        /// </summary>
        [Browsable(false)]
        public bool Warning { get { var check = EquipmentChecks.LastOrDefault(); return check != null && check.Remaining <= 0 && check.Type != EquipmentCheckType.None; } }

        /// <summary>
        /// Active, Warning or Retired
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.State")]
        public EquipmentItemState State
        {
            get
            {
                // Retired takes precedence over Warning, so a retired item past a check still
                // reports Retired.
                var state = EquipmentItemState.Active;
                if (Retired) state = EquipmentItemState.Retired;
                else if (Warning) state = EquipmentItemState.Warning;
                return state;
            }
        }

        /// <summary>
        /// Number of checks
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.CheckCount")]
        public int CheckCount { get { return EquipmentChecks.Count; } }

        /// <summary>
        /// The comma-seperated list of groups this item belongs to
        /// </summary>
        [LocalizableDisplayName("EquipmentItem.Groups")]
        public string Groups { get { return string.Join(", ", EquipmentLinks.Select(x => x.EquipmentGroup.Name).OrderBy(x => x).ToArray()); } }

        /// <summary>
        /// The activity links that uses this item
        /// </summary>
        [Association("EquipmentItem-ActivityEquipmentLink", typeof(ActivityEquipmentLink))]
        [Aggregated]
        public XPCollection<ActivityEquipmentLink> ActivityEquipmentLinks
        {
            get { return GetCollection<ActivityEquipmentLink>("ActivityEquipmentLinks"); }
        }

        /// <summary>
        /// The equipment links of this item
        /// </summary>
        [Association("EquipmentItem-EquipmentLink", typeof(EquipmentLink))]
        [Aggregated]
        public XPCollection<EquipmentLink> EquipmentLinks
        {
            get { return GetCollection<EquipmentLink>("EquipmentLinks"); }
        }

        /// <summary>
        /// The equipment checks of this item
        /// </summary>
        [Association("EquipmentItem-EquipmentCheck", typeof(EquipmentCheck))]
        [Aggregated]
        public XPCollection<EquipmentCheck> EquipmentChecks
        {
            get { return GetCollection<EquipmentCheck>("EquipmentChecks"); }
        }

        /// <summary>
        /// Create a new equipment item.
        /// </summary>
        public EquipmentItem() : this(null) { }

        /// <summary>
        /// Create a new equipment item.
        /// </summary>
        public EquipmentItem(Session session) : base(session) { ImmediateUpdate = false; }

        /// <summary>
        /// Among checks below 100 percent, returns the one with the highest UsedPercent, i.e. the
        /// closest to due. For example, 40, 85 and 110 percent gives the 85 percent check. When
        /// every check has reached 100, it falls back to the last check. With no checks it returns
        /// null.
        /// </summary>
        EquipmentCheck GetNextCheck()
        {
            // Return the check that is the closest or exceeded
            var checks = EquipmentChecks.Where(z => z.UsedPercent < 100).OrderByDescending(x => x.UsedPercent).ToList();
            var check = checks.Any() ? checks.FirstOrDefault() : null;
            if (check == null) return EquipmentChecks.LastOrDefault();
            return check;
        }

        /// <summary>
        /// Returns the current value of the specified check type
        /// </summary>
        /// <param name="type">Type to get</param>
        /// <returns>The current value</returns>
        public double GetCurrentValue(EquipmentCheckType type)
        {
            // EquipmentCheckType.None and any unlisted type yield 0.
            switch (type)
            {
                case EquipmentCheckType.Distance: return CurrentDistance;
                case EquipmentCheckType.Hours: return CurrentHours;
                case EquipmentCheckType.Months: return CurrentMonths;
                case EquipmentCheckType.Uses: return CurrentUses;
            }

            return 0;
        }

        /// <summary>
        /// Notifies that the state of the item has changed
        /// </summary>
        public void UpdateState()
        {
            // State is computed, so bound views see its change only through this explicit
            // notification.
            OnChanged(nameof(State));
        }

        /// <summary>
        /// Checks whether this item has reached any of its checks
        /// </summary>
        public void PerformCheck()
        {
            // Each check fires at most once: it is marked Processed after handling, whether or not
            // it retired the item or raised a notice.
            foreach (EquipmentCheck item in EquipmentChecks)
            {
                // A check fires only when it is unprocessed, its type is not None and Remaining is
                // exactly zero.
                if (!item.Processed && item.Remaining == 0 && item.Type != EquipmentCheckType.None)
                {
                    // Retire
                    if (item.Retire && !Retired) Retired = true;

                    // Notify
                    if (item.Notice)
                    {
                        // State is read after the possible retirement above, so the message
                        // reflects the new state. Moving the retire step below this line would
                        // drop the status text.
                        var status = Retired ? " and has been marked as " + State.ToLookupValue() : "";
                        var checkValue = FormatCheckValue(item);
                        // The text mixes a line break with HTML tags. The check's own message is
                        // shown in italics after the value.
                        var messageText = string.Format("\r\n" + "The item has reached the check value of {1}{2}." + "<br><br><i>{3}</i>", Name, checkValue, status, item.Message);

                        // Show an alert and log it
                        Context.MainModule.ShowEquipmentAlert(Name, messageText, this);
                    }

                    item.Processed = true;
                }
            }
        }

        /// <summary>
        /// Formats the check's target value with its unit: distance through DistanceFormatter,
        /// others with zero decimals. None gives an empty string.
        /// </summary>
        public string FormatCheckValue(EquipmentCheck check)
        {
            switch (check.Type)
            {
                case EquipmentCheckType.Distance: return string.Format(new DistanceFormatter(true), "{0}", check.Value);
                case EquipmentCheckType.Hours: return string.Format(new SimpleFormater(0, " hours"), "{0}", check.Value);
                case EquipmentCheckType.Months: return string.Format(new SimpleFormater(0, " months"), "{0}", check.Value);
                case EquipmentCheckType.Uses: return string.Format(new SimpleFormater(0, " uses"), "{0}", check.Value);
            }
            return "";
        }
    }
}
