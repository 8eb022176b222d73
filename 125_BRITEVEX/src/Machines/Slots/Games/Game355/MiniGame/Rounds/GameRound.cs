/*
 * Runs the pick rounds of the mini-game on one scene. WaitForResult first chooses where to begin.
 * Restore data with icons replays the finished animal round and continues from the god round;
 * otherwise play starts at the animal round. Each pass plays the intro, waits for a pick, sends it
 * through the Processor, plays the reveal, and then repeats on the god round until the server
 * answers Closed.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Debug;
using Monosyne.Ext;
using Monosyne.FileSystem;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Extensions;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame.Rounds
{
    public class GameConstants
    {
        public const int CountItemsByRound = 3;

        public const string StartStatePattern = "start_{0}";
        public const string PlayStatePattern = "anim_{0}";
        public const string EndStatePattern = "end_{0}";
        public const string SoundPlayStatePattern = "sound_{0}";

        public const string ShowState = "show";
        public const string DefaultState = "default";

        public const int FirstSelectedItemIndex = 0;

        public const string RenderTargetAnimalPattern = "animal_{0}";
        public const string RenderTargetGodPattern = "goddes_{0}";
    }

    public class GameRound : SceneBase
    {
        public enum Round
        {
            Animal = 0,
            God = 1
        }

        private GameRoundView _view;

        protected override string ScenePath => Constants.Round0Scene_Path;

        protected override void OnInitialize()
        {
            _view = new GameRoundView(Scene);
            // Buttons start out non-touchable. Items become touchable only while a pick is open.
            _view.MakeAllButtonsNotTouchable();
        }

        public async Task WaitForResult(Processor processor,DtoBase dto)
        {
            var round = Round.Animal;
            // A restore DTO without Icons is treated the same as a fresh start.
            if (dto != null && dto.Icons != null)
            {
                round = Round.Animal;
                // The dto has to be a LegendOfElementsRestoreDto here. Any other DtoBase that
                // carries Icons throws InvalidCastException.
                RestoreViewAnimalRoundEnded((LegendOfElementsRestoreDto)dto, round);
                round = Round.God;
            }
            else
            {
                round = Round.Animal;
            }

            var convertor = new GameConvertor();
            BonusState currentState;
            do
            {
                _view.ActivateRound(round);
                await Scene.StartActionAsync(GetStartRoundAnimation(round));
                // Items are enabled only after the intro animation has been awaited.
                _view.MakeAllItemsTouchable();

                var result = await _view.Selection.SelectionResult();
                var dtoResult = await processor.Process(result, convertor, false);  

                // Items are locked again before the reveal, so a second pick cannot land while the
                // result animates.
                _view.MakeAllItemsNotTouchable();
                currentState = dtoResult.State;
                await Scene.StartActionAsync(GetAnimation(dtoResult, round));

                // Every pass after the first is a god round. For example, a fresh game runs
                // Animal, gets a state that is not Closed, then runs God, gets Closed, and exits.
                round = Round.God;

            } while (currentState != BonusState.Closed);
        }

        public void SetBackgroundMusic(bool isOn)
        {
            _view.SetBackgroundMusic(isOn);
        }

        private AbstractIntervalAction GetAnimation(GameDto dto, Round round)
        {
            // The reveal plays in series: the doors dim, the picked door opens, and then the
            // remaining doors open.
            return new SeriesAction(_view.GetAnimationDimmDoors(dto),
                _view.GetAnimationOpenSelectedDoor(dto, round),
                _view.GetAnimationOpenNotSelectedDoors(dto)
            );
        }

        private AbstractIntervalAction GetStartRoundAnimation(Round round)
        {
            var headAnimationName = round == Round.Animal ? Constants.Round0Scene_ChoiceUi_Animals_State : Constants.Round0Scene_ChoiceUi_Goddes_State;
            var headStaticAnimationName = round == Round.Animal ? Constants.Round0Scene_ChoiceUi_AnimalsStatic_State : Constants.Round0Scene_ChoiceUi_GoddesStatic_State;
            return new SeriesAction(_view.GetTopPanelAnimation(headAnimationName, headStaticAnimationName),
                _view.GetAnimationGlowDoors()
            );
        }

        private void RestoreViewAnimalRoundEnded(LegendOfElementsRestoreDto dto,Round round)
        {
            _view.ActivateRound(round);
            // The restore animation starts without await, so it runs while the loop is already
            // activating the god round.
            Scene.StartAction(_view.GetRestoreAnimation(dto));
        }        
    }
}
