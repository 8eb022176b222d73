/*
 * Holds everything that defines one mini-game: its id, scene paths, optional id mapping, and the
 * data builder, animation builder and input processor the container calls. Every value is set in a
 * constructor and has a private setter. The path count and whether the mapping is null decide
 * which resource setup the container's Start uses.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Implementation
{
    public class MiniGameSet<TStartResponse, TClickResponse, TStartModel, TClickModel> : IMinigameSet<TStartResponse, TClickResponse, TStartModel, TClickModel> where TStartModel : IMiniGameStartModel where TClickModel : IMiniGameClickModel
    {
        public MiniGameSet(int miniGameId, string[] paths, Dictionary<string, ObjectPath> resourceIdMapping, IMinigameDataBuilder<TStartResponse, TClickResponse, TStartModel, TClickModel> dataBuilder,
            IMinigameActionBuilder<TStartModel, TClickModel> actionBuilder, IInputProcessor<TStartModel, TClickModel> inputProcessor)
        {
            // This constructor leaves MinigameInternalSceneProvider null, so a container given no
            // scene provider falls back to a new MiniGameSceneProvider.
            MiniGameId = miniGameId;
            ResourcePaths = paths;
            ResourceIdMapping = resourceIdMapping;
            DataBuilder = dataBuilder;
            ActionBuilder = actionBuilder;
            InputProcessor = inputProcessor;
        }

        /// <summary>
        /// The one-click mini-games' form: their names, and the scene provider carried by the set.
        /// </summary>
        public MiniGameSet(int minigameId, string[] paths, Dictionary<string, ObjectPath> resourcesMapping, IMinigameDataBuilder<TStartResponse, TClickResponse, TStartModel, TClickModel> dataConverter,
            IMinigameActionBuilder<TStartModel, TClickModel> actionBuilder, IInputProcessor<TStartModel, TClickModel> inputProcessor, IMiniGameSceneProvider minigameInternalSceneProvider)
            : this(minigameId, paths, resourcesMapping, dataConverter, actionBuilder, inputProcessor)
        {
            // A null here has the same effect as the six-argument constructor: the container falls
            // back to its default scene provider.
            MinigameInternalSceneProvider = minigameInternalSceneProvider;
        }

        public IMiniGameSceneProvider MinigameInternalSceneProvider { get; private set; }

        public int MiniGameId { get; private set; }
        public string[] ResourcePaths { get; private set; }
        public Dictionary<string, ObjectPath> ResourceIdMapping { get; private set; }
        public IMinigameDataBuilder<TStartResponse, TClickResponse, TStartModel, TClickModel> DataBuilder { get; private set; }
        public IMinigameActionBuilder<TStartModel, TClickModel> ActionBuilder { get; private set; }
        public IInputProcessor<TStartModel, TClickModel> InputProcessor { get; private set; }
    }
}
