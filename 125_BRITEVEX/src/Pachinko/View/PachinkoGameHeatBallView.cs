/*
 * Shows the yellow heat ball in the pachinko scene through the same IPachinkoBall show and hide
 * calls as the coloured ball, by posting events to the gameYellowBall node's state machine and
 * switching its emitter. InitializeComponents finds both nodes. The constructor keeps the authored
 * emission rate and hides the ball, and Show restores that rate and resets the emitter.
 */
using System;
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
    [SceneResource("Pachinko/sceneYellowBall.object")]
    public class PachinkoGameHeatBallView : UIControlV3, IPachinkoBall, IDisposable
    {
        private readonly float _emissionRate;

        public ControlNode _gameYellowBall;
        public ParticleNode _emitter;
        
        public AbstractNode Node => this;

        public Vector2D Position
        {
            get => _sceneObject.TransformModel.Position;
            set => _sceneObject.TransformModel.Position = value;
        }

        public PachinkoGameHeatBallView(ContainerNode rootNode,
            IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // _emitter must already be assigned by InitializeComponents here; the rate captured
            // now is the one Show restores after Hide sets it to 0.
            _emissionRate = _emitter.RootLayer.EmitterEnvironment.EmissionRate;
            
            Hide();
        }

        public void Show()
        {
            GameYellowBall_YellowBall();
            _emitter.RootLayer.EmitterEnvironment.EmissionRate = _emissionRate;
            _emitter.Reset();
        }
        
        public void Hide()
        {
            // Unlike the coloured ball, hiding posts emptyBall rather than a particles event.
            GameYellowBall_EmptyBall();
            _emitter.RootLayer.EmitterEnvironment.EmissionRate = 0; 
        }

        /// <summary>
        /// The type is ignored: this view always shows yellow.
        /// </summary>
        public void SetBallType(BallType type)
        {
            
        }

        public void GameYellowBall_YellowBall()
        {
            _gameYellowBall.PostStateMachineEvent("yellowBall");
        }
        
        public void GameYellowBall_YellowParticles()
        {
            _gameYellowBall.PostStateMachineEvent("yellowParticles");
        }
        
        public void GameYellowBall_EmptyBall()
        {
            _gameYellowBall.PostStateMachineEvent("emptyBall");
        }
        
        protected override void InitializeComponents()
        {
            _gameYellowBall = _sceneObject.FindById<ControlNode>("gameYellowBall");
            _emitter = _gameYellowBall.FindById<ParticleNode>("emitter");
            
            base.InitializeComponents();
        }
    }
}
