/*
 * Binds a view to an onboarding scene and drives its animations. InitializeComponents finds named
 * nodes in a fixed hierarchy, starting at "lucyOnboarding" and working inward, and stores each one
 * in a public field. The public methods then post named state-machine events to one of three
 * control nodes: the outer onboarding node, its tooltip, or the Lucy character. ShowTutorial,
 * HideTutorial and GetAnimationDuration all work on the outer node. Every field stays null until
 * InitializeComponents has assigned it, so any method called before then fails on a null
 * reference.
 */
#region using
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.Extensions;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.Localization.Api.Interfaces;
using BRITEVEX.Segmentation.API.Contracts;
#endregion

namespace BRITEVEX.LevelMap.MapPopup.View
{
    /// <summary>
    /// Ties the class to its scene resource path, with the IsolatedView construction mode and scene
    /// version 1, which the base view uses when it builds the scene.
    /// </summary>
    [SceneResource(@"LevelMap/Popups/Onboarding/sceneLucyOnboarding@.object", ScreenConstructor.IsolatedView, ContentSystem.Scenes.SceneVersion.Version_1)]
    public class LevelMapOnBoardingView : UIControlV3,ILevelMapOnBoardingView
    {
        #region Fields

        /// <summary>
        /// Outer control node that every other lookup descends from; its "show" action also sets
        /// the value returned by GetAnimationDuration.
        /// </summary>
        public ControlNode _lucyOnboarding;

        /// <summary>
        /// Tooltip control found under the onboarding node; only the Tooltip_* methods post events
        /// to it.
        /// </summary>
        public ControlNode _tooltip;

        /// <summary>
        /// Character control found under the onboarding node; every Lucy_* method targets it, and
        /// most of the node fields below are looked up inside it.
        /// </summary>
        public ControlNode _lucy;

        /// <summary>
        /// Text node looked up under the tooltip; no method in this class writes to it.
        /// </summary>
        public MultilineBitmapTextNode _txtJoinMe;

        public ContainerNode _root;

        public TexturedSkinnerNode _hairBack;

        public TexturedSkinnerNode _shoulderR;

        public TexturedSkinnerNode _body;

        public TexturedSkinnerNode _shoulderL;

        public TexturedSkinnerNode _forearmL;

        /// <summary>
        /// The mesh and skinner fields from here to _m are all looked up directly under _lucy, each
        /// by an id matching its field name.
        /// </summary>
        public TexturedMeshNode _mouthClosed;

        public TexturedMeshNode _r;

        public TexturedMeshNode _w;

        public TexturedMeshNode _l;

        public TexturedMeshNode _sH;

        public TexturedMeshNode _tH;

        public TexturedMeshNode _oU;

        public TexturedMeshNode _fV;

        public TexturedMeshNode _aEI;

        public TexturedMeshNode _bMP;

        public TexturedMeshNode _cDNSXZ;

        public TexturedMeshNode _faceUp;

        public TexturedMeshNode _eyebrowR;

        public TexturedMeshNode _eyebrowL;

        public TexturedMeshNode _eyeWhitel;

        public TexturedMeshNode _eyePupilR;

        public TexturedMeshNode _eyePupilL;

        public TexturedMeshNode _eyeOpened;

        public TexturedMeshNode _hairBang;

        public TexturedSkinnerNode _hairL;

        public TexturedMeshNode _eyeClosed;

        public TexturedMeshNode _back_lips;

        public TexturedSkinnerNode _mouth_new;

        public TexturedSkinnerNode _teeth_down;

        public TexturedSkinnerNode _teeth;

        public TexturedSkinnerNode _fase_new;

        public TexturedSkinnerNode _fase_m;

        public TexturedSkinnerNode _down_lip;

        public TexturedSkinnerNode _upper_lip;

        public TexturedMeshNode _m;

        /// <summary>
        /// Container fields from here down are found under nested parents rather than under _lucy.
        /// Several reuse an id already used above, such as "body", "faceUp" or "shoulderL", but are
        /// asked for as ContainerNode within a narrower parent.
        /// </summary>
        public ContainerNode _rootbody;

        public ContainerNode _body3;

        public ContainerNode _body4;

        public ContainerNode _3Dbody;

        public ContainerNode _body3faceUp;

        public ContainerNode _body5;

        public ContainerNode _body4shoulderL;

        public ContainerNode _faceUphairBang;

        public ContainerNode _faceUphairBack;

        public ContainerNode _faceUpeyebrowR;

        public ContainerNode _faceUpeyebrowL;

        public ContainerNode _faceUpeyePupilR;

        public ContainerNode _lips;

        public ContainerNode _up_lips;

        public ContainerNode _faceUpr;

