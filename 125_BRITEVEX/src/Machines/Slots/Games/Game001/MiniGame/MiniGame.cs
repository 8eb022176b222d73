/*
 * Runs a five-round pick bonus: server responses become GameRoundDto values, and an ItemSwitcher
 * of rounds decides which scene is shown. A fresh start preloads round 0 and an intro popup, then
 * OnStart shows the intro and waits for round 0's result. A restore converts the saved response
 * during preload and builds the round it names, then OnRestore hands that DTO to the round. Both
 * paths end in ProcessNext, which advances round by round until a DTO is finished or null and then
 * shows the finish popup. Preload sets _startPopup and _roundDto, so it must finish before the
 * matching OnStart or OnRestore.
 */
namespace BRITEVEX.Machines.Slots.Games.Game001.MiniGame
{
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using NewMinigameEngine.Core;
    using MiniGames.Common.Popups;
    using MiniGames.Infra;
    // using MiniGames.Slots.Infra; (a namespace the program does not hold; nothing of it is used here)
    using NewMinigameEngine.Helpers;
    using Rounds;

    /// <summary>
    /// Converts the common server response into a round DTO. The amount fields are cast to long,
    /// and IsFinished is true only when the response state is BonusState.Closed, which is what ends
    /// the loop in ProcessNext.
    /// </summary>
    public class GameRoundConverter : ServerConverter<GameRoundDto>
    {
        public override GameRoundDto Convert(GameNRE.Model.CommonResponse response)
        {
            return new GameRoundDto
            {
                Icons = response.icons,
                UserSelection = response.userSelection,
                LevelAmount = (long)response.levelAmount,
                TotalWin = (long)response.amount,
                IsFinished = response.GetState() == BonusState.Closed,
                BonusFinishType = response.bonusFinishType,
                CurrentRound = response.bonusLevel,
            };
        }
    }

    /// <summary>
    /// Round state read by MiniGame: IsFinished stops the round loop, CurrentRound is the server
    /// level that GetActualRoundIndex turns into a switcher index, and BonusFinishType picks the
    /// finish popup style.
    /// </summary>
    public class GameRoundDto : DtoBase
    {
        public bool IsFinished;
        public int CurrentRound;
        public int UserSelection;
        public int BonusFinishType;
    }

    public class MiniGame : MiniGameBaseNewEngine
    {
        private StartPopupBase _startPopup;
        private GameRoundDto _roundDto;
        /// <summary>
        /// Holds the five round scenes in order: index 0 is the FlowerGameRound and indexes 1 to 4
        /// are plain GameRound instances.
        /// </summary>
        private readonly ItemSwitcher<GameRound> _rounds;


        public MiniGame()
        {
            _rounds = new ItemSwitcher<GameRound>(new GameRound[]
            {
                new FlowerGameRound(0),
                new GameRound(1),
                new GameRound(2),
                new GameRound(3),
                new GameRound(4)
            });
        }

        public override async Task OnStart()
        {
            _roundDto = await StartRound();
            await ProcessNext();
        }

        public override async Task OnRestore()
        {
            await RestoreGameRound(_roundDto);
            await ProcessNext();
        }

        public override async Task OnStartPreload()
        {
            await ProcessStart();
        }

        public override async Task OnRestorePreload()
        {
            _roundDto = Processor.ProcessRestore<GameRoundDto>(new GameRoundConverter());
            await BuildCurrentRound(GetActualRoundIndex());
        }

        private async Task ProcessStart()
        {
            await BuildCurrentRound(0);
            var popup = await Engine.BuildSceneAsync(() => new StartPopupBase(Constants.Resources.IntroSceneStartId, global::BRITEVEX.Machines.MiniGames.Common.CommonMiniGameConstants.IntroScene_Path));
            _startPopup = popup;
        }

        private async Task BuildCurrentRound(int index)
        {
            _rounds.MoveToIndex(index);
            await Engine.BuildSceneAsync(() => _rounds.CurrentItem);
        }

        private async Task<GameRoundDto> StartRound()
        {
            Engine.SetAsCurrentScene(_rounds.CurrentItem.Scene);
            Engine.AddAsPopup(_startPopup.Scene);
            await _startPopup.WaitForResult();
            Engine.RemovePopup();
            _startPopup.Dispose();

            // The cast yields null when the round returns anything other than a GameRoundDto, and
            // a null DTO makes ProcessNext skip its loop and go straight to the finish popup.
            return await _rounds.CurrentItem.WaitForResult(Processor) as GameRoundDto;
        }

        private Task RestoreGameRound(GameRoundDto dto)
        {
            Engine.SetAsCurrentScene(_rounds.CurrentItem.Scene);
            return _rounds.CurrentItem.OnRestore(dto);
        }

        /// <summary>
        /// Maps the 1-based server level to a 0-based switcher index and clamps anything out of
        /// range to the last round. With five rounds, CurrentRound 3 gives index 2, while 0, a
        /// negative value, or 5 and above all give index 4.
        /// </summary>
        private int GetActualRoundIndex()
        {
            var index = _roundDto.CurrentRound;
            if (index <= 0 || index >= _rounds.Count)
            {
                return _rounds.Count - 1; //don't process more than last level
            }
            
            return --index;
        }

        private async Task ProcessNext()
        {
            while (_roundDto != null && !_roundDto.IsFinished)
            {
                _rounds.MoveNext();
                await BuildCurrentRound(_rounds.CurrentIndex);
                Engine.SetAsCurrentScene(_rounds.CurrentItem.Scene);

                _rounds.CurrentItem.SetTotalWin(_roundDto.TotalWin);
                // The previous round is disposed only after the new one has been made current.
                _rounds.PreviousItem.DisposeIfNotNull();

                var result = await _rounds.CurrentItem.WaitForResult(Processor);
                _roundDto = result as GameRoundDto;
            }

            // A BonusFinishType above 1 selects the mega win popup; any value of 1 or less, or a
            // null DTO, falls back to the big win popup.
            var finishPopupType = _roundDto != null && _roundDto.BonusFinishType > 1 
                ? WinType.MegaWin 
                : WinType.BigWin;
            
            await FinishPopup(finishPopupType);
        }

        private async Task FinishPopup(WinType winType)
        {
            // No finish popup is shown during a replay.
            if (!await IsReplayAvailable())
            {
                var finishPopup = await Engine.BuildSceneAsync(() => new FinishPopupPagesNodeFree(
                    GetFormula(),
                    GetTotalWin(),
                    new[] { Constants.Resources.WinSceneTotalWinTextId },
                    new[] { Constants.Resources.WinSceneFormulaTextId },
                    AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings.MachinePopupSharingEnabled,
                    winType,
                    Constants.Resources.WinSceneBackToGameId,
                    Constants.Resources.WinSceneShareId,
                    global::BRITEVEX.Machines.MiniGames.Common.CommonMiniGameConstants.WinScene_Path,
                    null,
                    true));


                // The using block disposes the popup after it has been removed from the engine.
                using (finishPopup)
                {

                    Engine.AddAsPopup(finishPopup.Scene);

                    var isShare = await finishPopup.WaitForResult();
                    IsShare = isShare;
                    SaveShareCheckboxResult(IsShare);

                    Engine.RemovePopup();
                }
            }
        }
    }
}
