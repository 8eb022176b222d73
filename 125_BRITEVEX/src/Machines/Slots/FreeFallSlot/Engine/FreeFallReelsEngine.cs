/*
 * Reel engine for the free-fall machine. It supplies the free-fall internal config and builds an
 * EntityHelper after base initialization. It also replaces the base braking calculation system
 * with a free-fall version and adds an after-acceleration system. HideEntity and MoveEntityTo
 * forward to the helper, so they work only after Initialize has run.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Engine
{
    using Monosyne;
    using Monosyne.Entities;

    using BRITEVEX.ReelsEngine;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame;

    using BRITEVEX.Machines.Slots.FreeFallSlot.Engine.Systems;

    using Vector2 = Monosyne.Vector2D;

    internal class FreeFallReelsEngine : ReelEngine
    {
        #region Constructors

        public FreeFallReelsEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator) : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator)
        {
        }

        #endregion

        #region Methods

        public void HideEntity(Entity entity) => this._entityHelper.HideEntity(entity);

        /// <summary>
        /// The velocity is converted with CalculateVelocityInFrames before the helper stores it as
        /// the maximum velocity and as the braking input.
        /// </summary>
        public void MoveEntityTo(Entity entity, int toLine, Vector2 velocity)
            => this._entityHelper.MoveEntityTo(entity, toLine, this.CalculateVelocityInFrames(velocity));

        protected override InternalReelsConfig CreateInternalConfig(IReelsConfig config)
            => new FreeFallInternalReelsConfig(config);

        public override void Initialize()
        {
            // The helper reads EntitiesEngine and InternalConfig, so it is created only after the
            // base initialization.
            base.Initialize();
            this._entityHelper = new EntityHelper(this.EntitiesEngine, this.InternalConfig);
        }

        protected override void CreateSystems()
        {
            base.CreateSystems();

            // These are created after the base systems, and they are registered separately in
            // RegisterSystems.
            this._afterAccelerationSystem = new AfterAccelerationSystem(this.EntitiesEngine, this.InternalConfig);
            this._freeFallBrakingCalculationSystem = new FreeFallBrakingCalculationSystem(this.EntitiesEngine, this.InternalConfig, this.IconEnumerator);
        }

        protected override void RegisterSystems()
        {
            base.RegisterSystems();

            // Base registration runs first; the inherited braking calculation system is then
            // unregistered, so the free-fall braking calculation system registered below takes its
            // place.
            this.brakingCalculationSystem.Unregister();
            this._afterAccelerationSystem.Register();
            this._freeFallBrakingCalculationSystem.Register();
        }

        #endregion

        #region Fields

        private EntityHelper _entityHelper;
        private AfterAccelerationSystem _afterAccelerationSystem;
        private FreeFallBrakingCalculationSystem _freeFallBrakingCalculationSystem;

        #endregion
    }
}
