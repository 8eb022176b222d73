/*
 * Stash tab in the profile navigation bar. A tap on the tab button raises ChangePageButtonClicked
 * with the Stash page, and SetData picks the tab's state from the model's IsSelected. The view
 * keeps the previous model so it can tell a real deselect from a tab that was simply never
 * selected. The touch handler is attached in the constructor and filters for tap events, so other
 * touch events do not change the page. The node fields come from InitializeComponents and must be
 * set before the constructor body runs.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using XLog;
using JetBrains.Annotations;
using Monosyne.Events;
using Monosyne.Renderers;
using Monosyne.Scene.V3.Layout;

namespace BRITEVEX.PlayerProfile.Stash.View
{
    /// <summary>
    /// Adds nothing to NavigationViewModel; it only gives the stash tab its own model type for the
    /// IDataView binding.
    /// </summary>
    public class StashNavigationViewModel : NavigationViewModel
    {
        public StashNavigationViewModel()
        {
        }
    }

    [SceneResource("PlayersProfile/Popup/scene.tabStash.object")]
    public class StashNavigationScrollWithPageView : ScrollItemResizableNode, IDataView<StashNavigationViewModel>,
        IProfileItemWithPageView
    {
        public event Action<PlayerProfilePageType> ChangePageButtonClicked = i => { };
        private StashNavigationViewModel _model;

        public ControlNode _tabStash;
        public WidgetNode _btnTabStash;
        /// <summary>
        /// Holds every txtStashSubFeature text under the button, found with FindAllById rather than
        /// a single lookup.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _btnTabStashtxtStashSubFeature;

        public StashNavigationScrollWithPageView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btnTabStash.TouchEvent += (n, touchEvent) =>
            {
                // Only a TapEvent raises the page change; other touch events pass through without
                // it.
                touchEvent.FilterEvent<TapEvent>(() => ChangePageButtonClicked.Invoke(PlayerProfilePageType.Stash));
            };
        }

        /// <summary>
        /// The model must not be null, because its IsSelected is read without a check.
        /// </summary>
        public void SetData(StashNavigationViewModel model, int tag)
        {
            // False on the first call, since there is no previous model. Traced: calls with true,
            // true, false post animSelect, animSelect, animDeselect; a first call with false posts
            // up.
            var isOldStateSelected = _model != null && _model.IsSelected; 

            _model = model;
            
            // transition from selected to deselected
            if (isOldStateSelected && !model.IsSelected)
            {
                BtnTabStash_AnimDeselect();
            }
            else if (_model.IsSelected)
            {
                // Runs whenever the new model is selected, even if it was already selected before,
                // so the select animation can repeat.
                BtnTabStash_AnimSelect();
            }
            else
            {
                // Covers a tab that stays unselected, including the first call.
                BtnTabStash_Up();
            }
        }

        [UsedImplicitly]
        public void BtnTabStash_Up()
        {
            _btnTabStash.PostStateMachineEvent("up");
        }

        [UsedImplicitly]
        public void BtnTabStash_Down()
        {
            _btnTabStash.PostStateMachineEvent("down");
        }

        public void BtnTabStash_AnimDeselect()
        {
            _btnTabStash.PostStateMachineEvent("animDeselect");
        }

        public void BtnTabStash_AnimSelect()
        {
            _btnTabStash.PostStateMachineEvent("animSelect");
        }

        protected override void InitializeComponents()
        {
            _tabStash = _sceneObject.FindById<ControlNode>("tabStash");
            _btnTabStash = _tabStash.FindById<WidgetNode>("btnTabStash");
            _btnTabStashtxtStashSubFeature = _btnTabStash.FindAllById<BitmapTextNode>("txtStashSubFeature");
                  
            base.InitializeComponents();
        }
        
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(StashNavigationScrollWithPageView));
    }
}
