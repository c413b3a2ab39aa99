using System;
using System.Collections;

namespace Configurations
    {
    /// <summary>The last chart shown (sections "lastchart" and "clusterchart" of the settings file, and chart templates).</summary>
    public class ConfLastChart
        {
        public TypeOfChart TypeChart = TypeOfChart.Graphic;
        public TypePieChartInterval PieChartInterval = TypePieChartInterval.Days;
        public string SerieChartType = "";
        /// <summary>Day of week, 1 = Monday .. 7 = Sunday.</summary>
        public int DefDayOfWeek = 1;
        public int HFrom = 0;
        public int HTo = 23;
        public int NumDuration = 1;
        public bool ByCalendar;
        public bool GraphicLabels;
        public DateTime StartDate1 = DateTime.Today;
        public DateTime StartDate2 = DateTime.Today;
        public DateTime EndDate1 = DateTime.Today;
        // The data source: shops, groups, variables and their counters.
        public bool IsPremises;
        public int Count1Shop;
        public int Count1Variable;
        public int Count2Shop;
        public int Count2Variable;
        public int Group1Group;
        public int ItemVariable;
        public string Group1Variable = "";
        public string Group2Variable = "";
        /// <summary>DictionaryEntry(unit id, int[8] counter mask).</summary>
        public ArrayList arrlCountersGroup = new ArrayList();
        public ArrayList arrlCountersVariable1 = new ArrayList();
        public ArrayList arrlCountersVariable2 = new ArrayList();
        }
    }
