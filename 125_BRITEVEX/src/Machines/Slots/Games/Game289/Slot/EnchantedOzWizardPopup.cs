/*
 * Runs the wizard free-spins pick popup. Configuration shows the current free-spin count and win;
 * a click shows the prize on the pressed button, runs the dog to the curtain matching that prize,
 * and plays a special wizard win for the largest prize. The finish moves particles between the
 * pressed button and the count text, adds the won spins to the count, and reveals the other prizes
 * on the unselected buttons.
 */
using Monosyne;
using Monosyne.Actions;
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

using Monosyne.Content;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    [MachinesSceneResource("slot/popups/freespins0/scene.object")]
    public class EnchantedOzWizardPopup:ScatterMinigamePopup
    {
        /// <summary>
        /// Free-spin prize that triggers the wizard animations instead of the plain ones.
        /// </summary>
        private const int SpinWinCount = 10;

        private readonly BitmapTextNode _spinText;
        private readonly BitmapTextNode _winText;
        private readonly ControlNode _dog;
        private readonly ControlNode _particle;
        private int _spinCount;
        private readonly ActionActivator _activator;

        public EnchantedOzWizardPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, WinType.FreeSpins, contentManager)
        {
            _spinText = rootSceneObject.BfSearch<BitmapTextNode>("freespins_win");
            _winText = rootSceneObject.BfSearch<BitmapTextNode>("total_win");
            _dog = rootSceneObject.BfSearch<ControlNode>("dog");
            _particle = rootSceneObject.BfSearch<ControlNode>("particles_for_free_spins");

            // Runs its action on FramePulse; it is started in the finish sequence and stopped on
            // dispose.
            _activator = new ActionActivator(FramePulse);
        }

        protected override void ConfigurePopupComponents(SpinResponseEx response)
        {
            _spinText.TextLineRenderer.Text = response.FreeSpins.Count.ToCommaSeparatedString();
            // Kept so the finish can show the total after the won spins are added.
            _spinCount = response.FreeSpins.Count;

            _winText.TextLineRenderer.Text = response.FreeSpinsAmount.ToCommaSeparatedString();
        }

        protected override async Task ProcessButtonClick(SpinMiniGameWinResponse clickResult)
        {
            SetTextValues(PressedButton, clickResult.WinFreeSpinsCount);

            await _dog.PostStateMachineEventAsync("begin_to_run");
            // The curtain number is the index of the first prize with the won spin count, e.g.
            // prizes 5, 10, 7 and a win of 7 give "curtain_2"; if no prize matches, First throws.
            await _dog.PostStateMachineEventAsync($"curtain_{clickResult.ScatterFeatures.ToList().IndexOf(clickResult.ScatterFeatures.First(p => p.FreeSpins == clickResult.WinFreeSpinsCount))}");

            if (clickResult.WinFreeSpinsCount != SpinWinCount)
            {
                await PressedButton.PostStateMachineEventAsync("win");
            }
            else
            {
                ((ControlNode)PressedButton).PostStateMachineEvent("wizard_win");

                await GameTimer.Wait(3000, FramePulse);
            }
        }

        protected override async Task ProcessFinishSequence(System.Collections.Generic.List<SpinMiniGameWinResponse> clickResults)
        {
            var result = clickResults[0];
            // Particles switch on, move between the pressed button and the spin count text over
            // 2000 ms, then switch off.
            var sequence = new SequenceInterval(
                new FuncIntervalAction(() => { _particle.PostStateMachineEvent("on"); }), 
                _particle.GetMoveAction(_spinText, 2000, PressedButton),
                new FuncIntervalAction(() => { _particle.PostStateMachineEvent("off"); })
            );

            var t = WrapActionWithTask(sequence);

            _activator.Action = sequence;
            _activator.Start();

            await t;

            // The count is updated only after the flight ends, e.g. 8 starting spins and a 10-spin
            // prize show 18.
            _spinText.TextLineRenderer.Text = (_spinCount + result.WinFreeSpinsCount).ToCommaSeparatedString();

            // Every prize equal to the won count is left out, so buttons beyond the remaining
            // prizes keep their text and are not dimmed.
            var nonWinResults = result.ScatterFeatures.Where(p => p.FreeSpins != result.WinFreeSpinsCount).ToArray();

            var allTasks = new System.Collections.Generic.List<Task>();
            for (int i = 0; i < UnselectedButtons.Count; i++)
            {
                var button = UnselectedButtons[i];

                if (i < nonWinResults.Length)
                {
                    var loseResult = nonWinResults[i];
                    SetTextValues(button, loseResult.FreeSpins);
                    // All dims start together, and WhenAll waits for every one of them.
                    allTasks.Add(button.PostStateMachineEventAsync(loseResult.FreeSpins == SpinWinCount ? "wizard_dim" : "dim"));
                }
            }

            await Task.WhenAll(allTasks);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The activator is stopped only on explicit disposal, after the base has disposed.
            if (disposing && _activator != null)
            {
                _activator.Stop();
            }
        }

        private void SetTextValues(ButtonNode button, int freeSpinsCount)
        {
            button.FindById<BitmapTextNode>("freespins_txt").TextLineRenderer.Text = freeSpinsCount.ToString();
        }
    }
}
