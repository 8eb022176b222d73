// Stand-in written from the program's callers: ReelsEngine.ReelEngine is used here but not held by this program.
// It holds what it was built with (icon model, icon enumerator, reels config, render objects); Initialize makes the
// internal config (CreateInternalConfig), the systems (CreateSystems, which a subclass replaces one by one), registers
// them on the entity engine in their update order (RegisterSystems) and makes the entities. Reel events go through the systems as the engine's subclasses listen to them: a reel starting is the
// acceleration system's ReelAccelerated, a reel stopping the after-braking system's ReelStoped.

namespace ReelsEngine
{
    public partial class ReelEngine : global::Monosyne.Actions.ReelEngineBase
    {
        public ReelEngine() { }

        private readonly global::Monosyne.Game _game;
        public virtual bool Active { get; set; }
        public virtual global::BRITEVEX.ReelsEngine.IReelsIconsObject AnimationIconRenderObject { get; set; }
        public virtual global::Monosyne.Vector2D CalculateVelocityInFrames(global::Monosyne.Vector2D velocity) => default;

        /// <summary>Each reel's spin velocity, as last changed.</summary>
        public global::System.Collections.Generic.Dictionary<int, global::Monosyne.Vector2D> ReelVelocities { get; } = new global::System.Collections.Generic.Dictionary<int, global::Monosyne.Vector2D>();

        /// <summary>The reel's spin velocity changes to the one given, over the time given (milliseconds).</summary>
        public virtual void ChangeVelocity(int reel, global::Monosyne.Vector2D velocity, float durationInMilliseconds) => ReelVelocities[reel] = velocity;
        public virtual void Configure() { }

        /// <summary>Each cell's (reel, line) velocity while it falls, as a free-fall reel starts its cells one by one.</summary>
        public global::System.Collections.Generic.Dictionary<(int Reel, int Line), global::Monosyne.Vector2D> EntityVelocities { get; } = new global::System.Collections.Generic.Dictionary<(int Reel, int Line), global::Monosyne.Vector2D>();

        /// <summary>The icon each stopped cell (reel, line) landed on.</summary>
        public global::System.Collections.Generic.Dictionary<(int Reel, int Line), int> StoppedEntityIcons { get; } = new global::System.Collections.Generic.Dictionary<(int Reel, int Line), int>();

        /// <summary>Starts one cell of a free-fall reel at the velocity (reached over the acceleration time, milliseconds);
        /// the reel's first moving cell starts the reel (ReelStarting).</summary>
        public virtual void StartEntity(int reel, int line, global::Monosyne.Vector2D velocity, float accelerationDuration)
        {
            var reelMoving = global::System.Linq.Enumerable.Any(EntityVelocities.Keys, cell => cell.Reel == reel);
            EntityVelocities[(reel, line)] = velocity;
            StoppedEntityIcons.Remove((reel, line));
            if (!reelMoving)
            {
                ReelStarting?.Invoke(reel);
                accelerationSystem?.OnReelAccelerated(reel);
            }
        }

        /// <summary>Starts the reel spinning at the velocity (reached over the acceleration time, milliseconds): ReelStarting,
        /// then the acceleration system's ReelAccelerated.</summary>
        public virtual void Start(int reel, global::Monosyne.Vector2D velocity, float accelerationDuration)
        {
            ReelVelocities[reel] = velocity;
            ReelStarting?.Invoke(reel);
            accelerationSystem?.OnReelAccelerated(reel);
        }

        /// <summary>Lands one cell of a free-fall reel on the icon; the reel's last moving cell stops the reel (ReelStoped).</summary>
        public virtual void StopEntity(int reel, int line, int icon)
        {
            EntityVelocities.Remove((reel, line));
            StoppedEntityIcons[(reel, line)] = icon;
            if (!global::System.Linq.Enumerable.Any(EntityVelocities.Keys, cell => cell.Reel == reel))
            {
                ReelStoped?.Invoke(reel);
                afterBrakingSystem?.OnReelStoped(reel);
            }
        }
        protected virtual global::ReelsEngine.InternalReelsConfig CreateInternalConfig(global::ReelsEngine.IReelsConfig config) =>
            new global::ReelsEngine.InternalReelsConfig(config, 0);

