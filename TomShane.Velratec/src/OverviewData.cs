/*
 * Holds a single pair of a text argument and a numeric value; the argument starts as an empty
 * string rather than null, and the value starts at zero.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
    class OverviewData
    {
        double value;
        string argument = "";

        public string Argument
        {
            set { argument = value; }
            get { return argument; }
        }

        public double Value
        {
            set { this.value = value; }
            get { return value; }
        }

        public OverviewData()
        {
        }

        public OverviewData(string argument, double value)
        {
            this.argument = argument;
            this.value = value;
        }
    }
}
