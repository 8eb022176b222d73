namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	using System.Threading.Tasks;

	using Monosyne.Ext;
	using Monosyne.Scene.V3;

	using NewMinigameEngine.Common.Popups;

	using BRITEVEX.Machines.MiniGames.Common.Popups;
	using BRITEVEX.Machines.MiniGames.Infra;
	using BRITEVEX.Machines.Slots.Games.Game012.MiniGame.Rounds;

	/// <summary>
	/// The mini game.
	/// </summary>
	public class MiniGame : MiniGameBaseNewEngine
	{
		#region Fields

		/// <summary>The with hide behaviour.</summary>
		protected bool WithHideBehaviour;
		/// <summary>
		/// The choose dragon round.
		/// </summary>
		private ChooseDragonRound _chooseDragonRound;

		/// <summary>
		/// The dragon quest round.
		/// </summary>
		private DragonQuestRound _dragonQuestRound;

		/// <summary>
		/// The restore dto.
		/// </summary>
		private RestoreDto _restoreDto;
		#endregion

		#region Methods

		/// <summary>
		/// The on start.
		/// </summary>
		/// <returns>
		/// The <see cref="Task"/>.
		/// </returns>
		public override Task OnStart()
		{
			return this.ChooseDragonRound();
		}

		/// <inheritdoc/>
		public override async Task OnRestore()
		{
			// Restore skips the choose round; OnRestorePreload must run first, since it builds the
			// quest round and fills the restore DTO.
			this._dragonQuestRound.OnRestore(this._restoreDto);
			await this.DragonQuestRound(this._restoreDto.BonusRoom, this._restoreDto.CardIndexes, isRestore: true);
			await this.FinishPopup(this._dragonQuestRound.IsWin);
		}

		/// <inheritdoc/>
		public override async Task OnStartPreload()
		{
			this._chooseDragonRound = await this.Engine.BuildSceneAsync<ChooseDragonRound>(() => new ChooseDragonRound(this.WithHideBehaviour));
		}

		/// <inheritdoc/>
		public override async Task OnRestorePreload()
		{
			this._restoreDto = this.Processor.ProcessRestore(new RestoreConverter());
			this._dragonQuestRound = await this.Engine.BuildSceneAsync<DragonQuestRound>(() => new DragonQuestRound(this._restoreDto.BonusRoom));
		}

		/// <summary>
		/// The dragon quest round.
		/// </summary>
		/// <param name="roundIndex">
		/// The round index.
		/// </param>
		/// <param name="cardIndexes">
		/// The card indexes.
		/// </param>
		/// <param name="isRestore">
		/// The is restore.
		/// </param>
		/// <returns>
		/// The <see cref="Task"/>.
		/// </returns>
		private async Task DragonQuestRound(int roundIndex, int[] cardIndexes, bool isRestore)
		{
			if (!isRestore)
			{
				this._dragonQuestRound = await this.Engine.BuildSceneAsync(() => new DragonQuestRound(roundIndex));
				this._dragonQuestRound.OnStart(cardIndexes);
			}

			// The quest scene is made current before the choose round is disposed; on restore the
			// choose round was never built, hence the null check.
			this.Engine.SetAsCurrentScene(this._dragonQuestRound.Scene);
			this._chooseDragonRound?.Dispose();
			await this._dragonQuestRound.WaitForResult(this.Processor);
		}
		
		/// <summary>
		/// The choose dragon round.
		/// </summary>
		/// <returns>
		/// The <see cref="Task"/>.
		/// </returns>
		private async Task ChooseDragonRound()
		{
			// Avoids setting the scene again when it is already current.
			if (this._chooseDragonRound.Scene != this.Engine.CurrentScene)
			{
				this.Engine.SetAsCurrentScene(this._chooseDragonRound.Scene);
			}

			await this._chooseDragonRound.WaitForResult(this.Processor);
			int roundIndex = this._chooseDragonRound.RoundIndex;
			int[] cardIndexes = this._chooseDragonRound.CardIndexes;
			await this.DragonQuestRound(roundIndex, cardIndexes, false);
			await this.FinishPopup(this._dragonQuestRound.IsWin);
		}

		/// <summary>
		/// The finish popup.
		/// </summary>
		/// <param name="isWin">
		/// The is win.
		/// </param>
		/// <returns>
		/// The <see cref="Task"/>.
		/// </returns>
		private async Task FinishPopup(bool isWin)
		{
			// The finish popup appears only when no replay is available; otherwise nothing is
			// shown here.
			if (await this.IsReplayAvailable() == false)
			{
				var finishPopup = await this.Engine.BuildSceneAsync(() => new FinishPopupBase(
					this.GetFormula(), 
					this.GetTotalWin(), 
					new[] { Constants.WinScene_TotalWinTextId }, 
					new[] { Constants.WinScene_FormulaTextId }, 
					this.AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings.MachinePopupSharingEnabled, 
					FinishPopupBase.GetWinOrLose(isWin), 
					Constants.WinScene_BackToGameId, 
					Constants.WinScene_ShareId, 
					Constants.WinScene_Path, 
					animate: true,
					withHideBehaviour: this.WithHideBehaviour));
				this.Engine.AddAsPopup((AbstractNode)finishPopup.Scene);

				bool isShare = await finishPopup.WaitForResult();
				this.IsShare = isShare;
				this.SaveShareCheckboxResult(this.IsShare);
				this.Engine.RemovePopup(true);
			}
		}

		/// <summary>The get formula.</summary>
		/// <returns>The <see cref="string"/>.</returns>
		protected override string GetFormula()
		{
			// Example: 1,500 X 2.5 = 3,750.
			return string.Format(
				"{0} X {1} = {2}",
				this.Processor.LastBonusResponse.amount.ToCommaSeparatedString(),
				this.Processor.LastBonusResponse.totalbet.ToCommaSeparatedStringWithFractional(),
				this.GetTotalWin());
		}
		#endregion
	}
}
