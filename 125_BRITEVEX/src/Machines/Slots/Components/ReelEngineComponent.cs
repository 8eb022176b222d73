/*
 * Builds the shared ReelEngine from GameEnvironment's icon render objects, icon model, reel config
 * and icon enumerator. It stores the engine back on GameEnvironment and disposes it along with the
 * component.
 */
using Monosyne;
using Monosyne.Entities.Systems;
using ReelsEngine;
using ReelsEngine.Components;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ReelEngineComponent : SlotComponentBase 
    {
        private readonly Game _game;

        public ReelEngineComponent(Game game)
        {
            _game = game;
        }
        
        public Game Game => _game;

        /// <summary>
        /// Virtual so subclasses can supply a different engine. The environment values are read
        /// when OnInitialize runs, so the components that set them, such as ReelConfigComponent for
        /// ReelConfig, have to initialize earlier for their values to be used.
        /// </summary>
        protected virtual ReelEngine CreateReelEngine(Game game)
        {
            return new ReelEngine(
                game,
                GameEnvironment.IconRenderObject,
                GameEnvironment.AnimIconRenderObject,
                GameEnvironment.IconModel,
                GameEnvironment.ReelConfig,
                GameEnvironment.IconEnumerator);
        }

        protected override void OnInitialize()
        {
            GameEnvironment.ReelEngine = CreateReelEngine(_game);
            GameEnvironment.ReelEngine.Initialize();
            GameEnvironment.ReelEngine.Configure();
        }

        protected override void OnDispose()
        {
            GameEnvironment.ReelEngine.Dispose();
        }
    }
}
