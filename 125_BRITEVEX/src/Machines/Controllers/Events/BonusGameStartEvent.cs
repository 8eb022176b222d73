/*
 * Event payload for a bonus game start. It carries the preloader context and whether a start
 * request should be sent, which is true unless the caller passes false.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class BonusGameStartEvent : IEvent
	{
		public readonly bool SendStartRequest;
		public readonly BonusPreloaderContext PreloaderContext;
		/// <summary>
		/// Unlike the other fields this one is writable, so it can be assigned after construction;
		/// the constructor leaves it null.
		/// </summary>
		public IPreloaderStrategy<BonusPreloaderResultBase> PreloaderStrategy;

		public BonusGameStartEvent(BonusPreloaderContext preloaderContext, bool sendStartRequest = true)
		{
			PreloaderContext = preloaderContext;
			SendStartRequest = sendStartRequest;
		}
	}
}
