/*
 * Scene-backed view of the bingo widget on the upper screen. It finds its button, tooltip and
 * timer nodes by id and forwards button clicks to IconClicked and to the widget base. It drives
 * the tooltip by posting named state-machine events, and the tooltip is shown through a widget
 * focus request rather than directly.
 */
using BRITEVEX.SlotoCardsBingo.Indication.Common.View;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.View
{
    using ContentSystem.Scenes;
    using System;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Ext;
    using SF.Common.UI;
    using BRITEVEX.Widgets.API;

    [SceneResource(@"SlotoCardsBingo/Widget/sceneSCBingoWidget@.object", ScreenConstructor.UpperScreen, (SceneVersion)0b1)]
    public class BingoWidgetView : WidgetViewBase<BingoWidgetModelView>, IBingoIndicationView
    {
        #region Public Signals

        // Событие вызывается, как только иконка бинго нажата
        public event Action IconClicked = () => { };
        #endregion


        #region Components

        /// <summary>
        /// These fields are assigned in InitializeComponents: the timer and tooltip are looked up
        /// under the button, and tooltip_text is looked up under the tooltip.
        /// </summary>
        public ButtonNode _sCBingoWidgetBtn;
        public ControlNode _tooltip;
        public MultilineBitmapTextNode _timer;
        public ControlNode _tooltip_text;

        #endregion


        public BingoWidgetView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The constructor body dereferences the button, so InitializeComponents must already
            // have assigned it by this point; the handler is removed again in Dispose.
            _sCBingoWidgetBtn.Clicked += OnBtnClicked;
        }

        public void SetTimeLeft(string timeLeft)
        {
            // Sets the timer text exactly as given, so any formatting is the caller's job.
            _timer.TextBlockRenderer.Text = timeLeft;
        }

        public void ShowIconWithTimer()
        {
            
        }

        public void ShowIcon(bool value)
        {
            // Toggles the whole scene object, not only the button.
            _sceneObject.Visible = value;
        }

        public void ShowTooltip()
        {
            // Requests widget focus for the HiggsSlotoCardsBingoSessionCardsOpend feature, passing
            // ShowWidgetNotification as the callback that posts the tooltip's show event.
            WidgetAskForFocus(ShowWidgetNotification, Segmentation.API.GameFeature.HiggsSlotoCardsBingoSessionCardsOpend);
        }

        public void EnableIcon(bool enable)
        {
        }

        public void Detach()
        {
        }

        private Task ShowWidgetNotification()
        {
            var source = new TaskCompletionSource();
            
            Tooltip_Show();
            
            return source.Task;
        }
        
        private void OnBtnClicked()
        {
            // IconClicked starts as an empty delegate, so it can be invoked with no subscribers;
            // it runs before the base WidgetClicked.
            IconClicked();
            WidgetClicked();
        }

        public override void Dispose()
        {
            _sCBingoWidgetBtn.Clicked -= OnBtnClicked;
            base.Dispose();
        }

        
        public void SCBingoWidgetBtn_Up()
        {
            _sCBingoWidgetBtn.PostStateMachineEvent( "up");
        }

        /// <summary>
        /// The event names posted by these methods must match the states defined in the scene's
        /// state machines.
        /// </summary>
        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent( "default");
        }

        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent( "show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.PostStateMachineEvent( "hide");
        }

        protected override void InitializeComponents()
        {
            _sCBingoWidgetBtn = _sceneObject.FindById<ButtonNode>("SCBingoWidgetBtn");
            _tooltip = _sCBingoWidgetBtn.FindById<ControlNode>("tooltip");
            _timer = _sCBingoWidgetBtn.FindById<MultilineBitmapTextNode>("timer");
            _tooltip_text = _tooltip.FindById<ControlNode>("tooltip_text");
            base.InitializeComponents();
        }
    }
}
