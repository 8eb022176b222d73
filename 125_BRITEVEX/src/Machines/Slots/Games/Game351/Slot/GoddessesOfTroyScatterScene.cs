/*
 * Popup scene for the scatter pick with four banners. After a pick it waits for the chosen
 * banner's "win" state, dims every other banner and its button in parallel, pauses for WinDelay
 * and then calls EndScatter.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    public class GoddessesOfTroyScatterScene : AbstractScatterPopupScene
    {
        #region Contants
        private const int BannersCount = 4;
        private const int WinDelay = 3000;
        private const string BannerNameTemplate = "banner_{0}";
        private const string DimStateName = "dim";
        #endregion

        #region Constructors
        public GoddessesOfTroyScatterScene() : base(BannersCount, "item_{0}")
        {
        }
        #endregion

        #region Override members

        public override Task ShowResultAsync(int index, ScatterFeature[] resultIDs)
        {
            return PopupScene.StartSequenceAsync(
                new WaitStateAction("win", new StateMachineSource(() => PopupScene.FindById<ControlNode>(string.Format(BannerNameTemplate, index)).StateMachine)),
                GetDimAction(index),
                new EmptyIntervalAction(WinDelay),
                new FuncIntervalAction(EndScatter, true));
        }
        #endregion

        private AbstractIntervalAction GetDimAction(int selection)
        {
            var actions = new List<AbstractIntervalAction>();
            // Selection 2 yields waits for banners 0, 1 and 3 and buttons 0, 1 and 3, so six
            // actions run in parallel; a selection outside 0 to 3 dims all four.
            for (int i = 0; i < BannersCount; i++)
            {
                if (i != selection)
                {
                    // The loop variable is copied so each lambda captures its own index. Capturing
                    // i directly would leave every lambda reading its final value of 4 when the
                    // node is resolved later.
                    var index = i;
                    actions.Add(new WaitStateAction(DimStateName, new StateMachineSource(() => PopupScene.FindById<ControlNode>(string.Format(BannerNameTemplate, index)).StateMachine)));
                    actions.Add(new WaitStateAction(DimStateName, new StateMachineSource(() => Buttons[index].StateMachine)));
                }
            }
            return new ParallelInterval(actions);
        }
    }
}
