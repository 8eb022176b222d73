/*
 * Start model holding the coin-grab values read from the preview reply: respin count and total bet
 * for the reward, the repeat-win amount for the popup text, and the flag that picks the popup's
 * show/hide pair.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models
{
	public class SweetToothFactoryCoinGrabBonusStartModel : MiniGameStartModel
	{
		public SweetToothFactoryCoinGrabBonusStartModel(
			MiniGameStartState state,
			int reSpinsCount,
			double totalBet,
			double repeatWinAmount,
			bool lastCoinGrab
		) : base(state)
		{
			this.ReSpinsCount = reSpinsCount;
			this.TotalBet = totalBet;
			this.RepeatWinAmount = repeatWinAmount;
			this.LastCoinGrab = lastCoinGrab;
		}
		public readonly int ReSpinsCount;
		public readonly double TotalBet;
		public readonly double RepeatWinAmount;
		public readonly bool LastCoinGrab;
	}
}