        public ContainerNode _faceUpl;

        public ContainerNode _body5shoulderR;

        public ContainerNode _shoulderLforearmL;

        public ContainerNode _iamm;

        public ContainerNode _upp_n_lips;

        public ContainerNode _teeeeth;

        public ContainerNode _forearmL2;

        #endregion

        #region C'Tor
        /// <summary>
        /// Passes straight through to the base view and does no setup of its own; node lookup
        /// happens in InitializeComponents.
        /// </summary>
        public LevelMapOnBoardingView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }


        /// <summary>
        /// Returns the length of the onboarding node's "show" action, or 0 when that node has no
        /// action under that key, so callers can wait for the show animation to finish.
        /// </summary>
        public float GetAnimationDuration()
        {
            Monosyne.Actions.AbstractAction action;
            // A missing "show" action yields 0 instead of an exception, so a caller that waits on
            // the result does not wait at all.
            if (_lucyOnboarding.Actions.TryGetValue("show", out action) == false)
                return 0;
            // The direct cast assumes "show" is a ParallelInterval; any other action type under
            // that key throws InvalidCastException.
            return ((ParallelInterval)action).DurationInMilliseconds;
        }

        #endregion

        /// <summary>
        /// Plays the onboarding node's "show" state; this is the same as calling
        /// LucyOnboarding_Show.
        /// </summary>
        public void ShowTutorial()
        {
            this.LucyOnboarding_Show();
        }

        /// <summary>
        /// Hides by returning the onboarding node to its "default" state; there is no separate hide
        /// event for this node, unlike the tooltip.
        /// </summary>
        public void HideTutorial()
        {
            this.LucyOnboarding_Default();
        }

        #region Public Methods

        public void LucyOnboarding_Default()
        {
           _lucyOnboarding.PostStateMachineEvent("default");
        }

        public void LucyOnboarding_Show()
        {
            _lucyOnboarding.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The tooltip has three states, show, hide and default, each reached by its own method
        /// below.
        /// </summary>
        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.PostStateMachineEvent("hide");
        }

        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Lucy's event names are posted exactly as written, with mixed capitalisation ("In",
        /// "Idle", "Out" versus "default", "lipsing"), and each has a "_repeat" variant. Any state
        /// rename in the scene must be matched here.
        /// </summary>
        public void Lucy_In()
        {
            _lucy.PostStateMachineEvent("In");
        }

        public void Lucy_Idle()
        {
            _lucy.PostStateMachineEvent("Idle");
        }

        public void Lucy_Out()
        {
            _lucy.PostStateMachineEvent("Out");
        }

        public void Lucy_Default()
        {
            _lucy.PostStateMachineEvent("default");
        }

        public void Lucy_Lipsing()
        {
            _lucy.PostStateMachineEvent("lipsing");
        }

        public void Lucy_IdleRepeat()
        {
            _lucy.PostStateMachineEvent("Idle_repeat");
        }

        public void Lucy_InRepeat()
        {
            _lucy.PostStateMachineEvent("In_repeat");
        }

        public void Lucy_OutRepeat()
        {
            _lucy.PostStateMachineEvent("Out_repeat");
        }

        public void Lucy_LipsingRepeat()
        {
            _lucy.PostStateMachineEvent("lipsing_repeat");
        }

        #endregion

        #region Nodes Search

