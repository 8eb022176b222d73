/*
 * Shows a three-option offer popup whose background, option icons and option sizes can be swapped
 * in from downloaded assets. The asset handler dictionaries route each named asset to a setter;
 * icons are stored by option index and sizes overwrite the preset Small/Medium/Large map. When
 * SetOptionViewByIndex later places an option view into its placeholder, any icon stored for that
 * index is applied first. Scene nodes are looked up in InitializeComponents, and the close button
 * only reports CloseClicked without closing anything itself.
 */
namespace BRITEVEX.FeatureOffer.View
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using Enum;
  using Interfaces;
  using SF.Common.UI;
  using SF.Common.UI.Controls.V3;
  using Monosyne.Components;
  using Monosyne.Content;
  using Monosyne.Ext;
  using Monosyne.Scene.V3;
  using Monosyne.Scene.V3.Widgets;
  using Presenters.Presenter;
  using Shared.Benefits;

  [SceneResource("DecoyOffer/sceneDecoyOffer@.object", ScreenConstructor.ScreenPopup, (ContentSystem.Scenes.SceneVersion)1)]
  public class FeatureOfferDecoyOfferPopup : PopupV3<FeatureOfferResult>,
                                             FeatureOfferPopup.IFeatureOfferPopupWithOptions,
                                             IFeatureOfferDecoyOfferDynamicAssetsCustomizable,
                                             IFeatureOfferBenefitIndicationHolderView,
                                             IExtraPicksBenefitIndication,
                                             ISlotoCardsBenefitIndication,
                                             ISlotoClubBenefitIndication,
                                             ICoinsBenefitIndication,
                                             IHintsBenefitIndication,
                                             ISecondCurrencyBenefitIndication,
                                             IDoorsTicketsBenefitIndication
  {
    /// <summary>
    /// Hides the base class's Disposing event; it is raised from Dispose below. Like the other
    /// events, it starts with an empty handler so it can be invoked without a null check.
    /// </summary>
    public new event Action Disposing = () => { };

    public event Action BuyClicked = () => { };

    public event Action<int> BuyClickedWithOptionId = _ => { };

    public event Action CloseClicked = () => { };


    /// <summary>
    /// Matches the three placeholders that GetOptionViewContainer can return, indices 0 to 2.
    /// </summary>
    public const int OptionsQuantity = 3;

    private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
    private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
    /// <summary>
    /// Preset size per option index, used whenever no valid size text arrives for that option.
    /// </summary>
    private readonly Dictionary<int, FeatureOfferOptionType> _optionViewsSettings = new Dictionary<int, FeatureOfferOptionType>
    {
        {0, FeatureOfferOptionType.Small},
        {1, FeatureOfferOptionType.Medium},
        {2, FeatureOfferOptionType.Large}
    };
    /// <summary>
    /// Icon streams held until their option view is placed, keyed by the same zero-based index as
    /// the placeholders.
    /// </summary>
    private readonly Dictionary<int, Stream> _optionIcons = new Dictionary<int, Stream>();

    public ControlNode _background;
    public ControlNode _personalOffer0_placeholder;
    public ControlNode _personalOffer1_placeholder;
    public ControlNode _personalOffer2_placeholder;
    public ControlNode _dynamicHeader;
    public ButtonNode _btn_x;
    public ControlNode _setBackground;
    public ControlNode _defaultBackground;

    public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers { get { return _customGraphicAssetsHandlers; } }

    public Dictionary<string, Action<string>> CustomTextsAssetsHandlers { get { return _customTextsAssetsHandlers; } }

    public Dictionary<int, FeatureOfferOptionType> OptionViewsSettings { get { return _optionViewsSettings; } }

    /// <summary>
    /// Always null, so this popup has no container for extra benefit nodes.
    /// </summary>
    public ContainerNode ExtraBenefitsContainer { get { return null; } }

    public IShowingBehavior<AbstractNode> ShowingBehavior
    {
      get { return SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(); }
    }

    public FeatureOfferDecoyOfferPopup(ContainerNode node, IHierarchicContentManager contentManager) :
      base(node, contentManager)
    {
      // Asset keys are numbered from 1 while option indices start at 0, so "offer_item_2" stores
      // its stream under index 1 and ends up in _personalOffer1_placeholder.
      _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
      {
        {"background", SetDynamicBackground},
        {"offer_item_1", SetOption0Icon},
        {"offer_item_2", SetOption1Icon},
        {"offer_item_3", SetOption2Icon}
      };
      _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
      {
        {"offer_item_1_size", SetOption0Size},
        {"offer_item_2_size", SetOption1Size},
        {"offer_item_3_size", SetOption2Size}
      };
      // Relies on _btn_x already being assigned from the scene by InitializeComponents when this
      // line runs.
      _btn_x.Clicked += OnCloseBtnClicked;
    }

    private void SetOption0Size(string rawSize)
    {
      // A converted value equal to the enum's default counts as "no size given" and leaves the
      // preset for option 0 in place; the other two size setters follow the same rule.
      var sizeValue = FeatureOfferStringToEnumConverter.ConvertToDecoyOfferOptionSize(rawSize);
      if (sizeValue != default(FeatureOfferOptionType))
      {
        _optionViewsSettings[0] = sizeValue;
      }
    }

    private void SetOption1Size(string rawSize)
    {
      var sizeValue = FeatureOfferStringToEnumConverter.ConvertToDecoyOfferOptionSize(rawSize);
      if (sizeValue != default(FeatureOfferOptionType))
      {
        _optionViewsSettings[1] = sizeValue;
      }
    }

    private void SetOption2Size(string rawSize)
    {
      var sizeValue = FeatureOfferStringToEnumConverter.ConvertToDecoyOfferOptionSize(rawSize);
      if (sizeValue != default(FeatureOfferOptionType))
      {
        _optionViewsSettings[2] = sizeValue;
      }
    }

    public void SetDefaultBackground()
    {
      _defaultBackground.Hidden = false;
    }

    /// <summary>
    /// Hides the default background, then clears _setBackground before adding the new image, so
    /// repeated calls leave only the latest image shown.
    /// </summary>
    public void SetDynamicBackground(Stream backgroundStream)
    {
      HideDefaultBackground();
      var bgImage = new ImageStreamNode(Game);
      bgImage.SetStream(backgroundStream);
      _setBackground.RemoveAllChildren();
      _setBackground.AddChild(bgImage);
    }

    private void HideDefaultBackground()
    {
      _defaultBackground.Hidden = true;
    }

    public void DoClose(FeatureOfferResult result)
    {
    }

    public void SetExtraPicksAmount(int amount)
    {
    }

    public void SetDoorsTicketsAmount(int amount)
    {
    }

    public void SetRaffleTicketsReward(int silverTicketAmount, int goldenTicketAmount)
    {
    }

    public void ShowSlotoCards(int rareness, int count, int totalCount)
    {
    }

    public void HideSlotoCardsIndication()
    {
    }

    public void ShowSlotoClubIndication(double pointsAmount)
    {
    }

    public void HideSlotoClubIndication()
    {
    }

    public void SetCoinsAmount(long amount)
    {
    }

    public void SetHintsAmount(long amount)
    {
    }

    public void SetSecondCurrencyAmount(long amount)
    {
    }

    public void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage)
    {
    }

    private void OnCloseBtnClicked()
    {
      CloseClicked();
    }

    /// <summary>
    /// Only stores the stream; it is applied when SetOptionViewByIndex places option 0, so the icon
    /// has an effect only if it arrives before that call.
    /// </summary>
    private void SetOption0Icon(Stream stream)
    {
      _optionIcons[0] = stream;
    }

    private void SetOption1Icon(Stream stream)
    {
      _optionIcons[1] = stream;
    }

    private void SetOption2Icon(Stream stream)
    {
      _optionIcons[2] = stream;
    }

    /// <summary>
    /// An index outside 0 to 2 has no placeholder, so the method returns without setting an icon or
    /// adding the view. An option with no stored icon is still added, just without SetIconWebImage
    /// being called.
    /// </summary>
    public void SetOptionViewByIndex(IFeatureOfferOptionView optionView, int optionViewIndex)
    {
      ControlNode optionViewContainer = GetOptionViewContainer(optionViewIndex);
      if(optionViewContainer == null)
      {
        return;
      }
      Stream iconStream;
      if(_optionIcons.TryGetValue(optionViewIndex, out iconStream))
      {
        optionView.SetIconWebImage(iconStream);
      }
      // The option view is expected to also be a scene node so that it can become a child of the
      // placeholder.
      AbstractNode optionViewNode = optionView as AbstractNode;
      optionViewContainer.AddChild(optionViewNode);
    }

    private ControlNode GetOptionViewContainer(int optionViewIndex)
    {
      switch (optionViewIndex)
      {
        case 0:
          return _personalOffer0_placeholder;
        case 1: 
          return _personalOffer1_placeholder;
        case 2:
          return _personalOffer2_placeholder;
        default:
          return null;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Subscribers are notified only on explicit disposal, and before base.Dispose runs, so they
      // are called while the base class has not yet done its own disposal.
      if (disposing)
      {
        Disposing();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// These three methods drive the close button's state machine by posting the named events
    /// "noSoundHover", "yesSoundHover" and "up".
    /// </summary>
    public void Btn_x_NoSoundHover()
    {
      _btn_x.PostStateMachineEvent("noSoundHover");
    }
    public void Btn_x_YesSoundHover()
    {
      _btn_x.PostStateMachineEvent("yesSoundHover");
    }
    public void Btn_x_Up()
    {
      _btn_x.PostStateMachineEvent("up");
    }

    protected override void InitializeComponents()
    {
      _background = _sceneObject.FindById<ControlNode>("background");
      _personalOffer0_placeholder = _sceneObject.FindById<ControlNode>("PersonalOffer0_placeholder");
      _personalOffer1_placeholder = _sceneObject.FindById<ControlNode>("PersonalOffer1_placeholder");
      _personalOffer2_placeholder = _sceneObject.FindById<ControlNode>("PersonalOffer2_placeholder");
      _dynamicHeader = _sceneObject.FindById<ControlNode>("dynamicHeader");
      _btn_x = _sceneObject.FindById<ButtonNode>("btn_x");
      // Both background layers are searched for under _background rather than the whole scene, so
      // _background must be found first.
      _setBackground = _background.FindById<ControlNode>("setBackground");
      _defaultBackground = _background.FindById<ControlNode>("defaultBackground");
      // The base initialization runs only after every field above has been assigned.
      base.InitializeComponents();
    }
  }
}
