/*
 * Holds one decoded body-composition reading; ScaleReader creates one instance per scale record,
 * and any field that the record omits or marks invalid stays 0.
 */
using System;

namespace TomShane.Velratec
{
    internal class ScaleData
    {
        public DateTime Date { get; set; }
        public double Weight { get; set; }
        public double BodyFatRatio { get; set; }
        public double VisceralFatMass { get; set; }
        public double BodyWater { get; set; }
        public double BoneMass { get; set; }
        public double MuscleMass { get; set; }
        public double BasalMetabolicRate { get; set; }
        public double ActiveMetabolicRate { get; set; }
        public double PhysiqueRating { get; set; }
        public double VisceralRating { get; set; }
        public double MetabolicAge { get; set; }
    }
}
