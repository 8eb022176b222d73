/*
 * Runs the side bar panel. InitializeComponents resolves its nodes from the scene, and the
 * constructor turns arrow, achievement and buy button input into the view's events. ShowPanel and
 * HidePanel switch visibility, the minimized flag and the side bar animation together.
 * AddProgressViews places up to three progress item views into fixed slot containers, and Dispose
 * detaches them again before base disposal. The power-up area moves between hidden, purchasable,
 * just-purchased and purchased states through its state machine. The spin count and label are set
 * as text.
 */
using ContentSystem.Scenes;
using System;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Utils;
using BRITEVEX.Saga.View;
using Monosyne.Events;

namespace BRITEVEX.Saga.View.Panel
{
	[SceneResource("Saga/SideBar/sceneSideBar@.object", ScreenConstructor.Scene,SceneVersion.Actual)]
	public class SagaPanelView : SagaViewBase, ILeftSidePanel, IMissionProgressBoosterView, IPresenterView , ISagaPanelView
	{
		/// <summary>
		/// These Action events start with an empty handler, so raising them with no subscribers
		/// does not hit a null delegate.
		/// </summary>
		public event Action ToggleTooltips = delegate{ }; 
		public event Action BuyClicked = delegate{ }; 
		public event Action PanelShown = delegate{ }; 
		public event Action<float> WidthChanged = delegate{ }; 
		public event Action<LeftPanelType> TabClicked = delegate{ }; 
		public event Action Activated = delegate{ };
		public event Action Deactivated = delegate{ };

		public event Func<ShowMeModel, Task> ShowMeRequested;

		private readonly ContainerNode[] _progressViewsContainers;

		/// <summary>
		/// The fields used here must already be set by InitializeComponents when the body runs.
		/// </summary>
		public SagaPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			// The arrow reacts only to UpEvent touches, filtered from all touch events, and
			// reports the Saga tab when one arrives.
			_btnArrow.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(() =>
				TabClicked(LeftPanelType.Saga));
			// The slot order is fixed here: index 0 is _placeItem_0, index 1 is _placeItem_1, and
			// index 2 is _placeItem_2. The declaration order of the fields does not matter.
			_progressViewsContainers = new[] { _placeItem_0, _placeItem_1, _placeItem_2 };
			_btnAchievement.Clicked += () => ToggleTooltips();
			_buyButton.Clicked += () => BuyClicked();
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Reports the width once, after base initialization, using the bounding rectangle
			// width given by Offset.
			WidthChanged(Offset);
		}

		/// <summary>
		/// The flag, the animation and the PanelShown event always change together. HidePanel
		/// mirrors this but raises no event.
		/// </summary>
		public void ShowPanel() 
		{
			Hidden = false;
			_isMinimized = false;
			SideBar_ShowSideBar();
			PanelShown();
		}

		public void HidePanel() 
		{
			Hidden = true;
			_isMinimized = true;
			SideBar_HideSideBar();
		}

		public void ShowButton(LeftPanelType panelType) { }
		public void HideButton(LeftPanelType panelType) { }

		public AbstractNode Content => this;

		public float Offset => BoundingRect.Width;

		public LeftPanelType PanelType => LeftPanelType.SagaPanel;

		public PanelShowingMode ShowingMode => PanelShowingMode.Default;

		/// <summary>
		/// Only ShowPanel and HidePanel change this flag. Before either is called it is false.
		/// </summary>
		public bool IsMinimized => _isMinimized;

		/// <summary>
		/// Stops at the shorter of the two arrays. With 5 presenters only the first 3 are placed.
		/// With 2, slots 0 and 1 are filled and slot 2 stays empty.
		/// </summary>
		public void AddProgressViews(SagaPanelProgressItemPresenter[] progressPresenters) 
		{
			for (int i = 0; i < progressPresenters.Length && i < _progressViewsContainers.Length; ++i) 
				_progressViewsContainers[i].AddChild(progressPresenters[i].ViewContainer);
		}
		
		/// <summary>
		/// Each slot is emptied with KeepChildComponents before base disposal, so the hosted
		/// progress views are detached from the panel first.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			foreach (var c in _progressViewsContainers)
				c.RemoveAllChildren(ComponentRemoveMode.KeepChildComponents);
				
