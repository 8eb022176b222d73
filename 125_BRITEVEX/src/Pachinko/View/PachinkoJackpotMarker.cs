/*
 * Switches a jackpot marker node between a lit and a regular look by posting one of two
 * state-machine events. TurnOn and TurnOff are plain aliases for those events. The same class can
 * be built over either of the two marker scene files listed in its attributes.
 */
namespace BRITEVEX.Pachinko.View
{
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    
    [SceneResource("Pachinko/sceneJackpotsMarker.object", 
        ScreenConstructor.SceneRoot, SceneVersion.Default)]
    
    [MultiSceneResource(SceneVersion.Default, new[]
    {
        "Pachinko/sceneJackpotsMarker.object",
        "PachinkoWinPopups/sceneJackpotsMarker.object"
    })]
    public class PachinkoJackpotMarker : UIControlV3
    {
        #region Constructors

        public PachinkoJackpotMarker(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        #endregion

        public void TurnOn() => 
            JackpotsMarker_LightMarker();

        public void TurnOff() => 
            JackpotsMarker_RegularMarker();

        #region State Machine interface

        public void JackpotsMarker_RegularMarker() =>
            _jackpotsMarker.PostStateMachineEvent("regularMarker");

        public void JackpotsMarker_LightMarker() =>
            _jackpotsMarker.PostStateMachineEvent("lightMarker");

        #endregion
        #region Auto Generated Init Mehtods and Fields

        // Only one node is resolved, and the state methods above post to it, so they need it to be
        // set.
        protected override void InitializeComponents()
        {
            _jackpotsMarker = _sceneObject.FindById<ControlNode>("jackpotsMarker");

            base.InitializeComponents();
        }

        #endregion

        #region Private Scene Nodes

        public ControlNode _jackpotsMarker;

        #endregion
    }
}
