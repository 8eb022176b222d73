/*
 * Immutable snapshot of a bonus pick round, passed on as popup event info through
 * IShowPopupEventInfo. The constructor copies each argument into a readonly field as given, with
 * no validation or defaults.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game439.Bonus.Models.Infos
{
	public class ForestOfMemoriesGameInfo : IShowPopupEventInfo
	{
		/// <summary>
		/// Held as text rather than a number, so it is stored as supplied, with no parsing or
		/// formatting here.
		/// </summary>
		public readonly String AverageBet;
		public readonly Double PrizePool;
		public readonly Int32 ChapterId;
		public readonly Int32 BonusRound;
		public readonly Int32 MultiplierCount;
		public readonly Double PrevWinAmount;
		public readonly Double CurWinAmount;
		public readonly Int32 PickLeftCount;
		public readonly Boolean WonJackpot;
		public readonly Double AdditionallyPrizeValue;
		public readonly Boolean WasWinHoneypot;

		/// <summary>
		/// Every argument is positional, so swapping two Double or two Int32 arguments still
		/// compiles without warning.
		/// </summary>
		public ForestOfMemoriesGameInfo(String averageBet, Double prizePool, Int32 chapterId, Int32 bonusRound,
		                                Int32 multiplierCount, Double prevWinAmount, Double curWinAmount, Int32 pickLeftCount,
		                                Boolean wonJackpot, Double additionallyPrizeValue, Boolean wasWinHoneypot)
		{
			AverageBet = averageBet;
			PrizePool = prizePool;
			ChapterId = chapterId;
			BonusRound = bonusRound;
			PrevWinAmount = prevWinAmount;
			MultiplierCount = multiplierCount;
			CurWinAmount = curWinAmount;
			PickLeftCount = pickLeftCount;
			WonJackpot = wonJackpot;
			AdditionallyPrizeValue = additionallyPrizeValue;
			WasWinHoneypot = wasWinHoneypot;
		}
	}
}
