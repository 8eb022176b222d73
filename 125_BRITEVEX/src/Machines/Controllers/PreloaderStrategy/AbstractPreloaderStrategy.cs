/*
 * Base for preloader strategies, which run as Init, then Load, then BuildResult. Fluent setters
 * fix the game id and lifetime scope beforehand. Load walks the Components array in order, loading
 * each one while reporting progress and timing it, and BuildResult is left to subclasses.
 */
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Resources;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XLog;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public abstract class AbstractPreloaderStrategy<TResult> : IPreloaderStrategy<TResult>
    {
        /// <summary>
        /// This field is static, so every strategy with the same TResult shares one logger, and
        /// each constructor call replaces it.
        /// </summary>
        protected static Logger Log;

        protected IResourceLoader[] Components;
        protected int GameId;
        protected ILifetimeScope MinigameScope;

        protected readonly IExecutionStrategies ExecutionStrategies;
        protected readonly MachinesResourceFactory ResourceFactory;
        protected readonly MachinesSceneFactory SceneFactory;

        protected AbstractPreloaderStrategy(IExecutionStrategies executionStrategies,
                                            MachinesResourceFactory resourceFactory,
                                            MachinesSceneFactory sceneFactory,
                                            string loggerType)
        {
            Log = LogManager.Default.GetLogger(loggerType);
            ExecutionStrategies = executionStrategies;
            ResourceFactory = resourceFactory;
            SceneFactory = sceneFactory;
        }

        /// <summary>
        /// Returns this so calls can be chained, as the bonus strategy factory does.
        /// </summary>
        public AbstractPreloaderStrategy<TResult> WithGameId(int gameId)
        {
            GameId = gameId;

            return this;
        }

        public AbstractPreloaderStrategy<TResult> WithScope(ILifetimeScope scope)
        {
            MinigameScope = scope;

            return this;
        }

        public abstract void Init(IViewContext viewContext, CancellationToken stopToken);

        /// <summary>
        /// Components must be set before this runs. Progress values sit above 10 and spread 85
        /// points over one more share than there are components. With 4 components normalize is 17,
        /// so 27, 44, 61 and 78 are reported, each before its component loads. With no components,
        /// nothing is reported.
        /// </summary>
        public virtual void Load(IProgress<float> progress, CancellationToken stopToken)
        {
            Log.Trace(LogCategory.Machine | LogCategory.Init, "Start loading components");
            var timeInComponent = new long[Components.Length];
            var timer = new Stopwatch();
            var normalize = 85f / (Components.Length + 1);
            for (int i = 0; i < Components.Length; i++)
            {
                // Cancellation is checked only between components. A component that is already
                // loading runs to the end, and skipped components keep a time of 0.
                if (stopToken.IsCancellationRequested)
                {
                    break;
                }

                var component = Components[i];
                progress.Report(normalize * (i + 1) + 10);
                timer.Restart();
                component.Load();
                timeInComponent[i] = timer.ElapsedMilliseconds;
            }

            // The timing summary is built only when trace logging is on, and it lists the five
            // slowest components by milliseconds.
            if (Log.IsEnabled(LogLevel.Trace))
            {
                Log.Trace(LogCategory.Machine | LogCategory.Init,
                    "Top 5 heavy components:\n" + string.Join("\n", timeInComponent
                        .Zip(Components, (t, c) => new Tuple<long, IResourceLoader>(t, c))
                        .OrderByDescending(t => t.Item1)
                        .Take(5)
                        .Select(t => string.Format("Component '{0}' - {1}ms", t.Item2.GetType(), t.Item1))));
            }
        }

        public abstract Task<MachinesRequestResult<TResult>> BuildResult(CancellationToken stopToken);
    }
}
