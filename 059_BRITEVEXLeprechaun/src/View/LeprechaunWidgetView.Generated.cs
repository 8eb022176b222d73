/*
 * Binds the Leprechaun widget's scene nodes to typed fields by id, walking down the scene tree.
 * The button is found from the root, the widget control inside the button, most parts inside the
 * widget, and the progress bar and queue text inside their own containers. Each parent is
 * therefore looked up before its children, and base initialization runs only after every field is
 * set.
 */
namespace BRITEVEX.Leprechaun.View
{
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Components;

    public partial class LeprechaunWidgetView
    {
        public ButtonNode _leprechaunWidgetBtn;
        public ControlNode _leprechaunWidget;
        public WidgetNode _tooltipArea;
        public ContainerNode _leprechaunProgress;
        public BitmapTextNode _percentTxt;
        public ControlNode _icon;
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _txtPrize;
        public ControlNode _queueContainer;
        public MultilineBitmapTextNode _txt1WidgetTooltip;
        public MultilineBitmapTextNode _txt2WidgetTooltip;
        /// <summary>
        /// Its Numeric value is the widget's progress; the other part of this class reads it as
        /// CurrentProgress and animates it.
        /// </summary>
        public ProgressBarNode _progressBar;
        /// <summary>
        /// Shows the queued amount as a number with a plus sign in front.
        /// </summary>
        public BitmapTextNode _queuePlus;

        protected override void InitializeComponents()
        {
            _leprechaunWidgetBtn = _sceneObject.FindById<ButtonNode>("LeprechaunWidgetBtn");
            _leprechaunWidget = _leprechaunWidgetBtn.FindById<ControlNode>("LeprechaunWidget");
            _tooltipArea = _leprechaunWidget.FindById<WidgetNode>("tooltipArea");
            _leprechaunProgress = _leprechaunWidget.FindById<ContainerNode>("LeprechaunProgress");
            _percentTxt = _leprechaunWidget.FindById<BitmapTextNode>("PercentTxt");
            _icon = _leprechaunWidget.FindById<ControlNode>("Icon");
            _timerTxt = _leprechaunWidget.FindById<BitmapTextNode>("timerTxt");
            _txtPrize = _leprechaunWidget.FindById<BitmapTextNode>("txtPrize");
            _queueContainer = _leprechaunWidget.FindById<ControlNode>("queueContainer");
            _txt1WidgetTooltip = _leprechaunWidget.FindById<MultilineBitmapTextNode>("txt1WidgetTooltip");
            _txt2WidgetTooltip = _leprechaunWidget.FindById<MultilineBitmapTextNode>("txt2WidgetTooltip");
            _progressBar = _leprechaunProgress.FindById<ProgressBarNode>("ProgressBar");
            _queuePlus = _queueContainer.FindById<BitmapTextNode>("queuePlus");

            base.InitializeComponents();
        }
    }
}
