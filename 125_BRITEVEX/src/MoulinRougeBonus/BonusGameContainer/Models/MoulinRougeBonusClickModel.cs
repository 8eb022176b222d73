using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models
{
	/// <summary>
	/// Wheels of multiplier click DTO.
	/// </summary>
	public class MoulinRougeBonusClickModel : MiniGameClickModel
	{
		/// <summary>
		/// Bonus game launch mode.
		/// </summary>
		private readonly BonusLaunchModes _launchMode;

		#region exposed members

		/// <summary>
		/// Win sectors id.
		/// </summary>
		public readonly int[] WinSectors;

		/// <summary>
		/// Multiplier steps.
		/// </summary>
		public readonly MoulinRougeBonusRoundStep[] RoundSteps;

		/// <summary>
		/// Average bet count.
		/// </summary>
		public readonly double AverageBet;

		/// <summary>
		/// Set ids for present steps.
		/// </summary>
		public readonly int[] WinSetIds;

		/// <summary>
		/// Total multiplier.
		/// </summary>
		public readonly int TotalMultiplier;

		/// <summary>
		/// Setup game in a manual mode.
		/// </summary>
		public readonly bool IsTicketGame;

		/// <summary>
		/// Win data.
		/// </summary>
		public readonly BonusGameWinDataDto WinData;

		/// <summary>
		/// Any launch mode other than zero counts as a launch that did not come from the slot.
		/// </summary>
		public bool IsNonSlotLaunch => (uint)_launchMode != 0u;

		#endregion

		#region constructor

		/// <summary>
		/// MoulinRouge click DTO constructor.
		/// </summary>
		/// <param name="state">Click model state.</param>
		/// <param name="winSectors">Win sectors id.</param>
		/// <param name="roundSteps">Multiplier steps.</param>
		/// <param name="averageBet">Average bet.</param>
		/// <param name="winSetIds">Win set ids.</param>
		/// <param name="totalMultiplier">Total multiplier.</param>
		/// <param name="isTicketGame">Setup game in a manual mode.</param>
		/// <param name="winData">Win data.</param>
		/// <param name="launchMode">Bonus game launch mode (non slot bonus game launch).</param>
		public MoulinRougeBonusClickModel(MiniGameClickState state, int[] winSectors,
			MoulinRougeBonusRoundStep[] roundSteps, double averageBet, int[] winSetIds, int totalMultiplier,
			bool isTicketGame, BonusGameWinDataDto winData, BonusLaunchModes launchMode) : base(state)
		{
			// The arrays are stored by reference without copying. WinSectors holds one entry per
			// wheel, already made relative to that wheel.
			WinSectors = winSectors;
			RoundSteps = roundSteps;
			AverageBet = averageBet;
			WinSetIds = winSetIds;
			TotalMultiplier = totalMultiplier;
			IsTicketGame = isTicketGame;
			WinData = winData;
			_launchMode = launchMode;
		}

		#endregion
	}
}
