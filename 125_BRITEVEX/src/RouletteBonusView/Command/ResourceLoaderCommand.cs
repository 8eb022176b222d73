/*
 * Loads a bonus game scene in two stages. It first waits for the remote assets registered under a
 * resource name, then builds and initializes the scene at a path on a task scheduler that the
 * caller supplies. A cancellation check follows each await. A failure or a cancellation returns an
 * empty OperationResult instead of throwing, so callers must inspect the result rather than catch
 * an exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core;
using Monosyne.Dev;
using Monosyne.Scene.V3;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.RouletteBonusView.Command
{
    public class ResourceLoaderCommand
    {
        private SceneFactory _sceneFactory;
        private IRemoteAssetsHandler _assetsHandler;

        public ResourceLoaderCommand(SceneFactory sceneFactory, IRemoteAssetsHandler assetsHandler)
        {
            _sceneFactory = sceneFactory;
            _assetsHandler = assetsHandler;
        }

        /// <summary>
        /// Runs the function on the given scheduler and checks the token only when the task starts.
        /// Because CancellationToken.None is passed, a cancelled token makes the task return
        /// default(T) instead of ending as a cancelled task, so awaiting it does not throw
        /// TaskCanceledException.
        /// </summary>
        private Task<T> RunAsync<T>(Func<T> function, CancellationToken token, TaskScheduler scheduler)
        {
            return Task.Factory.StartNew(
                () => !token.IsCancellationRequested
                    ? function()
                    : default(T),
                CancellationToken.None,
                TaskCreationOptions.DenyChildAttach,
                scheduler);
        }
        
        public async Task<OperationResult<AbstractNode>> Execute(string resourceName, string resourcePath,
            CancellationToken stopToken, TaskScheduler scheduler)
        {
            OperationResult<AbstractNode> result = new OperationResult<AbstractNode>();

            bool tagLoaded = await _assetsHandler.RequestAndWait(resourceName, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return result;
            }

            if (tagLoaded == false)
            {
                Log.Error("ResourceLoaderCommand. Res assets are not loaded, Tag = " + resourceName);
                return result;
            }

            // The timing covers only scene creation on the scheduler, not the asset wait above.
            DateTime startTime = DateTime.UtcNow;

            AbstractNode resource = await RunAsync(() => _sceneFactory.CreateAndInitialize<AbstractNode>(resourcePath), stopToken, scheduler);

            if (stopToken.IsCancellationRequested)
            {
                return result;
            }

            TimeSpan ts = DateTime.UtcNow - startTime;
            var time = (int)ts.TotalMilliseconds;

            Log.Info("Resource created and initialized in {0} miliseconds, resource path - {1}", time, resourcePath);

            // A null scene can also come from RunAsync when cancellation arrived just before the
            // task ran, but that case already returned through the check above.
            if (resource == null)
            {
                Log.Error("ResourceLoaderCommand. Resource doesn't contains resourcePath = " + resourcePath);
                return result;
            }

            // The id is set only when the scene has none; an existing id is kept.
            if (resource.Id == null)
            {
                resource.Id = "ResourceLoaderCommand:" + resourcePath;
            }

            return new OperationResult<AbstractNode>(resource);
        }
    }
}