			base.Dispose(disposing);
		}

		public ControlNode _sideBar;
		public ButtonNode _btnArrow;
		public ContainerNode _placeItem_2;
		public ContainerNode _placeItem_1;
		public ContainerNode _placeItem_0;
		public ButtonNode _btnAchievement;
		public ControlNode _powerUpContainer;
		public ButtonNode _buyButton;
		public ContainerNode _texts;
		public BitmapTextNode _spinsLeftTxt;
		public BitmapTextNode _spinsLeftValue;
		public BitmapTextNode _priceTxt;
		public BitmapTextNode _powerUpTxt;
		public BitmapTextNode _spinsLeftTxt_many;
		public BitmapTextNode _spinsLeftTxt_few;
		public BitmapTextNode _spinsLeftTxt_other;
		public BitmapTextNode _spinsLeftTxt_zero;
		public BitmapTextNode _spinsLeftTxt_two;
		public BitmapTextNode _spinsLeftTxt_one;


		public void HideProgressBoosterButton()
		{
			PowerUpContainer_Default();
		}

		/// <summary>
		/// The price text is set before the state event is posted, so the buy button shows the new
		/// price when it appears.
		/// </summary>
		public void ShowAvailableForPurchase(string price)
		{
			_priceTxt.TextRenderer.Text = price;
			PowerUpContainer_ButtonStatic();
		}

		public void ShowAsJustPurchased()
		{
			PowerUpContainer_SpinsLeftAnimation();
		}

		public void ShowAsPurchased()
		{
			PowerUpContainer_SpinsLeft();
		}

		/// <summary>
		/// Sets only the number. The label beside it is set separately through SetSpinsText.
		/// </summary>
		public void SetSpinsLeft(string spins)
		{
			_spinsLeftValue.TextRenderer.Text = spins;
		}

		public void SetSpinsText(string text)
		{
			_spinsLeftTxt.TextRenderer.Text = text;
		}

		public ContainerNode Texts => _texts;

		/// <summary>
		/// Backing field for IsMinimized.
		/// </summary>
		private bool _isMinimized;
		/// <summary>
		/// Each helper below posts one named event to the state machine of the node its name begins
		/// with.
		/// </summary>
		public void SideBar_Default() => _sideBar.PostStateMachineEvent("default");
		public void SideBar_ShowSideBar() => _sideBar.PostStateMachineEvent("showSideBar");
		public void SideBar_IdleSideBar() => _sideBar.PostStateMachineEvent("idleSideBar");
		public void SideBar_HideSideBar() => _sideBar.PostStateMachineEvent("hideSideBar");

		public void BtnArrow_NoSoundHover() => _btnArrow.PostStateMachineEvent("noSoundHover");
		public void BtnArrow_YesSoundHover() => _btnArrow.PostStateMachineEvent("yesSoundHover");
		public void BtnArrow_Up() => _btnArrow.PostStateMachineEvent("up");

		public void BtnAchievement_Up() => _btnAchievement.PostStateMachineEvent("up");

		public void PowerUpContainer_Default() => _powerUpContainer.PostStateMachineEvent("default");
		public void PowerUpContainer_ButtonStatic() => _powerUpContainer.PostStateMachineEvent("buttonStatic");
		public void PowerUpContainer_SpinsLeftAnimation() => _powerUpContainer.PostStateMachineEvent("spinsLeftAnimation");
		public void PowerUpContainer_SpinsLeft() => _powerUpContainer.PostStateMachineEvent("spinsLeft");

		public void BuyButton_NoSoundHover() => _buyButton.PostStateMachineEvent("noSoundHover");
		public void BuyButton_YesSoundHover() => _buyButton.PostStateMachineEvent("yesSoundHover");
		public void BuyButton_Up() => _buyButton.PostStateMachineEvent("up");

		/// <summary>
		/// Lookups are scoped: _sideBar first, then its children, then the nodes under
		/// _powerUpContainer, _buyButton and _texts. Each parent must be set before its children
		/// are searched.
		/// </summary>
		protected override void InitializeComponents()
		{
			_sideBar = _sceneObject.FindById<ControlNode>("sideBar");

			_btnArrow = _sideBar.FindById<ButtonNode>("BtnArrow");
			_placeItem_2 = _sideBar.FindById<ContainerNode>("placeItem_2");
			_placeItem_1 = _sideBar.FindById<ContainerNode>("placeItem_1");
			_placeItem_0 = _sideBar.FindById<ContainerNode>("placeItem_0");
			_btnAchievement = _sideBar.FindById<ButtonNode>("BtnAchievement");
			_powerUpContainer = _sideBar.FindById<ControlNode>("powerUpContainer");

			_buyButton = _powerUpContainer.FindById<ButtonNode>("buyButton");
			_texts = _powerUpContainer.FindById<ContainerNode>("texts");
			_spinsLeftTxt = _powerUpContainer.FindById<BitmapTextNode>("spinsLeftTxt");
			_spinsLeftValue = _powerUpContainer.FindById<BitmapTextNode>("spinsLeftValue");

			_priceTxt = _buyButton.FindById<BitmapTextNode>("priceTxt");
			_powerUpTxt = _buyButton.FindById<BitmapTextNode>("powerUpTxt");

			_spinsLeftTxt_many = _texts.FindById<BitmapTextNode>("spinsLeftTxt_many");
			_spinsLeftTxt_few = _texts.FindById<BitmapTextNode>("spinsLeftTxt_few");
			_spinsLeftTxt_other = _texts.FindById<BitmapTextNode>("spinsLeftTxt_other");
			_spinsLeftTxt_zero = _texts.FindById<BitmapTextNode>("spinsLeftTxt_zero");
			_spinsLeftTxt_two = _texts.FindById<BitmapTextNode>("spinsLeftTxt_two");
			_spinsLeftTxt_one = _texts.FindById<BitmapTextNode>("spinsLeftTxt_one");



			base.InitializeComponents();
		}

		/// <summary>
		/// Returns the text currently shown by _spinsLeftTxt_many. The next five properties do the
		/// same for their own variant node under _texts.
		/// </summary>
		public string SpinsLeftTxtManyText
		{
			get
			{
				return _spinsLeftTxt_many.GetVisualText();
			}
		}
		
		public string SpinsLeftTxtFewText
		{
			get
			{
				return _spinsLeftTxt_few.GetVisualText();
			}
		}
		
		public string SpinsLeftTxtOtherText
		{
			get
			{
				return _spinsLeftTxt_other.GetVisualText();
			}
		}
		
		public string SpinsLeftTxtZeroText
		{
			get
			{
				return _spinsLeftTxt_zero.GetVisualText();
			}
		}
		
		public string SpinsLeftTxtTwoText
		{
			get
			{
				return _spinsLeftTxt_two.GetVisualText();
			}
		}
		
		public string SpinsLeftTxtOneText
		{
			get
			{
				return _spinsLeftTxt_one.GetVisualText();
			}
		}
			/// <summary>
			/// Explicit implementation for ISagaPanelView that returns the base node's Visible
			/// value.
			/// </summary>
			bool ISagaPanelView.Visible => base.Visible;
	}
}
