/*
 * Renders one clan row of the tournament scroll from a scene resource. InitializeComponents binds
 * the named scene nodes; the constructor body then uses the bound holders to add web image nodes
 * for the clan icon, the custom reward and the SKU image, and subscribes to the row button.
 * SetData stores the clan id and own flag, fills the texts and icon, picks one reward
 * presentation, and posts state-machine events that switch the row between its own-clan and
 * other-clan looks. A click raises ClanItemClicked with the last stored data, and Dispose
 * unsubscribes before raising OnDestroy.
 */
using System;
using System.Linq;
using ContentSystem;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    /// <summary>
    /// Every node id looked up in InitializeComponents must exist in this scene object.
    /// </summary>
    [SceneResource("ClansTournaments/Arena/sceneUsualClanItem.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class ClansTournamentsUsualScrollView : ScrollItemNode, SF.Common.UI.ModelView.IDataView<ClansTournamentsScrollUsualViewData>, IClansTournamentsScrollViewBase
    {
        [PublicAPI]
        public event Action<ITournamentsClanClickedEventModel> ClanItemClicked = _ => { };
        
        [PublicAPI]
        public event Action<IClansTournamentsScrollViewBase> OnDestroy = _ => { };
        
        /// <summary>
        /// Created once in the constructor and reused across SetData calls; only their Url changes.
        /// </summary>
        private readonly WebImageNode _logoImageNode;
        private readonly WebImageNode _customDynamicRewardImageNode;
        private readonly WebImageNode _skuImageNode;
        
        [PublicAPI]
        public bool IsContainsOwnClan { get; private set; }
        
        
        public ControlNode _usualClan;
        
        public ControlNode _clanItemBg;
        
        public BitmapTextNode _itemClanNameTxt;
        
        public BitmapTextNode _placeNumTxt;
        
        public ControlNode _clanStatistic;
        
        public ControlNode _myClanFrame;
        
        public Monosyne.Scene.V3.Widgets.ButtonNode _clanBtn;
        
        public SpriteNode _plusSymbol;
        
        public ContainerNode _skusImageHolder;
        
        public BitmapTextNode _clanPointsTxt;
        
        public BitmapTextNode _coinsTxt;
        
        public ContainerNode _customDynamicRewardHolder;
        
        public ContainerNode _clanIconHolder;

        public ClansTournamentsUsualScrollView(AbstractNode node, IHierarchicContentManager contentManager,
            IWebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            // The holder nodes must already be bound by InitializeComponents before this body
            // runs, or these lines fail.
            _logoImageNode = new WebImageNode(_clanIconHolder.Game, webImageLoader);
            _clanIconHolder.AddChild(_logoImageNode);
            _customDynamicRewardImageNode = new WebImageNode(_customDynamicRewardHolder.Game, webImageLoader);
            _customDynamicRewardHolder.AddChild(_customDynamicRewardImageNode);
            _skuImageNode = new WebImageNode(_skusImageHolder.Game, webImageLoader);
            _skusImageHolder.AddChild(_skuImageNode);

            // Unsubscribed in Dispose.
            _clanBtn.Clicked += OnItemClicked;
        }

        public void SetData(ClansTournamentsScrollUsualViewData model, int tag)
        {
            // Must be set before SetRewardState and SetIsOwnElements, because both branch on it.
            IsContainsOwnClan = model.IsOwn;
            _clanId = model.ClanId;
            _itemClanNameTxt.TextLineRenderer.Text = model.ClanName;
            _placeNumTxt.TextLineRenderer.Text = model.Rank.ToString();
            _clanPointsTxt.TextRenderer.Text = model.PointsBalance.ToCommaSeparatedString();
            _logoImageNode.Url = model.ClanIcon;
            // SetRewardState posts to clanStatistic and SetIsOwnElements posts to the frame and
            // background, so these two calls do not affect each other.
            SetRewardState(model.Reward);
            SetIsOwnElements();
        }

        private void SetIsOwnElements()
        {
            if (IsContainsOwnClan)
            {
                MyClanFrame_ShowFrame();
                ClanItemBg_MyClan();
            }
            else
            {
                MyClanFrame_HideFrame();
                ClanItemBg_UsualClan();
            }
        }

        /// <summary>
        /// Priority is custom bottom image, then the first SKU image, then coins text, then points
        /// only. For example, an empty custom image, SKU URLs ["a","b"] and coins "500" select the
        /// SKU state showing "a", and the coins are ignored. The Empty instance gives points only.
        /// </summary>
        private void SetRewardState(TournamentsClanRewardScrollViewData itemRewardData)
        {
            _plusSymbol.Hidden = true;
            _skusImageHolder.Hidden = true;
            var customImage = itemRewardData.CustomBottomImageUrl;
            if (!string.IsNullOrEmpty(customImage))
            {
                ShowClanPointsWithCustomImageState(customImage);
                return;
            }
        
            // On an empty array FirstOrDefault returns null, which IsNullOrEmpty treats like an
            // empty string, so the check falls through to coins.
            var skuImage = itemRewardData.SkuImagesUrls.FirstOrDefault();
            if (!string.IsNullOrEmpty(skuImage))
            {
                ShowClanPointsWithSkuImageState(skuImage);
                return;
            }
        
            var coinsAmount = itemRewardData.CoinsAmountFormatted;
            if (!string.IsNullOrEmpty(coinsAmount))
            {
                ShowClanPointsWithCoinsState(coinsAmount);
                return;
            }
        
            ShowClanPointsState();
        }
        
        /// <summary>
        /// Posts the same statistic event as the SKU state; the two differ only in whether the plus
        /// sign and SKU holder are visible.
        /// </summary>
        private void ShowClanPointsWithCustomImageState(string customImage)
        {
            _customDynamicRewardImageNode.Url = customImage;
        
            if (IsContainsOwnClan)
            {
                ClanStatistic_MyClanPointsAndCustomReward();
            }
            else
            {
                ClanStatistic_UsualClanPointsAndCustomReward();
            }
        }
        
        private void ShowClanPointsWithSkuImageState(string skuImage)
        {
            // These nodes are only made visible here; SetRewardState hides them again first, so
            // they do not stay visible if a recycled row gets another reward kind.
            _plusSymbol.Hidden = false;
            _skusImageHolder.Hidden = false;
        
            _skuImageNode.Url = skuImage;
        
            if (IsContainsOwnClan)
            {
                ClanStatistic_MyClanPointsAndCustomReward();
            }
            else
            {
                ClanStatistic_UsualClanPointsAndCustomReward();
            }
        }
        
        /// <summary>
        /// The coins text is written before the state event, so the coins layout appears with the
        /// new value.
        /// </summary>
        private void ShowClanPointsWithCoinsState(string coinsAmount)
        {
            _coinsTxt.TextLineRenderer.Text = coinsAmount;
        
            if (IsContainsOwnClan)
            {
                ClanStatistic_MyClanPointsAndCoins();
            }
            else
            {
                ClanStatistic_UsualClanPointsAndCoins();
            }
        }
        
        /// <summary>
        /// The statistic shows points alone; no reward text or image is set.
        /// </summary>
        private void ShowClanPointsState()
        {
            if (IsContainsOwnClan)
            {
                ClanStatistic_MyClanPoints();
            }
            else
            {
                ClanStatistic_UsualClanPoints();
            }
        }

        private void OnItemClicked()
        {
            // Uses the values from the last SetData. Before any SetData the payload has an empty
            // clan id and a false own flag.
            ClanItemClicked(new TournamentsClanClickedEventModel(_clanId, IsContainsOwnClan));
        }

        public override void Dispose()
        {
            // Unsubscribing first means a click can no longer fire once OnDestroy listeners have
            // dropped the row.
            _clanBtn.Clicked -= OnItemClicked;
            OnDestroy(this);
            
            // The base disposal runs after OnDestroy, so listeners still see a live row.
            base.Dispose();
        }

        /// <summary>
        /// Starts empty rather than null, so the click payload always carries a string.
        /// </summary>
        private string _clanId = string.Empty;
        
        /// <summary>
        /// Метод устанавливает состояние ClanItemBg в состояние UsualClan
        /// </summary>
        public void ClanItemBg_UsualClan()
        {
            _clanItemBg.PostStateMachineEvent("usualClan");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanItemBg в состояние MyClan
        /// </summary>
        public void ClanItemBg_MyClan()
        {
            _clanItemBg.PostStateMachineEvent("myClan");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanStatistic в состояние UsualClanPoints
        /// </summary>
        public void ClanStatistic_UsualClanPoints()
        {
            _clanStatistic.PostStateMachineEvent("usualClanPoints");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanStatistic в состояние UsualClanPointsAndCoins
        /// </summary>
        public void ClanStatistic_UsualClanPointsAndCoins()
        {
            _clanStatistic.PostStateMachineEvent("usualClanPointsAndCoins");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanStatistic в состояние UsualClanPointsAndCustomReward
        /// </summary>
        public void ClanStatistic_UsualClanPointsAndCustomReward()
        {
            _clanStatistic.PostStateMachineEvent("usualClanPointsAndCustomReward");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanStatistic в состояние MyClanPoints
        /// </summary>
        public void ClanStatistic_MyClanPoints()
        {
            _clanStatistic.PostStateMachineEvent("myClanPoints");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanStatistic в состояние MyClanPointsAndCoins
        /// </summary>
        public void ClanStatistic_MyClanPointsAndCoins()
        {
            _clanStatistic.PostStateMachineEvent("myClanPointsAndCoins");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanStatistic в состояние MyClanPointsAndCustomReward
        /// </summary>
        public void ClanStatistic_MyClanPointsAndCustomReward()
        {
            _clanStatistic.PostStateMachineEvent("myClanPointsAndCustomReward");
        }
        /// <summary>
        /// Метод устанавливает состояние MyClanFrame в состояние HideFrame
        /// </summary>
        public void MyClanFrame_HideFrame()
        {
            _myClanFrame.PostStateMachineEvent("hideFrame");
        }
        /// <summary>
        /// Метод устанавливает состояние MyClanFrame в состояние ShowFrame
        /// </summary>
        public void MyClanFrame_ShowFrame()
        {
            _myClanFrame.PostStateMachineEvent("showFrame");
        }
        /// <summary>
        /// Метод устанавливает состояние ClanBtn в состояние Up
        /// </summary>
        public void ClanBtn_Up()
        {
            _clanBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Lookups are scoped: most nodes sit under usualClan, the reward nodes under
        /// clanStatistic, and the icon holder under myClanFrame. Moving a node in the scene
        /// hierarchy means changing its parent lookup here.
        /// </summary>
        protected override void InitializeComponents()
        {
            _usualClan = _sceneObject.FindById<ControlNode>("usualClan");
            _clanItemBg = _usualClan.FindById<ControlNode>("ClanItemBg");
            _itemClanNameTxt = _usualClan.FindById<BitmapTextNode>("ItemClanNameTxt");
            _placeNumTxt = _usualClan.FindById<BitmapTextNode>("placeNumTxt");
            _clanStatistic = _usualClan.FindById<ControlNode>("clanStatistic");
            _myClanFrame = _usualClan.FindById<ControlNode>("myClanFrame");
            _clanBtn = _usualClan.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("clanBtn");
            _plusSymbol = _clanStatistic.FindById<SpriteNode>("plusSymbol");
            _skusImageHolder = _clanStatistic.FindById<ContainerNode>("skusImageHolder");
            _clanPointsTxt = _clanStatistic.FindById<BitmapTextNode>("clanPointsTxt");
            _coinsTxt = _clanStatistic.FindById<BitmapTextNode>("coinsTxt");
            _customDynamicRewardHolder = _clanStatistic.FindById<ContainerNode>("customDynamicRewardHolder");
            _clanIconHolder = _myClanFrame.FindById<ContainerNode>("clanIconHolder");

            base.InitializeComponents();
        }
    }
}
