/*
 * Drives the Game002 bonus as one round scene of pick rows. VikingzRoundConverter maps each pick
 * response into a VikingzRoundDTO, and VikingzRestoreConverter maps a restore response into the
 * total win, the earlier choices and the per-level icons. A fresh start preloads the intro popup
 * and the round, then shows the intro over the round before play. A restore preloads only the
 * round, replays the saved picks into it, then continues. Both paths end in GameFlow, which waits
 * for the round to finish, stops its music and shows the finish popup unless a replay is
 * available.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002.MiniGame
{
    using System;
    using System.Threading.Tasks;
    using NewMinigameEngine.Core;
    using NewMinigameEngine.Selections;
    using MiniGames.Common.Popups;
    using MiniGames.Infra;
    // using MiniGames.Slots.Infra; (a namespace the program does not hold; nothing of it is used here)
    using Rounds;

    public class VikingzRestoreConverter : ServerConverter<VikingzRestoreDTO>
    {
        public override VikingzRestoreDTO Convert(GameNRE.Model.CommonResponse response)
        {
            return new VikingzRestoreDTO
            {
                TotalWin = (long)response.amount,
                UserChoices = response.userChoices,
                IconsByLevels = response.savedDataByLevels,
            };
        }
    }
    public class VikingzRoundConverter : ServerConverter<VikingzRoundDTO>
    {
        public override VikingzRoundDTO Convert(GameNRE.Model.CommonResponse response)
        {
            return new VikingzRoundDTO
            {
                TotalWin = (long)response.amount,
                LevelAmount = (long)response.levelAmount,
                UserSelection = response.userSelection,
                Icons = response.icons,
                GameState = response.GetState(),
            };
        }
    }

    public class VikingzRoundDTO : DtoBase
    {
        /// <summary>
        /// The round's pick loop stops once this is BonusState.Closed.
        /// </summary>
        public BonusState GameState;
        public int UserSelection;
    }

    public class VikingzRestoreDTO : DtoBase
    {
        /// <summary>
        /// Both arrays are indexed by row: UserChoices[r] is the item picked in row r and
        /// IconsByLevels[r] holds that row's item values, so each choice needs a matching icon
        /// array.
        /// </summary>
        public long[][] IconsByLevels;
        public int[] UserChoices;
    }


    public class MiniGame : MiniGameBaseNewEngine
    {
        private StartPopupBase _startPopup;
        private VikingzRound _gameRound;

        public override async Task OnStart()
        {
            await SimpleGameFlow();
        }

        public override async Task OnRestore()
        {
            // Needs the _gameRound built in OnRestorePreload. Restoring advances the round past
            // the rows already picked, so GameFlow resumes at the next row.
            var restoreDto = Processor.ProcessRestore<VikingzRestoreDTO>(new VikingzRestoreConverter());            
            _gameRound.OnRestore(restoreDto);            
            await RestoredGameFlow();
        }

        public override async Task OnStartPreload()
        {
            var popup = await Engine.BuildSceneAsync(() => new StartPopupBase(Constants.IntroScene_Start_Id, Constants.IntroScene_Path));
            _startPopup = popup;
            var round = await Engine.BuildSceneAsync(() => new VikingzRound());
            _gameRound = round;
        }

        public override async Task OnRestorePreload()
        {
            var round = await Engine.BuildSceneAsync(() => new VikingzRound());
            _gameRound = round;
        }

        async Task RestoredGameFlow()
        {
            Engine.SetAsCurrentScene(_gameRound.Scene);
            _gameRound.PlayBackgroundMusic();
            
            await GameFlow();
        }

        async Task SimpleGameFlow()
        {
            Engine.SetAsCurrentScene(_gameRound.Scene);
            _gameRound.PlayBackgroundMusic();
            // Only a fresh start zeroes the total win; on restore the round shows the total from
            // the restore DTO instead.
            _gameRound.ResetTotalWin();

            Engine.AddAsPopup(_startPopup.Scene);
            await _startPopup.WaitForResult();
            Engine.RemovePopup();

            await GameFlow();
        }

        private async Task GameFlow()
        {
            await _gameRound.WaitForResult(Processor);
            _gameRound.StopBackgroundMusic();

            await FinishPopup();
        }

        async Task FinishPopup()
        {
            if (!await IsReplayAvailable())
            {
                // Passes WinType.None, so this popup has no big or mega win styling.
                var winPopup = await Engine.BuildSceneAsync(() => new FinishPopupBase(
                    GetFormula(),
                    GetTotalWin(),
                    new[] { Constants.WinScene_Page_TotalWinText_Id },
                    new[] { Constants.WinScene_Page_FormulaText_Id },
                    AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings.MachinePopupSharingEnabled,
                    WinType.None,
                    Constants.WinScene_Page_BackToGame_Id,
                    Constants.WinScene_Page_Share_Id,
                    Constants.WinScene_Path,
                    isHighlightShare: true));

                Engine.AddAsPopup(winPopup.Scene);
                var isShare = await winPopup.WaitForResult();
                IsShare = isShare;
                SaveShareCheckboxResult(IsShare);
            }
        }
    }

}
