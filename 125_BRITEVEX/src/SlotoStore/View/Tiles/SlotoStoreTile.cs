/*
 * Presents one store tile built from the sceneSlotoStoreOption scene and implements the view
 * interfaces for store bonus, advertisement, payment page and dynamic content tiles.
 * InitializeComponents binds the public fields to scene nodes by id. The constructor then wires
 * the buy and mute buttons, turning their input into the public events. Callers drive the look
 * through the state-machine methods, which post named events to nodes, and through setters that
 * write text or color. SetData pushes the first content model out through OnStoreBonusModelReceive
 * and OnTileContentReceived, and Dispose unhooks the button handlers and raises Disposing.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using Monosyne.Ext.Utils;

namespace BRITEVEX.SlotoStore.View.Tiles
{
	/// <summary>
	/// The attribute ties the class to its scene file, which must contain every id looked up in
	/// InitializeComponents.
	/// </summary>
	[SceneResourceAttribute("SlotoStore/Option/sceneSlotoStoreOption.object", ScreenConstructor.UiManager, SceneVersion.V3)]
	public class SlotoStoreTile : UIControlV3,
		ISlotoStoreStoreBonusContentView,
		IPresenterView,
		ISlotoStoreAdvertisementTileView,
		ISlotoStoreTileView,
		ISlotoStorePaymentPageTileView,
		ISlotoStoreDynamicContentTileView
	{
		/// <summary>
		/// These scene nodes are found by id in InitializeComponents; each stays null until then,
		/// and the methods below assume the lookup succeeded.
		/// </summary>
		public ControlNode _slotoStoreOption;
		public ControlNode _tile;
		public ContainerNode _backDynamicRegular;
		public ControlNode _benefitBox;
		public ControlNode _iconContainer;
		public ControlNode _txtContainer;
		public ButtonNode _btnBuy;
		public ContainerNode _timer;
		public SpriteNode _backDefaultRegular;
		public ContainerNode _videoHolder;
		public ButtonNode _btnMuteOff;
		public ButtonNode _btnMuteOn;
		public RasterizerNode _keyBenefitsContainer;
		public ButtonNode _btnInfo;
		public RasterizerNode _extraBenefitsContainer;
		public ControlNode _icons;
		public BitmapTextNode _txtWas;
		public BitmapTextNode _txtAmount;
		public ControlNode _btnBuyBackground;
		public ControlNode _slotoBucks;
		public BitmapTextNode _txtBuy;
		public BitmapTextNode _txtTimer;
		public ContainerNode _btnBuytexts;
		public ContainerNode _timertexts;
		public ContainerNode _dynamicIcon;
		public ContainerNode _dynamicRegularIcon;
		public SpriteNode _dynamicBack;
		public BitmapTextNode _txtBtnFree;
		public BitmapTextNode _txtHoursMin;
		public BitmapTextNode _txtHours;
		public BitmapTextNode _txtMin;

		/// <summary>
		/// Public read-only aliases for the timer label texts, which are read at the end of the
		/// class.
		/// </summary>
		public string TimerTextHoursMinutes
		{
			get { return TxtHoursMinText; }
		}

		public string TimerTextHours
		{
			get { return TxtHoursText; }
		}

		public string TimerTextMinutes
		{
			get { return TxtMinText; }
		}

		/// <summary>
		/// Every event starts with an empty handler, so raising it needs no null check even when
		/// nothing has subscribed.
		/// </summary>
		public event Action<SlotoStoreStoreBonusModel> OnStoreBonusModelReceive = a =>
		{
		};

		public event Action<SlotoStoreTileContent> OnTileContentReceived = a =>
		{
		};

		public event Action Disposing = () =>
		{
		};

		public event Action OnBuyButtonClicked = () =>
		{
		};

		public event Action BuyClicked = () =>
		{
		};

		public event Action MuteClicked = () =>
		{
		};

		public event Action UnMuteClicked = () =>
		{
		};

		private readonly Action[] _coinsPackages;
		private readonly Action[] _gemsPackages;

		/// <summary>
		/// The base constructor runs first; by the time this body runs, _btnBuy and both mute
		/// buttons must already be found, or subscribing throws a NullReferenceException.
		/// </summary>
		public SlotoStoreTile(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_btnBuy.Clicked += OnBuyClicked;
			_btnMuteOn.TouchEvent += BtnMuteOnOnTouchEvent;
			_btnMuteOff.TouchEvent += BtnMuteOffOnTouchEvent;
		}

		/// <summary>
		/// Relabels the buy button with the free-button text read from the scene and switches the
		/// tile to its store bonus state. It then writes the reward, formatted by
		/// ToCommaSeparatedString, into the amount line.
		/// </summary>
		public void ShowStoreBonus(double coinRewardAmount)
		{
			_txtBuy.TextRenderer.Text = TxtBtnFreeText;
			Tile_ShowStoreBonus();
			_txtAmount.TextLineRenderer.Text = coinRewardAmount.ToCommaSeparatedString();
		}

		/// <summary>
		/// Switches the tile to its image mode and returns the whole option node, unlike the video
		/// variant, which returns only the video holder.
		/// </summary>
		public ContainerNode GetAdvertisementImageTile()
		{
			Tile_ShowAdvertisementImage();
			return _slotoStoreOption;
		}

		/// <summary>
		/// Switches the tile to video mode and hides both mute buttons; they stay hidden until
		/// SetMutedSoundIcon or an Up call shows one. Returns the node that holds the video.
		/// </summary>
		public ContainerNode GetAdvertisementVideoTile()
		{
			Tile_ShowAdvertisementVideo();
			BtnMuteOn_Hide();
			BtnMuteOff_Hide();
			return _videoHolder;
		}

		/// <summary>
		/// Moves the tile to the collected store bonus state; the buy and amount texts set by
		/// ShowStoreBonus are left as they are.
		/// </summary>
		public void HideStoreBonus()
		{
			Tile_CollectedStoreBonus();
		}

		/// <summary>
		/// Writes the given string as-is; formatting the remaining time is left to the caller.
		/// </summary>
		public void UpdateCountDownTimer(string timeToEndText)
		{
			_txtTimer.TextLineRenderer.Text = timeToEndText;
		}

		/// <summary>
		/// Uses only the first content model, so an empty TileContentModels throws and later
		/// entries are ignored. The store bonus model is raised before the full content, so its
		/// handlers run first.
		/// </summary>
		public void SetData(SlotoStoreTileViewModel tileViewModel)
		{
			OnStoreBonusModelReceive(tileViewModel.TileContentModels[0].StoreBonusModel);
			OnTileContentReceived(tileViewModel.TileContentModels[0]);
		}

		/// <summary>
		/// Tints the buy button by setting the color on its background node's transform model, not
		/// on the button itself.
		/// </summary>
		public void SetBuyButtonColor(Color color)
		{
			_btnBuyBackground.TransformModel.Color = color;
		}

		/// <summary>
		/// Replaces the amount text with the given string, with no formatting applied.
		/// </summary>
		public void SetAmount(string amountText)
		{
			_txtAmount.TextRenderer.Text = amountText;
		}

		public void SetMainBenefitIcon(SlotoStoreTileType tileType, int packageSizeIndex)
		{
		}

		/// <summary>
		/// Overwrites the buy button label, including any free text set by ShowStoreBonus.
		/// </summary>
		public void SetPrice(string price)
		{
			_txtBuy.TextRenderer.Text = price;
		}

		/// <summary>
		/// Shows and enables only the button that matches the state. Example: muted true puts
		/// btnMuteOff in its up state, then hides and disables btnMuteOn, so the next release on
		/// the visible button raises UnMuteClicked. Muted false is the mirror image and leads to
		/// MuteClicked.
		/// </summary>
		public void SetMutedSoundIcon(bool muted)
		{
			if (muted)
			{
				BtnMuteOff_Up();
				BtnMuteOn_Hide();
			}
			else
			{
				BtnMuteOff_Hide();
				BtnMuteOn_Up();
			}

			_btnMuteOn.Disabled = muted;
			_btnMuteOff.Disabled = !muted;
		}

		/// <summary>
		/// Acts only on the release (UpEvent) of a touch; every other touch event is ignored and
		/// left uncaptured.
		/// </summary>
		private void BtnMuteOnOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
		{
			if (touchEvent is UpEvent)
			{
				MuteClicked();
				touchEvent.Capture(widget);
			}
		}

		/// <summary>
		/// Follows the same release-only rule as the mute-on handler, but raises UnMuteClicked.
		/// </summary>
		private void BtnMuteOffOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
		{
			if (touchEvent is UpEvent)
			{
				UnMuteClicked();
				touchEvent.Capture(widget);
			}
		}

		/// <summary>
		/// Raises both buy events in a fixed order: OnBuyButtonClicked subscribers run before
		/// BuyClicked subscribers.
		/// </summary>
		private void OnBuyClicked()
		{
			OnBuyButtonClicked();
			BuyClicked();
		}

		/// <summary>
		/// Touch handlers are removed on both dispose paths, while the buy click and the Disposing
		/// event are handled only when disposing is true. Disposing is raised before base.Dispose
		/// runs, so subscribers still see the tile's nodes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_btnMuteOn.TouchEvent -= BtnMuteOnOnTouchEvent;
			_btnMuteOff.TouchEvent -= BtnMuteOffOnTouchEvent;
			if (disposing)
			{
				_btnBuy.Clicked -= OnBuyClicked;
				Disposing();
			}
			base.Dispose(disposing);
		}

		#region StateMachine

		/// <summary>
		/// Each method below only posts one fixed event name to one node's state machine; what each
		/// event does is defined by that node, not here.
		/// </summary>
		public void SlotoStoreOption_Static()
		{
			_slotoStoreOption.PostStateMachineEvent("static");
		}

		public void SlotoStoreOption_Jump()
		{
			_slotoStoreOption.PostStateMachineEvent("jump");
		}

		public void Tile_ShowOption()
		{
			_tile.PostStateMachineEvent("showOption");
		}

		public void Tile_ShowStoreBonus()
		{
			_tile.PostStateMachineEvent("showStoreBonus");
		}

		public void Tile_CollectedStoreBonus()
		{
			_tile.PostStateMachineEvent("collectedStoreBonus");
		}

		public void Tile_ShowAdvertisementImage()
		{
			_tile.PostStateMachineEvent("showAdvertisementImage");
		}

		public void Tile_ShowAdvertisementVideo()
		{
			_tile.PostStateMachineEvent("showAdvertisementVideo");
		}

		public void BenefitBox_KeyBenefits()
		{
			_benefitBox.PostStateMachineEvent("keyBenefits");
		}

		public void BenefitBox_ExpandBenefits()
		{
			_benefitBox.PostStateMachineEvent("expandBenefits");
		}

		public void BenefitBox_ShrinkBenefits()
		{
			_benefitBox.PostStateMachineEvent("shrinkBenefits");
		}

		public void BenefitBox_Default()
		{
			_benefitBox.PostStateMachineEvent("default");
		}

		public void BtnInfo_NoSoundHover()
		{
			_btnInfo.PostStateMachineEvent("noSoundHover");
		}

		public void BtnInfo_YesSoundHover()
		{
			_btnInfo.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnInfo_Up()
		{
			_btnInfo.PostStateMachineEvent("up");
		}

		public void BtnInfo_Expand()
		{
			_btnInfo.PostStateMachineEvent("expand");
		}

		public void BtnInfo_Up1()
		{
			_btnInfo.PostStateMachineEvent("up1");
		}

		public void BtnInfo_Shrink()
		{
			_btnInfo.PostStateMachineEvent("shrink");
		}

		public void BtnInfo_Default()
		{
			_btnInfo.PostStateMachineEvent("default");
		}

		public void IconContainer_Static()
		{
			_iconContainer.PostStateMachineEvent("static");
		}

		public void IconContainer_Hide()
		{
			_iconContainer.PostStateMachineEvent("hide");
		}

		public void IconContainer_Show()
		{
			_iconContainer.PostStateMachineEvent("show");
		}

		public void Icons_Coins()
		{
			_icons.PostStateMachineEvent("coins");
		}

		public void Icons_Gems()
		{
			_icons.PostStateMachineEvent("gems");
		}

		public void Icons_Dynamic()
		{
			_icons.PostStateMachineEvent("dynamic");
		}

		public void Icons_DynamicRegular()
		{
			_icons.PostStateMachineEvent("dynamicRegular");
		}

		public void TxtContainer_Static()
		{
			_txtContainer.PostStateMachineEvent("static");
		}

		public void TxtContainer_ShowTop()
		{
			_txtContainer.PostStateMachineEvent("showTop");
		}

		public void TxtContainer_ShowMiddle()
		{
			_txtContainer.PostStateMachineEvent("showMiddle");
		}

		public void TxtContainer_PromoAnim()
		{
			_txtContainer.PostStateMachineEvent("promoAnim");
		}

		public void BtnBuy_NoSoundHover()
		{
			_btnBuy.PostStateMachineEvent("noSoundHover");
		}

		public void BtnBuy_YesSoundHover()
		{
			_btnBuy.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnBuy_Up()
		{
			_btnBuy.PostStateMachineEvent("up");
		}

		public void BtnBuyBackground_Default()
		{
			_btnBuyBackground.PostStateMachineEvent("default");
		}

		public void BtnBuyBackground_Dynamic()
		{
			_btnBuyBackground.PostStateMachineEvent("dynamic");
		}

		public void SlotoBucks_Default()
		{
			_slotoBucks.PostStateMachineEvent("default");
		}

		public void SlotoBucks_Show()
		{
			_slotoBucks.PostStateMachineEvent("show");
		}

		public void BtnMuteOff_NoSoundHover()
		{
			_btnMuteOff.PostStateMachineEvent("noSoundHover");
		}

		public void BtnMuteOff_YesSoundHover()
		{
			_btnMuteOff.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnMuteOff_Up()
		{
			_btnMuteOff.PostStateMachineEvent("up");
		}

		/// <summary>
		/// GetAdvertisementVideoTile and SetMutedSoundIcon use the two Hide methods to take a mute
		/// button out of view.
		/// </summary>
		public void BtnMuteOff_Hide()
		{
			_btnMuteOff.PostStateMachineEvent("hide");
		}

		public void BtnMuteOn_NoSoundHover()
		{
			_btnMuteOn.PostStateMachineEvent("noSoundHover");
		}

		public void BtnMuteOn_YesSoundHover()
		{
			_btnMuteOn.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnMuteOn_Up()
		{
			_btnMuteOn.PostStateMachineEvent("up");
		}

		public void BtnMuteOn_Hide()
		{
			_btnMuteOn.PostStateMachineEvent("hide");
		}

		#endregion

		/// <summary>
		/// Resolves every field by id while walking down the tree: each lookup searches inside a
		/// node found earlier, so parents must be resolved before their children. _btnBuytexts and
		/// _timertexts both use the id "texts" and are told apart only by searching under _btnBuy
		/// or under _timer. Base initialization runs after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_slotoStoreOption = _sceneObject.FindById<ControlNode>("slotoStoreOption");
			_tile = _slotoStoreOption.FindById<ControlNode>("tile");
			_backDynamicRegular = _tile.FindById<ContainerNode>("backDynamicRegular");
			_benefitBox = _tile.FindById<ControlNode>("benefitBox");
			_iconContainer = _tile.FindById<ControlNode>("iconContainer");
			_txtContainer = _tile.FindById<ControlNode>("txtContainer");
			_btnBuy = _tile.FindById<ButtonNode>("btnBuy");
			_timer = _tile.FindById<ContainerNode>("timer");
			_backDefaultRegular = _tile.FindById<SpriteNode>("backDefaultRegular");
			_videoHolder = _tile.FindById<ContainerNode>("videoHolder");
			_btnMuteOff = _tile.FindById<ButtonNode>("btnMuteOff");
			_btnMuteOn = _tile.FindById<ButtonNode>("btnMuteOn");
			_keyBenefitsContainer = _benefitBox.FindById<RasterizerNode>("keyBenefitsContainer");
			_btnInfo = _benefitBox.FindById<ButtonNode>("btnInfo");
			_extraBenefitsContainer = _benefitBox.FindById<RasterizerNode>("extraBenefitsContainer");
			_icons = _iconContainer.FindById<ControlNode>("icons");
			_txtWas = _txtContainer.FindById<BitmapTextNode>("txtWas");
			_txtAmount = _txtContainer.FindById<BitmapTextNode>("txtAmount");
			_btnBuyBackground = _btnBuy.FindById<ControlNode>("btnBuyBackground");
			_slotoBucks = _btnBuy.FindById<ControlNode>("slotoBucks");
			_txtBuy = _btnBuy.FindById<BitmapTextNode>("txtBuy");
			_txtTimer = _timer.FindById<BitmapTextNode>("txtTimer");
			_btnBuytexts = _btnBuy.FindById<ContainerNode>("texts");
			_timertexts = _timer.FindById<ContainerNode>("texts");
			_dynamicIcon = _icons.FindById<ContainerNode>("dynamicIcon");
			_dynamicRegularIcon = _icons.FindById<ContainerNode>("dynamicRegularIcon");
			_dynamicBack = _btnBuyBackground.FindById<SpriteNode>("dynamicBack");
			_txtBtnFree = _btnBuytexts.FindById<BitmapTextNode>("txtBtnFree");
			_txtHoursMin = _timertexts.FindById<BitmapTextNode>("txtHoursMin");
			_txtHours = _timertexts.FindById<BitmapTextNode>("txtHours");
			_txtMin = _timertexts.FindById<BitmapTextNode>("txtMin");
			base.InitializeComponents();
		}

		/// <summary>
		/// Reads the visual text of the free-button label node; ShowStoreBonus copies it onto the
		/// buy button.
		/// </summary>
		public string TxtBtnFreeText
		{
			get { return Monosyne.Ext.Utils.TextHelpers.GetVisualText(_txtBtnFree); }
		}

		/// <summary>
		/// These read the visual text of the three timer label nodes, and they back
		/// TimerTextHoursMinutes, TimerTextHours and TimerTextMinutes.
		/// </summary>
		public string TxtHoursMinText
		{
			get { return Monosyne.Ext.Utils.TextHelpers.GetVisualText(_txtHoursMin); }
		}

		public string TxtHoursText
		{
			get { return Monosyne.Ext.Utils.TextHelpers.GetVisualText(_txtHours); }
		}

		public string TxtMinText
		{
			get { return Monosyne.Ext.Utils.TextHelpers.GetVisualText(_txtMin); }
		}
	}
}
