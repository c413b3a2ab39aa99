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
		NoYetChart
	};
}
