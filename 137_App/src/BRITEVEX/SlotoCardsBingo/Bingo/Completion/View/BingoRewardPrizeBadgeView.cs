using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{
    /// <summary>
    /// The reward screen's coin total badge, put by BingoRewardView into its prize holder: the total's text and its
    /// state (fading in, scaling while it counts, static).
    /// </summary>
    [SceneResource("SlotoCardsBingo/PopUps/sceneBingoRewardPrizeBadge.object")]
    public class BingoRewardPrizeBadgeView : UIControlV3
    {
        public ControlNode _coinsConditions;
        public BitmapTextNode _totalRewardTxt;

        public BingoRewardPrizeBadgeView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public void SetToTalReward(string totalRewardStr) => _totalRewardTxt.TextLineRenderer.Text = totalRewardStr;

        public Task SetCoinsState(TotalCoinsViewState state)
        {
            _coinsConditions.PostStateMachineEvent(state == TotalCoinsViewState.FadeIn ? "fadeIn"
                : state == TotalCoinsViewState.Scaling ? "scaling" : "static");
            return Task.CompletedTask;
        }

        protected override void InitializeComponents()
        {
            _coinsConditions = _sceneObject.FindById<ControlNode>("coinsConditions");
            _totalRewardTxt = _coinsConditions.FindById<BitmapTextNode>("totalRewardTxt");
        }
    }
}