        /// <summary>
        /// Each search runs inside a node assigned earlier in this method, for example _tooltip
        /// inside _lucyOnboarding and then _txtJoinMe inside _tooltip. Moving a line above the line
        /// that assigns its parent would search on null.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The only search made from the scene object itself; every later lookup is scoped to a
            // node found here or below it.
            _lucyOnboarding = this._sceneObject.FindById<ControlNode>("lucyOnboarding");
            _tooltip = _lucyOnboarding.FindById<ControlNode>("tooltip");
            _lucy = _lucyOnboarding.FindById<ControlNode>("Lucy");
            _txtJoinMe = _tooltip.FindById<MultilineBitmapTextNode>("txtJoinMe");
            _root = _lucy.FindById<ContainerNode>("root");
            _hairBack = _lucy.FindById<TexturedSkinnerNode>("hairBack");
            _shoulderR = _lucy.FindById<TexturedSkinnerNode>("shoulderR");
            _body = _lucy.FindById<TexturedSkinnerNode>("body");
            _shoulderL = _lucy.FindById<TexturedSkinnerNode>("shoulderL");
            _forearmL = _lucy.FindById<TexturedSkinnerNode>("forearmL");
            _mouthClosed = _lucy.FindById<TexturedMeshNode>("mouthClosed");
            _r = _lucy.FindById<TexturedMeshNode>("R");
            _w = _lucy.FindById<TexturedMeshNode>("W");
            _l = _lucy.FindById<TexturedMeshNode>("L");
            _sH = _lucy.FindById<TexturedMeshNode>("SH");
            _tH = _lucy.FindById<TexturedMeshNode>("TH");
            _oU = _lucy.FindById<TexturedMeshNode>("OU");
            _fV = _lucy.FindById<TexturedMeshNode>("FV");
            _aEI = _lucy.FindById<TexturedMeshNode>("AEI");
            _bMP = _lucy.FindById<TexturedMeshNode>("BMP");
            _cDNSXZ = _lucy.FindById<TexturedMeshNode>("CDNSXZ");
            _faceUp = _lucy.FindById<TexturedMeshNode>("faceUp");
            _eyebrowR = _lucy.FindById<TexturedMeshNode>("eyebrowR");
            _eyebrowL = _lucy.FindById<TexturedMeshNode>("eyebrowL");
            _eyeWhitel = _lucy.FindById<TexturedMeshNode>("eyeWhitel");
            _eyePupilR = _lucy.FindById<TexturedMeshNode>("eyePupilR");
            _eyePupilL = _lucy.FindById<TexturedMeshNode>("eyePupilL");
            _eyeOpened = _lucy.FindById<TexturedMeshNode>("eyeOpened");
            _hairBang = _lucy.FindById<TexturedMeshNode>("hairBang");
            _hairL = _lucy.FindById<TexturedSkinnerNode>("hairL");
            _eyeClosed = _lucy.FindById<TexturedMeshNode>("eyeClosed");
            _back_lips = _lucy.FindById<TexturedMeshNode>("back_lips");
            _mouth_new = _lucy.FindById<TexturedSkinnerNode>("mouth_new");
            _teeth_down = _lucy.FindById<TexturedSkinnerNode>("teeth_down");
            _teeth = _lucy.FindById<TexturedSkinnerNode>("teeth");
            _fase_new = _lucy.FindById<TexturedSkinnerNode>("fase_new");
            _fase_m = _lucy.FindById<TexturedSkinnerNode>("fase_m");
            _down_lip = _lucy.FindById<TexturedSkinnerNode>("down_lip");
            _upper_lip = _lucy.FindById<TexturedSkinnerNode>("upper_lip");
            _m = _lucy.FindById<TexturedMeshNode>("m");
            // Distinct from _body: this one is a ContainerNode with id "body" inside _root, while
            // _body is a skinner node with the same id found under _lucy.
            _rootbody = _root.FindById<ContainerNode>("body");
            _body3 = _rootbody.FindById<ContainerNode>("body3");
            _body4 = _rootbody.FindById<ContainerNode>("body4");
            _3Dbody = _rootbody.FindById<ContainerNode>("3Dbody");
            // Searches for "faceUp" only inside _body3, giving a container, while _faceUp is the
            // mesh with that id under _lucy.
            _body3faceUp = _body3.FindById<ContainerNode>("faceUp");
            _body5 = _body4.FindById<ContainerNode>("body5");
            _body4shoulderL = _body4.FindById<ContainerNode>("shoulderL");
            _faceUphairBang = _body3faceUp.FindById<ContainerNode>("hairBang");
            _faceUphairBack = _body3faceUp.FindById<ContainerNode>("hairBack");
            _faceUpeyebrowR = _body3faceUp.FindById<ContainerNode>("eyebrowR");
            _faceUpeyebrowL = _body3faceUp.FindById<ContainerNode>("eyebrowL");
            _faceUpeyePupilR = _body3faceUp.FindById<ContainerNode>("eyePupilR");
            _lips = _body3faceUp.FindById<ContainerNode>("lips");
            _up_lips = _body3faceUp.FindById<ContainerNode>("up_lips");
            _faceUpr = _body3faceUp.FindById<ContainerNode>("r");
            _faceUpl = _body3faceUp.FindById<ContainerNode>("l");
            _body5shoulderR = _body5.FindById<ContainerNode>("shoulderR");
            // Scoped to the left-shoulder container, so it is the container "forearmL" rather than
            // the _forearmL skinner found under _lucy.
            _shoulderLforearmL = _body4shoulderL.FindById<ContainerNode>("forearmL");
            _iamm = _lips.FindById<ContainerNode>("iamm");
            _upp_n_lips = _lips.FindById<ContainerNode>("upp_n_lips");
            _teeeeth = _lips.FindById<ContainerNode>("teeeeth");
            _forearmL2 = _shoulderLforearmL.FindById<ContainerNode>("forearmL2");
            // The base initialization runs last, after every field in this class has been
            // assigned.
            base.InitializeComponents();
        }
        #endregion
    }
}
