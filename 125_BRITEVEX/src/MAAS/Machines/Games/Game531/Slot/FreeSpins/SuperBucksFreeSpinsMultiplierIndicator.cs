/*
 * Shows the free-spins multiplier panel and keeps its text in step with the multiplier carried in
 * spin responses. It listens to the game state machine and the slot state. Entering
 * begin-free-spins or starting general free spins shows the panel and writes the response's
 * multiplier, while entering a bonus or the end of free spins hides it. Handlers attached during
 * initialization are removed again in disposal.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.FreeSpins
{
    public class SuperBucksFreeSpinsMultiplierIndicator : SlotComponentBase
    {
        private TextRendererNode _multiplierTxt;
        private ControlNode _multiplierContainer;
        /// <summary>
        /// Tracks whether the show event has been posted. Show and Hide check and flip it, so
        /// repeated triggers post no event until visibility actually changes.
        /// </summary>
        private bool _shown;

        protected override void OnInitialize()
        {
            _multiplierTxt = GameEnvironment.RootScene.BfSearch<TextRendererNode>("multiplier_txt");
            _multiplierContainer = GameEnvironment.RootScene.BfSearch<ControlNode>("multiplier");

            StateMachine.BeginFreeSpins.ParamedEntered += BeginFreeSpinsOnParamedEntered;
            StateMachine.EndOfFreeSpins.Entered += EndOfFreeSpinsOnEntered;
            StateMachine.Bonus.ParamedEntered += BonusOnParamedEntered;
            
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
        }

        protected override void OnDispose()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            
            StateMachine.Bonus.ParamedEntered -= BonusOnParamedEntered;
            StateMachine.EndOfFreeSpins.Entered -= EndOfFreeSpinsOnEntered;
            StateMachine.BeginFreeSpins.ParamedEntered -= BeginFreeSpinsOnParamedEntered;
            base.OnDispose();
        }

        private void BonusOnParamedEntered(SpinResponseEx current,
            SpinResponseEx previous)
        {
            Hide();
        }

        private void EndOfFreeSpinsOnEntered()
        {
            Hide();
        }
        
        private void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            Show();
            UpdateIndicator(spinResponseEx);
        }

        private void BeginFreeSpinsOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            Show();
            UpdateIndicator(current);
        }

        private void Show()
        {
            if (!_shown)
            {
                _multiplierContainer.PostStateMachineEvent("show");
                _shown = true;
            }
        }

        private void Hide()
        {
            if (_shown)
            {
                _multiplierContainer.PostStateMachineEvent("hide");
                _shown = false;
            }
        }

        private void UpdateIndicator(SpinResponseEx currentResponse, SpinResponseEx previous = null)
        {
            UpdateIndicator(currentResponse.FreeSpinsMultiplier);
        }

        private void UpdateIndicator(int indicator)
        {
            // A multiplier of zero or less leaves the previously written text unchanged instead of
            // displaying the value.
            if (indicator > 0)
            {
                _multiplierTxt.TextLineRenderer.Text = indicator.ToString();
            }
        }
    }
}
