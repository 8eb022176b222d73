/*
 * Defines the two slot feature kinds, FREESPIN and RESPIN.
 */
namespace BRITEVEX.MfeSlot.API
{
	public enum MfeSlotFeatureType
	{
		FREESPIN,
		RESPIN
	}
}
