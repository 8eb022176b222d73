/*
 * Runs one mini-game: it loads the set's scenes into a holder node, builds resource providers and
 * an action factory over them, turns server responses into models, and passes those models to the
 * set's animation builder and input processor. SetActionFactoryContainerProvider must be called
 * before Start, and Start before any animation or input call, since those read the provider and
 * factory that Start creates. ProcessStartResponse must come before ProcessClickResponse, which
 * builds on the stored start model. Stop disposes the resource provider and clears all per-run
 * state, so a new run needs Start and a fresh start response.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Implementation
{
    public class MiniGameContainer<TStartResponse, TClickResponse, TStartModel, TClickModel> : IMiniGameContainer<TStartResponse, TClickResponse> where TStartModel : IMiniGameStartModel where TClickModel : IMiniGameClickModel
    {
        private readonly IMinigameSet<TStartResponse, TClickResponse, TStartModel, TClickModel> _gameSet;
        private readonly IMiniGameSceneProvider _miniGameSceneProvider;
        private IActionFactoryContainerProvider _actionFactoryContainerProvider;

        private IResourceProvider _resourceProvider;
        private TStartModel _startModel;
        private TClickModel _clickModel;
        private IActionFactoryContainer _actionFactory;

        public MiniGameContainer(IMinigameSet<TStartResponse, TClickResponse, TStartModel, TClickModel> gameSet, IMiniGameSceneProvider miniGameSceneProvider = null)
        {
            if (gameSet == null)
                throw new ArgumentNullException("Argument 'gameSet' can't be null.");

            _gameSet = gameSet;
            // The scene provider comes from the argument if given, else from the set when it is a
            // MiniGameSet carrying one, else a new MiniGameSceneProvider that creates each scene
            // and attaches it to the holder.
            _miniGameSceneProvider = miniGameSceneProvider ?? (gameSet as MiniGameSet<TStartResponse, TClickResponse, TStartModel, TClickModel>)?.MinigameInternalSceneProvider ?? new MiniGameSceneProvider();
        }

        /// <summary>
        /// The one-click mini-games' form: the scene provider comes with the set; they pass no key.
        /// </summary>
        public MiniGameContainer(IMinigameSet<TStartResponse, TClickResponse, TStartModel, TClickModel> gameSet, object minigameKey)
            : this(gameSet)
        {
        }

        public int MiniGameId => _gameSet.MiniGameId;

        public IMiniGameStartModel StartModel => _startModel;

        public IMiniGameClickModel ClickModel => _clickModel;

        public void Start(ContainerNode minigameHolder, SceneFactory sceneFactory)
        {
            // One path with no id mapping uses that path's provider directly; anything else goes
            // through a mapped composite. For example paths {"a"} with a null mapping take the
            // single branch, while {"a","b"}, or {"a"} with a mapping, take the mapped one.
            if (_gameSet.ResourcePaths.Length == 1 && _gameSet.ResourceIdMapping == null)
                SingleResourceProviderStart(minigameHolder, sceneFactory);
            else
                MappedResourceProviderStart(minigameHolder, sceneFactory);
        }

        public void SetActionFactoryContainerProvider(IActionFactoryContainerProvider actionFactoryContainerProvider)
        {
            if (actionFactoryContainerProvider == null)
                throw new InvalidOperationException($"MiniGameContainer.Initialize() : actionFactoryContainerProvider must not be null.");

            _actionFactoryContainerProvider = actionFactoryContainerProvider;
        }

        /// <summary>
        /// Before the first click response the click model is still default, which the multi-click
        /// processor treats as the first round.
        /// </summary>
        public Task<UserActionResult> WaitForUserInput(System.Threading.CancellationToken token)
        {
            return _gameSet.InputProcessor.WaitForUserInput(_resourceProvider, _startModel, _clickModel, token);
        }

        public void Stop()
        {
            _resourceProvider.DisposeIfNotNull();
            _resourceProvider = null;

            _startModel = default(TStartModel);
            _clickModel = default(TClickModel);
            _actionFactory = null;
        }

        public void ProcessStartResponse(TStartResponse response)
        {
            _startModel = _gameSet.DataBuilder.BuildStartDto(response);
        }

        public void ProcessClickResponse(TClickResponse response)
        {
            // The click model is built from the current start model, so a click response processed
            // before any start response gets a default start model.
            _clickModel = _gameSet.DataBuilder.BuildClickDto(response, _startModel);
        }

        public AbstractIntervalAction GetStartAnimation()
        {
            return _gameSet.ActionBuilder.BuildStartAnimation(_startModel, _actionFactory);
        }

        public AbstractIntervalAction GetRestoreAnimation()
        {
            return _gameSet.ActionBuilder.BuildRestoreAnimation(_startModel, _actionFactory);
        }

        public AbstractIntervalAction GetClickAnimation(UserActionResult userChoice)
        {
            return _gameSet.ActionBuilder.BuildClickAnimation(userChoice, _actionFactory);
        }

        public AbstractIntervalAction GetClickResponseAnimation()
        {
            return _gameSet.ActionBuilder.BuildClickResponseAnimation(_clickModel, _actionFactory);
        }

        private void SingleResourceProviderStart(ContainerNode minigameHolder, SceneFactory sceneFactory)
        {
            string path = _gameSet.ResourcePaths[0];
            var scene = _miniGameSceneProvider.GetScene(path, minigameHolder, sceneFactory);
            // The base provider for the path and its scene is wrapped, innermost first, in
            // validation, nested-path and cache layers; ShouldDisposeResource is handed to the
            // base provider.
            _resourceProvider = new ResourceProviderWithCache(new ResourceProviderWithNestedPath(new ResourceProviderWithValidation(new ResourceProvider(path, scene, _miniGameSceneProvider.ShouldDisposeResource))));
            // The action factory sees the same single provider; ResourceIdMapping is always null
            // on this branch.
            _actionFactory = _actionFactoryContainerProvider.GetActionFactoryContainer(new List<IResourceProvider>() { _resourceProvider }, _gameSet.ResourceIdMapping);
        }

        private void MappedResourceProviderStart(ContainerNode minigameHolder, SceneFactory sceneFactory)
        {
            var providers = new List<IResourceProvider>();

            // Each path gets its own scene and its own wrapped provider, in path order.
            foreach (var path in _gameSet.ResourcePaths)
            {
                var scene = _miniGameSceneProvider.GetScene(path, minigameHolder, sceneFactory);
                providers.Add(new ResourceProviderWithCache(new ResourceProviderWithNestedPath(new ResourceProviderWithValidation(new ResourceProvider(path, scene, _miniGameSceneProvider.ShouldDisposeResource)))));
            }

            // Input and resource lookups go through the mapped composite, while the action factory
            // gets the individual providers plus the mapping.
            _resourceProvider = new MappedCompositeResourceProvider("DefaultResourceProvider", providers, _gameSet.ResourceIdMapping);

            _actionFactory = _actionFactoryContainerProvider.GetActionFactoryContainer(providers, _gameSet.ResourceIdMapping);
        }
    }
}
