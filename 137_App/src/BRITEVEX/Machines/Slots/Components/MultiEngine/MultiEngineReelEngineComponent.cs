// The multi-engine reel engine component (BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent),
// written from its callers (125's and 126's multi-engine components and the machines' reel engine components deriving from
// it): one reel engine an engine of the reel config, made on Initialize from the engine's reel config, icon enumerator,
// render objects and icon model (CreateReelEngine, which a machine overrides); their reel events raised with the engine's
// index; a response's view reels cut to an engine's part of the field; and the engine switcher over them (an engine takes
// part in a spin while it is active). It is the reel engine component of a multi-engine machine, its first engine the
// game's reel engine.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Providers;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelEngineComponent : ReelEngineComponent, IMultiEngineSwitcher, DefaultReelsEngine.IReelEngineEvent
    {
        public MultiEngineReelEngineComponent() : base(null) { }

        public MultiEngineReelEngineComponent(Game game, MultiEngineReelConfigComponent configComponent,
            IMultiEngineIconEnumerator iconEnumeratorComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent,
            MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, IconModelComponent iconModelComponent)
            : base(game)
        {
            ConfigComponent = configComponent;
            IconEnumeratorComponent = iconEnumeratorComponent;
            IconRenderObjectComponent = iconRenderObjectComponent;
            AnimIconRenderObjectComponent = animIconRenderObjectComponent;
            IconModelComponent = iconModelComponent;
        }

        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        protected IMultiEngineIconEnumerator IconEnumeratorComponent { get; }

        protected MultiEngineIconRenderObjectComponent IconRenderObjectComponent { get; }

        protected MultiEngineAnimIconRenderObjectComponent AnimIconRenderObjectComponent { get; }

        protected IconModelComponent IconModelComponent { get; }

        public event Action<EngineInfo, int> ReelAccelerated;
        public event Action<EngineInfo, int> ReelDirectionChanged;
        public event Action<EngineInfo, int> ReelStarting;
        public event Action<EngineInfo, int> ReelStopped;
        public event Action<EngineInfo> SlotsAccelerated;
        public event Action<EngineInfo> SlotsStopped;

        public virtual System.Collections.ObjectModel.ReadOnlyCollection<ReelEngine> ReelEngines { get; set; } = System.Array.AsReadOnly(new ReelEngine[0]);

        /// <summary>Makes the engines (instead of the single engine of the reel engine component).</summary>
        protected override void OnInitialize()
        {
            var count = ConfigComponent?.EnginesCount ?? 1;
            ReelEngines = Enumerable.Range(0, count).Select(CreateReelEngine).ToList().AsReadOnly();
            for (var index = 0; index < ReelEngines.Count; index++)
            {
                var engine = ReelEngines[index];
                var info = new EngineInfo(index);
                engine.Active = true;
                engine.ReelAccelerated += reel => ReelAccelerated?.Invoke(info, reel);
                engine.ReelDirectionChange += reel => ReelDirectionChanged?.Invoke(info, reel);
                engine.ReelStarting += reel => ReelStarting?.Invoke(info, reel);
                engine.ReelStoped += reel => ReelStopped?.Invoke(info, reel);
                engine.SlotsAccelerated += () => SlotsAccelerated?.Invoke(info);
                engine.SlotsStoped += () => SlotsStopped?.Invoke(info);
                engine.Initialize();
                engine.Configure();
            }
            IconEnumeratorComponent?.WithReelEngineComponent(this);
            if (ReelEngines.Count > 0)
                GameEnvironment.ReelEngine = ReelEngines[0];
        }

        /// <summary>Disposes the other engines; the reel engine component disposes the first (the game's).</summary>
        protected override void OnDispose()
        {
            foreach (var engine in ReelEngines.Skip(1))
                engine.Dispose();
            if (GameEnvironment.ReelEngine != null)
                base.OnDispose();
        }

        /// <summary>The engine's reel engine from its reel config, icon enumerator, render objects and icon model.</summary>
        protected virtual ReelEngine CreateReelEngine(int index) =>
            new ReelEngine(Game,
                IconRenderObjectComponent?.IconRenderObjects?.ElementAtOrDefault(index) ?? GameEnvironment.IconRenderObject,
                AnimIconRenderObjectComponent?.AnimIconRenderObjects?.ElementAtOrDefault(index) ?? GameEnvironment.AnimIconRenderObject,
                GetIconModel(index),
                ConfigComponent?.ReelConfigs?[index] ?? GameEnvironment.ReelConfig,
                IconEnumeratorComponent?.IconEnumerators?.ElementAtOrDefault(index) ?? GameEnvironment.IconEnumerator);

        /// <summary>The engine's icon model (the multi-engine icon models' own, else the game's).</summary>
        public virtual IIconModel GetIconModel(int index) =>
            (IconModelComponent as MultiEngineIconModelComponent)?.IconModels?.ElementAtOrDefault(index) ?? GameEnvironment.IconModel;

        /// <summary>The engine's part of the response's view reels (its reels, its rows), by its place on the field.</summary>
        public virtual List<List<int>> ExtractSubViewReels(int i, List<List<int>> viewReels)
        {
            var mapping = ConfigComponent?.Mapping;
            if (viewReels == null || mapping == null || i >= mapping.Count)
                return viewReels;
            var bounds = mapping[i].Bounds;
            return viewReels.Skip(bounds.X).Take(bounds.Width)
                .Select(reel => reel.Skip(bounds.Y).Take(bounds.Height).ToList())
                .ToList();
        }

        public virtual bool WasActiveGameField(int gameFieldId, SpinResponseEx response) =>
            gameFieldId >= 0 && gameFieldId < ReelEngines.Count && ReelEngines[gameFieldId].Active;

        public virtual bool WillBeActiveGameField(int gameFieldId, SpinResponseEx response) => WasActiveGameField(gameFieldId, response);

        public virtual IReadOnlyList<ReelLinePositionIconInfo> GenerateIcons(SpinResponseEx response) =>
            ProviderHelper.ConvertViewReels(response.ViewReels.Select(reel => (IReadOnlyList<int>)reel).ToList());
    }
}
