/*
 * Carries every dependency and setting the art engine needs as plain public fields, with no logic
 * of its own. ArtEngineComponent.OnInitialize fills one instance and hands it to ArtEngine.Init,
 * and the same object is then published as the "ContextInitialized" event.
 */
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ContentSystem.Scenes;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.Settings;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.SlotEventDispatcher;
using System;
using System.Collections.ObjectModel;
using System.Threading;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Core
{
    public class ArtEngineContext
    {
        public int GameId;
        public IArtEngineSceneFactory SceneFactory;
        /// <summary>
        /// Raw, unparsed configuration objects taken from the "res" and "anims" entries.
        /// </summary>
        public object ConfDataRes;
        public object ConfDataAnim;
        public AbstractNode PopupsRootScene;
        public AbstractNode RootScene;
        public IOverlayFactory LoadingOverlayFactory;
        public IViewContext GameViewContext;
        public IViewContext GlobalViewContext;
        public CancellationToken DisposeToken;
        public IEventBusService EventBus;
        public MachinesEventAggregator MachinesEventAggregator;
        public UserSettingsProvider MachinePopupSharingSettings;
        public IGameApiProvider GameApiProvider;
        public IExecutionStrategies ExecutionStrategies;
        public MachinesExecutionStrategies MachinesExecutionStrategies;
        public GameEnvironment GameEnvironment;
        public IBalanceProvider BalanceProvider;
        /// <summary>
        /// Delegates resolved on each call, so the reel engines and the slot event dispatcher are
        /// read at use time, not when the context is built.
        /// </summary>
        public Func<ReadOnlyCollection<global::ReelsEngine.ReelEngine>> GetReelEnginesFunc;
        public Func<ISlotEventDispatcher> GetSlotEventDispatcherFunc;
        public ArtEngineVersion Version;
    }
}
