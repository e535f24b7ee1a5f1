internal partial class DemuxToyListView
{
	// the columns added so far: an item's tab separated text splits into as many
	private int columnCount;
}
