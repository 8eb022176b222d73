/*
 * Shows the remaining free-spin count in two scene nodes found by configured ids. The holder node
 * switches between "show" and "hide" states and receives the count as text, and a second node
 * switches between singular and plural label states. SetConfig must come before OnInitialize,
 * which looks up both nodes before the base initialization runs.
 */
using EventBus;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;

namespace BRITEVEX.Machines.Games.Game516.Slot.FreeSpins
{
    public class Episodes2FreeSpinsIndicatorComponent : FixedFreeSpinsIndicatorComponent
    {
        private ControlNode _fsCounterHolder;
        private ControlNode _fsCounterText;
        private ISlotComponents516Configuration _configuration;

        public Episodes2FreeSpinsIndicatorComponent() : base(null)
        {
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            _fsCounterHolder = GameEnvironment.RootScene.FindById<ControlNode>(_configuration.FsCounterHolderId);
            _fsCounterText = GameEnvironment.RootScene.FindById<ControlNode>(_configuration.FsCounterHolderTextId);

            base.OnInitialize();
        }

        protected override void ShowIndicator()
        {
            _fsCounterHolder.ToState("show");

            base.ShowIndicator();
        }

        /// <summary>
        /// A count of 1 selects "free_spin", and any other value, including 0, selects
        /// "free_spins".
        /// </summary>
        protected override void UpdateIndicator(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response)
        {
            _fsCounterHolder.ChangeText(response.Spin.FreeSpinsLeft.ToString());
            _fsCounterText.ToState(response.Spin.FreeSpinsLeft == 1 ? "free_spin" : "free_spins");
        }

        protected override void HideIndicator()
        {
            _fsCounterHolder.ToState("hide");
        }
    }
}
