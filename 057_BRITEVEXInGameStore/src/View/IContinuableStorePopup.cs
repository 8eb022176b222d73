/*
 * Popup that raises OnContinue, with no arguments, for its subscribers.
 */
namespace BRITEVEX.InGameStore.View {
	using System;

	public interface IContinuableStorePopup
	{
		event Action OnContinue;
	}
}
