/*
 * Immutable event for an ended bonus game. It carries the bonus id, win type, last bonus and
 * scatter responses, and a cancellation token; the win amount and the additional flag go to the
 * WinAmountEvent base.
 */
using System.Threading;
using Core.Controllers.Infra.Events;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Controllers.Events {
	public class BonusGameEndedEvent : WinAmountEvent {
		public readonly int BonusId;

		public readonly WinType WinType;
		public readonly CommonResponse LastBonusResponse;
		public readonly SpinMiniGameWinResponse LastScatterResponse;
		public readonly CancellationToken StopToken;

		public BonusGameEndedEvent(int bonusId, double winAmount, WinType winType, CommonResponse lastBonusResponse,
			SpinMiniGameWinResponse lastScatterResponse, CancellationToken stopToken, bool additional = false) : base(winAmount,
			additional) {
			BonusId = bonusId;
			WinType = winType;
			LastBonusResponse = lastBonusResponse;
			LastScatterResponse = lastScatterResponse;
			StopToken = stopToken;
		}
	}
}
