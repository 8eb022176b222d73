/*
 * Ways feature data is passed on: none, regular, init, free-spin recovery or continue.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Events
{
	public enum FeatureDataTransferState
	{
		None,
		Regular,
		Init,
		FreespinRecovery,
		Continue
	}
}