        /// <summary>The engine's systems over its entities, config and icons.</summary>
        protected virtual void CreateSystems()
        {
            accelerationSystem = new global::ReelsEngine.Systems.AccelerationSystem(EntitiesEngine);
            afterBrakingSystem = new global::ReelsEngine.Systems.AfterBrakingSystem(EntitiesEngine);
            brakingCalculationSystem = new global::ReelsEngine.Systems.BrakingCalculationSystem(EntitiesEngine);
            brakingSystem = new global::Monosyne.Entities.BrakingSystem(EntitiesEngine);
            animationSystem = new global::Monosyne.Entities.AnimationSystem(EntitiesEngine, IconModel);
            renderSystem = new global::BRITEVEX.ReelsEngine.UpdateRenderSystem(EntitiesEngine, InternalConfig, IconModel, IconRenderObject, AnimationIconRenderObject);
        }
        public virtual void Dispose() { }
        public virtual global::Monosyne.Entities.Engine EntitiesEngine { get; set; } = new global::Monosyne.Entities.Engine();
        public event global::System.Action<global::Monosyne.Entities.Entity> EntityAccelerated;
        public virtual global::Monosyne.Entities.IEntityCache EntityCache { get; set; }
        public event global::System.Action<global::Monosyne.Entities.Entity> EntityStoped;
        /// <summary>The entity of the sticky icon at the reel and line (the stopped cell's).</summary>
        public virtual global::Monosyne.Entities.Entity GetStickyIconEntity(int i, int j, int stickyWildIndex) => GetStopedEntity(i, j);
        /// <summary>The reel's stopped entity (its top line's).</summary>
        public virtual global::Monosyne.Entities.Entity GetStopedEntity(int i) => GetStopedEntity(i, 0);
        /// <summary>The entity in the cell (reel, line): its reel, line and position (a free-fall reel's cells move one by one).</summary>
        public virtual global::Monosyne.Entities.Entity GetStopedEntity(int columnId, int rowId)
        {
            if (!_cells.TryGetValue((columnId, rowId), out var entity))
            {
                _cells[(columnId, rowId)] = entity = new global::Monosyne.Entities.Entity(EntitiesEngine);
                entity.AddComponent(global::ReelsEngine.Components.ComponentNames.ReelIndex, columnId);
                entity.AddComponent(global::ReelsEngine.Components.ComponentNames.LineIndex, rowId);
                entity.AddComponent(global::ReelsEngine.Components.ComponentNames.Position, new global::Monosyne.Vector2D(columnId, rowId) * (ReelConfig?.SymbolSize ?? default));
            }
            return entity;
        }

        private readonly global::System.Collections.Generic.Dictionary<(int, int), global::Monosyne.Entities.Entity> _cells = new global::System.Collections.Generic.Dictionary<(int, int), global::Monosyne.Entities.Entity>();

