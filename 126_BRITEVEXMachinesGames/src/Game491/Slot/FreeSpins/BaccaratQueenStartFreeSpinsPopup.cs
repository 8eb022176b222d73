/*
 * Start-of-free-spins popup that counts its number up from zero to an amount given before it is
 * shown. The builder calls SetFsAmount right after creation, so the amount is set before OnShow
 * runs. OnShow then plays one chained sequence over nodes found by name in the constructor: the
 * root show state, the counter count-up with its sound, a wait for the counter's twink state, a
 * background sound, and finally the root idle state. The back button is overridden to do nothing.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Games.Game491.Slot.FreeSpins
{
    [MachinesSceneResource]
    internal class BaccaratQueenStartFreeSpinsPopup : StartFreeSpinsPopup
    {
        readonly BitmapTextNode _freeSpinCounterText;
        readonly ControlNode _freeSpinCounter;
        readonly ControlNode _soundCounter;
        readonly ControlNode _soundBg;
        private double _freeSpinAmount;

        public BaccaratQueenStartFreeSpinsPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _soundBg = _sceneObject.BfSearch<ControlNode>("sound_bg");
            _soundCounter = _sceneObject.BfSearch<ControlNode>("sound_FSCounter");
            _freeSpinCounter = _sceneObject.BfSearch<ControlNode>("FS_counter");
            // The text node is searched inside the counter node rather than the whole scene, so it
            // must sit under FS_counter.
            _freeSpinCounterText = _freeSpinCounter.BfSearch<BitmapTextNode>("txt_counter");
        }

        /// <summary>
        /// Returns this so it can be chained onto the factory call; the stored value is only read
        /// when OnShow builds its sequence.
        /// </summary>
        public BaccaratQueenStartFreeSpinsPopup SetFsAmount(double freeSpinAmount)
        {
            _freeSpinAmount = freeSpinAmount;
            return this;
        }

        public override void OnShow()
        {
            // Each ParallelInterval finishes before the next one starts. For example, the show
            // state gets at least 350 ms, the count-up runs for 1200 ms while the counter sound
            // plays, and the counter sound goes back to default only once the twink state is
            // reached.
            _sceneObject.StartAction(new SeriesAction(
                new ParallelInterval(
                    new ChangeStateAction("show", () => RootControlNode.StateMachine),
                    new DelayAction(350)),
                new ParallelInterval(
                    new AnimateTextProgressAction(_freeSpinCounterText, 0, _freeSpinAmount, 1200, null, true, false, true),
                    new ChangeStateAction("play", () => _soundCounter.StateMachine)),
                new ParallelInterval(
                    new WaitStateAction("twink", () => _freeSpinCounter.StateMachine),
                    new ChangeStateAction("default", () => _soundCounter.StateMachine)),
                new ParallelInterval(
                    new ChangeStateAction("play", () => _soundBg.StateMachine),
                    new DelayAction(1200)),
                new ChangeStateAction("idle", () => RootControlNode.StateMachine)
            ));
        }

        protected override void OnBackButton()
        {
            // Do nothing here BaccaratQueenStartFreeSpinsPopup should not close on tap anywhere
        }
    }
}
