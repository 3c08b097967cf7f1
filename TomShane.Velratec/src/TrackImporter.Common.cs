/*
 * Holds state shared across track importing, a lap record type, and a classifier that tags an XML
 * sample node as GPS or general.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec
{
    partial class TrackImporter
    {
        private List<SourceTrack> trackData = new List<SourceTrack>();

        public TrackImporter()
        {
        }

        /// <summary>
        /// Checks run in order, so a SampleType of "periodic" yields General even if Latitude is
        /// present; any value starting with "gps-" yields Gps, and without a matching SampleType
        /// the presence of a Latitude element decides.
        /// </summary>
        SampleType GetSampleType(XElement node)
        {
            if (node.Element("SampleType") != null && node.Element("SampleType").Value == "periodic")
            {
                return SampleType.General;
            }
            else if (node.Element("SampleType") != null && node.Element("SampleType").Value.StartsWith("gps-"))
            {
                return SampleType.Gps;
            }
            else if (node.Element("Latitude") != null)
            {
                return SampleType.Gps;
            }
            else
            {
                return SampleType.General;
            }
        }

        class AmbitLap
        {
            public int Type;
            public int No;
            public DateTime Start;
            public DateTime End;
        }

        List<DocumentFormat.OpenXml.Spreadsheet.Row> rowCache = new List<DocumentFormat.OpenXml.Spreadsheet.Row>();
    }
}
