/*
 * Defines the base for mini-game scenarios and a switcher that picks one of several scenarios at
 * run time. A scenario gets the engine and processor through functions and exposes start, restore,
 * their preload steps and a dispose hook. The switcher registers scenario factories by integer key
 * and derives the key from the start response's bonus type, caching it on the spin response. It
 * then creates the matching scenario lazily and forwards each lifecycle call to it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using NewMinigameEngine.Core;
using NewMinigameEngine.Helpers;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common
{
    public abstract class MiniGameScenarioBase : IMiniGameBaseNewEngine
    {
        private readonly Func<IMonosyneEngine> _getEngineFunc;
        private readonly Func<Processor> _getProcessorFunc;

        protected readonly Func<Task<bool>> IsReplayAvailable;
        protected readonly AdditionalBonusGameParams AdditionalParams;
        protected readonly CancellationTokenSource CancellationTokenSource;


        /// <summary>
        /// Resolved through the supplied function on every read, so the scenario sees whatever
        /// engine the owner provides at that moment; Processor works the same way.
        /// </summary>
        protected IMonosyneEngine Engine
        {
            get { return _getEngineFunc(); }
        }

        protected Processor Processor
        {
            get { return _getProcessorFunc(); }
        }

        public bool IsShare { get; protected set; }

        /// <summary>
        /// Reads the processor's field on each access; BonusMultiRoundScenarioBase treats null here
        /// as no bonus response yet and uses the start response instead.
        /// </summary>
        public BRITEVEX.GameNRE.Model.CommonResponse LastBonusResponse
        {
            get { return Processor.LastBonusResponse; }
        }

        public Networking.Model.SpinMiniGameWinResponse LastScatterResponse
        {
            get { return Processor.LastScatterResponse; }
        }

        protected MiniGameScenarioBase(Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc,Func<Task<bool>> isReplayAvailable, AdditionalBonusGameParams additionalParams, CancellationTokenSource cancellationTokenSourceFunc) {
            _getEngineFunc = getEngineFunc;
            _getProcessorFunc = getProcessorFunc;
            IsReplayAvailable = isReplayAvailable;
            AdditionalParams = additionalParams;
            CancellationTokenSource = cancellationTokenSourceFunc;
        }

        public abstract Task OnStart();
        public abstract Task OnRestore();

        public abstract Task OnStartPreload();
        public abstract Task OnRestorePreload();


        /// <summary>
        /// Produces text shaped as amount X total bet = total win from the last bonus response. The
        /// right-hand side comes from GetTotalWin, so overriding that method changes both texts.
        /// </summary>
        protected virtual string GetFormula()
        {
            return string.Format(
                "{0} X {1} = {2}",
                Processor.LastBonusResponse.amount.ToCommaSeparatedString(),
                Processor.LastBonusResponse.totalbet.ToCommaSeparatedStringWithFractional(),
                GetTotalWin()
                );
        }

        protected virtual string GetTotalWin()
        {
            return Processor.LastBonusResponse.totalWin.ToCommaSeparatedStringWithFractional();
        }

        /// <summary>
        /// Dispose only forwards to OnDispose, which is empty here, so subclasses put their cleanup
        /// there.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {

        }
    }

    public abstract class MiniGameScenarioSwitcher : MiniGameBaseNewEngine
    {
        private readonly Dictionary<int, ScenarioItem> _scenarios;

        protected MiniGameScenarioSwitcher()
        {
            _scenarios = new Dictionary<int, ScenarioItem>();
        }

        private enum ScenarioTypes
        {
            Undefined = -1,
            PICK_X_OF_Y_WITH_SPECIAL_GOLD_ITEMS = 0,
            PICK_X_OF_Y = 1
        }
        
        /// <summary>
        /// Calls InitScenarios on first use, looks up the scenario for ScenarioKey and builds it
        /// through its factory only once. The scenario is cached in the ScenarioItem, which is a
        /// class, so the assignment updates the entry held by the dictionary. The factory receives
        /// lambdas, so the scenario reads the switcher's engine and processor on each access.
        /// </summary>
        protected IMiniGameBaseNewEngine CurrentMiniGame
        {
            get
            {
                if (_scenarios.Count == 0)
                {
                    InitScenarios();
                }

                int scenarioKey = ScenarioKey;
                if (!_scenarios.ContainsKey(scenarioKey))
                {
                    // Reached for any key that InitScenarios did not register, such as -1 from a
                    // blank bonus type when nothing was added under -1.
                    throw new Exception(string.Format("There is no scenario for {0} key.", scenarioKey));
                }

                ScenarioItem item = _scenarios[scenarioKey];

                if (item.Minigame == null)
                {
                    item.Minigame = item.FactoryFunc
                        .Invoke(
                            () => Engine,
                            () => Processor,
                            IsReplayAvailable,
                            AdditionalParams,
                            CancellationTokenSource
                            );
                }

                return item.Minigame;
            }
        }

        protected abstract void InitScenarios();

        protected void SetSharing(bool isShare)
        {
            IsShare = isShare;
            
        }

        /// <summary>
        /// The chosen room on the spin response doubles as a cache, where -1 means not yet defined.
        /// DefineGame runs on the first read and its result is stored; if DefineGame also yields
        /// -1, it runs again on every read.
        /// </summary>
        protected virtual int ScenarioKey
        {
            get
            {
                if (AdditionalParams.SpinResponse.BonusChoosenRoom == -1)
                {
                    AdditionalParams.SpinResponse.BonusChoosenRoom = DefineGame(Processor.StartResponse);
                }

                return AdditionalParams.SpinResponse.BonusChoosenRoom;
            }
        }

        protected void AddScenario(int key, Func<Func<IMonosyneEngine>, Func<Processor>, Func<Task<bool>>, AdditionalBonusGameParams, CancellationTokenSource, MiniGameScenarioBase> scenario)
        {
            if (_scenarios.ContainsKey(key))
            {
                throw new Exception(string.Format("Scenario with {0} key has already existed.", key));
            }

            _scenarios.Add(key, new ScenarioItem { FactoryFunc = scenario  });
        }

        public override Task OnStart()
        {
            return CurrentMiniGame.OnStart();
        }

        public override Task OnRestore()
        {
            return CurrentMiniGame.OnRestore();
        }

        public override Task OnStartPreload()
        {
            return CurrentMiniGame.OnStartPreload();
        }

        public override Task OnRestorePreload()
        {
            return CurrentMiniGame.OnRestorePreload();
        }

        protected virtual int DefineGame(BRITEVEX.GameNRE.Model.CommonResponse response)
        {
            if (response == null || string.IsNullOrWhiteSpace(response.bonusType)) return (int) ScenarioTypes.Undefined;

            // Enum.Parse is case-sensitive and needs a member name such as PICK_X_OF_Y (1) or
            // PICK_X_OF_Y_WITH_SPECIAL_GOLD_ITEMS (0). An unknown name throws ArgumentException,
            // while a numeric string parses to that number even if no member has it.
            return (int) (ScenarioTypes) Enum.Parse(typeof (ScenarioTypes), response.bonusType);
        }

        protected override void OnDispose()
        {
            // Going through CurrentMiniGame applies the same key lookup, so the scenario is
            // created first if it was never used. The cast holds because the factories return
            // MiniGameScenarioBase.
            var mg = (MiniGameScenarioBase)CurrentMiniGame;
            mg.Dispose();
        }


        private class ScenarioItem
        {
            public Func<Func<IMonosyneEngine>, Func<Processor>, Func<Task<bool>>, AdditionalBonusGameParams, CancellationTokenSource, MiniGameScenarioBase> FactoryFunc;

            public MiniGameScenarioBase Minigame;
        }
    }

    public static class ResetParticlesExtensions
    {
        /// <summary>
        /// Resets each ParticleRendererNode that FindByType returns for the given root node.
        /// </summary>
        public static void ResetParticles(this Monosyne.Scene.V3.AbstractNode rootObject)
        {
            var particles = rootObject.FindByType<Monosyne.Scene.V3.ParticleRendererNode>();

            foreach (var particleRendererNode in particles)
            {
                particleRendererNode.Reset();
            }
        }
    }
}
