/*
 * Hosts a scene of reward cards whose layout group is the node named placeCards, and hands the
 * layout work to a tooltip presenter. UpdateScroll passes this view together with the stash item
 * to the presenter, and the view offers the presenter its Items list and PlaceCards group through
 * the rewards-holder interface. InitializeComponents finds the group, so it has to run before any
 * update.
 */
using System.Collections.Generic;
using Monosyne.Content;
using Monosyne.Layouts;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.Presenter;
using BRITEVEX.PlayerProfile.Stash.Presenter.Tooltip;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using SF.Common.Network;

namespace BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip
{
    [SceneResource("PlayersProfile/Popup/Cards/scenePlaceCards.object")]
    public class StashDetailedTooltipItemScrollView : UIControlV3, IStashTooltipRewardsHolder
    {
        public List<StashDetailedTooltipRewardItemView> Items => _items;

        public LinearLayoutGroupNode PlaceCards => _placeCards;

        /// <summary>
        /// Starts empty and nothing in this class adds to it; the Items getter hands out this same
        /// list, so anything added through Items stays here.
        /// </summary>
        private List<StashDetailedTooltipRewardItemView> _items = new List<StashDetailedTooltipRewardItemView>();
        public LinearLayoutGroupNode _placeCards;
        private readonly PlayerProfileStashTooltipUpdatePresenter _presenter;

        public StashDetailedTooltipItemScrollView(ContainerNode rootNode, IHierarchicContentManager contentManager, PlayerProfileStashTooltipUpdatePresenter presenter) : base(rootNode, contentManager)
        {
            _presenter = presenter;
        }

        public void UpdateScroll(StashItemModel data)
        {
            _presenter.UpdateLayout(this, data);
        }

        protected override void InitializeComponents()
        {
            // The lookup happens before the base call, so _placeCards is set by the time the base
            // initialization continues.
            _placeCards = _sceneObject.FindById<LinearLayoutGroupNode>("placeCards");
            
            base.InitializeComponents();
        }
    }
}
