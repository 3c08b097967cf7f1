/*
 * Persisted join row that ties one activity to one equipment item through two named associations.
 * Many such rows give a many-to-many relation between activities and equipment.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
namespace TomShane.Velratec.Model {
	[Persistent("ActivityEquipmentLinks")]
	class ActivityEquipmentLink : BaseObject {
		[Association("Activity-ActivityEquipmentLink")]
		public Activity Activity {
			get { return activity; }
			set { SetPropertyValue("Activity", ref activity, value); }
		}
		[Association("EquipmentItem-ActivityEquipmentLink")]
		public EquipmentItem EquipmentItem {
			get { return equipmentItem; }
			set { SetPropertyValue("EquipmentItem", ref equipmentItem, value); }
		}
		public ActivityEquipmentLink() { }
		public ActivityEquipmentLink(Session session) : base(session) { }
		Activity activity;
		EquipmentItem equipmentItem;
	}
}
