/*
 * Binds the auction widget scene to typed node fields and wraps each named state machine event in
 * its own method. InitializeComponents looks up every node by id, starting at the scene object and
 * descending through parents it has already found, then calls the base InitializeComponents. Each
 * wrapper only posts a fixed event string to one node's state machine. The nodes under ProgressBar
 * mirror those under AuctionProgress and receive the same slot and VIP events through their own
 * wrappers.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
namespace BRITEVEX.Auctions.View.Widget
{
	public partial class AuctionsWidgetView
	{
		public ButtonNode _auctionWidgetBtn;
		public ControlNode _containerCounter;
		public ControlNode _containerTooltip;
		public ControlNode _auctionProgress;
		public BitmapTextNode _counterBalance;
		public WidgetNode _touchTray;
		public ContainerNode _missionDescription;
		public ContainerNode _itemName;
		public ButtonNode _showMoreBtn;
		public ControlNode _itemSlot;
		public ControlNode _vipContainer;
		public ContainerNode _items;
		public ProgressBarNode _progressBar;
		public SpriteNode _tooltipBG;
		public ContainerNode _itemDescriptionStyle;
		public ColorCorrectionNode _itemDescriptionColor;
		public ColorCorrectionNode _itemNameStyle;
		public ColorCorrectionNode _itemNameColor;
		public BitmapTextNode _txtBtnShowMore;
		public ContainerNode _dynamicSlotContainer;
		/// <summary>
		/// _progressBaritemSlot, _progressBarvipContainer and _progressBaritems are the itemSlot,
		/// vipContainer and items nodes found under ProgressBar, separate from the nodes with the
		/// same ids under AuctionProgress.
		/// </summary>
		public ControlNode _progressBaritemSlot;
		public ControlNode _progressBarvipContainer;
		public ContainerNode _progressBaritems;
		/// <summary>
		/// This is the dynamicSlotContainer under the progress bar's itemSlot;
		/// _dynamicSlotContainer is the one under the AuctionProgress itemSlot.
		/// </summary>
		public ContainerNode _itemSlotdynamicSlotContainer;
		/// <summary>
		/// The name prefix tells which parent a text node came from: the style and color containers
		/// each hold their own itemDescriptionTxt or itemNameTxt.
		/// </summary>
		public BitmapTextNode _itemDescriptionStyleitemDescriptionTxt;
		public BitmapTextNode _itemDescriptionColoritemDescriptionTxt;
		public BitmapTextNode _itemNameStyleitemNameTxt;
		public BitmapTextNode _itemNameColoritemNameTxt;
		public void AuctionWidgetBtn_Up()
		{
			_auctionWidgetBtn.PostStateMachineEvent("up");
		}
		/// <summary>
		/// emptyCounter and idleCounter are the two counter states the view switches between, in
		/// HideLimit and ShowLimit.
		/// </summary>
		public void ContainerCounter_EmptyCounter()
		{
			_containerCounter.PostStateMachineEvent("emptyCounter");
		}
		public void ContainerCounter_IdleCounter()
		{
			_containerCounter.PostStateMachineEvent("idleCounter");
		}
		/// <summary>
		/// ResetTooltip uses StaticTooltip. ShowTooltip and HideTooltip post showTooltip and
		/// hideTooltip asynchronously by string rather than through these wrappers.
		/// </summary>
		public void ContainerTooltip_StaticTooltip()
		{
			_containerTooltip.PostStateMachineEvent("staticTooltip");
		}
		public void ContainerTooltip_ShowTooltip()
		{
			_containerTooltip.PostStateMachineEvent("showTooltip");
		}
		public void ContainerTooltip_IdleTooltip()
		{
			_containerTooltip.PostStateMachineEvent("idleTooltip");
		}
		public void ContainerTooltip_HideTooltip()
		{
			_containerTooltip.PostStateMachineEvent("hideTooltip");
		}
		public void ShowMoreBtn_NoSoundHover()
		{
			_showMoreBtn.PostStateMachineEvent("noSoundHover");
		}
		public void ShowMoreBtn_YesSoundHover()
		{
			_showMoreBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void ShowMoreBtn_Up()
		{
			_showMoreBtn.PostStateMachineEvent("up");
		}
		/// <summary>
		/// Static and Active back ResetProgressBar and SetActiveState. SetCompleteState and
		/// ShowFlyingCaseAnimation post complete and suitcaseflying asynchronously by string so
		/// that callers can await them.
		/// </summary>
		public void AuctionProgress_Static()
		{
			_auctionProgress.PostStateMachineEvent("static");
		}
		public void AuctionProgress_Active()
		{
			_auctionProgress.PostStateMachineEvent("active");
		}
		public void AuctionProgress_Complete()
		{
			_auctionProgress.PostStateMachineEvent("complete");
		}
		public void AuctionProgress_Completed()
		{
			_auctionProgress.PostStateMachineEvent("completed");
		}
		public void AuctionProgress_Suitcaseflying()
		{
			_auctionProgress.PostStateMachineEvent("suitcaseflying");
		}
		/// <summary>
		/// The rarity background setters post these four rarity events, each time together with the
		/// matching ProgressBaritemSlot event. ChangeBackground posts dynamicSlot.
		/// </summary>
		public void ItemSlot_CommonSlot()
		{
			_itemSlot.PostStateMachineEvent("commonSlot");
		}
		public void ItemSlot_RareSlot()
		{
			_itemSlot.PostStateMachineEvent("rareSlot");
		}
		public void ItemSlot_EpicSlot()
		{
			_itemSlot.PostStateMachineEvent("epicSlot");
		}
		public void ItemSlot_LegendarySlot()
		{
			_itemSlot.PostStateMachineEvent("legendarySlot");
		}
		public void ItemSlot_DynamicSlot()
		{
			_itemSlot.PostStateMachineEvent("dynamicSlot");
		}
		/// <summary>
		/// VIP events go to both VIP containers as a pair, from SetVipIndication and
		/// HideVipIndication.
		/// </summary>
		public void VipContainer_EmptyVIP()
		{
			_vipContainer.PostStateMachineEvent("emptyVIP");
		}
		public void VipContainer_ShowVIP()
		{
			_vipContainer.PostStateMachineEvent("showVIP");
		}
		public void ProgressBaritemSlot_CommonSlot()
		{
			_progressBaritemSlot.PostStateMachineEvent("commonSlot");
		}
		public void ProgressBaritemSlot_RareSlot()
		{
			_progressBaritemSlot.PostStateMachineEvent("rareSlot");
		}
		public void ProgressBaritemSlot_EpicSlot()
		{
			_progressBaritemSlot.PostStateMachineEvent("epicSlot");
		}
		public void ProgressBaritemSlot_LegendarySlot()
		{
			_progressBaritemSlot.PostStateMachineEvent("legendarySlot");
		}
		public void ProgressBaritemSlot_DynamicSlot()
		{
			_progressBaritemSlot.PostStateMachineEvent("dynamicSlot");
		}
		public void ProgressBarvipContainer_EmptyVIP()
		{
			_progressBarvipContainer.PostStateMachineEvent("emptyVIP");
		}
		public void ProgressBarvipContainer_ShowVIP()
		{
			_progressBarvipContainer.PostStateMachineEvent("showVIP");
		}
		/// <summary>
		/// Order matters here: every lookup after the first searches inside a node found earlier,
		/// so moving a line above its parent's lookup would call FindById on a null field.
		/// </summary>
		protected override void InitializeComponents()
		{
			_auctionWidgetBtn = _sceneObject.FindById<ButtonNode>("AuctionWidgetBtn");
			_containerCounter = _auctionWidgetBtn.FindById<ControlNode>("containerCounter");
			_containerTooltip = _auctionWidgetBtn.FindById<ControlNode>("containerTooltip");
			_auctionProgress = _auctionWidgetBtn.FindById<ControlNode>("AuctionProgress");
			_counterBalance = _containerCounter.FindById<BitmapTextNode>("counterBalance");
			_touchTray = _containerTooltip.FindById<WidgetNode>("touchTray");
			_missionDescription = _containerTooltip.FindById<ContainerNode>("missionDescription");
			_itemName = _containerTooltip.FindById<ContainerNode>("itemName");
			_showMoreBtn = _containerTooltip.FindById<ButtonNode>("showMoreBtn");
			_itemSlot = _auctionProgress.FindById<ControlNode>("itemSlot");
			_vipContainer = _auctionProgress.FindById<ControlNode>("vipContainer");
			_items = _auctionProgress.FindById<ContainerNode>("items");
			_progressBar = _auctionProgress.FindById<ProgressBarNode>("ProgressBar");
			_tooltipBG = _touchTray.FindById<SpriteNode>("tooltipBG");
			_itemDescriptionStyle = _missionDescription.FindById<ContainerNode>("itemDescriptionStyle");
			_itemDescriptionColor = _missionDescription.FindById<ColorCorrectionNode>("itemDescriptionColor");
			_itemNameStyle = _itemName.FindById<ColorCorrectionNode>("itemNameStyle");
			_itemNameColor = _itemName.FindById<ColorCorrectionNode>("itemNameColor");
			_txtBtnShowMore = _showMoreBtn.FindById<BitmapTextNode>("txtBtnShowMore");
			_dynamicSlotContainer = _itemSlot.FindById<ContainerNode>("dynamicSlotContainer");
			// These use the same ids as the AuctionProgress children but are searched under
			// ProgressBar, so they are separate nodes.
			_progressBaritemSlot = _progressBar.FindById<ControlNode>("itemSlot");
			_progressBarvipContainer = _progressBar.FindById<ControlNode>("vipContainer");
			_progressBaritems = _progressBar.FindById<ContainerNode>("items");
			_itemSlotdynamicSlotContainer = _progressBaritemSlot.FindById<ContainerNode>("dynamicSlotContainer");
			_itemDescriptionStyleitemDescriptionTxt = _itemDescriptionStyle.FindById<BitmapTextNode>("itemDescriptionTxt");
			_itemDescriptionColoritemDescriptionTxt = _itemDescriptionColor.FindById<BitmapTextNode>("itemDescriptionTxt");
			_itemNameStyleitemNameTxt = _itemNameStyle.FindById<BitmapTextNode>("itemNameTxt");
			_itemNameColoritemNameTxt = _itemNameColor.FindById<BitmapTextNode>("itemNameTxt");
			// The base initialization runs last, after every field has been set.
			base.InitializeComponents();
		}
	}
}
