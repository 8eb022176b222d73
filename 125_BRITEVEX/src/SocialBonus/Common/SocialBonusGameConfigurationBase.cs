/*
 * Abstract base for social bonus game configurations. It holds a scene provider, an action factory
 * container provider and an input processor factory for subclasses, which supply HolderId,
 * AssetsTag and the mini-game container. A stub input processor is also defined here; it completes
 * at once with no user action.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.SocialBonus.Common
{
    public abstract class SocialBonusGameConfigurationBase<TStartModel, TClickModel> : ISocialBonusConfiguration, IDisposable
        where TStartModel : BRITEVEX.MinigameCore.Dto.MiniGameStartModel
        where TClickModel : BRITEVEX.MinigameCore.Dto.MiniGameClickModel
    {
        protected IMiniGameSceneProvider MiniGameSceneProvider;

        protected AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainerProvider ActionFactory;

        /// <summary>
        /// This is kept as a factory, so each call can create a new input processor instead of
        /// reusing one instance.
        /// </summary>
        protected Func<IInputProcessor<TStartModel, TClickModel>> InputProcessorFactory;
        
        public abstract string HolderId { get; }

        public abstract string AssetsTag { get; }

        protected SocialBonusGameConfigurationBase(IMiniGameSceneProvider miniGameSceneProvider, 
            AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainerProvider actionFactory, 
            Func<IInputProcessor<TStartModel, TClickModel>> inputProcessorFactory)
        {
            MiniGameSceneProvider = miniGameSceneProvider;
            ActionFactory = actionFactory;
            InputProcessorFactory = inputProcessorFactory;
        }

        public abstract IMiniGameContainer<Controller.ISocialBonusData, Controller.ISocialBonusData> GetSocialBonusMiniGameContainer();
        
        /// <summary>
        /// The user panel is shown unless a subclass overrides this to return false.
        /// </summary>
        public virtual bool ShowUserPanel { get { return true; } }

        /// <summary>
        /// The base holds nothing to release; subclasses override this to free their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
    
    public class StubSocialBonusInputProcessor<TStartModel, TClickModel> : IInputProcessor<TStartModel, TClickModel>
        where TStartModel : BRITEVEX.MinigameCore.Dto.MiniGameStartModel
        where TClickModel : BRITEVEX.MinigameCore.Dto.MiniGameClickModel
    {
        public Task<BRITEVEX.MinigameCore.Dto.UserActionResult> WaitForUserInput(BRITEVEX.AnimationBuilder.Contracts.ResourceProvider.IResourceProvider resourceProvider, TStartModel startModel, TClickModel clickModel, System.Threading.CancellationToken token)
        {
            // The task is already completed, so callers go on at once with index -1 and action
            // type None.
            return Task.FromResult(new BRITEVEX.MinigameCore.Dto.UserActionResult(-1, BRITEVEX.MinigameCore.Dto.UserActionType.None));
        }
    }
}
