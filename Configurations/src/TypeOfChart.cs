namespace Configurations
{
	/// <summary>
	///Druh grafu.
	/// </summary>
	public enum TypeOfChart
	{
		/// <summary>
		/// Liniový
		/// </summary>
		LineChart,
		/// <summary>
		/// Stavový
		/// </summary>
		StateChart,
		/// <summary>
		/// Prirovnávaci
		/// </summary>
		CompareChart = 6,
		/// <summary>
		/// Více osý
		/// </summary>
		MultiAxialChart,
		/// <summary>
		/// Koláčový
		/// </summary>
		PieChart,
		/// <summary>
		/// Vlastní (Kalendář)
		/// </summary>
		NoYetChart,
		// Charts of the main window (DrabeTo) and of the series titles (LogMessages).
		Graphic, Matrix,
		Counter_Evaluation, Counter_EvaluationDayOfWeek, Counter_Comparison2Periods, Counter_Comparison2Counters,
		ManyShops, Many_Variables, ManyGroups, Clustering,
		BarDay, PieTime, pCompareBar, LineTime, nBarTime, Column, pCompareColumn
	};
}
