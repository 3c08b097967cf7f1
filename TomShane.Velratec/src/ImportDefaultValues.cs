/*
 * Plain property bag of import defaults: region, equipment group, category, event, conditions and
 * a color stored as an int.
 */
namespace TomShane.Velratec
{
    class ImportDefaultValues
    {
        public TomShane.Velratec.Model.ActivityRegion Region { get; set; }
        public TomShane.Velratec.Model.EquipmentGroup Equipment { get; set; }
        public ActivityCategory Category { get; set; }
        public ActivityEvent Event { get; set; }
        public ActivityConditions Conditions { get; set; }
        public int Color { get; set; }
    }
}
