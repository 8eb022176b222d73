/*
 * Runs the bonus mini-game as a chain of scenes. The preload methods build the boxes round and,
 * only when it will be shown, the start popup. A fresh start shows that popup over the boxes scene
 * and then plays the round, while a restore with saved selections goes straight to the round.
 * Afterwards a finish popup with the formula and total win is shown unless replay is available,
 * and its share choice is saved.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.MiniGame
{
	#region Using Directives

	using Monosyne.Ext;

	using BRITEVEX.Machines.MiniGames.Common.Popups;
	using BRITEVEX.Machines.MiniGames.Infra;

	using System.Threading.Tasks;

	#endregion

	public class MiniGame : MiniGameBaseNewEngine
	{
		#region Constants

		public const int DefaultPicks = 3;

		public const long DefaultTotalWinPoints = 0L;

		#endregion

		#region Instance Values

		private Rounds.BoxesRound _boxesRound;

		private StartPopupBase _startPopup;

		#endregion

		#region Base Overrides

		public override Task OnStart() => IntroRound();

		public override async Task OnRestore()
		{
			var restoreDto = Processor.ProcessRestore<RestoreDto>(new RestoreConverter());

			// No saved selections means the round never began, so the intro is shown again;
			// otherwise the round state is reloaded before its scene becomes current.
			if (restoreDto.SelectedIndexes.Length == 0)
			{
				await IntroRound();
			}
			else
			{
				_boxesRound.OnRestore(restoreDto);
				Engine.SetAsCurrentScene(_boxesRound.Scene);
				await BoxesRound();
			}
		}

		public override async Task OnStartPreload()
		{
			_boxesRound = await Engine.BuildSceneAsync(() => new Rounds.BoxesRound());

			_startPopup = await Engine.BuildSceneAsync(() => new StartPopupBase(Constants.IntroScene_StartId, Constants.IntroScene_Path));
		}

		public override async Task OnRestorePreload()
		{
			_boxesRound = await Engine.BuildSceneAsync(() => new Rounds.BoxesRound());
			var restoreDto = Processor.ProcessRestore<RestoreDto>(new RestoreConverter());

			// The popup is built only in the case where OnRestore will show it, which is when the
			// restore carries no selections.
			if (restoreDto.SelectedIndexes.Length == 0)
			{
				_startPopup = await Engine.BuildSceneAsync(() => new StartPopupBase(Constants.IntroScene_StartId, Constants.IntroScene_Path));
			}
		}

		#endregion

		#region Methods

		private async Task IntroRound()
		{
			Engine.SetAsCurrentScene(_boxesRound.Scene);

			await ShowIntroPopup();

			await BoxesRound();
		}

		private async Task ShowIntroPopup()
		{
			// The using block disposes the start popup right after the player closes it and it is
			// removed.
			using (_startPopup)
			{
				Engine.AddAsPopup(_startPopup.Scene);
				await _startPopup.WaitForResult();
				Engine.RemovePopup();
			}
		}

		private async Task BoxesRound()
		{
			_boxesRound.TurnOnBackgroundMusic();

			var isBigWin = await _boxesRound.WaitForResult(Processor);

			// Music stops only after the round result arrives, and before any finish popup
			// appears.
			_boxesRound.TurnOffBackgroundMusic();

			await FinishPopup((bool)isBigWin);
		}

		private async Task FinishPopup(bool isBigWin)
		{
			if (await IsReplayAvailable())
			{
				// Skip finish popup
				return;
			}

			// The formula text id is string.Format of formula_text{0} with an empty string, which
			// gives formula_text.
			var finishPopup = await Engine.BuildSceneAsync(() => new FinishPopupBase(GetFormula(),
				GetTotalWin(), new[] { Constants.WinScene_TotalWinTextId },
				new[] { string.Format(Constants.WinScene_FormulaTexts_Pattern, string.Empty) },
				AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings.MachinePopupSharingEnabled,
				FinishPopupBase.GetWinOrLose(isBigWin), Constants.WinScene_BackToGameId, Constants.WinScene_ShareId,
				Constants.WinScene_Path));

			Engine.AddAsPopup(finishPopup.Scene);

			var isShareEnableCheckbox = await finishPopup.WaitForResult();

			IsShare = isShareEnableCheckbox;
			SaveShareCheckboxResult(IsShare);
		}

		protected override string GetFormula()
		{
			// Builds "amount X totalbet = total win" from the last bonus response; for example, an
			// amount of 5, a total bet of 100 and a total win of 500 give 5 X 100 = 500.
			var bet = Processor.LastBonusResponse.amount.ToCommaSeparatedString();
			var totalBet = Processor.LastBonusResponse.totalbet.ToCommaSeparatedStringWithFractional();
			var totalWin = GetTotalWin();

			return $"{bet} X {totalBet} = {totalWin}";
		}
		#endregion
	}
}
