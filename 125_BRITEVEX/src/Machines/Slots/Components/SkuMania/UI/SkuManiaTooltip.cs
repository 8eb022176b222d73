/*
 * Wraps a scene holding a progress-bar tooltip whose visibility follows its own state machine. The
 * constructor hooks the bar's state machine and starts hidden. From then on, each posted string
 * event other than "default" makes it visible, and "default" hides it. SetValuesForProgressBar
 * plays the shine, sets the bar's min and max, and animates its value from where it currently is
 * to the new one. AddWatermarkImage puts an image node into the icon holder.
 */
#region Using
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Machines.Contracts;
using System;
using System.Threading.Tasks;
#endregion

namespace BRITEVEX.Machines.Slots.Components.SkuMania.UI
{
    [SceneResource("SkuMania/Tooltips/Chance/SceneSKU@.object", ScreenConstructor.Scene, SceneVersion.V3)]
    public class SkuManiaTooltip : PopupV3<Unit>
    {
        #region Controls

        public ControlNode _sKUprogressBar;
        public ContainerNode _icon_holder;
        public ProgressBarNode _progressBarBetIndication;
        public ControlNode _progress_shine;
        #endregion
        #region Constructors
        public SkuManiaTooltip(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _sKUprogressBar.StateMachine.EventPosted += OnStateChanged;
            // Hidden until a non-default state event is posted.
            Visible = false;
        }
        #endregion


        #region Control Methods

        #region ProgressBar
        public async Task SetValuesForProgressBar(float min, float value, float max)
        {
            // The shine is posted before the range changes and the value animation starts.
            Progress_shine_Shine();
            _progressBarBetIndication.Numeric.Min = min;
            _progressBarBetIndication.Numeric.Max = max;
            // Range is set before the animation, which starts from the bar's current value; for
            // example, with min 0, max 10, a current value of 3 and a new value of 7, the bar runs
            // from 3 to 7.
            await _progressBarBetIndication.StartActionAsync(_progressBarBetIndication
                                .GetAnimateProgressBarValueAction(_progressBarBetIndication.Numeric.Value, value, 400));
        }
        #endregion

        #region Icon holder
        public void AddWatermarkImage(AbstractNode node)
        {
            // A null node is ignored.
            if (node != null)
                _icon_holder.AddChild(node);
        }
        #endregion

        private void OnStateChanged(Monosyne.Events.Event e)
        {
            // Only string-parameter events change visibility; for example "hide" leaves Visible
            // true, and only "default" sets it false.
            if (e is Monosyne.Events.ParamEvent<string> param)
            {
                Visible = param.Param != "default";
            }
        }

        #endregion


        #region Appearance
        #region _sKUprogressBar_StateMachine
        public void SKUprogressBar_Default()
        {
            _sKUprogressBar.PostStateMachineEvent("default");
        }
        public void SKUprogressBar_Show()
        {
            _sKUprogressBar.PostStateMachineEvent("show");
        }
        public void SKUprogressBar_Idle()
        {
            _sKUprogressBar.PostStateMachineEvent("idle");
        }
        public void SKUprogressBar_Hide()
        {
            _sKUprogressBar.PostStateMachineEvent("hide");
        }
        #endregion
        #region progressBarBetIndication

        #region progress_shine_StateMachine
        public void Progress_shine_Default()
        {
            _progress_shine.PostStateMachineEvent("default");
        }
        public void Progress_shine_Shine()
        {
            _progress_shine.PostStateMachineEvent("shine");
        }
        #endregion

        #endregion

        #endregion
        protected override void InitializeComponents()
        {
            // Each lookup searches under the previous control, so the order SKUprogressBar,
            // ProgressBarBetIndication, progress_shine matters; base is called after them.
            _sKUprogressBar = _sceneObject.FindById<ControlNode>("SKUprogressBar");
            _icon_holder = _sKUprogressBar.FindById<ContainerNode>("icon_holder");
            _progressBarBetIndication = _sKUprogressBar.FindById<ProgressBarNode>("ProgressBarBetIndication");
            _progress_shine = _progressBarBetIndication.FindById<ControlNode>("progress_shine");
            base.InitializeComponents();
        }

    }
}
