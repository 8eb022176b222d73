/*
 * Creates level-map scenes in two steps. It first runs the resource-preparation command for a tag,
 * and only then asks the UI factory to create and initialize the scene, which it casts to the
 * contract type. A false preparation result and any thrown exception both reach the caller as an
 * InvalidOperationException that names the tag.
 */
using System;
using BRITEVEX.Composition;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using System.Threading;
using BRITEVEX.LevelMap.Commands;
using SF.Common.UI;

namespace BRITEVEX.LevelMap.Factory
{
    public abstract class LevelMapScenesFactoryBase
    {
        private readonly IUIFactory _uiFactory;
        private readonly ICommandFactory _commandFactory;
        
        protected LevelMapScenesFactoryBase(IUIFactory uiFactory, ICommandFactory commandFactory)
        {
            _uiFactory = uiFactory;
            _commandFactory = commandFactory;
        }

        protected async Task<TContract> CreateGeneric<TContract, TScene>([NotNull] string tag, CancellationToken token) where TScene : UIControlV3, TContract
        {
            try
            {
                var isResourcesLoaded = await _commandFactory.Get<LevelMapPrepareResourcesCommand>().Execute(tag, token);
                if (!isResourcesLoaded)
                {
                    // This exception is caught by the handler below and wrapped again, so callers
                    // see the outer message with this one as the inner exception.
                    throw new InvalidOperationException($"LevelMap resources loading with tag {tag} was FAILED.");
                }

                return (TContract)await _uiFactory.CreateAndInitializeAsync<TScene>(token);
            }
            catch (Exception ex)
            {
                // Because every Exception is caught here, a cancellation exception from either
                // await is also wrapped, not rethrown as-is.
                throw new InvalidOperationException($"Failed to create LevelMap node by tag {tag}.", ex);
            }
        }
    }
}
