/*
 * Presents the Leprechaun progress widget and turns calls from the rest of the feature into text
 * changes, progress values and named state machine events on the scene nodes. Each public
 * interface method writes a text node, toggles visibility, sets or animates the progress bar, or
 * forwards to one of the small methods at the end, each of which posts a single event to the
 * button, widget, icon or queue container. Apart from the scene, the only state kept is the last
 * progress animation, held so it can be ended early.
 */
namespace BRITEVEX.Leprechaun.View
{
    using System;
    using System.Threading.Tasks;
    using Core.Tutorial.View;
    using Monosyne.Ext;
    using Model;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Interface;
    using SF.Common.UI;
    using SlotoCards.API.Model;
    using SlotoCards.API.Widgets;
    using BRITEVEX.Widgets.API;

    [SceneResource("Leprechaun/LeprechaunWidget/sceneLeprechaunWidget@.object")]
    public partial class LeprechaunWidgetView : WidgetViewBase<LeprechaunWidgetModel>,
        ILeprechaunWidgetView, ILeprechaunWidgetButton, ILeprechaunTimerView, ILeprechaunPrizeView, ILeprechaunProgressView, 
        IFramePulseProvider, ILeprechaunWidgetTooltipView, ILeprechaunQueueView
    {
        public ButtonNode WidgetButton
        {
            get { return _leprechaunWidgetBtn; }
        }

        public WidgetNode TooltipArea
        {
            get { return _tooltipArea; }
        }

        public IFramePulse FramePulse
        {
            get { return _leprechaunWidgetBtn.GetFramePulse(); }
        }

        /// <summary>
        /// Read from the bar at each access rather than stored, so it is whatever value the bar
        /// holds at that moment.
        /// </summary>
        public float CurrentProgress
        {
            get { return _progressBar.Numeric.Value; }
        }

        /// <summary>
        /// Starts with an empty handler, so Invoke needs no null check.
        /// </summary>
        public event Action Disposing = delegate { };

        public LeprechaunWidgetView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public override void Dispose()
        {
            base.Dispose();
            // Raised only after base disposal has finished.
            Disposing.Invoke();
        }

        /// <summary>
        /// Holds only the most recently started progress animation; starting another replaces this
        /// reference, so CancelProgressAnimation can end only the newest one.
        /// </summary>
        private AbstractAction _progressBarAction;

        /// <summary>
        /// true posts active to the widget control and false posts lock.
        /// </summary>
        public void SetState(bool enabled)
        {
            if (enabled)
            {
                LeprechaunWidget_Active();
                return;
            }

            LeprechaunWidget_Lock();
        }

        public void SetPrizeText(string amount)
        {
            _txtPrize.TextRenderer.Text = amount;
        }

        /// <summary>
        /// The package details are not shown on the widget; only the icon switches to its card
        /// state.
        /// </summary>
        public void SetSlotoCardRewardText(PackageInfoDto packageInfoDto)
        {
            SetSlotoCardRewardView();
        }

        public void SetSlotoCardRewardView()
        {
            Icon_SlotoCards();
        }

        /// <summary>
        /// Returns the icon to its default state.
        /// </summary>
        public void SetCoinsOnlyReward(bool isCompleted)
        {
            Icon_Default();
        }

        public void SetTimer(string timeLeft)
        {
            _timerTxt.TextRenderer.Text = timeLeft;
        }

        /// <summary>
        /// Unlike the start popup, where HideTimer closes the popup, this only hides the timer
        /// text.
        /// </summary>
        public void HideTimer()
        {
            _timerTxt.Hidden = true;
        }

        public void ShowTimer()
        {
            _timerTxt.Hidden = false;
        }

        public void SetPercentage(string percentage)
        {
            _percentTxt.TextRenderer.Text = percentage;
        }

        public void SetProgress(float progress)
        {
            _progressBar.Numeric.Value = progress;
        }

        /// <summary>
        /// Animates from the bar's value at call time to the target over the given duration, for
        /// example from 0.4 to 0.75, and returns a task that callers can await. A second call
        /// starts from wherever the bar stands when it is made.
        /// </summary>
        public Task ShowProgressUpdateAnimation(float to, int duration)
        {
            _progressBarAction = _progressBar.GetAnimateProgressBarValueAction(CurrentProgress, to, duration);
            return _progressBar.StartActionAsync(_progressBarAction);
        }

        public void CancelProgressAnimation()
        {
            // Null-conditional, so calling this before any animation has started does nothing.
            _progressBarAction?.End();
        }

        public void RunUpdateAnimation()
        {
            LeprechaunWidget_Complete();
        }

        public void ShowTutorialTooltip()
        {
            LeprechaunWidget_TutorialShow();
        }

        public void HideTutorialTooltip()
        {
            LeprechaunWidget_TutorialHide();
        }

        public void SetQueueAmount(int amount)
        {
            // For amount 3 the label reads +3.
            _queuePlus.TextRenderer.Text = $"+{amount}";
        }

        public void ShowQueue()
        {
            QueueContainer_Show();
        }

        public void StaticQueue()
        {
            QueueContainer_Static();
        }

        public void HideQueue()
        {
            // Hiding the queue sends the container back to its default state.
            QueueContainer_Default();
        }

        /// <summary>
        /// Each method below posts one named event to a single node's state machine and does
        /// nothing else.
        /// </summary>
        public void LeprechaunWidgetBtn_Up()
        {
            _leprechaunWidgetBtn.PostStateMachineEvent("up");
        }

        public void LeprechaunWidget_Active()
        {
            _leprechaunWidget.PostStateMachineEvent("active");
        }

        public void LeprechaunWidget_Complete()
        {
            _leprechaunWidget.PostStateMachineEvent("complete");
        }

        public void LeprechaunWidget_Lock()
        {
            _leprechaunWidget.PostStateMachineEvent("lock");
        }

        public void LeprechaunWidget_TutorialShow()
        {
            _leprechaunWidget.PostStateMachineEvent("tutorialShow");
        }

        public void LeprechaunWidget_TutorialStatic()
        {
            _leprechaunWidget.PostStateMachineEvent("tutorialStatic");
        }

        public void LeprechaunWidget_TutorialHide()
        {
            _leprechaunWidget.PostStateMachineEvent("tutorialHide");
        }

        public void Icon_Default()
        {
            _icon.PostStateMachineEvent("default");
        }

        public void Icon_SlotoCards()
        {
            _icon.PostStateMachineEvent("slotoCards");
        }

        public void QueueContainer_Default()
        {
            _queueContainer.PostStateMachineEvent("default");
        }

        public void QueueContainer_Show()
        {
            _queueContainer.PostStateMachineEvent("show");
        }

        public void QueueContainer_Static()
        {
            _queueContainer.PostStateMachineEvent("static");
        }

        public void QueueContainer_QueueComplete()
        {
            _queueContainer.PostStateMachineEvent("queueComplete");
        }
    }
}
