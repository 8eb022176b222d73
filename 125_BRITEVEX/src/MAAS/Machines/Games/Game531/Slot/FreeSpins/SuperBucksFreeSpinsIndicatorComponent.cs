/*
 * Drives the free-spins counter shown on two scene nodes, a left one and a right one, each showing
 * the current spin number and the total. The base indicator calls UpdateIndicator with each spin
 * response. While the slot is in free spins, the counter and total are derived from the response
 * and written to both nodes, each of which first switches to a two-digit or three-digit layout
 * state. HideIndicator returns both nodes to their regular state. Both nodes are looked up once
 * during initialization, before base initialization runs, and every later update relies on that
 * lookup.
 */
using System.Linq;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.FreeSpins
{
    public class SuperBucksFreeSpinsIndicatorComponent : FreeSpinsIndicatorComponent
    {
        private const string FsLeftNode = "fsCounter_left";
        private const string FsRightNode = "fsCounter_right";

        private const string FsTotalTxtId = "total_fs";
        private const string FsCounterTxtId = "numm_fs";

        /// <summary>
        /// Totals below this use the two-digit layout: a total of 99 picks fsTwoDigits, and 100
        /// picks fsThreeDigits.
        /// </summary>
        private const int TreeDigitsThreshold = 100;

        private const string FsCounter2DigitsState = "fsTwoDigits";
        private const string FsCounter3DigitsState = "fsThreeDigits";

        private const string UncoverRegularState = "regular";

        private ControlNode _fsLeftNode;
        private ControlNode _fsRightNode;

        public SuperBucksFreeSpinsIndicatorComponent() : base(null)
        {
        }

        protected override void OnInitialize()
        {
            _fsLeftNode = GameEnvironment.RootScene.FindById<ControlNode>(FsLeftNode); 
            _fsRightNode = GameEnvironment.RootScene.FindById<ControlNode>(FsRightNode);
            base.OnInitialize();
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (GameEnvironment.SlotState.IsFreespins)
            {
                // A nonzero FreeSpinsWon takes precedence over TotalFreeSpins. With a total of 10
                // and a FreeSpins.Count of 7, the counter is 10 - 7 + 1 = 4.
                var fsTotalNow = response.FreeSpinsWon > 0 ? response.FreeSpinsWon : response.TotalFreeSpins;
                var fsCounterNow = fsTotalNow - response.FreeSpins.Count+1;
                UpdateBothIndicators(fsCounterNow, fsTotalNow);
            }
        }

        protected override void HideIndicator()
        {
            ChangeIndicatorsState(UncoverRegularState);
        }
        
        private void ChangeIndicatorsState(string stateId)
        {
            _fsLeftNode.ToState(stateId);
            _fsRightNode.ToState(stateId);
        }

        private void UpdateBothIndicators(int alreadySpinCount, int totalFreeSpins)
        {
            UpdateIndicator(_fsLeftNode, alreadySpinCount, totalFreeSpins);
            UpdateIndicator(_fsRightNode, alreadySpinCount, totalFreeSpins);
        }

        private void UpdateIndicator(ControlNode stateNode, int fsCount, int fsTotal)
        {
            // The state is set before the text lookup because the lookup picks the text node that
            // is currently active.
            var stateId = fsTotal < TreeDigitsThreshold ? FsCounter2DigitsState : FsCounter3DigitsState;
            stateNode.ToState(stateId);

            // First throws if no matching text node is active, so every layout state must have an
            // active node with this id.
            var fsCounter = stateNode.FindAllById<TextRendererNode>(FsCounterTxtId).First(node => node.Active);
            var fsTotalTxt = stateNode.FindAllById<TextRendererNode>(FsTotalTxtId).First(node => node.Active);

            fsCounter.ChangeText(fsCount.ToString());
            fsTotalTxt.ChangeText(fsTotal.ToString());
        }
    }
}
