/*
 * Loads a scene from a path through the scene factory and attaches it under the given holder. For
 * the two bonus game room paths, every reel holder and every win-icon pin is first wrapped with a
 * TransformCloneNode. The wrapper takes over the holder's id and the holder's own id is blanked,
 * so later id lookups land on the clone node.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlSceneProvider : MinigameCore.Contracts.IMiniGameSceneProvider
    {
        public Monosyne.Scene.V3.ContainerNode GetScene(string path, Monosyne.Scene.V3.ContainerNode minigameHolder, ContentSystem.Scenes.SceneFactory sceneFactory)
        {
            var minigameScene = sceneFactory.CreateAndInitialize<Monosyne.Scene.V3.ContainerNode>(path);

            if (path.Equals("SocialLiftModule/Bonus/game/scene@.object") ||
                path.Equals("SocialLiftModule/Bonus/game/bonusGameRoom.object"))
            {
                InitializeReelsHolders(minigameScene);
                InitializeWinIconsHolders(minigameScene);
            }

            minigameHolder.AddChild(minigameScene);
            return minigameScene;
        }

        /// <summary>
        /// The method wraps the 40 pins named "pin_reel0" to "pin_reel39", found by id anywhere in
        /// the scene.
        /// </summary>
        private static void InitializeWinIconsHolders(Monosyne.Scene.V3.AbstractNode resource)
        {
            for (var i = 0; i < 40; i++)
            {
                AddTransformCloneNodeToHolder(resource.FindById<Monosyne.Scene.V3.ContainerNode>(string.Format("{0}{1}", "pin_reel", i)));
            }
        }

        /// <summary>
        /// The method wraps 4 rows × 10 positions × 10 holders, which is 400 holders. Each
        /// breadth-first search starts from the node found one level up, so the repeated "pos_" and
        /// "holder_" names in different rows resolve to their own row's nodes.
        /// </summary>
        private static void InitializeReelsHolders(Monosyne.Scene.V3.AbstractNode resource)
        {
            for (var rowIndex = 0; rowIndex < 4; rowIndex++)
            {
                var curRow = resource.BfSearch<Monosyne.Scene.V3.AbstractNode>(string.Format("{0}{1}", "row_", rowIndex));
                for (var reelIndex = 0; reelIndex < 10; reelIndex++)
                {
                    var curReel = curRow.BfSearch<Monosyne.Scene.V3.ContainerNode>(string.Format("{0}{1}", "pos_", reelIndex));
                    for (var holderIndex = 0; holderIndex < 10; holderIndex++)
                    {
                        var curHolder =
                            curReel.BfSearch<Monosyne.Scene.V3.ContainerNode>(string.Format("{0}{1}", "holder_", holderIndex));
                        AddTransformCloneNodeToHolder(curHolder);
                    }
                }
            }
        }

        /// <summary>
        /// The id must be copied to the clone before the holder's id is blanked, otherwise the
        /// clone gets an empty id. The clone shares the holder's Game and TransformModel.
        /// </summary>
        private static void AddTransformCloneNodeToHolder(Monosyne.Scene.V3.ContainerNode holder)
        {
            var newReelHolder = new AnimationBuilder.Implementation.TransformCloneNode(holder.Game, holder.TransformModel);
            newReelHolder.Id = holder.Id;
            holder.Id = string.Empty;
            holder.AddChild(newReelHolder);
        }

        /// <summary>
        /// The scene is disposed with the minigame.
        /// </summary>
        public bool ShouldDisposeResource
        {
            get { return true; }
        }
    }
}
