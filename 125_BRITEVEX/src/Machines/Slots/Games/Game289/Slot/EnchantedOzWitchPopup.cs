/*
 * Runs the witch free-spins pick popup: the pressed button shows the won multiplier and spin
 * count, and at the finish the unselected buttons reveal the other prizes and dim. Each of the
 * scene's three render targets gets an "on" event at a different step: laugh when the popup is
 * configured, melt on the click and fire at the finish.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Utils;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI;
using System.Linq;
using System.Threading.Tasks;

using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Utils;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Content;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    [MachinesSceneResource("slot/popups/freespins1/scene.object")]
    public class EnchantedOzWitchPopup:ScatterMinigamePopup
    {
        private readonly RenderTargetNode _rtMelt;
        private readonly RenderTargetNode _rtLaugh;
        private readonly RenderTargetNode _rtFire;
        public EnchantedOzWitchPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, WinType.FreeSpins, contentManager)
        {
            // Each render target's first child is cast to ControlNode when its animation is
            // started, so the scene must place a control there.
            _rtMelt = rootSceneObject.BfSearch<RenderTargetNode>("rdMelt");
            _rtLaugh = rootSceneObject.BfSearch<RenderTargetNode>("rdLaugh");
            _rtFire = rootSceneObject.BfSearch<RenderTargetNode>("rdFire");
        }

        protected override async Task ProcessButtonClick(SpinMiniGameWinResponse clickResult)
        {
            ((ControlNode)_rtMelt.Children[0]).PostStateMachineEvent("on");

            SetTextValues(PressedButton, clickResult.WinFreeSpinsMultiplier, clickResult.WinFreeSpinsCount);

            await PressedButton.PostStateMachineEventAsync("win");
        }

        protected override async Task ProcessFinishSequence(System.Collections.Generic.List<SpinMiniGameWinResponse> clickResults)
        {
            var result = clickResults[0];

            // Prizes are told apart by multiplier only, e.g. a won X3 among X2, X3 and X5 leaves
            // X2 and X5 to reveal.
            var loseResults = result.ScatterFeatures.Where(f => f.FreeSpinsMultiplier != result.WinFreeSpinsMultiplier).ToList();

            var index = 0;
             ((ControlNode) _rtFire.Children[0]).PostStateMachineEvent("on");
            // Lose prizes are handed out to the unselected buttons in list order, one per button.
            foreach (var b in UnselectedButtons)
            {
                var button = b;
                var f = loseResults[index];
                SetTextValues(button, f.FreeSpinsMultiplier, f.FreeSpins);
                // Only the last button's dim is awaited, so the method returns once that final
                // animation ends while the others run alongside.
                if (UnselectedButtons.IndexOf(b) != UnselectedButtons.Count - 1)
                    button.PostStateMachineEvent("dimmed");
                else
                    await button.PostStateMachineEventAsync("dimmed");

                index++;
            }
        }

        protected override void ConfigurePopupComponents(SpinResponseEx response)
        {
            ((ControlNode) _rtLaugh.Children[0]).PostStateMachineEvent("on");
        }

        private static void SetTextValues(ButtonNode button, int multiplier, int freeSpinsCount)
        {
            // Every text node with id "mult_wins" gets the multiplier through the "X{0}" pattern
            // and every "winSpin" node gets the spin count.
            SetMultipleTextboxesText(button.FindAllById<BitmapTextNode>("mult_wins"), "X{0}", multiplier);
            SetMultipleTextboxesText(button.FindAllById<BitmapTextNode>("winSpin"), "{0}", freeSpinsCount);
        }
    }
}
