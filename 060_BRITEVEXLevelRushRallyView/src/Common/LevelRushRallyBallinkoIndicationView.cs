/*
 * Loads the scene object named in the resource attribute and drives one of its control nodes, the
 * logo, by posting named events to that node's state machine. InitializeComponents looks up the
 * logo node by id before base initialization runs. Each public method sends one fixed event string
 * to that node. When disposed explicitly, the view first detaches itself from its parent node and
 * then lets the base class finish disposal.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.Common
{
    [SceneResource("LevelRushRally/MilestonesContainer/sceneLRRallyBalinkoLogo.object")]
    public class LevelRushRallyBallinkoIndicationView : UIControlV3, ILevelRushRallyBallinkoIndicationView
    {
        /// <summary>
        /// Set only by InitializeComponents; every BalinkoLogo_ method dereferences it, so none of
        /// them may be called before the lookup has run.
        /// </summary>
        public ControlNode _balinkoLogo;

        public LevelRushRallyBallinkoIndicationView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Detaching happens only on explicit disposal (disposing is true), not on the finalizer
        /// path, so managed scene nodes are touched only when it is valid to do so.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
                if (disposing)
                {
                    this.DetachFromParent();
                }
                base.Dispose(disposing);
        }     

        #region Generated partial methods

        public void BalinkoLogo_Hide()
        {
            _balinkoLogo.PostStateMachineEvent("hide");
        }

        public void BalinkoLogo_Show()
        {
            _balinkoLogo.PostStateMachineEvent("show");
        }

        public void BalinkoLogo_Static()
        {
            _balinkoLogo.PostStateMachineEvent("static");
        }

        public void BalinkoLogo_AppearPopup()
        {
            _balinkoLogo.PostStateMachineEvent("appearPopup");
        }

        public void BalinkoLogo_DisappearPopup()
        {
            _balinkoLogo.PostStateMachineEvent("disappearPopup");
        }

        public void BalinkoLogo_ShowHideArenaChallenge()
        {
            _balinkoLogo.PostStateMachineEvent("showHideArenaChallenge");
        }

        protected override void InitializeComponents()
        {
            // The id must match the node id in the scene file exactly, because the lookup is by
            // string.
            _balinkoLogo = _sceneObject.FindById<ControlNode>("balinkoLogo");


            base.InitializeComponents();
        }

        #endregion
    }
}
