/*
 * Lays out a row of reward tiles, one item view per reward, inside a linear layout group found in
 * its scene. SetRewards destroys any tiles already present and, for a non-empty array, creates new
 * ones through the UI factory in array order. SetSkin must run before SetRewards is given rewards,
 * because the skin supplies the scene index for every tile.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using Monosyne.Components;
using Autofac;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View.Rewards
{
    [MultiSceneResource(SceneVersion.V1, "MiniGame/Slotocity/Benefits/Container/scenePlaceBenefits.object")]
    [SceneResource("MiniGame/Slotocity/Benefits/Container/scenePlaceBenefits.object", ScreenConstructor.Transient)]
    public class PuzzleMinigameRewardsView: UIControlV3, IPuzzleMinigameRewardsHolder
    {
        private readonly UIFactory _uiFactory;
        private IPuzzleGameSkin _gameSkin;

        public LinearLayoutGroupNode _placeBenefitsItem;

        public PuzzleMinigameRewardsView(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory)
            :base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
        }

        public void SetRewards(PuzzleGameReward[] rewards)
        {
            RemoveRewards();

            // A null or empty array just leaves the layout empty after the removal above.
            if (rewards.IsNullOrEmpty())
            {
                return;
            }            
            AddRewards(rewards);
        }

        public void SetSkin(IPuzzleGameSkin skin)
        {
            _gameSkin = skin;
        }
        
        protected override void Dispose(bool disposing)
        {
            RemoveRewards();
            base.Dispose(disposing);
        }

        private void AddRewards(PuzzleGameReward[] rewards)
        {
            rewards.Each(r =>
            {
                // Reads _gameSkin at this point, so if no skin was set a non-empty array throws
                // here instead of falling back to a default.
                var itemContainerView = _uiFactory.Create<PuzzleMinigameRewardsItemContainerView>(true, _gameSkin.BenefitsIndex);
                _placeBenefitsItem.AddLayoutElementAsChild(itemContainerView);
                itemContainerView.SetReward(r);
            });
        }

        private void RemoveRewards()
        {
            // Removes and destroys every child tile; used both when rewards are replaced and when
            // this view is disposed.
            _placeBenefitsItem.RemoveAllChildren(ComponentRemoveMode.Destroy);
        }

        protected override void InitializeComponents()
        {
            _placeBenefitsItem = _sceneObject.FindById<LinearLayoutGroupNode>("placeBenefitsItem");
            base.InitializeComponents();
        }
    }
}
