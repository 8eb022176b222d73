/*
 * Base for mini-games on NewMinigameEngine: a Processor supplies the last bonus and scatter
 * responses, and a MonosyneEngine builds scenes from a scene factory. InitWithProcessor and
 * InitWithSceneFactory must run before Init, which passes the API to the Processor and gives the
 * engine a content container and a positioning adapter. Subclasses supply the start, restore and
 * preload steps. Dispose runs OnDispose, cancels the shared token and disposes the engine.
 */
using NewMinigameEngine.Core;
using SF.Common.View;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra.Models;
using BRITEVEX.Machines.MiniGames.Infra.SpinMiniGames;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.UI.Panels;
using System;
using System.Threading.Tasks;
using XLog;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public abstract class MiniGameBaseNewEngine : IMiniGameBaseNewEngine
    {
        /// <summary>
        /// Created in the constructor; its token is passed to the MonosyneEngine, and Dispose
        /// cancels it before disposing the engine.
        /// </summary>
        protected readonly System.Threading.CancellationTokenSource CancellationTokenSource;
        protected IMonosyneEngine Engine;
        protected Processor Processor;
        protected AdditionalBonusGameParams AdditionalParams;
        protected Random Random;
        
        public bool IsShare { get; protected set; }      

        public GameNRE.Model.CommonResponse LastBonusResponse => Processor.LastBonusResponse;

        public SpinMiniGameWinResponse LastScatterResponse => Processor.LastScatterResponse;

        public MiniGameBaseNewEngine()
        {
            CancellationTokenSource = new System.Threading.CancellationTokenSource();
        }

        #region Init
        /// <summary>
        /// Processor and Engine are used directly, so this throws a NullReferenceException unless
        /// InitWithProcessor and InitWithSceneFactory ran first.
        /// </summary>
        public void Init(Monosyne.Game game, MachineScreenController screenController, UIFactory uiFactory, ContainerNode root, IMiniGameApi miniGameApi)
        {
            Random = game.Random;
            Processor.InitWithMiniGameApi(miniGameApi);

            var panel = uiFactory.CreateAndInitialize<BonusBottomPanel>();
            var minigameCommonService = new MinigameCommonService(screenController, panel.BoundingRect.Height);
            var adapter = new MiniGameScenePositioningServiceAdapter(minigameCommonService);
            panel.DrawOrder = minigameCommonService.FooterDrawOrder;
            root.AddChild(panel);

            var container = new ContainerNode(root.Game);
            root.AddChild(container);

            // The engine gets the adapter that wraps the common service built from the panel
            // height, so scenes are centered above the panel.
            Engine.Init(game, container, adapter);
        }
        #endregion

        #region IMiniGameEngine implementation

        public abstract Task OnStart();

        public abstract Task OnRestore();

        public abstract Task OnStartPreload();

        public abstract Task OnRestorePreload();

        #endregion

        #region Minigame engine init

        public void InitWithSceneFactory(ISceneFactory sceneFactory)
        {
            Engine = new MonosyneEngine(CancellationTokenSource.Token);
            Engine.InitWithSceneFactory(sceneFactory);
        }

        public void InitWithProcessor(Processor processor)
        {
            this.Processor = processor;
        }

        public void InitWithAdditionalParams(AdditionalBonusGameParams additionalParams)
        {
            AdditionalParams = additionalParams;
        }

        #endregion

        #region Dispose
        /// <summary>
        /// OnDispose runs first, so overrides still see a live engine and an uncancelled token.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
            CancellationTokenSource.Cancel();
            Engine.Dispose();
        }

        protected virtual void OnDispose()
        { }
        #endregion

        #region Logic
        protected async Task<bool> IsReplayAvailable()
        {
            return false;
        }

        protected virtual string GetFormula()
        {
            // Same shape as MiniGameBase's formula, read from the Processor's last bonus response;
            // GetTotalWin lets overrides change only the right-hand side.
            return $"{LastBonusResponse.amount.ToCommaSeparatedString()} x {LastBonusResponse.totalbet.ToCommaSeparatedStringWithFractional()} = {GetTotalWin()}";
        }

        protected virtual string GetTotalWin()
        {
            return LastBonusResponse.totalWin.ToCommaSeparatedStringWithFractional();
        }

        #endregion

        #region save previous choose

        protected virtual void SaveShareCheckboxResult(bool isShare)
        {
            AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings.MachinePopupSharingEnabled.Value = IsShare;
        }

        #endregion
    }
}
