/*
 * Scene-backed saga lobby widget that acts as the view for the timer, progress, state and
 * dynamic-logo presenters. InitializeComponents resolves the named nodes from the scene hierarchy
 * before base initialization. Those nodes are the button, the state-machine control, the timer,
 * the icon holder, the progress bar, the star and the plural day texts. The other members toggle
 * visibility, set text or values, or post state-machine events on those nodes. The last progress
 * value is cached so the progress presenter can animate from it.
 */
namespace BRITEVEX.Saga.View.Widget
{
	using System;
	using System.IO;
	using DynamicAssets.API;
	using Monosyne;
	using Monosyne.Components;
	using Monosyne.Content;
	using Monosyne.Events;
	using Monosyne.Ext;
	using Monosyne.Ext.Utils;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using SF.Common.UI;
	using SF.Common.UI.Controls;
	using SF.Common.View.Customization;
	using BRITEVEX.Widgets.API;

	[SceneResource("Saga/Widget/sceneSagaWidget@.object", ScreenConstructor.ForPopup)]
	public class SagaWidgetView : WidgetViewBase<SagaWidgetModel>, ISagaWidgetTimerView, ISagaWidgetProgressView, ISagaWidgetStateView, ISagaWidgetDynamicLogo
	{
		/// <summary>
		/// Last current value pushed to the progress bar; it starts at 0 and is read back by
		/// CurrentVisibleProgress as the start point of an animation.
		/// </summary>
		private float _currentVisibleProgress;
		public ButtonNode _sagaWidgetBtn;
		public ControlNode _sagaWidget;
		public ContainerNode _timer;
		public ContainerNode _placeIcon;
		public SpriteNode _defaultIcon;
		public ContainerNode _sagaProgress;
		public ContainerNode _texts;
		public BitmapTextNode _timerTxt;
		public ProgressBarNode _progressBar;
		public ContainerNode _starHolder;
		public SpriteNode _starStatic;
		public BitmapTextNode _starsTxt;
		public BitmapTextNode _dayTxt_one;
		public BitmapTextNode _dayTxt_two;
		public BitmapTextNode _dayTxt_zero;
		public BitmapTextNode _dayTxt_other;
		public BitmapTextNode _dayTxt_few;
		public BitmapTextNode _dayTxt_many;

		public SagaWidgetView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// Relies on _sagaWidgetBtn being resolved before this body runs. Only the up event of
			// a touch raises WidgetClicked, so a press alone does nothing.
			_sagaWidgetBtn.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(WidgetClicked);
		}

		public override void Dispose()
		{
			base.Dispose();
			// Raised after base disposal. Its default no-op handler lets it fire with no
			// subscribers.
			Disposing();
		}

		public event Action Disposing = () => { };

		public void SetTimer(string txt)
		{
			_timerTxt.TextRenderer.Text = txt;
		}

		public void ShowTimer()
		{
			_timer.Hidden = false;
		}

		public void HideTimer()
		{
			_timer.Hidden = true;
		}

		public ContainerNode Texts => _texts;
		/// <summary>
		/// Frame pulse of the game that owns the scene; the progress presenter builds its animator
		/// from it.
		/// </summary>
		public IFramePulse FramePulse => _sceneObject.Game.FramePulse;

		public void SetStarsProgressText(string text)
		{
			_starsTxt.TextRenderer.Text = text;
		}

		public void SetStarsProgressAmount(float currentValue, float targetValue)
		{
			// Cached before the bar is updated so that CurrentVisibleProgress always matches the
			// last value drawn; the bar's minimum is fixed at 0.
			_currentVisibleProgress = currentValue;
			_progressBar.Numeric.SetValues(0, currentValue, targetValue);
		}

		public float CurrentVisibleProgress => _currentVisibleProgress;
		
		public void CustomizePoints(Stream icon)
		{
			// Clears the star holder and hides the built-in star sprite so that only the
			// downloaded image remains.
			icon.AddCustomImage(_starHolder, ComponentRemoveMode.DestroyAll);
			_starStatic.Hidden = true;
		}

		public void DefaultWidgetView()
		{
			SagaWidget_Default();
		}

		public void ProgressWidgetView()
		{
			SagaWidget_WidgetProgress();
		}

		public ContainerNode DynamicHolder => _placeIcon;

		public void HideDefaultLogo()
		{
			_defaultIcon.Hidden = true;
		}

		public void SagaWidgetBtn_Up()
		{
			// State-machine event names are plain strings and must match the states defined in the
			// scene file.
			_sagaWidgetBtn.PostStateMachineEvent("up");
		}

		public void SagaWidget_Default()
		{
			_sagaWidget.PostStateMachineEvent("default");
		}

		public void SagaWidget_WidgetProgress()
		{
			_sagaWidget.PostStateMachineEvent("widgetProgress");
		}

		protected override void InitializeComponents()
		{
			// Lookups are nested, with each FindById searching under a node resolved earlier, so
			// the order matters: _sagaWidgetBtn, _sagaWidget, _timer, _texts and _sagaProgress
			// must be found before their children.
			_sagaWidgetBtn = _sceneObject.FindById<ButtonNode>("sagaWidgetBtn");
			_sagaWidget = _sagaWidgetBtn.FindById<ControlNode>("sagaWidget");
			_timer = _sagaWidgetBtn.FindById<ContainerNode>("timer");
			_placeIcon = _sagaWidget.FindById<ContainerNode>("PlaceIcon");
			_defaultIcon = _sagaWidget.FindById<SpriteNode>("DefaultIcon");
			_sagaProgress = _sagaWidget.FindById<ContainerNode>("SagaProgress");
			_texts = _timer.FindById<ContainerNode>("texts");
			_timerTxt = _timer.FindById<BitmapTextNode>("timerTxt");
			_progressBar = _sagaProgress.FindById<ProgressBarNode>("ProgressBar");
			_starHolder = _sagaProgress.FindById<ContainerNode>("starHolder");
			_starStatic = _sagaProgress.FindById<SpriteNode>("starStatic");
			_starsTxt = _sagaProgress.FindById<BitmapTextNode>("starsTxt");
			// These ids match the dayTxt_{0} pattern that the timer presenter gives to its plural
			// resolver.
			_dayTxt_one = _texts.FindById<BitmapTextNode>("dayTxt_one");
			_dayTxt_two = _texts.FindById<BitmapTextNode>("dayTxt_two");
			_dayTxt_zero = _texts.FindById<BitmapTextNode>("dayTxt_zero");
			_dayTxt_other = _texts.FindById<BitmapTextNode>("dayTxt_other");
			_dayTxt_few = _texts.FindById<BitmapTextNode>("dayTxt_few");
			_dayTxt_many = _texts.FindById<BitmapTextNode>("dayTxt_many");
			base.InitializeComponents();
		}

		/// <summary>
		/// Current on-screen text of each plural day-label node.
		/// </summary>
		public String DayTxtOneText => _dayTxt_one.GetVisualText();
		public String DayTxtTwoText => _dayTxt_two.GetVisualText();
		public String DayTxtZeroText => _dayTxt_zero.GetVisualText();
		public String DayTxtOtherText => _dayTxt_other.GetVisualText();
		public String DayTxtFewText => _dayTxt_few.GetVisualText();
		public String DayTxtManyText => _dayTxt_many.GetVisualText();
	}
}
