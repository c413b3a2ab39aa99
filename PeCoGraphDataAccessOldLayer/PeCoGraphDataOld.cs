using PeCoGraphDataAccessLayer;

namespace PeCoGraphDataAccessOldLayer
{
	/// <summary>
	/// Reads a database of the old product (on the same provider as this product's), for the
	/// import into this product's database.
	/// </summary>
	public class PeCoGraphDataOld : SqliteStore
	{
		public PeCoGraphDataSetOld GetData() { return Fill(new PeCoGraphDataSetOld()); }

		/// <summary>Only later versions of the old product have multisites.</summary>
		public bool ExistMultisite() { return ExistTable("Multisite"); }
	}
}
