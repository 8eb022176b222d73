/*
 * Shows one pachinko ball in red or green with a particle trail, by posting named events to the
 * gameBall node's state machine and switching its particle emitter on or off. InitializeComponents
 * finds the gameBall and emitter nodes; the constructor then keeps the emitter's authored emission
 * rate and starts the ball hidden. SetBallType only records the colour. The colour takes effect on
 * the next Show or Hide, where it selects the event from one of two lookup tables.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Simulation;

namespace BRITEVEX.Pachinko.View
{
    [SceneResource("Pachinko/sceneBall.object")]
    public class PachinkoGameBallView : UIControlV3, IPachinkoBall, IDisposable
    {
        /// <summary>
        /// Maps each colour to the state-machine event that displays the ball. Only Red and Green
        /// have entries, so Show or Hide with any other BallType throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<BallType, Action> _ballTypeChangeAction;
        private readonly Dictionary<BallType, Action> _ballTypeParticlesAction;

        private BallType _ballType;
        /// <summary>
        /// Emission rate as authored in the scene, kept so that Show can restore it after Hide has
        /// set the rate to 0.
        /// </summary>
        private readonly float _emissionRate;
        
        public ControlNode _gameBall;
        public ParticleNode _emitter;
        
        public AbstractNode Node => this;

        public Vector2D Position
        {
            get => _sceneObject.TransformModel.Position;
            set => _sceneObject.TransformModel.Position = value;
        }

        public PachinkoGameBallView(ContainerNode rootNode,
            IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _ballTypeChangeAction = new Dictionary<BallType, Action>
            {
                {BallType.Red, GameBall_RedBall},
                {BallType.Green, GameBall_GreenBall}
            };
            _ballTypeParticlesAction = new Dictionary<BallType, Action>
            {
                {BallType.Red, GameBall_RedParticles},
                {BallType.Green, GameBall_GreenParticles}
            };
            // _emitter must already be assigned by InitializeComponents when this runs; reading
            // the rate here captures it before Hide zeroes it.
            _emissionRate = _emitter.RootLayer.EmitterEnvironment.EmissionRate;
            
            Hide();
        }

        public void Show()
        {
            _ballTypeChangeAction[_ballType]();
            _emitter.RootLayer.EmitterEnvironment.EmissionRate = _emissionRate;
            _emitter.Reset();
        }
        
        public void Hide()
        {
            _ballTypeParticlesAction[_ballType]();
            _emitter.RootLayer.EmitterEnvironment.EmissionRate = 0; 
        }

        public void SetBallType(BallType type)
        {
            _ballType = type;
        }
        
        public void GameBall_GreenBall()
        {
            _gameBall.PostStateMachineEvent("greenBall");
        }

        public void GameBall_GreenParticles()
        {
            _gameBall.PostStateMachineEvent("greenParticles");
        }

        public void GameBall_RedBall()
        {
            _gameBall.PostStateMachineEvent("redBall");
        }

        public void GameBall_RedParticles()
        {
            _gameBall.PostStateMachineEvent("redParticles");
        }
        
        protected override void InitializeComponents()
        {
            _gameBall = _sceneObject.FindById<ControlNode>("gameBall");
            _emitter = _gameBall.FindById<ParticleNode>("emitter");
            
            base.InitializeComponents();
        }
    }
}
