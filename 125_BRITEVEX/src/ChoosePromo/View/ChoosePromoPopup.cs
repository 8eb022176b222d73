/*
 * Shows a set of promotion choices as a scrolling table of item views laid over a background image
 * that is loaded from a stream or URL. Button and scroll input is raised again through this
 * class's events, and the listener pushes state back through the setter properties, which also
 * post state-machine events so the scene visuals match. InitializeComponents fills the scene
 * fields that the constructor subscribes to, so those lookups must already have run. SetChoices
 * creates the table, so ScrollTo, UpdateBoundingRect and the size and offset properties need it to
 * have been called first. SetBackground returns a task that OnBackgroundReady completes, and that
 * handler also moves the scene under the background node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.CommonViews;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.ChoosePromo.View
{
	[SceneResource("Popups/ChooseYourPromo/sceneCYP16x9.object", ScreenConstructor.Var16X9)]
	public class ChoosePromoPopup : PopupV3<Unit>, IChoosePromoView, IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, SF.Common.Navigation.ICancellable, IDisposable, IChoosePromoBackgroundView
	{
		/// <summary>
		/// Reads each model's Checked flag afresh on every enumeration, so it reflects the current
		/// checks; it throws before SetChoices has built the list.
		/// </summary>
		public IEnumerable<ChoiceVariantModel> SelectedChoices => from p in _choiceVariantModels
			where p.Checked
			select p;

		public Size ContentSize => _scrollArea.ContentSize;

		public Size ViewPortSize => _scrollArea.ViewportSize;

		public int DefaultColumnWidth => _scrollArea.DefaultColumnWidth;

		public Vector2D ContentOffset => _scrollArea.ContentOffset;

		/// <summary>
		/// Every event starts with an empty delegate, so the code can raise it without a null
		/// check.
		/// </summary>
		public event Action OnViewClosed = delegate
		{
		};

		public event Action<ChoiceVariantModel, bool> OnItemChecked = delegate
		{
		};

		public event Action LucyChoiceClicked = delegate
		{
		};

		public event Action OkClicked = delegate
		{
		};

		public event Action<ChoiceVariantModel> ShowInfoClicked = delegate
		{
		};

		public event Action LeftClicked = delegate
		{
		};

		public event Action RightClicked = delegate
		{
		};

		public bool CloseButtonVisible => ImageObject.CloseButtonVisible;

		public event Action<Vector2D> Scrolled = delegate
		{
		};

		public ControlNode _content;

		public ProjectionBoundsNode _mainSize;

		public WidgetNode _pageContent;

		public ButtonNode _arrowScrollRight;

		public ButtonNode _arrowScrollLeft;

		public ControlNode _morePromosTooltip;

		public ControlNode _buttonCon;

		public ButtonNode _okBtn;

		public ButtonNode _lucyBtn;

		public ContainerNode _txt_btn_loc;

		public ContainerNode _txt_btn_lucy_loc;

		public BitmapTextNode _txt_btn;

		public BitmapTextNode _txt_btn_lucy;

		/// <summary>
		/// Background image node; after the first load it becomes the parent of the popup scene,
		/// and it carries the close button.
		/// </summary>
		protected readonly BackGroundWebImageNode ImageObject;

		private readonly UIFactory _uiFactory;

		private readonly List<PollVariantView> _variantViews = new List<PollVariantView>();

		/// <summary>
		/// A new source is made on each valid SetBackground call, and OnBackgroundReady completes
		/// it.
		/// </summary>
		private TaskCompletionSource<bool> _backgroundLoaded;

		/// <summary>
		/// Created in SetChoices; null until then, which is why Dispose checks it.
		/// </summary>
		private TableNode _scrollArea;

		private WrappedListModel<ChoiceVariantModel> _choiceVariantModels;

		/// <summary>
		/// True when there are no default choices; it controls both the close button and the back
		/// button.
		/// </summary>
		private bool _isWithCloseButton;

		private bool _morePromotionsActive;

		public ChoosePromoPopup(ContainerNode node, IHierarchicContentManager contentManager, Game game, UIFactory uiFactory, WebImageLoader webImageLoader)
			: base(node, contentManager)
		{
			_uiFactory = uiFactory;
			ImageObject = new BackGroundWebImageNode(game, webImageLoader).WithCloseButton(uiFactory);
			ImageObject.CloseClick += OnCloseClicked;
			_arrowScrollRight.Clicked += OnRightClicked;
			_arrowScrollLeft.Clicked += OnLeftClicked;
			_okBtn.Clicked += OnOkClicked;
			_lucyBtn.Clicked += OnLucyChoiceClicked;
		}

		private void OnRightClicked()
		{
			RightClicked();
		}

		private void OnLeftClicked()
		{
			LeftClicked();
		}

		private void OnOkClicked()
		{
			OkClicked();
		}

		private void OnLucyChoiceClicked()
		{
			LucyChoiceClicked();
		}

		private void OnScrolled(Vector2D offset)
		{
			Scrolled(offset);
		}

		/// <summary>
		/// Removes every handler this class attached, including a LoadedAndReady handler still
		/// waiting on a background load, and then disposes the background node.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_scrollArea != null)
				{
					_scrollArea!.Scroll -= OnScrolled;
				}
				_arrowScrollRight!.Clicked -= OnRightClicked;
				_arrowScrollLeft!.Clicked -= OnLeftClicked;
				ImageObject!.CloseClick -= OnCloseClicked;
				ImageObject!.LoadedAndReady -= OnBackgroundReady;
				_okBtn!.Clicked -= OnOkClicked;
				_lucyBtn!.Clicked -= OnLucyChoiceClicked;
				ImageObject!.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the choice table. A throwaway PollVariantView is created only to measure an item
		/// and is then disposed. The spacing uses integer division: an item 300 wide gives a
		/// spacing of 300 / 20 = 15 and a column width of 315, while an item narrower than 20 gives
		/// a spacing of 0.
		/// </summary>
		public void SetChoices(IEnumerable<ChoiceVariantModel> choices, bool hasDefaultChoices)
		{
			// Default choices mean the user cannot leave without choosing, so the close button is
			// hidden.
			_isWithCloseButton = !hasDefaultChoices;
			ImageObject!.SetCloseButtonVisible(_isWithCloseButton);
			ChoiceVariantModel[] choiceVariants = choices.ToArrayOrSelf();
			_choiceVariantModels = new WrappedListModel<ChoiceVariantModel>(choiceVariants.ToList(), choiceVariants.Length);
			DataViewBindingEx dataViewBindingEx = new DataViewBindingEx();
			dataViewBindingEx.Bind<ChoiceVariantModel, PollVariantView>();
			dataViewBindingEx.RegisterViewFactory<PollVariantView>(CreateVariantView);
			// Asks for one cached view per choice, and each comes from CreateVariantView.
			dataViewBindingEx.PreCacheItem<PollVariantView>(_choiceVariantModels.Count);
			PollVariantView pollVariantView = _uiFactory!.CreateAndInitialize<PollVariantView>();
			int columnSpacing = pollVariantView!.ItemSize.Width / 20;
			_scrollArea = new TableNode(_pageContent!.Game, dataViewBindingEx)
			{
				BoundingRect = new Rectangle(_pageContent!.BoundingRect!.Size()),
				DefaultColumnWidth = pollVariantView!.ItemSize.Width + columnSpacing,
				DefaultRowHeight = pollVariantView!.ItemSize.Height,
				DefaultRowResizeMode = ResizeMode.FixedToMinimum,
				DefaultColumnResizeMode = ResizeMode.ShrinkToMaximum,
				DataModel = _choiceVariantModels
			};
			// The table is initialized before the scroll handler is attached and before it is
			// added to the page.
			_scrollArea!.Initialize();
			_scrollArea!.Scroll += OnScrolled;
			_pageContent!.AddChild(_scrollArea);
			pollVariantView!.Dispose();
		}

		public bool MorePromotionsHidden
		{
			get
			{
				return _morePromosTooltip!.Hidden;
			}
			set
			{
				_morePromosTooltip!.Hidden = value;
			}
		}

		public bool LeftArrowHidden
		{
			get
			{
				return _arrowScrollLeft!.Hidden;
			}
			set
			{
				_arrowScrollLeft!.Hidden = value;
			}
		}

		public bool RightArrowHidden
		{
			get
			{
				return _arrowScrollRight!.Hidden;
			}
			set
			{
				_arrowScrollRight!.Hidden = value;
			}
		}

		public void ScrollTo(Vector2D offset)
		{
			_scrollArea!.ScrollTo(offset);
		}

		/// <summary>
		/// Resizes the table and centres it in the page content by putting its origin at its own
		/// centre and its position at the page midpoint; content of 800×400 gives an origin of
		/// (400, 200).
		/// </summary>
		public void UpdateBoundingRect(Size contentSize)
		{
			_scrollArea!.BoundingRect = new Rectangle(contentSize);
			_scrollArea.TransformModel.Origin = new Vector2D((float)_scrollArea!.BoundingRect!.Width / 2f, (float)_scrollArea!.BoundingRect!.Height / 2f);
			_scrollArea!.TransformModel.Position = _pageContent!.BoundingRect!.GetMidpoint();
		}

		/// <summary>
		/// Setting this also posts "up" or "dis" so the arrow's look follows its enabled state.
		/// </summary>
		public bool RightArrowEnabled
		{
			get
			{
				return !_arrowScrollRight.Disabled;
			}
			set
			{
				_arrowScrollRight!.Disabled = !value;
				if (value)
				{
					ArrowScrollRight_Up();
				}
				else
				{
					ArrowScrollRight_Dis();
				}
			}
		}

		public bool LeftArrowEnabled
		{
			get
			{
				return !_arrowScrollLeft.Disabled;
			}
			set
			{
				_arrowScrollLeft!.Disabled = !value;
				if (value)
				{
					ArrowScrollLeft_Up();
				}
				else
				{
					ArrowScrollLeft_Dis();
				}
			}
		}

		/// <summary>
		/// The getter returns the last value set, not anything read from the tooltip node.
		/// </summary>
		public bool MorePromotionsActive
		{
			get
			{
				return _morePromotionsActive;
			}
			set
			{
				_morePromotionsActive = value;
				if (value)
				{
					MorePromosTooltip_Active();
				}
				else
				{
					MorePromosTooltip_Default();
				}
			}
		}

		/// <summary>
		/// Switches the button container between its two-button and one-button layouts.
		/// </summary>
		public void ShowChoices(bool hasDefaultChoices)
		{
			if (hasDefaultChoices)
			{
				ButtonCon_ShowTwoBtn();
			}
			else
			{
				ButtonCon_ShowOneBtn();
			}
		}

		public bool OkBtnEnabled
		{
			get
			{
				return !_okBtn.Disabled;
			}
			set
			{
				_okBtn.Disabled = !value;
				if (value)
				{
					OkBtn_Up();
				}
				else
				{
					OkBtn_Dis();
				}
			}
		}

		public bool LucyBtnEnabled
		{
			get
			{
				return !_lucyBtn.Disabled;
			}
			set
			{
				_lucyBtn!.Disabled = !value;
				if (value)
				{
					LucyBtn_Up();
				}
			}
		}

		/// <summary>
		/// Invalid info returns a task already completed with false and leaves the image alone. The
		/// handler is removed before it is added so repeated calls attach it only once. A stream
		/// takes priority over the URL.
		/// </summary>
		public Task<bool> SetBackground(RemoteImageInfo info)
		{
			if (!info.IsValid)
			{
				return Task.FromResult(result: false);
			}
			_backgroundLoaded = new TaskCompletionSource<bool>();
			ImageObject!.LoadedAndReady -= OnBackgroundReady;
			ImageObject!.LoadedAndReady += OnBackgroundReady;
			if (info.Stream != null)
			{
				ImageObject!.Stream = info.Stream;
			}
			else
			{
				ImageObject!.Url = info.Url.ToString();
			}
			return _backgroundLoaded!.Task;
		}

		private void OnCloseClicked()
		{
			OnViewClosed();
		}

		/// <summary>
		/// One-shot handler that runs whether the load succeeded or not. The scene is scaled by the
		/// ratio of image width to MainSize width, so 1920 / 1280 gives 1.5. The ReferenceEquals
		/// check means only the first load moves the scene under ImageObject, and later loads only
		/// rescale it.
		/// </summary>
		private void OnBackgroundReady(bool success)
		{
			ImageObject!.LoadedAndReady -= OnBackgroundReady;
			float scale = (float)ImageObject!.BoundingRect!.Width / (float)_mainSize!.BoundingRect!.Width;
			_sceneObject!.TransformModel.Scale = new Vector2D(scale, scale);
			if (!ReferenceEquals(_sceneObject!.Parent, ImageObject))
			{
				ContainerNode containerNode = (ContainerNode)_sceneObject!.Parent;
				containerNode.RemoveChild(_sceneObject);
				containerNode.AddChild(ImageObject);
				ImageObject!.AddChild(_sceneObject);
			}
			_backgroundLoaded!.SetResult(success);
		}

		/// <summary>
		/// The back button closes the popup only when the close button is offered.
		/// </summary>
		protected override void OnBackButton()
		{
			if (_isWithCloseButton)
			{
				OnViewClosed();
			}
		}

		/// <summary>
		/// These helpers post named state-machine events to scene nodes; the properties above call
		/// them to keep the visuals in sync.
		/// </summary>
		public void ArrowScrollRight_Up()
		{
			_arrowScrollRight!.PostStateMachineEvent("up");
		}

		public void ArrowScrollRight_Dis()
		{
			_arrowScrollRight!.PostStateMachineEvent("dis");
		}

		public void ArrowScrollLeft_Up()
		{
			_arrowScrollLeft!.PostStateMachineEvent("up");
		}

		public void ArrowScrollLeft_Dis()
		{
			_arrowScrollLeft!.PostStateMachineEvent("dis");
		}

		public void MorePromosTooltip_Default()
		{
			_morePromosTooltip!.PostStateMachineEvent("default");
		}

		public void MorePromosTooltip_Active()
		{
			_morePromosTooltip!.PostStateMachineEvent("active");
		}

		public void ButtonCon_ShowOneBtn()
		{
			_buttonCon!.PostStateMachineEvent("ShowOneBtn");
		}

		public void ButtonCon_ShowTwoBtn()
		{
			_buttonCon!.PostStateMachineEvent("ShowTwoBtn");
		}

		public void OkBtn_NoSoundHover()
		{
			_okBtn!.PostStateMachineEvent("noSoundHover");
		}

		public void OkBtn_YesSoundHover()
		{
			_okBtn!.PostStateMachineEvent("yesSoundHover");
		}

		public void OkBtn_Up()
		{
			_okBtn!.PostStateMachineEvent("up");
		}

		public void OkBtn_Dis()
		{
			_okBtn!.PostStateMachineEvent("dis");
		}

		public void LucyBtn_NoSoundHover()
		{
			_lucyBtn!.PostStateMachineEvent("noSoundHover");
		}

		public void LucyBtn_YesSoundHover()
		{
			_lucyBtn!.PostStateMachineEvent("yesSoundHover");
		}

		public void LucyBtn_Up()
		{
			_lucyBtn!.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Nodes are looked up by id inside their parents, so each parent must be found before its
		/// children; the base class is initialized last.
		/// </summary>
		protected override void InitializeComponents()
		{
			_content = _sceneObject!.FindById<ControlNode>("Content");
			_mainSize = _sceneObject!.FindById<ProjectionBoundsNode>("MainSize");
			_pageContent = _content!.FindById<WidgetNode>("PageContent");
			_arrowScrollRight = _content!.FindById<ButtonNode>("arrowScrollRight");
			_arrowScrollLeft = _content!.FindById<ButtonNode>("arrowScrollLeft");
			_morePromosTooltip = _content!.FindById<ControlNode>("MorePromosTooltip");
			_buttonCon = _content!.FindById<ControlNode>("ButtonCon");
			_okBtn = _buttonCon!.FindById<ButtonNode>("OkBtn");
			_lucyBtn = _buttonCon!.FindById<ButtonNode>("LucyBtn");
			_txt_btn_loc = _okBtn!.FindById<ContainerNode>("txt_btn_loc");
			_txt_btn_lucy_loc = _lucyBtn!.FindById<ContainerNode>("txt_btn_lucy_loc");
			_txt_btn = _txt_btn_loc!.FindById<BitmapTextNode>("txt_btn");
			_txt_btn_lucy = _txt_btn_lucy_loc!.FindById<BitmapTextNode>("txt_btn_lucy");
			base.InitializeComponents();
		}

		/// <summary>
		/// Item view factory for the table. The += here copies the delegates that OnItemChecked and
		/// ShowInfoClicked hold at this moment, so handlers must be attached to those events before
		/// the table creates its views.
		/// </summary>
		private PollVariantView CreateVariantView()
		{
			PollVariantView pollVariantView = _uiFactory!.CreateAndInitialize<PollVariantView>();
			pollVariantView!.Checked += OnItemChecked;
			pollVariantView!.InfoClicked += ShowInfoClicked;
			_variantViews.Add(pollVariantView);
			return pollVariantView;
		}
	}
}
