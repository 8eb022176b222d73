/*
 * Declares the state of OnBoardingTutorialView, a popup deriving from PopupV3<Monosyne.Unit> that
 * also implements ITutorialStepActivator; its SceneResource attribute names a scene object path
 * and selects ScreenConstructor.Injected and SceneVersion.V3. The declaration here holds only
 * fields. A few private ones serve the tutorial logic: an analytics dependency, two event-name
 * filters, the current step, a push-support flag and the scenario. Several hundred public ones are
 * typed as Monosyne scene nodes. None has an initializer, so every reference field starts null and
 * the flag starts false until something assigns it, and any code reading the node fields has to
 * run after that assignment.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Analytics;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.View.OnBoarding
{
    [SceneResource("Onboarding/Tutorial/sceneLucy@.object", ScreenConstructor.Injected, SceneVersion.V3)]
    public partial class OnBoardingTutorialView : PopupV3<Monosyne.Unit>, ITutorialStepActivator
    {
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor of this class, in any of its
        /// partial declarations; nothing declared here assigns it, and it stays null until a
        /// constructor does.
        /// </summary>
        private readonly ISlotomaniaAnalytics _analytics;
        /// <summary>
        /// The first of two filters of the same type kept side by side. Because both are readonly,
        /// each field stays bound to the instance given at construction, though readonly does not
        /// stop that filter object's own state from changing.
        /// </summary>
        private readonly EventFilterByEventName _stepActionActivatedFilter;
        /// <summary>
        /// Held in its own field rather than sharing the one above, so reading either field gets
        /// that field's own instance; swapping the two assignments would swap every use of them.
        /// </summary>
        private readonly EventFilterByEventName _stepCompletedFilter;
        /// <summary>
        /// Not readonly, so it can be reassigned at any time after construction; it starts null,
        /// and any member that reads it before the first assignment has to handle that null.
        /// </summary>
        private TutorialStepModel _currentStep;
        /// <summary>
        /// A bool field with no initializer starts false, so any check made before it is set sees
        /// false.
        /// </summary>
        private bool _isPushNotificationsSupported;
        /// <summary>
        /// Like the current step, it is reassignable outside a constructor and null until set; it
        /// is private, so only members of this class can change it.
        /// </summary>
        private OnBoardingTutorialScenario _tutorialScenario;
        /// <summary>
        /// From here on, every field is public, with no readonly and no initializer. Each starts
        /// null, and any code holding a reference to the view can overwrite it, so a value read
        /// once cannot be assumed to stay the same.
        /// </summary>
        public ControlNode _tutorialContainers;
        public ControlNode _shadowMob;
        public ControlNode _shadowHaxe;
        public ControlNode _lucy;
        public ControlNode _lucy_step4;
        public ControlNode _steps;
        /// <summary>
        /// Written without the Monosyne.Scene.V3 prefix that most fields here carry; it resolves
        /// through the using directive to the same MultilineBitmapTextNode type as the qualified
        /// fields, so the two spellings are interchangeable.
        /// </summary>
        public MultilineBitmapTextNode _tutorialStep4Txt;
        public ControlNode _stepslucy;
        /// <summary>
        /// The unqualified ButtonNode resolves through the Monosyne.Scene.V3.Widgets using
        /// directive to the same type as the fully qualified button fields below.
        /// </summary>
        public ButtonNode _touchZone;
        /// <summary>
        /// The step text fields do not share one type: most are MultilineBitmapTextNode, but the
        /// yes-button text is a plain BitmapTextNode. Code that sets text on all of them therefore
        /// has to use members both types offer or treat each type on its own.
        /// </summary>
        public Monosyne.Scene.V3.MultilineBitmapTextNode _tutorialStep1Txt;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _tutorialStep3NoBtnTxt;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _tutorialStep2Txt;
        public Monosyne.Scene.V3.BitmapTextNode _tutorialStep3YesBtnTxt;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _tutorialStep2NextTxt;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _tutorialStep3Txt;
        public Monosyne.Scene.V3.BitmapTextNode _txtAmount;
        /// <summary>
        /// Kept apart from _txtAmount above; nothing in these declarations links the container to
        /// that text node, so a change to one does not reach the other through these fields.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _coinsContainer;
        /// <summary>
        /// With _touchZone above and the two shadow coin buttons below, six ButtonNode fields are
        /// declared here, and they are the only button-typed fields in this declaration.
        /// </summary>
        public Monosyne.Scene.V3.Widgets.ButtonNode _yesBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _noBtn;
        public Monosyne.Scene.V3.ControlNode _lucyAnim;
        public Monosyne.Scene.V3.Widgets.ButtonNode _gameBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _shadowMobcoinsBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _shadowHaxecoinsBtn;
        /// <summary>
        /// The paired block starts here. Each _lucy field down to _lucyhand_v2_r_8 is followed by a
        /// _lucy_step4 field with the same remaining name and the same node type, so adding or
        /// retyping one field of a pair breaks that pattern unless its twin gets the same change.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyroot;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4root;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyglow;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4glow;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyellipse;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4ellipse;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucykofta_1;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4kofta_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyellipse_frame;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4ellipse_frame;
        /// <summary>
        /// The first of several IReadOnlyCollection fields. Each holds a number of nodes under one
        /// field and exposes a count and enumeration but no add or remove. Like the single-node
        /// fields, it is null rather than empty until assigned, so any loop over it needs a null
        /// check first.
        /// </summary>
        public IReadOnlyCollection<TexturedMeshNode> _lucylights_;
        public IReadOnlyCollection<TexturedMeshNode> _lucy_step4lights_;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhair_back;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hair_back;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyarm_l;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4arm_l;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhair_r_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hair_r_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyarm_r;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4arm_r;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhair_l_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hair_l_2;
        /// <summary>
        /// The element type varies between collection fields, here TexturedSkinnerNode and
        /// elsewhere TexturedMeshNode, so a helper typed for one element type cannot accept every
        /// collection declared here.
        /// </summary>
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_v2_l_1;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucy_step4hand_v2_l_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_l_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_l_3;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucybody;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4body;
        public Monosyne.Scene.V3.TexturedMeshNode _lucycard;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4card;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucywhite_r;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4white_r;
        public Monosyne.Scene.V3.TexturedMeshNode _lucypupil_r;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4pupil_r;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucywhite_l;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4white_l;
        public Monosyne.Scene.V3.TexturedMeshNode _lucypupil_l;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4pupil_l;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhead_2;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucy_step4head_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyblink_l_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4blink_l_2;
        public IReadOnlyCollection<TexturedMeshNode> _lucyhand_v3_r_5;
        public IReadOnlyCollection<TexturedMeshNode> _lucy_step4hand_v3_r_5;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v3_r_7;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v3_r_7;
        public IReadOnlyCollection<TexturedMeshNode> _lucyhand_v1_L_7;
        public IReadOnlyCollection<TexturedMeshNode> _lucy_step4hand_v1_L_7;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_1;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhand_v2_l_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hand_v2_l_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_l_4;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_l_4;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_l_5;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_l_5;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_l_v6;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_l_v6;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_47;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_47;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_r_32;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_r_32;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_r_33;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_r_33;
        public Monosyne.Scene.V3.TexturedMeshNode _lucycard2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4card2;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_8_r;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucy_step4hand_8_r;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_l_v5;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucy_step4hand_l_v5;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_6;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_6;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyblink_l_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4blink_l_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyblink_l_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4blink_l_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyblink_r_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4blink_r_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyblink_r_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4blink_r_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyblink_r_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4blink_r_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhair_l;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hair_l;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhair_r_3;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hair_r_3;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhair_r;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4hair_r;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucylocon;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4locon;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucya;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4a;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucye_i;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4e_i;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyl;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4l;
        public Monosyne.Scene.V3.TexturedMeshNode _lucym_p;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4m_p;
        public Monosyne.Scene.V3.TexturedMeshNode _lucymoutch;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4moutch;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyo_u;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4o_u;
        public Monosyne.Scene.V3.TexturedMeshNode _lucya_2_00018;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4a_2_00018;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_r_31;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_r_31;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_r_35;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_r_35;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_5;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_5;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_7;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_7;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_48;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_48;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucygift_hand_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucy_step4gift_hand_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucygift_cap_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4gift_cap_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_r_34;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_r_34;
        public Monosyne.Scene.V3.TexturedMeshNode _lucybrushL;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4brushL;
        public Monosyne.Scene.V3.TexturedMeshNode _lucybrushR;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4brushR;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyR_hand_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4R_hand_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyL_hand_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4L_hand_1;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyL_hand_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4L_hand_2;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyR_hand_rukav;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4R_hand_rukav;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyL_hand_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4L_hand_3;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyhand_v2_r_8;
        public Monosyne.Scene.V3.TexturedMeshNode _lucy_step4hand_v2_r_8;
        /// <summary>
        /// The paired block ends above, and from here fields carry neither prefix. Some, such as
        /// _glow, share the rest of their name with a prefixed pair above, but they are separate
        /// fields, and writing one does not touch the others.
        /// </summary>
        public Monosyne.Scene.V3.TexturedMeshNode _glow;
        public Monosyne.Scene.V3.TexturedMeshNode _handR;
        public Monosyne.Scene.V3.TexturedMeshNode _handLdown;
        public Monosyne.Scene.V3.TexturedSkinnerNode _faceDowOpen;
        /// <summary>
        /// _eyeWhitelR and _eyeWhitelL are skinner nodes, while _eyeWhitel further down is a mesh
        /// node, so the three are not interchangeable despite the shared stem.
        /// </summary>
        public Monosyne.Scene.V3.TexturedSkinnerNode _eyeWhitelR;
        public Monosyne.Scene.V3.TexturedSkinnerNode _eyeWhitelL;
        public Monosyne.Scene.V3.TexturedSkinnerNode _eyeLopened;
        public Monosyne.Scene.V3.TexturedSkinnerNode _eyeRopened;
        public Monosyne.Scene.V3.TexturedSkinnerNode _eyeRclosed;
        public Monosyne.Scene.V3.TexturedMeshNode _eye_closed_new;
        public Monosyne.Scene.V3.TexturedSkinnerNode _eyeLclosed;
        public Monosyne.Scene.V3.TexturedMeshNode _handLup;
        public Monosyne.Scene.V3.TexturedSkinnerNode _back_m;
        public Monosyne.Scene.V3.TexturedSkinnerNode _moutsh;
        public Monosyne.Scene.V3.TexturedSkinnerNode _fase_open;
        public Monosyne.Scene.V3.TexturedSkinnerNode _down_lips;
        public Monosyne.Scene.V3.TexturedSkinnerNode _fase_m2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _o;
        /// <summary>
        /// The box fields here are mesh nodes in down/up pairs for 1, 3 and 5. The names with 2 and
        /// 4 appear later as mesh collections with the _lucy prefix and as plain containers, so the
        /// same box naming maps to different field types.
        /// </summary>
        public Monosyne.Scene.V3.TexturedMeshNode _box5down;
        public Monosyne.Scene.V3.TexturedMeshNode _box5up;
        public Monosyne.Scene.V3.TexturedMeshNode _box3down;
        public Monosyne.Scene.V3.TexturedMeshNode _box3up;
        public Monosyne.Scene.V3.TexturedMeshNode _box1down;
        public Monosyne.Scene.V3.TexturedMeshNode _box1up;
        public Monosyne.Scene.V3.TexturedMeshNode _eye_closed2_new;
        /// <summary>
        /// The second yes-button text field, with the same BitmapTextNode type as
        /// _tutorialStep3YesBtnTxt; the no-button field below likewise matches
        /// _tutorialStep3NoBtnTxt's multiline type. Each field can be reassigned without
        /// reassigning its namesake.
        /// </summary>
        public Monosyne.Scene.V3.BitmapTextNode _yesBtntutorialStep3YesBtnTxt;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _noBtntutorialStep3NoBtnTxt;
        public Monosyne.Scene.V3.TexturedSkinnerNode _shoulderR;
        public Monosyne.Scene.V3.TexturedMeshNode _rukav2;
        public Monosyne.Scene.V3.TexturedMeshNode _1;
        public Monosyne.Scene.V3.TexturedMeshNode _2;
        public Monosyne.Scene.V3.TexturedMeshNode _3;
        public Monosyne.Scene.V3.TexturedMeshNode _4;
        public Monosyne.Scene.V3.TexturedMeshNode _5;
        public Monosyne.Scene.V3.TexturedSkinnerNode _6;
        public Monosyne.Scene.V3.TexturedSkinnerNode _rukav1;
        public Monosyne.Scene.V3.TexturedMeshNode _arm01;
        public Monosyne.Scene.V3.TexturedMeshNode _arm02;
        public Monosyne.Scene.V3.TexturedMeshNode _arm03;
        public Monosyne.Scene.V3.TexturedMeshNode _arm04;
        public Monosyne.Scene.V3.TexturedMeshNode _arm05;
        public Monosyne.Scene.V3.TexturedSkinnerNode _arm06;
        public Monosyne.Scene.V3.TexturedMeshNode _shoulder_new;
        public Monosyne.Scene.V3.TexturedMeshNode _arm_new;
        public Monosyne.Scene.V3.TexturedSkinnerNode _shoulderL;
        public Monosyne.Scene.V3.TexturedSkinnerNode _forearmL;
        public Monosyne.Scene.V3.TexturedMeshNode _mouthClosed;
        public Monosyne.Scene.V3.TexturedMeshNode _r;
        public Monosyne.Scene.V3.TexturedMeshNode _w;
        public Monosyne.Scene.V3.TexturedMeshNode _l;
        public Monosyne.Scene.V3.TexturedMeshNode _sH;
        public Monosyne.Scene.V3.TexturedMeshNode _tH;
        public Monosyne.Scene.V3.TexturedMeshNode _oU;
        public Monosyne.Scene.V3.TexturedMeshNode _fV;
        public Monosyne.Scene.V3.TexturedMeshNode _aEI;
        public Monosyne.Scene.V3.TexturedMeshNode _bMP;
        public Monosyne.Scene.V3.TexturedMeshNode _cDNSXZ;
        public Monosyne.Scene.V3.TexturedMeshNode _eyeWhitel;
        public Monosyne.Scene.V3.TexturedMeshNode _back_lips;
        public Monosyne.Scene.V3.TexturedSkinnerNode _mouth_new;
        public Monosyne.Scene.V3.TexturedSkinnerNode _fase_new;
        public Monosyne.Scene.V3.TexturedSkinnerNode _down_lip;
        public Monosyne.Scene.V3.TexturedSkinnerNode _o_new;
        /// <summary>
        /// Root containers with a trailing underscore in their names. They are separate fields from
        /// _lucyroot and _lucy_step4root above, although all four are ContainerNode, and they are
        /// the stems that every later rootall name extends.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_;
        /// <summary>
        /// A second pairing starts here: an earlier field, named with _stepslucy or _lucy, is
        /// followed by a _lucyAnim field with the same remaining name. Unlike the first block, the
        /// twins do not always share a type. The faceUp, eyebrowR, eyebrowL and hairBang twins pair
        /// a skinner with a mesh, and fase_m pairs a mesh with a skinner, so code that mirrors a
        /// change across the two sets has to respect each field's own type.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _stepslucyroot;
        public Monosyne.Scene.V3.ContainerNode _lucyAnimroot;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhairBack;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimhairBack;
        public Monosyne.Scene.V3.TexturedSkinnerNode _stepslucybody;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimbody;
        /// <summary>
        /// A collection with no _lucyAnim twin, unlike the pairs around it. The same holds for the
        /// box and coin collections below and, on the other side, for the two _lucyAnim eye
        /// collections.
        /// </summary>
        public IReadOnlyCollection<TexturedMeshNode> _lucyfaceDowClosed;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyfaceUp;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimfaceUp;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyeyePupilR;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimeyePupilR;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyeyePupilL;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimeyePupilL;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyeyebrowR;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimeyebrowR;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyeyebrowL;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimeyebrowL;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhairBang;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimhairBang;
        public IReadOnlyCollection<TexturedMeshNode> _lucybox2down;
        public IReadOnlyCollection<TexturedMeshNode> _lucybox2up;
        public IReadOnlyCollection<TexturedMeshNode> _lucycoin;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyteeth_down;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimteeth_down;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyteeth;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimteeth;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyfase_m;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimfase_m;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyupper_lip;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimupper_lip;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucym;
        public Monosyne.Scene.V3.TexturedMeshNode _lucyAnimm;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyhairL;
        public Monosyne.Scene.V3.TexturedSkinnerNode _lucyAnimhairL;
        public IReadOnlyCollection<TexturedMeshNode> _lucybox4down;
        public IReadOnlyCollection<TexturedMeshNode> _lucybox4up;
        public IReadOnlyCollection<TexturedMeshNode> _lucyAnimeyeOpened;
        public IReadOnlyCollection<TexturedMeshNode> _lucyAnimeyeClosed;
        /// <summary>
        /// _move begins a run of ContainerNode fields that lasts to the end of the class; no field
        /// from here on has a mesh, skinner, text or button type.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _move;
        public Monosyne.Scene.V3.ContainerNode _tap;
        /// <summary>
        /// Nine coin containers: the first is named _coin and the rest run from _coin2 to _coin9,
        /// so no _coin1 exists, and building these names from an index needs a special case for the
        /// first.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _coin;
        public Monosyne.Scene.V3.ContainerNode _coin2;
        public Monosyne.Scene.V3.ContainerNode _coin3;
        public Monosyne.Scene.V3.ContainerNode _coin4;
        public Monosyne.Scene.V3.ContainerNode _coin5;
        public Monosyne.Scene.V3.ContainerNode _coin6;
        public Monosyne.Scene.V3.ContainerNode _coin7;
        public Monosyne.Scene.V3.ContainerNode _coin8;
        public Monosyne.Scene.V3.ContainerNode _coin9;
        /// <summary>
        /// The numbered body containers are not declared in numeric order (_body3 and _body4 come
        /// before _body2, and _body11 before _body8), so position in the listing says nothing about
        /// the number.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _body;
        /// <summary>
        /// The rootall fields follow the _lucy/_lucy_step4 pairing, all as ContainerNode. Each name
        /// extends an earlier one by one bone segment; for example, _lucyrootall_bone56bone91
        /// extends _lucyrootall_bone56, which extends _lucyrootall_. They are listed by segment
        /// count with shorter names first, and the plain containers interleaved among them belong
        /// to neither set.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bone;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bone;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bone56;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bone56;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bone60;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bone60;
        public Monosyne.Scene.V3.ContainerNode _movebody;
        public Monosyne.Scene.V3.ContainerNode _boxes;
        public Monosyne.Scene.V3.ContainerNode _body3;
        public Monosyne.Scene.V3.ContainerNode _body4;
        public Monosyne.Scene.V3.ContainerNode _3Dbody;
        public Monosyne.Scene.V3.ContainerNode _body2;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bone56bone91;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bone56bone91;
        public Monosyne.Scene.V3.ContainerNode _back;
        public Monosyne.Scene.V3.ContainerNode _boxeshandR;
        public Monosyne.Scene.V3.ContainerNode _boxeshandLdown;
        public Monosyne.Scene.V3.ContainerNode _boxesbox1down;
        public Monosyne.Scene.V3.ContainerNode _box4down;
        public Monosyne.Scene.V3.ContainerNode _boxesbox5down;
        public Monosyne.Scene.V3.ContainerNode _faceUp;
        public Monosyne.Scene.V3.ContainerNode _body5;
        public Monosyne.Scene.V3.ContainerNode _body4shoulderL;
        public Monosyne.Scene.V3.ContainerNode _body6;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3;
        public Monosyne.Scene.V3.ContainerNode _neck;
        public Monosyne.Scene.V3.ContainerNode _backshoulderL;
        public Monosyne.Scene.V3.ContainerNode _backshoulderR;
        public Monosyne.Scene.V3.ContainerNode _handRbox3down;
        public Monosyne.Scene.V3.ContainerNode _box2down;
        public Monosyne.Scene.V3.ContainerNode _box1downbox1up;
        public Monosyne.Scene.V3.ContainerNode _box4up;
        public Monosyne.Scene.V3.ContainerNode _box5downbox5up;
        public Monosyne.Scene.V3.ContainerNode _hairBang;
        public Monosyne.Scene.V3.ContainerNode _hairBack;
        public Monosyne.Scene.V3.ContainerNode _eyebrowR;
        public Monosyne.Scene.V3.ContainerNode _eyebrowL;
        /// <summary>
        /// _eyePupilR is a container, while _lucyeyePupilR and _lucyAnimeyePupilR are mesh nodes.
        /// _faceUp, _hairBang, _hairBack and _eyebrowR also differ in type from their
        /// _lucy-prefixed namesakes, so a matching name does not mean a matching type.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _eyePupilR;
        public Monosyne.Scene.V3.ContainerNode _lips;
        public Monosyne.Scene.V3.ContainerNode _up_lips;
        public Monosyne.Scene.V3.ContainerNode _faceUpr;
        public Monosyne.Scene.V3.ContainerNode _faceUpl;
        public Monosyne.Scene.V3.ContainerNode _o_r;
        public Monosyne.Scene.V3.ContainerNode _o_l;
        public Monosyne.Scene.V3.ContainerNode _o_down;
        public Monosyne.Scene.V3.ContainerNode _body7;
        public Monosyne.Scene.V3.ContainerNode _body11;
        public Monosyne.Scene.V3.ContainerNode _shoulderLforearmL;
        /// <summary>
        /// At four segments, the names branch into bone4, bone54 and bone57 under
        /// _lucyrootall_bonebone2bone3, so three chains continue from that one prefix.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57;
        public Monosyne.Scene.V3.ContainerNode _neckfaceUp;
        public Monosyne.Scene.V3.ContainerNode _shoulderL1;
        public Monosyne.Scene.V3.ContainerNode _shoulderR1;
        public Monosyne.Scene.V3.ContainerNode _box3downbox3up;
        public Monosyne.Scene.V3.ContainerNode _box2up;
        public Monosyne.Scene.V3.ContainerNode _iamm;
        public Monosyne.Scene.V3.ContainerNode _upp_n_lips;
        public Monosyne.Scene.V3.ContainerNode _teeeeth;
        public Monosyne.Scene.V3.ContainerNode _body8;
        public Monosyne.Scene.V3.ContainerNode _body12;
        public Monosyne.Scene.V3.ContainerNode _forearmL2;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone92;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone92;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58;
        public Monosyne.Scene.V3.ContainerNode _faceDown;
        public Monosyne.Scene.V3.ContainerNode _faceUphairBang;
        public Monosyne.Scene.V3.ContainerNode _faceUpeyebrowR;
        public Monosyne.Scene.V3.ContainerNode _faceUpeyebrowL;
        public Monosyne.Scene.V3.ContainerNode _eyePupilL;
        public Monosyne.Scene.V3.ContainerNode _faceUpeyePupilR;
        public Monosyne.Scene.V3.ContainerNode _faceUphairBack;
        public Monosyne.Scene.V3.ContainerNode _hairL;
        public Monosyne.Scene.V3.ContainerNode _3Dface;
        public Monosyne.Scene.V3.ContainerNode _new_fase;
        public Monosyne.Scene.V3.ContainerNode _shoulderL1forearmL;
        public Monosyne.Scene.V3.ContainerNode _forearmR;
        public Monosyne.Scene.V3.ContainerNode _body9;
        public Monosyne.Scene.V3.ContainerNode _body13;
        /// <summary>
        /// At six segments, the bone4bone5 chain splits four ways, into bone6, bone13, bone21 and
        /// bone41, and bone54bone55 splits into bone69 and bone82; most later names share the
        /// prefix up to bone5.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone69;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone69;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61;
        public Monosyne.Scene.V3.ContainerNode _hairBang2;
        public Monosyne.Scene.V3.ContainerNode _new_faser;
        public Monosyne.Scene.V3.ContainerNode _new_fasel;
        public Monosyne.Scene.V3.ContainerNode _uplips;
        public Monosyne.Scene.V3.ContainerNode _downlips;
        public Monosyne.Scene.V3.ContainerNode _jam;
        public Monosyne.Scene.V3.ContainerNode _body14;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6bone7;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72;
        /// <summary>
        /// bone41 has five continuations at seven segments: bone42, bone46, bone48, bone50 and
        /// bone52. The bone82 branch below also has five (bone83, bone85, bone87, bone96 and
        /// bone101), of which bone87 and bone101 never take a further segment.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone42;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone46;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone48;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone50;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone50;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone52;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone52;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone69bone70;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone69bone70;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone83;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone83;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone85;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone85;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone87;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone87;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone96;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone101;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone101;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone62;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone62;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone88;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone93;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone99;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone99;
        public Monosyne.Scene.V3.ContainerNode _hairBang3;
        public Monosyne.Scene.V3.ContainerNode _teethh;
        public Monosyne.Scene.V3.ContainerNode _mouth;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone46bone47;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46bone47;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone46bone67;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46bone67;
        /// <summary>
        /// Under bone41bone48, three eight-segment names branch off, ending in bone49, bone59 and
        /// bone68; none of them is extended further.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone48bone49;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48bone49;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone48bone59;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48bone59;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone48bone68;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48bone68;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone50bone51;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone50bone51;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone52bone53;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone52bone53;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone69bone70bone71;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone69bone70bone71;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone83bone84;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone83bone84;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone85bone86;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone85bone86;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone96bone97;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96bone97;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone62bone63;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone62bone63;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone88bone89;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88bone89;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone93bone94;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93bone94;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone99bone100;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone99bone100;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43bone44;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43bone44;
        /// <summary>
        /// The bone96, bone88 and bone93 lines end here at nine segments with bone98, bone90 and
        /// bone95, and the bone41 line ends one level later with bone45.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone54bone55bone82bone96bone97bone98;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96bone97bone98;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone88bone89bone90;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88bone89bone90;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone57bone58bone61bone93bone94bone95;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93bone94bone95;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43bone44bone45;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43bone44bone45;
        /// <summary>
        /// At eleven segments, five chains remain, ending in bone11, bone18, bone26, bone34 and
        /// bone76; the bone6 chain stops one level later with bone12.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11bone12;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11bone12;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77;
        /// <summary>
        /// The bone13 chain ends here with bone20 at thirteen segments. The bone22 chain ends with
        /// bone29 at fourteen and the bone72 chain with bone81 at sixteen, which leaves only the
        /// bone30 chain to go deeper.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19bone20;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19bone20;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28bone29;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28bone29;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80bone81;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80bone81;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40;
        /// <summary>
        /// After bone40, the last chain continues with bone64, bone65 and bone66 rather than
        /// bone41, so the numbers inside one name need not rise by one from segment to segment.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64;
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65;
        /// <summary>
        /// The deepest name in the listing, with twenty segments after _lucy_step4rootall_, and the
        /// last field of the class; its _lucyrootall_ twin sits just above with the same segments.
        /// </summary>
        public Monosyne.Scene.V3.ContainerNode _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65bone66;
        public Monosyne.Scene.V3.ContainerNode _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65bone66;
    }
}
