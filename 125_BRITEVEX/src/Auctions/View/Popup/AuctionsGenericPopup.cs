/*
 * Shows the auction error popup in one of three variants: a general error, a gift error, or a
 * closed auction. Each As... method puts the content container into a matching state and logs
 * which variant was chosen. It then copies text from preset text nodes into the shared description
 * and button labels. OnShow plays the popup's show state, and the collect button goes to the base
 * class's close handling. All nodes are resolved by id in InitializeComponents.
 */
using XLog;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Auctions.View.Views.Popups;
using SF.Common.UI;
using SF.Log;
using Monosyne.Scene.V3.Widgets;
using SF.Auctions.Interface.Services.ForUi;
using SF.Common;
using SF.Core;
using BRITEVEX.Services.Contracts;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.Presenter.Popup;
using Scene;
using SF.Auctions.View.Views.Popups.Interface;
using Monosyne.Ext.Utils;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Popup
{
[SceneResource("Auction/Popups/Welcome/sceneAuctionOopsPopup@.object", ScreenConstructor.Class, SceneVersion.V3)]
public class AuctionsGenericPopup : AuctionsPopupBase, IAuctionsGenericPopup
{
    /// <summary>
    /// These node fields are assigned only in InitializeComponents.
    /// </summary>
    public ControlNode _auctionOopsPopup;
    public ControlNode _contentContainer;
    public ContainerNode _itemDescriptionStyle;
    public ColorCorrectionNode _itemDescriptionColor;
    public MultilineBitmapTextNode _descriptionTxt_fix;
    public MultilineBitmapTextNode _descriptionTxt_CollectGift;
    public MultilineBitmapTextNode _descriptionTxt_AuctionClosed;
    public ButtonNode _collectBtn;
    public ContainerNode _title;
    public BitmapTextNode _txtClosed;
    public BitmapTextNode _txtSorryWe;
    public MultilineBitmapTextNode _descriptionOopsTxtStyle;
    public MultilineBitmapTextNode _descriptionOopsTxtColor;
    public BitmapTextNode _txtBtnOopsPopup;
    public BitmapTextNode _txtBtnOopsPopup_goGet;
    public BitmapTextNode _txtBtnOopsPopup_OnIt;
    public BitmapTextNode _txtBtnOopsPopup_okay;
    public BitmapTextNode _oopsTitleTxt;
    
    /// <summary>
    /// One logger shared by every instance and named after the class.
    /// </summary>
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AuctionsGenericPopup));

    public AuctionsGenericPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
    {
        // _collectBtn has no initializer and is set only in InitializeComponents, so that lookup
        // must run before this constructor body. Otherwise a null button is passed, with
        // AuctionsPopupResult.Close as its result.
        HandleCloseButton(_collectBtn, AuctionsPopupResult.Close);
    }
    
    public override void OnShow()
    {
        // OnShow only plays the show state; the content variant is chosen separately by the As...
        // methods.
        AuctionOopsPopup_Show();
    }
    
    /// <summary>
    /// Each As... method overwrites the shared description and button text, so if more than one is
    /// called, the last call decides what is shown.
    /// </summary>
    public void AsGeneralError()
    {
        Log.Info(nameof(AsGeneralError));
        
        ContentContainer_GeneralIssue();
        SetDescription(_descriptionTxt_fix);
        SetButtonText(_txtBtnOopsPopup_OnIt);
    }
    
    public void AsGiftError()
    {
        Log.Info(nameof(AsGiftError));
        
        ContentContainer_PrizeIssue();
        SetDescription(_descriptionTxt_CollectGift);
        SetButtonText(_txtBtnOopsPopup_goGet);
    }
    
    public void AsTimeIsUp()
    {
        Log.Info(nameof(AsTimeIsUp));
        
        ContentContainer_TimeIsUpIssue();
        // Only this variant changes _title.Hidden. The other two leave it as it was, so it stays
        // hidden if an instance already went through AsTimeIsUp.
        _title.Hidden = true;
        SetDescription(_descriptionTxt_AuctionClosed);
        SetButtonText(_txtBtnOopsPopup_okay);
    }
    
    private void SetDescription(AbstractTextRendererNode textNode)
    {
        // Reads the given preset node's text with GetVisualText and writes it to both the style
        // and color description nodes in one chained assignment, so the two stay identical.
        _descriptionOopsTxtStyle.TextRenderer.Text = 
            _descriptionOopsTxtColor.TextRenderer.Text = textNode.GetVisualText();
    }
    
    private void SetButtonText(AbstractTextRendererNode textNode)
    {
        // The same copy pattern, applied to the single shown button label.
        _txtBtnOopsPopup.TextRenderer.Text = textNode.GetVisualText();
    }

    public void AuctionOopsPopup_Default()
    {
        _auctionOopsPopup.PostStateMachineEvent("default");
    }
    
    public void AuctionOopsPopup_Show()
    {
        _auctionOopsPopup.PostStateMachineEvent("show");
    }
    
    public void AuctionOopsPopup_Idle()
    {
        _auctionOopsPopup.PostStateMachineEvent("idle");
    }
    
    public void AuctionOopsPopup_Hide()
    {
        _auctionOopsPopup.PostStateMachineEvent("hide");
    }
    
    /// <summary>
    /// These three events pick the content variant; the As... methods post them through these
    /// wrappers.
    /// </summary>
    public void ContentContainer_GeneralIssue()
    {
        _contentContainer.PostStateMachineEvent("generalIssue");
    }
    
    public void ContentContainer_PrizeIssue()
    {
        _contentContainer.PostStateMachineEvent("prizeIssue");
    }
    
    public void ContentContainer_TimeIsUpIssue()
    {
        _contentContainer.PostStateMachineEvent("timeIsUpIssue");
    }
    
    public void CollectBtn_NoSoundHover()
    {
        _collectBtn.PostStateMachineEvent("noSoundHover");
    }
    
    public void CollectBtn_YesSoundHover()
    {
        _collectBtn.PostStateMachineEvent("yesSoundHover");
    }
    
    public void CollectBtn_Up()
    {
        _collectBtn.PostStateMachineEvent("up");
    }

    /// <summary>
    /// Parent-first order: _auctionOopsPopup comes first, and _contentContainer,
    /// _itemDescriptionStyle, _itemDescriptionColor, _collectBtn and _title must be assigned before
    /// the nodes searched under them.
    /// </summary>
    protected override void InitializeComponents()
    {
        _auctionOopsPopup = _sceneObject.FindById<ControlNode>("auctionOopsPopup");
        _contentContainer = _auctionOopsPopup.FindById<ControlNode>("contentContainer");
        _itemDescriptionStyle = _auctionOopsPopup.FindById<ContainerNode>("itemDescriptionStyle");
        _itemDescriptionColor = _auctionOopsPopup.FindById<ColorCorrectionNode>("itemDescriptionColor");
        _descriptionTxt_fix = _auctionOopsPopup.FindById<MultilineBitmapTextNode>("descriptionTxt_fix");
        _descriptionTxt_CollectGift = _auctionOopsPopup.FindById<MultilineBitmapTextNode>("descriptionTxt_CollectGift");
        _descriptionTxt_AuctionClosed = _auctionOopsPopup.FindById<MultilineBitmapTextNode>("descriptionTxt_AuctionClosed");
        _collectBtn = _auctionOopsPopup.FindById<ButtonNode>("collectBtn");
        _title = _auctionOopsPopup.FindById<ContainerNode>("title");
        _txtClosed = _contentContainer.FindById<BitmapTextNode>("txtClosed");
        _txtSorryWe = _contentContainer.FindById<BitmapTextNode>("txtSorryWe");
        _descriptionOopsTxtStyle = _itemDescriptionStyle.FindById<MultilineBitmapTextNode>("descriptionOopsTxtStyle");
        _descriptionOopsTxtColor = _itemDescriptionColor.FindById<MultilineBitmapTextNode>("descriptionOopsTxtColor");
        _txtBtnOopsPopup = _collectBtn.FindById<BitmapTextNode>("txtBtnOopsPopup");
        // The preset button labels sit under _collectBtn beside _txtBtnOopsPopup, and
        // SetButtonText copies their text into it.
        _txtBtnOopsPopup_goGet = _collectBtn.FindById<BitmapTextNode>("txtBtnOopsPopup_goGet");
        _txtBtnOopsPopup_OnIt = _collectBtn.FindById<BitmapTextNode>("txtBtnOopsPopup_OnIt");
        _txtBtnOopsPopup_okay = _collectBtn.FindById<BitmapTextNode>("txtBtnOopsPopup_okay");
        _oopsTitleTxt = _title.FindById<BitmapTextNode>("oopsTitleTxt");

		base.InitializeComponents();
    }
}
}
