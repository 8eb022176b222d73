/*
 * Sets up this game's action plan builder and keeps its particle animator supplied with spin data.
 * At initialization it finds three particle nodes and eight progress-step nodes in the scene and
 * builds the animator from them. It then installs a CrystalSpellsActionPlanBuilder as the
 * environment's builder. Between start and stop it listens for entry into the free-fall respin
 * state and hands the previous response to the animator. OnInitialize must run before OnStart,
 * since the subscription uses the state machine cast it stores.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.Lines;
using Monosyne;
using Monosyne.Actions.Interval;
using SF.Common.Const;
using Monosyne.Utils;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Configuration;
using static BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    public class CrystalSpellsActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        /// <summary>
        /// The animator indexes particles by reel position, so this count bounds how many positions
        /// on reel 0 can get a particle.
        /// </summary>
        private const int ParticlesCount = 3;
        /// <summary>
        /// Matches the animator's MaxProgress, so every destination index it computes has a node.
        /// </summary>
        private const int ProgressStepsCount = 8;

        private const string ParticleTemplate = "part_{0}";
        private const string ProgressStepTemplate = "step_{0}";

        private const string WinLineAnimationName = "anim0";
        private const string BangAnimationName = "anim1";

        /// <summary>
        /// Passed to the builder as its fall delay.
        /// </summary>
        private const int IconFallDelay = 200;
        private const int ReelFallDelay = 100;

        private CrystalSpellsParticleAnimator _particleAnimator;
        /// <summary>
        /// Null if the state machine is not a FreeFallGameStateMachine of SpinResponseEx, in which
        /// case OnStart cannot subscribe.
        /// </summary>
        private FreeFallGameStateMachine<SpinResponseEx> _ffsm;

        protected override void OnStart()
        {
            base.OnStart();

            _ffsm.Respin.ParamedEntered += RespinOnParamedEntered;
        }

        /// <summary>
        /// Removes the handler added in OnStart, so a stopped component no longer updates the
        /// animator.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            _ffsm.Respin.ParamedEntered -= RespinOnParamedEntered;
        }

        /// <summary>
        /// The previous response, not the current one, is what the particle animation reads for
        /// progress.
        /// </summary>
        private void RespinOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            _particleAnimator.SetResponse(previous);
        }

        protected override void OnInitialize()
        {
            _ffsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
            _particleAnimator = CreateParticleAnimator();
            GameEnvironment.ActionPlanBuilder = new CrystalSpellsActionPlanBuilder(GameEnvironment.ReelEngine as FreeFallReelsEngine, GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject, GameEnvironment.AnimIconRenderObject, WinLineAnimationName, BangAnimationName,
                IconFallDelay,
                GameEnvironment.AnticipatorActivator, GameEnvironment.WildActivator, GameEnvironment.FeatureActivator,
                Params.WildIcons, Params.ScatterIcons, new BaseWildEnumerator(1), _particleAnimator);
        }

        /// <summary>
        /// Nodes are found by breadth-first search on the names part_0 to part_2 and step_0 to
        /// step_7. The offset is half a symbol size on each axis and is added to icon positions.
        /// </summary>
        private CrystalSpellsParticleAnimator CreateParticleAnimator()
        {
            var particles = new AbstractNode[ParticlesCount];
            for (var i = 0; i < ParticlesCount; i++)
            {
                particles[i] = GameEnvironment.RootScene.BfSearch<AbstractNode>(string.Format(ParticleTemplate, i));
            }

            var destHolders = new AbstractNode[ProgressStepsCount];
            for (var i = 0; i < ProgressStepsCount; i++)
            {
                destHolders[i] = GameEnvironment.RootScene.BfSearch<AbstractNode>(string.Format(ProgressStepTemplate, i));
            }

            return new CrystalSpellsParticleAnimator(GameEnvironment.ReelEngine, particles, destHolders, GameEnvironment.ReelConfig.SymbolSize * new Vector2D(0.5f, 0.5f));
        }
    }
}
