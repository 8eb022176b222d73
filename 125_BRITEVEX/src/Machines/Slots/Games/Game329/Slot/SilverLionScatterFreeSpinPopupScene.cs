/*
 * Scene for the five-item scatter popup that reveals free spins. ShowResultAsync plays the win on
 * the picked item and dims the other items with their own results. It then sets the extra icon and
 * the free spin count. It waits for the text and start button transitions before listening for the
 * start press, and that press ends the scatter once.
 */
using System.Globalization;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    public class SilverLionScatterFreeSpinPopupScene : AbstractScatterPopupScene
    {
        private const string FreespinTextName = "freespins_text";
        private const int ButtonsCount = 5;

        public SilverLionScatterFreeSpinPopupScene() : base(ButtonsCount, "item_{0}")
        {
        }

        /// <summary>
        /// resultIDs needs an entry for every button, because each unpicked index is read for its
        /// dim state.
        /// </summary>
        public override async Task ShowResultAsync(int index, ScatterFeature[] resultIDs)
        {
            var winResult = resultIDs[index];

            await ShowWinAsync(index, winResult);

            // ShowDim is not awaited, so the other items dim one after another without waiting on
            // any transition.
            for (var i = 0; i < Buttons.Length; i++)
                if (i != index)
                    ShowDim(i, resultIDs[i]);

            PopupScene.FindById<ControlNode>("extra_icon").PostStateMachineEvent($"extra_{winResult.Id}");

            ((ITextRenderer)PopupScene.FindById<BitmapTextNode>("freespins_value").TextLineRenderer).Text = winResult.FreeSpins.ToString(CultureInfo.InvariantCulture);

            var startBtn = PopupScene.FindById<ButtonNode>("start");
            await PopupScene.FindById<ControlNode>("txt").PostStateMachineEventAsync("txt2");
            await startBtn.PostStateMachineEventAsync("up");

            // The handler is attached only after both transitions complete, so a touch before then
            // is not handled here.
            startBtn.TouchEvent += StartBtnOnTouchEvent;
        }

        private void StartBtnOnTouchEvent(ContainerNode sceneObject, AbstractTouchEvent e)
        {
            if (e is UpEvent)
            {
                var button = (ButtonNode)sceneObject;
                // Unsubscribing first means EndScatter runs once even if further up events arrive.
                button.TouchEvent -= StartBtnOnTouchEvent;
                 EndScatter();
                e.Accept();
            }
        }

        /// <summary>
        /// The single win_video node is moved into the picked item's win_placeholder, so it is
        /// detached from its current parent before AddChild.
        /// </summary>
        private async Task ShowWinAsync(int index, ScatterFeature feature)
        {
            var control = Buttons[index];

            var win = PopupScene.BfSearch("win_video");

            SetObjectChildTexts(control, FreespinTextName, feature.FreeSpins.ToString(CultureInfo.InvariantCulture));
            TryShowMultiplier(control, feature.Id);

            var multiplier = PopupScene.FindById<ControlNode>("win_multipl");
            multiplier?.PostStateMachineEvent($"show_id_{feature.Id}");

            win.Parent.RemoveChild(win);
            control.FindById<ContainerNode>("win_placeholder").AddChild(win);

            win.TransformModel.Position = control.TransformModel.Origin;

            ((ControlNode)win).PostStateMachineEvent($"win_{feature.Id}");

            await control.PostStateMachineEventAsync("win");
        }

        /// <summary>
        /// Shows the unpicked item's free spin count and multiplier before switching it to its
        /// dimmed state.
        /// </summary>
        private void ShowDim(int index, ScatterFeature feature)
        {
            var control = Buttons[index];
            TryShowMultiplier(control, feature.Id);
            SetObjectChildTexts(control, FreespinTextName, feature.FreeSpins.ToString(CultureInfo.InvariantCulture));

            control.FindById<ControlNode>("dimmed_coin").PostStateMachineEvent($"dim_{feature.Id}");
            control.PostStateMachineEvent("dimmed");
        }

        /// <summary>
        /// Items without a multipl child are skipped by the null-conditional call.
        /// </summary>
        private static void TryShowMultiplier(ControlNode obj, int id)
        {
            var m = obj.FindById<ControlNode>("multipl");
            m?.PostStateMachineEvent($"show_id_{id}");
        }
    }
}
