/*
 * Disposable source of two events: one passing a string when the bonus is ready, one passing
 * MiniGamePlayTriggerData when it is collected.
 */
using System;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Model;

namespace BRITEVEX.ElevatorMiniGameAsSku.Root.Interactor
{
	public interface IElevatorMiniGameSkuTriggerInteractor : IDisposable
	{
		event Action<string> GameAsSkuBonusReady;
		event Action<MiniGamePlayTriggerData> GameAsSkuBonusCollected;
	}
}
