// Stand-in for the framework's coins collect animation (BRITEVEX.CommonViews.CoinsAnimation.CoinsCollectAnimation): a
// control over its own scene whose state machine plays the coins and their sound.
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.CoinsAnimation
{
    [SceneResource("Animations/CoinsCollect/sceneCoinsCollect.object")]
    public class CoinsCollectAnimation : UIControlV3
    {
        public CoinsCollectAnimation(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void Money_On() => PostStateMachineEvent("money_On");

        public void Sound_money_Play() => PostStateMachineEvent("sound_money_Play");

        public void Sound_money_Off() => PostStateMachineEvent("sound_money_Off");
    }
}
