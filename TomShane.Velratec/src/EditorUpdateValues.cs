/*
 * Holds one set of editor values for eight channels, each typed as object so a field can stay null
 * or hold a number, together with the Absolute and Increment flags. An instance is built empty,
 * copied from another instance, or preset for one of the two modes.
 */
namespace TomShane.Velratec {
    class EditorUpdateValues {
        public bool Absolute { get; set; }
        public bool Increment { get; set; }
        public object Elevation { get; set; }
        public object Distance { get; set; }
        public object Speed { get; set; }
        public object Gradient { get; set; }
        public object HeartRate { get; set; }
        public object Cadence { get; set; }
        public object Power { get; set; }
        public object Temperature { get; set; }

        /// <summary>
        /// Copies both flags and every value reference from source, which must not be null.
        /// </summary>
        public EditorUpdateValues(EditorUpdateValues source) {
            this.Absolute = source.Absolute;
            this.Increment = source.Increment;
            this.Elevation = source.Elevation;
            this.Distance = source.Distance;
            this.Speed = source.Speed;
            this.Gradient = source.Gradient;
            this.HeartRate = source.HeartRate;
            this.Cadence = source.Cadence;
            this.Power = source.Power;
            this.Temperature = source.Temperature;
        }

        public EditorUpdateValues() {
        }

        /// <summary>
        /// Absolute is always the opposite of increment, so exactly one flag is true. Only in
        /// increment mode are the eight values preset to 0.0 as boxed doubles; otherwise they stay
        /// null. For example, passing false gives Absolute true and all values null.
        /// </summary>
        public EditorUpdateValues(bool increment) {
            this.Increment = increment;
            this.Absolute = !increment;
            if (increment) {
                this.Elevation = 0.0;
                this.Distance = 0.0;
                this.Speed = 0.0;
                this.Gradient = 0.0;
                this.HeartRate = 0.0;
                this.Cadence = 0.0;
                this.Power = 0.0;
                this.Temperature = 0.0;
            }
        }
    }
}
