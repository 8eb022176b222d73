/*
 * Plays the Game002 pick rows inside one scene, one row at a time. CurrentRowIndex is shared
 * between restore and play: OnRestore replays each saved choice and advances it, so WaitForResult
 * then resumes at the first unplayed row. Each live pick is sent through the processor, animated,
 * and added to the total win display before the row is hidden.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002.MiniGame.Rounds
{
    using System;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using NewMinigameEngine.Core;
    using MiniGames.Infra;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    public class VikingzRound : SceneBase
    {        
        private VikingzRoundView _roundView;
        /// <summary>
        /// The row to play next, from 0 to 3; it is reset only in OnInitialize.
        /// </summary>
        private int CurrentRowIndex;

        protected override void OnInitialize()
        {            
            _roundView = new VikingzRoundView(Scene);
            CurrentRowIndex = 0;
        }

        protected override string ScenePath => Constants.RoundScene_Path;

        internal void OnRestore(VikingzRestoreDTO restoreDto)
        {
            _roundView.SetTotalWin(restoreDto.TotalWin);
            while (CurrentRowIndex < restoreDto.UserChoices.Length)
            {
                var action = _roundView.GetRestoreResultAnimationAction(
                    CurrentRowIndex,
                    restoreDto.UserChoices[CurrentRowIndex],
                    restoreDto.IconsByLevels[CurrentRowIndex]);
                // The animation's completion is not awaited, so restored rows start animating
                // together while the loop moves on.
                Scene.StartActionAsync(action);

                CurrentRowIndex++;
            }
        }

        public void PlayBackgroundMusic()
        {
            var playBg = _roundView.GetPlayBgSoundAction();
            Scene.StartAction(playBg);
        }

        public void StopBackgroundMusic()
        {
            var playBg = _roundView.GetStopBgSoundAction();
            Scene.StartAction(playBg);
        }

        public void ResetTotalWin()
        {
            _roundView.SetTotalWin(0);
        }

        public async Task WaitForResult(Processor processor)
        {
            var vikingzConverter = new VikingzRoundConverter();            
            var currentState = BonusState.Open;

            // 28 / 7 gives 4 rows. The loop also stops as soon as the server reports
            // BonusState.Closed, so a round can end before its last row.
            while (CurrentRowIndex < Constants.RoundScene_Items_Count / 7 && currentState != BonusState.Closed)
            {
                _roundView.ActivateRow(CurrentRowIndex);

                var selectionResult = await _roundView.WaitForUserChoice();

                // The buttons are disabled before the server call, so no second pick can be made
                // while the request is pending.
                _roundView.DisableActiveRow();

                var resultDTO = await processor.Process<VikingzRoundDTO>(selectionResult, vikingzConverter);
                currentState = resultDTO.GameState;
                var resultAnimationAction = _roundView.GetResultAnimationAction(resultDTO);

                await Scene.StartActionAsync(resultAnimationAction);

                _roundView.SetTotalWin(resultDTO.TotalWin);
                _roundView.DeactivateRow(CurrentRowIndex);
                CurrentRowIndex++;
            }

            // Holds for a fixed delay after the last row before control returns to GameFlow and
            // its finish popup.
            await Scene.FindByControl().WaitAsync(2 * 1000);
        }
    }
}