        /// <summary>The icon the stopped cell (reel, line) landed on; -1 while it has not stopped.</summary>
        public virtual int GetStopedIconIndex(int columnId, int rowId) =>
            StoppedEntityIcons.TryGetValue((columnId, rowId), out var icon) ? icon : -1;
        public virtual global::ReelsEngine.IIconEnumerator IconEnumerator { get; set; }
        /// <summary>The icon enumerator, under the engine's own field name (icon watermark systems read it so).</summary>
        public global::ReelsEngine.IIconEnumerator _iconEnumerator => IconEnumerator;
        public virtual global::ReelsEngine.IIconModel IconModel { get; set; }
        public virtual global::BRITEVEX.ReelsEngine.IReelsIconsObject IconRenderObject { get; set; }
        protected virtual void InitializeEntities() { }
        public virtual void Initialize()
        {
            InternalConfig = CreateInternalConfig(ReelConfig);
            CreateSystems();
            RegisterSystems();
            InitializeEntities();
        }
        public virtual global::ReelsEngine.InternalReelsConfig InternalConfig { get; set; }
        public event global::System.Action<int> ReelAccelerated;
        public virtual global::ReelsEngine.IReelsConfig ReelConfig { get; set; }
        public event global::System.Action<int> ReelDirectionChange;
        public ReelEngine(global::Monosyne.Game game, global::BRITEVEX.ReelsEngine.IReelsIconsObject iconRenderObject, global::BRITEVEX.ReelsEngine.IReelsIconsObject animIconRenderObject, global::ReelsEngine.IIconModel iconModel, global::ReelsEngine.IReelsConfig reelConfig, global::ReelsEngine.IIconEnumerator iconEnumerator)
        {
            _game = game;
            IconRenderObject = iconRenderObject;
            AnimationIconRenderObject = animIconRenderObject;
            IconModel = iconModel;
            ReelConfig = reelConfig;
            IconEnumerator = iconEnumerator;
        }
        public event global::System.Action<int> ReelStarting;
        public event global::System.Action<int> ReelStoped;
        /// <summary>Registers the systems on the entity engine, in the order they run.</summary>
        protected virtual void RegisterSystems()
        {
            var order = 0;
            foreach (var system in new global::Monosyne.Entities.AbstractSystem[]
                         { accelerationSystem, brakingCalculationSystem, brakingSystem, afterBrakingSystem, animationSystem, renderSystem })
            {
                if (system == null)
                    continue;
                system.UpdateOrder = order++;
                system.Register();
            }
        }
        public virtual void SetVisible(global::Monosyne.Entities.Entity stop, bool visible) { }
        public event global::System.Action SlotsAccelerated;
        public event global::System.Action SlotsStoped;
        /// <summary>The action that starts the named animation on the stopped icon at the reel and line.</summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StartAnimationOnIcon(int reel, int line, string animationName) =>
            new global::Monosyne.Actions.FuncIntervalAction(() => StartAnimation(GetStopedEntity(reel, line), animationName));
        public virtual void StartAnimation(global::Monosyne.Entities.Entity entity, string animationName) { }
        public virtual void StopAllAnimations() { }
        public virtual void StopAnimation(global::Monosyne.Entities.Entity entity, string animationName) { }
        /// <summary>Lands the reel on the icons (its lines from the top): ReelStoped, then the after-braking system's stop; when
        /// no reel spins any more, SlotsStoped.</summary>
        public virtual void Stop(int reel, global::System.Collections.Generic.List<int> icons)
        {
            ReelVelocities.Remove(reel);
            for (var line = 0; line < icons.Count; line++)
                StoppedEntityIcons[(reel, line)] = icons[line];
            ReelStoped?.Invoke(reel);
            afterBrakingSystem?.OnReelStoped(reel);
            if (ReelVelocities.Count == 0)
                SlotsStoped?.Invoke();
        }
        /// <summary>As Stop with a list of the icons.</summary>
        public void Stop(int reel, global::System.Collections.Generic.IEnumerable<int> icons) => Stop(reel, global::System.Linq.Enumerable.ToList(icons));
        public virtual void Update(global::Monosyne.GameTime time) { }
        public virtual global::ReelsEngine.Systems.AccelerationSystem accelerationSystem { get; set; }
        public virtual global::ReelsEngine.Systems.AfterBrakingSystem afterBrakingSystem { get; set; }
        public virtual global::Monosyne.Entities.AnimationSystem animationSystem { get; set; }
        public virtual global::ReelsEngine.Systems.BrakingCalculationSystem brakingCalculationSystem { get; set; }
        public virtual global::Monosyne.Entities.BrakingSystem brakingSystem { get; set; }
        public virtual global::BRITEVEX.ReelsEngine.UpdateRenderSystem renderSystem { get; set; }
    }
}
