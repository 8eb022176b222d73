/*
 * Loads emotion sounds from "slot/sounds/sounds.object" and moves the "emotion" node under the
 * root scene.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds
{
    public class PostponedCustomEmotionSoundsComponent : PostponedEmotionSoundsComponent
    {
        public PostponedCustomEmotionSoundsComponent(Monosyne.Game game, BetManager betManager)
            : base(game, betManager)
        {
        }

        protected override string Path => "slot/sounds/sounds.object";

        protected override void OnInitialize()
        {
            InitEmotionsRoot("emotion");
            // The node is detached from its current parent before it is added to the root scene,
            // so it ends with a single parent.
            EmotionsRoot.Parent.RemoveChild(EmotionsRoot);
            GameEnvironment.RootScene.AddChild(EmotionsRoot);
        }
    }
}
