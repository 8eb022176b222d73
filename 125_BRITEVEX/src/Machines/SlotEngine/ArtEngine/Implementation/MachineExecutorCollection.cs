/*
 * Turns action names found in art-engine data into factories that build feature executors. Init
 * stores the game id, services, reel engines and dispatchers in fields. GetExecutorMap then
 * returns a dictionary whose lambdas read those fields when invoked, so Init must run before any
 * factory is called. Each factory pulls its settings out of the item's JSON object by key. It
 * passes them into the matching executor's constructor, together with the stored services, a
 * caller-supplied data builder and one execution context shared by the whole map.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
// using ArtEngine.Base.ArtEngine.Charts.Model; (a namespace the program does not hold; nothing of it is used here)
using ArtEngine.Base.ArtEngine.Exec.LockFeature;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Utils;
using EventBus;
using Monosyne;
using NGC_to_NRE_facad.ApiCommunication;
using NGC_to_NRE_facad.ApiCommunication.ClientModels;
using NGC_to_NRE_facad.ApiCommunication.Handlers;
using NGC_to_NRE_facad.Common.Helpers.Core;
using NGC_to_NRE_facad.Features.Receivable;
using ReelsEngine;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.GameNRE.API;
using BRITEVEX.GameNRE.Shared.Common.Helpers;
using BRITEVEX.GameNRE.Shared.Common.Helpers.Attributes;
using BRITEVEX.Machines.MAAS.Adapters;
using BRITEVEX.Machines.MAAS.Exceptions;
using BRITEVEX.Machines.Networking.Services.Requests;
using BRITEVEX.Machines.Test;
using BRITEVEX.Machines.Test.ViewContainer;
using BRITEVEX.MAAS.Core.Migration.Adapter;
using BRITEVEX.MAAS.Events.Events.BalanceEvents;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Exec;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.Data;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Implementation
{
    using BRITEVEX.Machines.Logging;

    /// <summary>
    /// Has no constructor of its own, so every field stays null and the game id stays zero until
    /// Init is called.
    /// </summary>
    public class MachineExecutorCollection
    {
        private int _gameId;
        private IOverlayFactory _loadingOverlayFactory;
        private IViewContext _viewContext;
        private IEventBusService _eventBus;
        private BRITEVEX.MAAS.Core.Migration.IGameApiProvider _gameApiProvider;
        private IExecutionStrategies _executionStrategies;
        private MachinesExecutionStrategies _machinesExecutionStrategies;
        private global::BRITEVEX.Contracts.Balance.IBalanceProvider _balanceProvider;
        /// <summary>
        /// Reel engines handed to the reel and icon executors; the icon animation factory uses only
        /// the first one.
        /// </summary>
        private ReadOnlyCollection<ReelEngine> _reelEngines;
        private ISlotEventDispatcher _slotEventDispatcher;
        private IArtEngineMath _math;
        private IFramePulse _pulse;
        private IResourceManager _resourceManager;
        private IArtEngineCrashSender _artEngineCrashSender;

        /// <summary>
        /// Copies each argument into its field without checking it. Calling it again replaces the
        /// values, and maps already returned pick up most of the new ones, because their factories
        /// read the fields at call time.
        /// </summary>
        public void Init(
            int gameId,
            IFramePulse pulse,
            IResourceManager resourceManager,
            IArtEngineMath math,
            IOverlayFactory loadingOverlayFactory,
            IViewContext viewContext,
            IEventBusService eventBus,
            BRITEVEX.MAAS.Core.Migration.IGameApiProvider gameApiProvider,
            IExecutionStrategies executionStrategies,
            IArtEngineCrashSender artEngineCrashSender,
            MachinesExecutionStrategies machinesExecutionStrategies,
            global::BRITEVEX.Contracts.Balance.IBalanceProvider balanceProvider,
            ReadOnlyCollection<ReelEngine> reelEngines,
            ISlotEventDispatcher slotEventDispatcher)
        {
            _gameId = gameId;
            _pulse = pulse;
            _resourceManager = resourceManager;
            _math = math;
            _loadingOverlayFactory = loadingOverlayFactory;
            _artEngineCrashSender = artEngineCrashSender;
            _viewContext = viewContext;
            _eventBus = eventBus;
            _gameApiProvider = gameApiProvider;
            _executionStrategies = executionStrategies;
            _machinesExecutionStrategies = machinesExecutionStrategies;
            _balanceProvider = balanceProvider;
            _reelEngines = reelEngines;
            _slotEventDispatcher = slotEventDispatcher;
        }

        /// <summary>
        /// Builds a new dictionary and a new execution context on every call. The request executors
        /// and the presenter create and remove factories capture the builder argument. No factory
        /// here uses the second lambda argument, the executor list.
        /// </summary>
        public  Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> GetExecutorMap(IDataBuilder builder)
        {
            // This one context holds the math, the crash sender, the event bus as publisher, the
            // frame pulse and the resource manager. Every executor built from this map shares it.
            // Its values are read from the fields at this moment, so a later Init call does not
            // change it.
            var initContext = new global::ArtEngine.Base.ArtEngine.Implementation.ExecInitContext(_math, _artEngineCrashSender)
            {
                Publisher = _eventBus,
                Pulse = _pulse,
                ResourceManager = _resourceManager,
            };

            // Keys are matched with the default case-sensitive string comparer. A repeated key in
            // this initializer would throw ArgumentException when the map is built.
            return new Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>
            {
                {
                    "requestStartBonusGame", (item, list) =>
                    {
                        // Bonus start reads only the cond setting from the item. The game API
                        // provider, loading overlay factory, view context and both strategy sets
                        // come from the fields set by Init.
                        var executor = new RequestStartBonusGameExec(
                            item.GetJObject()["cond"].Str(""),
                            _gameId,
                            builder,
                            _gameApiProvider,
                            _loadingOverlayFactory,
                            _viewContext,
                            _executionStrategies,
                            _machinesExecutionStrategies,
                            initContext);

                        return executor;
                    }
                },
                {
                    "requestClickMinigameItem", (item, list) =>
                    {
                        // The mini-game click reads no settings from the item, so its executor is
                        // configured only by the stored services and the builder.
                        var executor = new RequestClickMinigameItemExec(
                            _gameId,
                            builder,
                            _gameApiProvider,
                            _viewContext,
                            _executionStrategies,
                            _machinesExecutionStrategies,
                            _loadingOverlayFactory,
                            initContext);

                        return executor;
                    }
                },
                {
                    "requestClickBonusItem", (item, list) =>
                    {
                        // Unlike the other two request executors, the bonus click receives the
                        // balance provider and no loading overlay factory.
                        var executor = new RequestClickBonusItemExec(
                            item.GetJObject()["cond"].Str(""),
                            _gameId,
                            builder,
                            _gameApiProvider,
                            _viewContext,
                            _executionStrategies,
                            _machinesExecutionStrategies,
                            _balanceProvider,
                            initContext);

                        return executor;
                    }
                },
                {
                    "changeReelPosition", (item, list) =>
                    {
                        // Every reel setting, including positions and wrapping, is passed on as a
                        // string, with "" given to Str as the fallback, so any parsing is left to
                        // the executor. The debug flag is read as a boolean and comes after the
                        // context in this constructor.
                        var executor = new ChangePositionOnReelActionExec(
                            item.GetJObject()["cond"].Str(""),
                            item.GetJObject()["resId"].Str(""),
                            item.GetJObject()["positions"].Str(""),
                            item.GetJObject()["reel"].Str(""),
                            item.GetJObject()["line"].Str(""),
                            item.GetJObject()["gameField"].Str(""),
                            item.GetJObject()["isWrapped"].Str(""),
                            initContext,
                            item.GetJObject()["debug"].Bool());

                        return executor;
                    }
                },
                {
                    "startFeature", (item, list) =>
                    {
                        // featureId is the only numeric setting read here; the feature goes
                        // through the slot event dispatcher stored by Init.
                        var executor = new StartFeatureExecutor(
                            item.GetJObject()["cond"].Str(""),
                            item.GetJObject()["featureName"].Str(""),
                            item.GetJObject()["featureId"].Int(),
                            _slotEventDispatcher,
                            initContext,
                            item.GetJObject()["actionName"].Str("")
                        );

                        return executor;
                    }
                },
                {
                    "iconReplacer", (item, list) =>
                    {
                        var executor = new ReplaceIconsExec(
                            item.GetJObject()["cond"].Str(""),
                            item.GetJObject()["gameField"].Str(""),
                            item.GetJObject()["reel"].Str(""),
                            item.GetJObject()["line"].Str(""),
                            item.GetJObject()["iconId"].Str(""),
                            item.GetJObject()["toIcon"].Str(""),
                            item.GetJObject()["fromIcons"].Str(""),
                            _reelEngines,
                            initContext);

                        return executor;
                    }
                },
                {
                    "changeIconVisibility", (item, list) =>
                    {
                        // This constructor takes cond fifth, after the visibility flag, while most
                        // others take it first, so keep this argument order when editing.
                        var executor = new ChangeVisibilityIconExec(
                            item.GetJObject()["gameField"].Str(""),
                            item.GetJObject()["reel"].Str(""),
                            item.GetJObject()["line"].Str(""),
                            item.GetJObject()["isVisible"].Bool(),
                            item.GetJObject()["cond"].Str(""),
                            _reelEngines,
                            initContext
                        );

                        return executor;
                    }
                },
                {
                    "noWinLine", (item, list) =>
                    {
                        // Receives the full reel engine collection, plus icon ids, line and reel
                        // counts and the upper line, all as strings.
                        var executor = new NoWinLineOnViewReelsExec(
                            item.GetJObject()["cond"].Str(""),
                            item.GetJObject()["gameField"].Str(""),
                            item.GetJObject()["iconIds"].Str(""),
                            item.GetJObject()["countLine"].Str(""),
                            item.GetJObject()["countReel"].Str(""),
                            item.GetJObject()["upperLine"].Str(""),
                            _reelEngines,
                            initContext);

                        return executor;
                    }
                },
                {
                    "iconAnimation", (item, list) =>
                    {
                        // The first reel engine is wrapped in a Lazy, so the field is read and
                        // indexed only when the executor first reads Value. With an empty
                        // collection the index throws ArgumentOutOfRangeException at that point
                        // rather than when the executor is built.
                        var executor = new IconAnimationExec(
                            item.GetJObject()["cond"].Str(""),
                            new Lazy<ReelEngine>(() => _reelEngines[0]),
                            item.GetJObject()["reel"].Str(""),
                            item.GetJObject()["line"].Str(""),
                            item.GetJObject()["anim"].Str(""),
                            item.GetJObject()["action"].Str(""),
                            initContext);

                        return executor;
                    }
                },
                {
                    "moveToReelPosition", (item, list) =>
                    {
                        // Duration is passed here as a string, whereas the presenter move factory
                        // reads its duration with Int(). The interpolation function name is also
                        // passed as a raw string.
                        var executor = new MoveToReelPositionExec(
                            item.GetJObject()["cond"].Str(""),
                            item.GetJObject()["resId"].Str(""),
                            item.GetJObject()["fromPos"].Str(""),
                            item.GetJObject()["toPos"].Str(""),
                            item.GetJObject()["duration"].Str(""),
                            item.GetJObject()["gameField"].Str(""),
                            item.GetJObject()["interpolationFunc"].Str(""),
                            _reelEngines,
                            initContext);

                        return executor;
                    }
                },
                //GF-Presenter
                {
                    "createGameFieldPresenter", (item, list) =>
                    {
                        // The presenter factories below refer to a presenter by its name setting.
                        // Only creation and removal also receive the data builder.
                        var executor = new GameFieldPresenterInitExec(
                            item.GetJObject()["holder"].Str(""),
                            item.GetJObject()["resId"].Str(""),
                            item.GetJObject()["name"].Str(""),
                            builder,
                            initContext);

                        return executor;
                    }
                },
                {
                    "showGameFieldPresenter", (item, list) =>
                    {
                        var executor = new GameFieldPresenterShowExec(
                            item.GetJObject()["name"].Str(""),
                            item.GetJObject()["key"].Str(""),
                            item.GetJObject()["location"].Str(""),
                            item.GetJObject()["reset"].Bool(),
                            initContext);

                        return executor;
                    }
                },
                {
                    "moveGameFieldPresenter", (item, list) =>
                    {
                        var executor = new GameFieldPresenterMoveExec(
                            item.GetJObject()["name"].Str(""),
                            item.GetJObject()["key"].Str(""),
                            item.GetJObject()["location"].Str(""),
                            item.GetJObject()["target"].Str(""),
                            item.GetJObject()["duration"].Int(),
                            initContext);

                        return executor;
                    }
                },
                {
                    "playGameFieldPresenter", (item, list) =>
                    {
                        // isWait is read as a boolean and passed to the play executor with the
                        // state name.
                        var executor = new GameFieldPresenterPlayExec(
                            item.GetJObject()["name"].Str(""),
                            item.GetJObject()["key"].Str(""),
                            item.GetJObject()["state"].Str(""),
                            item.GetJObject()["isWait"].Bool(),
                            initContext);

                        return executor;
                    }
                },
                {
                    "removeGameFieldPresenter", (item, list) =>
                    {
                        // Removal receives the same builder as creation, along with the presenter
                        // name.
                        var executor = new GameFieldPresenterDisposeExec(
                            item.GetJObject()["name"].Str(""),
                            builder,
                            initContext);

                        return executor;
                    }
                },
                {
                    "hideGameFieldPresenter", (item, list) =>
                    {
                        var executor = new GameFieldPresenterHideExec(
                            item.GetJObject()["name"].Str(""),
                            item.GetJObject()["location"].Str(""),
                            initContext);

                        return executor;
                    }
                },
            {
                    "fullResetGameFieldPresenter", (item, list) =>
                    {
                        // Full reset takes only the presenter name and the shared context.
                        var executor = new GameFieldPresenterFullResetExec(
                            item.GetJObject()["name"].Str(""),
                            initContext);

                        return executor;
                    }
                }
            };
        }
    }
}
