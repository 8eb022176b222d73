namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    using System;
    using System.Collections.Generic;
    using Autofac;
    using CompositeTotalBet.Contracts;
    using ContentSystem.Scenes;
    using global::EventBus;
    using Machines.Networking.Interfaces;
    using Machines.Networking.Model;
    using global::ReelsEngine;
    // using Monosyne.Game.GameStates; (a namespace the program does not hold; nothing of it is used here)
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine.Lines;
    using global::BRITEVEX.Shared.GameMode;
    using global::BRITEVEX.Machines.Slots.Info;
    using SlotState;
    using ViewContextDrivenFramePulse;

    /// <summary>
    /// Не следует тянуть прямо все подряд, поэтому создаются куски (в зависимости от вызова).
    /// </summary>
    public interface IFeatureInitializeDataContext
    {
        /// <summary>
        /// Each member below is a separate dependency; implementations expose only what a feature
        /// initializer needs.
        /// </summary>
        IFeatureBuilderLogWriter FeatureLogWriter { get; }
        BetManager BetManager { get; }
        global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider SlotStateProvider { get; }
        IStartGameConfig StartGameConfig { get; }
        SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; }

        SceneFactory SceneFactory { get; }

        /// <summary>
        /// Free-spin and regular-spin sound models are kept apart so features can pick the one for
        /// the current mode.
        /// </summary>
        global::ReelsEngine.IReelSoundModel FreeSpinSoundModel { get; }
        global::ReelsEngine.IReelSoundModel RegularSpinSoundModel { get; }

        /// <summary>
        /// Shared random source, so features draw from one generator instead of creating their own.
        /// </summary>
        Random Random { get; }

        ICompositeTotalBet TotalBetComponent { get; }
        IJackpot JackpotComponent { get; }

        StartGameResponseEx StartGameResponse { get; }

        /// <summary>
        /// The lists below are read-only and appear to be indexed per reel engine, one entry per
        /// game field.
        /// </summary>
        IReadOnlyList<ReelEngine> ReelEngines { get; }
        IReadOnlyList<IGameConfig> GameConfigs { get; }
        IReadOnlyList<IIconModel> IconModels { get; }
        IReadOnlyList<ILineModel> LineModels { get; }
        IReadOnlyList<SlotParams> SlotParameters { get; }
        /// <summary>
        /// Line renders and icon objects come from the BRITEVEX.ReelsEngine namespace, not the global
        /// ReelsEngine one.
        /// </summary>
        IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsLinesObject> LineRenders { get; }
        IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> ReelsIconsObjects { get; }

        /// <summary>
        /// Options for running without a server connection.
        /// </summary>
        OfflineModeOptions OfflineModeOptions { get; }

        global::EventBus.IEventBusPublisher EventBusPublisher { get; }

        /// <summary>
        /// Frame pulse source tied to the view context, for features that need per-frame updates.
        /// </summary>
        IViewContextDrivenFramePulseProvider FramePulseProvider { get; }
    }
}
