/*
 * A persisted usage limit on an equipment item, measured in distance, hours, months or uses, with
 * notice, retire and message settings. Remaining and UsedPercent compare the limit with the item's
 * current usage. The Maintenance values total usage up to an optional maintenance date. Changing
 * Value, or deleting the check, asks the owning item to recompute its state, and a changed value
 * also clears Processed.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
namespace TomShane.Velratec.Model {
	#region EquipmentCheck
	[Persistent("EquipmentChecks")]
	class EquipmentCheck : BaseObject {
		[Association("EquipmentItem-EquipmentCheck")]
		public EquipmentItem EquipmentItem {
			get { return item; }
			set { SetPropertyValue("EquipmentItem", ref item, value); }
		}
		[LocalizableDisplayName("EquipmentCheck.Type")]
		public EquipmentCheckType Type {
			get { return type; }
			set { SetPropertyValue("Type", ref type, value); }
		}
		[LocalizableDisplayName("EquipmentCheck.Value")]
		public double Value {
			get { return value; }
			set {
				// SetPropertyValue reports whether the value changed, so assigning the same value
				// neither clears Processed nor refreshes the item.
				if(SetPropertyValue("Value", ref this.value, value)) {
					if(!IsLoading)
						processed = false;
					UpdateState();
				}
			}
		}
		[LocalizableDisplayName("EquipmentCheck.Retire")]
		public bool Retire {
			get { return retire; }
			set { SetPropertyValue("Retire", ref retire, value); }
		}
		[LocalizableDisplayName("EquipmentCheck.Notice")]
		public bool Notice {
			get { return notice; }
			set { SetPropertyValue("Notice", ref notice, value); }
		}
		[LocalizableDisplayName("EquipmentCheck.Message")]
		[Size(256)]
		public string Message {
			get { return message; }
			set { SetPropertyValue("Message", ref message, value); }
		}
		public bool Processed {
			get { return processed; }
			set { SetPropertyValue("Processed", ref processed, value); }
		}
		public DateTime? MaintenanceDate {
			get { return maintenanceDate; }
			set { SetPropertyValue("MaintenanceDate", ref maintenanceDate, value); }
		}
		[Size(SizeAttribute.Unlimited)]
		public string MaintenanceTasks {
			get { return maintenanceTasks; }
			set { SetPropertyValue("MaintenanceTasks", ref maintenanceTasks, value); }
		}
		public double MaintenanceDistance {
			get {
				if(item == null) return 0;
				// With no maintenance date, the item's current total is returned. Otherwise only
				// linked activities on or before that date are summed, and the item's initial
				// amount is added.
				if(!maintenanceDate.HasValue)
					return item.CurrentDistance;
				return item.ActivityEquipmentLinks
						.Where(x => x.Activity != null && x.Activity.Date.Date <= maintenanceDate)
						.Sum(x => x.Activity.Distance) + item.InitDistance;
			}
		}
		public double MaintenanceHours {
			get {
				if(item == null) return 0;
				if(!maintenanceDate.HasValue)
					return item.CurrentHours;
				return item.ActivityEquipmentLinks
						.Where(x => x.Activity != null && x.Activity.Date.Date <= maintenanceDate)
						.Sum(x => x.Activity.TotalTime.TotalHours) + item.InitHours;
			}
		}
		public double MaintenanceMonths {
			get {
				if(item == null) return 0;
				if(!maintenanceDate.HasValue)
					return item.CurrentMonths;
				// Months are counted from the purchase date to the maintenance date.
				return Helpers.GetTotalMonths(item.DatePurchased, maintenanceDate.Value.Date);
			}
		}
		public double MaintenanceUses {
			get {
				if(item == null) return 0;
				if(!maintenanceDate.HasValue)
					return item.CurrentUses;
				return item.ActivityEquipmentLinks
						.Where(x => x.Activity != null && x.Activity.Date.Date <= maintenanceDate)
						.Count() + item.InitUses;
			}
		}
		[LocalizableDisplayName("EquipmentCheck.Remaining")]
		public double Remaining {
			get {
				double r = 0;
				switch(type) {
					case EquipmentCheckType.Distance:
						// Remaining reads the item directly, so the check needs an item here. A
						// type outside these four leaves 0.
						r = value - item.CurrentDistance;
						break;
					case EquipmentCheckType.Hours:
						r = value - item.CurrentHours;
						break;
					case EquipmentCheckType.Months:
						r = value - item.CurrentMonths;
						break;
					case EquipmentCheckType.Uses:
						r = value - item.CurrentUses;
						break;
				}
				return r > 0 ? r : 0;
			}
		}
		[LocalizableDisplayName("EquipmentCheck.UsedPercent")]
		public double UsedPercent {
			get {
				// A limit of 0 or less gives 0, and usage over the limit is capped at 100. For
				// example, 1200 km used on a 1000 km limit shows 100.
				double p = value > 0 ? item.GetCurrentValue(type) / value * 100 : 0;
				return p <= 100 ? p : 100;
			}
		}
		public EquipmentCheck() { }
		public EquipmentCheck(Session session) : base(session) { }
		void UpdateState() {
			// The item is not refreshed while either object is still loading.
			if(item != null && !item.IsLoading && !IsLoading)
				item.UpdateState();
			else if(item == null && itemToUpdateAfterDelete != null) {
				itemToUpdateAfterDelete.UpdateState();
				itemToUpdateAfterDelete = null;
			}
		}
		EquipmentItem item;
		EquipmentCheckType type;
		double value;
		bool retire;
		bool notice = true;
		string message;
		DateTime? maintenanceDate;
		string maintenanceTasks;
		bool processed;
		EquipmentItem itemToUpdateAfterDelete;
		protected override void OnDeleting() {
			base.OnDeleting();
			// Saves the owner before deletion so that OnDeleted can still refresh it.
			itemToUpdateAfterDelete = item;
		}
		protected override void OnDeleted() {
			base.OnDeleted();
			UpdateState();
		}
	}
	#endregion
}
