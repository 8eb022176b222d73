/*
 * Loads a curtain scene as a UI control and drives its curtain object by posting named events to
 * that object's state machine. The interface methods (CloseStatic, OpenAnimate and the others)
 * each call one CurtainsObject_ method, and each of those posts one fixed event name.
 * InitializeComponents looks up every node field by id, going down from the scene object through
 * curtainsObject, root, curtains and the two side containers, so each lookup needs the parent
 * found just before it. Every event method uses _curtainsObject, so InitializeComponents must run
 * before any of them.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition.View;
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition.View
{
    /// <summary>
    /// Gives the scene resource path, the screen constructor type and the scene version that this
    /// control is declared with.
    /// </summary>
    [SceneResource("MiniGame/Elevator/Curtains/sceneCurtains.object", ScreenConstructor.Type2,
        SceneVersion.Version1)]
    public class ElevatorLevelTransitionAnimationView : UIControlV3, IElevatorLevelTransitionAnimationView
    {
        #region Constructors

        /// <summary>
        /// Passes the root node and content manager straight to the base class; the node lookups
        /// happen later, in InitializeComponents.
        /// </summary>
        public ElevatorLevelTransitionAnimationView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        #endregion

        /// <summary>
        /// Lets callers that hold only the interface use this control as an AbstractNode.
        /// </summary>
        public AbstractNode AsAbstractNode => this;

        /// <summary>
        /// The Static methods post the close_default or close_defaultVIP events, while the Animate
        /// methods below post open, close, openVIP or closeVIP.
        /// </summary>
        public void CloseStatic()
        {
            CurtainsObject_CloseDefault();
        }

        public void CloseVipStatic()
        {
            CurtainsObject_CloseDefaultVIP();
        }

        /// <summary>
        /// Posts the open event; CloseAnimate and the VIP pair follow the same pattern with their
        /// own event names.
        /// </summary>
        public void OpenAnimate()
        {
            CurtainsObject_Open();
        }

        public void CloseAnimate()
        {
            CurtainsObject_Close();
        }

        public void OpenVipAnimate()
        {
            CurtainsObject_OpenVIP();
        }

        public void CloseVipAnimate()
        {
            CurtainsObject_CloseVIP();
        }

        /// <summary>
        /// Each CurtainsObject_ method posts exactly one string to the curtain object's state
        /// machine. Nothing here checks these names, so they have to match the events that the
        /// scene's state machine defines.
        /// </summary>
        public void CurtainsObject_Default()
        {
            _curtainsObject.PostStateMachineEvent("default");
        }

        public void CurtainsObject_CloseVIP()
        {
            _curtainsObject.PostStateMachineEvent("closeVIP");
        }

        public void CurtainsObject_CloseDefault()
        {
            _curtainsObject.PostStateMachineEvent("close_default");
        }

        public void CurtainsObject_CloseDefaultVIP()
        {
            _curtainsObject.PostStateMachineEvent("close_defaultVIP");
        }

        public void CurtainsObject_Close()
        {
            _curtainsObject.PostStateMachineEvent("close");
        }

        /// <summary>
        /// Default, DefaultVIP and all the _repeat methods are not called by the interface methods
        /// above; they are reached only by calling them directly.
        /// </summary>
        public void CurtainsObject_DefaultVIP()
        {
            _curtainsObject.PostStateMachineEvent("defaultVIP");
        }

        public void CurtainsObject_Open()
        {
            _curtainsObject.PostStateMachineEvent("open");
        }

        public void CurtainsObject_OpenVIP()
        {
            _curtainsObject.PostStateMachineEvent("openVIP");
        }

        /// <summary>
        /// The _repeat events are separate names from the events without the suffix, for example
        /// close_repeat and close.
        /// </summary>
        public void CurtainsObject_CloseRepeat()
        {
            _curtainsObject.PostStateMachineEvent("close_repeat");
        }

        public void CurtainsObject_CloseVIPRepeat()
        {
            _curtainsObject.PostStateMachineEvent("closeVIP_repeat");
        }

        public void CurtainsObject_CloseDefaultRepeat()
        {
            _curtainsObject.PostStateMachineEvent("close_default_repeat");
        }

        public void CurtainsObject_CloseDefaultVIPRepeat()
        {
            _curtainsObject.PostStateMachineEvent("close_defaultVIP_repeat");
        }

        public void CurtainsObject_DefaultVIPRepeat()
        {
            _curtainsObject.PostStateMachineEvent("defaultVIP_repeat");
        }

        public void CurtainsObject_OpenRepeat()
        {
            _curtainsObject.PostStateMachineEvent("open_repeat");
        }

        public void CurtainsObject_OpenVIPRepeat()
        {
            _curtainsObject.PostStateMachineEvent("openVIP_repeat");
        }

        #region Methods

        /// <summary>
        /// The lookups go from parent to child, so reordering these lines would make a child lookup
        /// run on a parent field that is still null. The base InitializeComponents runs last, after
        /// every field has been assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            // _sceneObject comes from the base class, and every other field is found underneath
            // it.
            _curtainsObject = _sceneObject.FindById<ControlNode>("curtainsObject");
            _root = _curtainsObject.FindById<ContainerNode>("root");
            // FindAllById collects every node with the given id under curtainsObject; the results
            // are kept as read-only collections rather than as single nodes.
            _curtainsObjectR_Curtain_close = _curtainsObject.FindAllById<TexturedSkinnerNode>("R_Curtain_close");
            _curtainsObjectR_Curtain_open = _curtainsObject.FindAllById<TexturedMeshNode>("R_Curtain_open");
            _curtainsObjectR_shadow_close_MULT2 = _curtainsObject.FindAllById<TexturedMeshNode>("R_shadow_close_MULT2");
            _curtainsObjectR_Top_curtain = _curtainsObject.FindAllById<TexturedSkinnerNode>("R_Top_curtain");
            _curtainsObjectR_Top_VIP_curtain = _curtainsObject.FindAllById<TexturedSkinnerNode>("R_Top_VIP_curtain");
            // The container chain starts here: curtains lies under root, and L_curtains2 and
            // R_curtains lie under curtains.
            _curtains = _root.FindById<ContainerNode>("curtains");
            _l_curtains2 = _curtains.FindById<ContainerNode>("L_curtains2");
            _r_curtains = _curtains.FindById<ContainerNode>("R_curtains");
            // These seven containers are direct children of L_curtains2; the lines that follow go
            // down one level at a time.
            _r_curtains44 = _l_curtains2.FindById<ContainerNode>("R_curtains44");
            _r_curtains48 = _l_curtains2.FindById<ContainerNode>("R_curtains48");
            _r_curtains52 = _l_curtains2.FindById<ContainerNode>("R_curtains52");
            _r_curtains56 = _l_curtains2.FindById<ContainerNode>("R_curtains56");
            _r_curtains57 = _l_curtains2.FindById<ContainerNode>("R_curtains57");
            _r_curtains61 = _l_curtains2.FindById<ContainerNode>("R_curtains61");
            _r_Top_curtainVIP3 = _l_curtains2.FindById<ContainerNode>("R_Top_curtainVIP3");
            // These seven containers are direct children of R_curtains, matching the L_curtains2
            // group above.
            _r_curtains64 = _r_curtains.FindById<ContainerNode>("R_curtains64");
            _r_curtains68 = _r_curtains.FindById<ContainerNode>("R_curtains68");
            _r_curtains72 = _r_curtains.FindById<ContainerNode>("R_curtains72");
            _r_curtains76 = _r_curtains.FindById<ContainerNode>("R_curtains76");
            _r_curtains77 = _r_curtains.FindById<ContainerNode>("R_curtains77");
            _r_curtains81 = _r_curtains.FindById<ContainerNode>("R_curtains81");
            _r_Top_curtainVIP6 = _r_curtains.FindById<ContainerNode>("R_Top_curtainVIP6");
            // Each line from here looks up one level deeper under a container found earlier, for
            // example R_curtains44, then 45, 46 and 47. R_curtains56 and R_curtains76 have no
            // children looked up.
            _r_curtains45 = _r_curtains44.FindById<ContainerNode>("R_curtains45");
            _r_curtains49 = _r_curtains48.FindById<ContainerNode>("R_curtains49");
            _r_curtains53 = _r_curtains52.FindById<ContainerNode>("R_curtains53");
            _r_curtains58 = _r_curtains57.FindById<ContainerNode>("R_curtains58");
            _r_curtains62 = _r_curtains61.FindById<ContainerNode>("R_curtains62");
            _r_Top_curtainVIP4 = _r_Top_curtainVIP3.FindById<ContainerNode>("R_Top_curtainVIP4");
            _r_curtains65 = _r_curtains64.FindById<ContainerNode>("R_curtains65");
            _r_curtains69 = _r_curtains68.FindById<ContainerNode>("R_curtains69");
            _r_curtains73 = _r_curtains72.FindById<ContainerNode>("R_curtains73");
            _r_curtains78 = _r_curtains77.FindById<ContainerNode>("R_curtains78");
            _r_curtains82 = _r_curtains81.FindById<ContainerNode>("R_curtains82");
            _r_Top_curtainVIP7 = _r_Top_curtainVIP6.FindById<ContainerNode>("R_Top_curtainVIP7");
            _r_curtains46 = _r_curtains45.FindById<ContainerNode>("R_curtains46");
            _r_curtains50 = _r_curtains49.FindById<ContainerNode>("R_curtains50");
            _r_curtains54 = _r_curtains53.FindById<ContainerNode>("R_curtains54");
            _r_curtains59 = _r_curtains58.FindById<ContainerNode>("R_curtains59");
            _r_curtains63 = _r_curtains62.FindById<ContainerNode>("R_curtains63");
            _r_Top_curtainVIP5 = _r_Top_curtainVIP4.FindById<ContainerNode>("R_Top_curtainVIP5");
            _r_curtains66 = _r_curtains65.FindById<ContainerNode>("R_curtains66");
            _r_curtains70 = _r_curtains69.FindById<ContainerNode>("R_curtains70");
            _r_curtains74 = _r_curtains73.FindById<ContainerNode>("R_curtains74");
            _r_curtains79 = _r_curtains78.FindById<ContainerNode>("R_curtains79");
            _r_curtains83 = _r_curtains82.FindById<ContainerNode>("R_curtains83");
            _r_Top_curtainVIP8 = _r_Top_curtainVIP7.FindById<ContainerNode>("R_Top_curtainVIP8");
            _r_curtains47 = _r_curtains46.FindById<ContainerNode>("R_curtains47");
            _r_curtains51 = _r_curtains50.FindById<ContainerNode>("R_curtains51");
            _r_curtains55 = _r_curtains54.FindById<ContainerNode>("R_curtains55");
            _r_curtains60 = _r_curtains59.FindById<ContainerNode>("R_curtains60");
            _r_curtains67 = _r_curtains66.FindById<ContainerNode>("R_curtains67");
            _r_curtains71 = _r_curtains70.FindById<ContainerNode>("R_curtains71");
            _r_curtains75 = _r_curtains74.FindById<ContainerNode>("R_curtains75");
            _r_curtains80 = _r_curtains79.FindById<ContainerNode>("R_curtains80");
            // The base initialization runs only after all the node fields are set.
            base.InitializeComponents();
        }
        #endregion

        /// <summary>
        /// These public fields are null until InitializeComponents assigns them, and the event
        /// methods go through _curtainsObject.
        /// </summary>
        public ControlNode _curtainsObject;

        public ContainerNode _root;

        /// <summary>
        /// These five fields hold collections, because FindAllById can return more than one node
        /// with the same id.
        /// </summary>
        public IReadOnlyCollection<TexturedSkinnerNode> _curtainsObjectR_Curtain_close;

        public IReadOnlyCollection<TexturedMeshNode> _curtainsObjectR_Curtain_open;

        public IReadOnlyCollection<TexturedMeshNode> _curtainsObjectR_shadow_close_MULT2;

        public IReadOnlyCollection<TexturedSkinnerNode> _curtainsObjectR_Top_curtain;

        public IReadOnlyCollection<TexturedSkinnerNode> _curtainsObjectR_Top_VIP_curtain;

        /// <summary>
        /// curtains, L_curtains2 and R_curtains are the top of the container chain under root.
        /// </summary>
        public ContainerNode _curtains;

        public ContainerNode _l_curtains2;

        public ContainerNode _r_curtains;

        /// <summary>
        /// The fields from here to _r_Top_curtainVIP3 are the direct children of L_curtains2.
        /// </summary>
        public ContainerNode _r_curtains44;

        public ContainerNode _r_curtains48;

        public ContainerNode _r_curtains52;

        public ContainerNode _r_curtains56;

        public ContainerNode _r_curtains57;

        public ContainerNode _r_curtains61;

        public ContainerNode _r_Top_curtainVIP3;

        /// <summary>
        /// The fields from here to _r_Top_curtainVIP6 are the direct children of R_curtains.
        /// </summary>
        public ContainerNode _r_curtains64;

        public ContainerNode _r_curtains68;

        public ContainerNode _r_curtains72;

        public ContainerNode _r_curtains76;

        public ContainerNode _r_curtains77;

        public ContainerNode _r_curtains81;

        public ContainerNode _r_Top_curtainVIP6;

        /// <summary>
        /// The fields from here on are nested one level below the matching field declared earlier,
        /// down to the fourth level.
        /// </summary>
        public ContainerNode _r_curtains45;

        public ContainerNode _r_curtains49;

        public ContainerNode _r_curtains53;

        public ContainerNode _r_curtains58;

        public ContainerNode _r_curtains62;

        public ContainerNode _r_Top_curtainVIP4;

        public ContainerNode _r_curtains65;

        public ContainerNode _r_curtains69;

        public ContainerNode _r_curtains73;

        public ContainerNode _r_curtains78;

        public ContainerNode _r_curtains82;

        public ContainerNode _r_Top_curtainVIP7;

        public ContainerNode _r_curtains46;

        public ContainerNode _r_curtains50;

        public ContainerNode _r_curtains54;

        public ContainerNode _r_curtains59;

        public ContainerNode _r_curtains63;

        public ContainerNode _r_Top_curtainVIP5;

        public ContainerNode _r_curtains66;

        public ContainerNode _r_curtains70;

        public ContainerNode _r_curtains74;

        public ContainerNode _r_curtains79;

        public ContainerNode _r_curtains83;

        public ContainerNode _r_Top_curtainVIP8;

        /// <summary>
        /// The deepest level: each of these is looked up under a third-level container, and there
        /// are none under R_curtains63, R_curtains83 or the VIP chains.
        /// </summary>
        public ContainerNode _r_curtains47;

        public ContainerNode _r_curtains51;

        public ContainerNode _r_curtains55;

        public ContainerNode _r_curtains60;

        public ContainerNode _r_curtains67;

        public ContainerNode _r_curtains71;

        public ContainerNode _r_curtains75;

        public ContainerNode _r_curtains80;
    }
}
