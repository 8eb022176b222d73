/*
 * Runs a tutorial popup scene in which an animated character presents an unlocked feature, and
 * reports tutorial step progress back to its caller. InitializeComponents binds named scene nodes
 * to fields. The constructor then attaches a "step_completed" event filter to the lucyHaveFun
 * control, adds a fade node under the feature container and posts "show". A caller passes a step
 * in through ActivateStep, picks the feature to display with WithState, and learns through
 * StepCompleted when the scene emits "step_completed". Remove undoes that setup and closes the
 * popup, while the one-line helpers only post fixed event names to the state machines of four
 * controls.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Model;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Tutorial.View.OnBoarding
{
    /// <summary>
    /// Ties the class to the scene file at this path. Every id looked up in InitializeComponents
    /// and every event name posted by the helper methods has to exist in that scene, because the
    /// code here checks no lookup result and no event name.
    /// </summary>
    [SceneResource("Onboarding/Tutorial/UnlockFeatures/sceneLucyUnlockFeatures@.object")]
    public class OnBoardingUnlockFeatureView : PopupV3<Unit>, ITutorialStepActivator
    {
        /// <summary>
        /// The step last passed to ActivateStep. The step_completed filter reads it at the moment
        /// the event fires, so it is null until ActivateStep has run, and each later ActivateStep
        /// replaces it.
        /// </summary>
        private TutorialStepModel _currentStep;
        /// <summary>
        /// Created in the constructor and set to null by RemoveFadeNode, which uses the null as its
        /// marker that the node has already been detached.
        /// </summary>
        private FadeNode _fadeNode;
        /// <summary>
        /// Built once in the constructor. This same instance is added to and later removed from
        /// _lucyHaveFun's filters, which lets Remove detach exactly the filter this view installed.
        /// </summary>
        private readonly EventFilterByEventName _stepCompletedFilter;

        /// <summary>
        /// Four controls with their own state machines. _lucyUnlockFeatures is found first and is
        /// the parent used to find the other three, and the helper methods below drive all four by
        /// event name.
        /// </summary>
        public ControlNode _lucyUnlockFeatures;
        /// <summary>
        /// Search root for every character part and every collection, from _glow through the
        /// FindAllById groups.
        /// </summary>
        public ControlNode _lucy;
        /// <summary>
        /// Receives the WithState and UnlockedFeatureContainer_* events and hosts the fade node.
        /// </summary>
        public ControlNode _unlockedFeatureContainer;
        /// <summary>
        /// The step_completed filter is attached to this control's event filters, and the
        /// LucyHaveFun_* helpers post to its state machine.
        /// </summary>
        public ControlNode _lucyHaveFun;
        /// <summary>
        /// Looked up under _lucy and used only as the parent for _all_, the top of the bone chain.
        /// </summary>
        public ContainerNode _root;
        /// <summary>
        /// Single character parts found under _lucy by exact id. Each field name is the id with a
        /// leading underscore, lowercased where the id has capitals; for example, id R_hand_1
        /// becomes _r_hand_1.
        /// </summary>
        public TexturedMeshNode _glow;
        public TexturedMeshNode _ellipse;
        public TexturedSkinnerNode _kofta_1;
        public TexturedMeshNode _ellipse_frame;
        public TexturedSkinnerNode _hair_back;
        public TexturedSkinnerNode _arm_l;
        public TexturedSkinnerNode _hair_r_2;
        public TexturedSkinnerNode _arm_r;
        public TexturedSkinnerNode _hair_l_2;
        public TexturedMeshNode _hand_v2_l_3;
        public TexturedSkinnerNode _body;
        public TexturedMeshNode _card;
        public TexturedSkinnerNode _white_r;
        public TexturedMeshNode _pupil_r;
        public TexturedSkinnerNode _white_l;
        public TexturedMeshNode _pupil_l;
        public TexturedMeshNode _blink_l_2;
        public TexturedMeshNode _hand_v3_r_7;
        public TexturedMeshNode _hand_v2_r_1;
        public TexturedSkinnerNode _hand_v2_l_2;
        public TexturedMeshNode _hand_v2_l_4;
        public TexturedMeshNode _hand_v2_l_5;
        public TexturedMeshNode _hand_l_v6;
        public TexturedMeshNode _hand_v2_r_47;
        public TexturedMeshNode _hand_r_32;
        public TexturedMeshNode _hand_r_33;
        public TexturedMeshNode _card2;
        public TexturedMeshNode _hand_v2_r_6;
        public TexturedMeshNode _blink_l_1;
        public TexturedMeshNode _blink_l_3;
        public TexturedMeshNode _blink_r_3;
        public TexturedMeshNode _blink_r_1;
        public TexturedMeshNode _blink_r_2;
        public TexturedSkinnerNode _hair_l;
        public TexturedSkinnerNode _hair_r_3;
        public TexturedSkinnerNode _hair_r;
        public TexturedSkinnerNode _locon;
        public TexturedSkinnerNode _a;
        public TexturedSkinnerNode _e_i;
        public TexturedMeshNode _l;
        public TexturedMeshNode _m_p;
        public TexturedMeshNode _moutch;
        public TexturedMeshNode _o_u;
        public TexturedMeshNode _a_2_00018;
        public TexturedMeshNode _hand_r_31;
        public TexturedMeshNode _hand_r_35;
        public TexturedMeshNode _hand_v2_r_5;
        public TexturedMeshNode _hand_v2_r_7;
        public TexturedMeshNode _hand_v2_r_48;
        public TexturedSkinnerNode _gift_hand_2;
        public TexturedMeshNode _gift_cap_2;
        public TexturedMeshNode _hand_r_34;
        public TexturedMeshNode _brushL;
        public TexturedMeshNode _brushR;
        public TexturedMeshNode _r_hand_1;
        public TexturedMeshNode _l_hand_1;
        public TexturedMeshNode _l_hand_2;
        public TexturedMeshNode _r_hand_rukav;
        public TexturedMeshNode _l_hand_3;
        public TexturedMeshNode _hand_v2_r_8;
        /// <summary>
        /// Read-only collections filled by FindAllById under _lucy. Each field name puts lucy
        /// before the id; for example, id head_2 gives _lucyhead_2.
        /// </summary>
        public IReadOnlyCollection<TexturedMeshNode> _lucylights_;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_v2_l_1;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhead_2;
        public IReadOnlyCollection<TexturedMeshNode> _lucyhand_v3_r_5;
        public IReadOnlyCollection<TexturedMeshNode> _lucyhand_v1_L_7;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_8_r;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_l_v5;
        /// <summary>
        /// Bone containers that form a tree below _all_. Each one is found under its own parent
        /// bone rather than under _lucy, as spelled out in InitializeComponents.
        /// </summary>
        public ContainerNode _all_;
        public ContainerNode _bone;
        public ContainerNode _bone56;
        public ContainerNode _bone60;
        public ContainerNode _bone2;
        public ContainerNode _bone91;
        public ContainerNode _bone3;
        public ContainerNode _bone4;
        public ContainerNode _bone54;
        public ContainerNode _bone57;
        public ContainerNode _bone5;
        public ContainerNode _bone55;
        public ContainerNode _bone92;
        public ContainerNode _bone58;
        public ContainerNode _bone6;
        public ContainerNode _bone13;
        public ContainerNode _bone21;
        public ContainerNode _bone41;
        public ContainerNode _bone69;
        public ContainerNode _bone82;
        public ContainerNode _bone61;
        public ContainerNode _bone7;
        public ContainerNode _bone14;
        public ContainerNode _bone22;
        public ContainerNode _bone30;
        public ContainerNode _bone72;
        public ContainerNode _bone42;
        public ContainerNode _bone46;
        public ContainerNode _bone48;
        public ContainerNode _bone50;
        public ContainerNode _bone52;
        public ContainerNode _bone70;
        public ContainerNode _bone83;
        public ContainerNode _bone85;
        public ContainerNode _bone87;
        public ContainerNode _bone96;
        public ContainerNode _bone101;
        public ContainerNode _bone62;
        public ContainerNode _bone88;
        public ContainerNode _bone93;
        public ContainerNode _bone99;
        public ContainerNode _bone8;
        public ContainerNode _bone15;
        public ContainerNode _bone23;
        public ContainerNode _bone31;
        public ContainerNode _bone73;
        public ContainerNode _bone43;
        public ContainerNode _bone47;
        public ContainerNode _bone67;
        public ContainerNode _bone49;
        public ContainerNode _bone59;
        public ContainerNode _bone68;
        public ContainerNode _bone51;
        public ContainerNode _bone53;
        public ContainerNode _bone71;
        public ContainerNode _bone84;
        public ContainerNode _bone86;
        public ContainerNode _bone97;
        public ContainerNode _bone63;
        public ContainerNode _bone89;
        public ContainerNode _bone94;
        public ContainerNode _bone100;
        public ContainerNode _bone9;
        public ContainerNode _bone16;
        public ContainerNode _bone24;
        public ContainerNode _bone32;
        public ContainerNode _bone74;
        public ContainerNode _bone44;
        public ContainerNode _bone98;
        public ContainerNode _bone90;
        public ContainerNode _bone95;
        public ContainerNode _bone10;
        public ContainerNode _bone17;
        public ContainerNode _bone25;
        public ContainerNode _bone33;
        public ContainerNode _bone75;
        public ContainerNode _bone45;
        public ContainerNode _bone11;
        public ContainerNode _bone18;
        public ContainerNode _bone26;
        public ContainerNode _bone34;
        public ContainerNode _bone76;
        public ContainerNode _bone12;
        public ContainerNode _bone19;
        public ContainerNode _bone27;
        public ContainerNode _bone35;
        public ContainerNode _bone77;
        public ContainerNode _bone20;
        public ContainerNode _bone28;
        public ContainerNode _bone36;
        public ContainerNode _bone78;
        public ContainerNode _bone29;
        public ContainerNode _bone37;
        public ContainerNode _bone79;
        public ContainerNode _bone38;
        public ContainerNode _bone80;
        public ContainerNode _bone39;
        public ContainerNode _bone81;
        public ContainerNode _bone40;
        public ContainerNode _bone64;
        public ContainerNode _bone65;
        public ContainerNode _bone66;

        /// <summary>
        /// Raised by ActivateStep after _currentStep is updated. Both events start with an
        /// anonymous no-op handler, so they can be invoked without a null check when nobody has
        /// subscribed, and no subscriber can remove that handler.
        /// </summary>
        public event Action<TutorialStepModel> StepActionActivated = step => { };
        /// <summary>
        /// Raised from the step_completed filter with whatever _currentStep holds at that moment.
        /// That value is null if the scene sends the event before any ActivateStep call.
        /// </summary>
        public event Action<TutorialStepModel> StepCompleted = c => { };

        /// <summary>
        /// The body reads _lucyHaveFun and _unlockedFeatureContainer without assigning them. It
        /// therefore depends on InitializeComponents having filled those fields by the time the
        /// base constructor returns; otherwise the first access throws a NullReferenceException.
        /// </summary>
        public OnBoardingUnlockFeatureView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The lambda reads _currentStep when the event arrives, not when the filter is built,
            // so the step reported is the one most recently activated.
            _stepCompletedFilter = new EventFilterByEventName("step_completed", () =>
            {
                StepCompleted(_currentStep);
            });

            // Only step_completed events that reach this control's filters raise StepCompleted.
            _lucyHaveFun.EventFilters.Add(_stepCompletedFilter);

            // Built from the view's Game, with the 0.01f argument passed through unchanged.
            _fadeNode = new FadeNode(Game, 0.01f);
            // Placed under the feature container, and RemoveFadeNode later takes it back out of
            // that same container.
            _unlockedFeatureContainer.AddChild(_fadeNode);

            // Posted after the filter is attached, so a step_completed emitted from the show state
            // is already caught.
            LucyUnlockFeatures_Show();
        }

        /// <summary>
        /// Stores the step before raising StepActionActivated. A handler that causes step_completed
        /// synchronously is then reported with this step, not the previous one.
        /// </summary>
        public void ActivateStep(TutorialStepModel step)
        {
            _currentStep = step;
            StepActionActivated(step);
        }

        /// <summary>
        /// A second call does nothing: the null check skips the removal, and clearing the field
        /// keeps the node from being detached twice.
        /// </summary>
        private void RemoveFadeNode()
        {
            if (_fadeNode != null)
            {
                _unlockedFeatureContainer.RemoveChild(_fadeNode);
                _fadeNode = null;
            }
        }

        /// <summary>
        /// Tears down in a fixed order. The fade node comes out first, the top control goes back to
        /// its default state, and the step filter is detached so this view raises no further
        /// StepCompleted. The popup closes last.
        /// </summary>
        public void Remove()
        {
            RemoveFadeNode();

            // Posts default on _lucyUnlockFeatures, the counterpart of the show posted by the
            // constructor.
            LucyUnlockFeatures_Default();

            _lucyHaveFun.EventFilters.Remove(_stepCompletedFilter);

            // Closes with Unit.Nothing, the only result this popup produces under its
            // PopupV3<Unit> base.
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Selects the unlocked feature the container displays by sending the id's decimal text as
        /// an event. For example, WithState(351) sends "351", the same name
        /// UnlockedFeatureContainer_351 posts. An id with no matching state is not checked here,
        /// and the method returns this so it can be chained after construction.
        /// </summary>
        public OnBoardingUnlockFeatureView WithState(int unlockFeatureId)
        {
            // Sends through StateMachine.SendEvent with a ParamEvent<string>, while the helper
            // methods below go through PostStateMachineEvent, so the two routes reach the state
            // machine by different calls.
            _unlockedFeatureContainer.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>(unlockFeatureId.ToString()));

            return this;
        }

        /// <summary>
        /// Each helper posts one fixed event name to one control's state machine, and that string
        /// must match an event defined in the scene. Remove posts default here, and the constructor
        /// posts show through the next line.
        /// </summary>
        public void LucyUnlockFeatures_Default() =>_lucyUnlockFeatures.PostStateMachineEvent("default");
public void LucyUnlockFeatures_Show() =>_lucyUnlockFeatures.PostStateMachineEvent("show");
public void Lucy_Default() =>_lucy.PostStateMachineEvent("default");
/// <summary>
/// The Lucy_* helpers all target the character control, and each event name is the method suffix
/// spelled with underscores; for example, Lucy_Lusy6InWin posts Lusy_6_in_win.
/// </summary>
public void Lucy_Lusy10Anim() =>_lucy.PostStateMachineEvent("Lusy_10_anim");
public void Lucy_Lusy10New() =>_lucy.PostStateMachineEvent("Lusy_10_new");
/// <summary>
/// Here the method name drops an underscore: Lucy_Lusy12Anim posts Lusy_1_2_anim, and its repeat
/// variant posts Lusy_1_2_anim_repeat.
/// </summary>
public void Lucy_Lusy12Anim() =>_lucy.PostStateMachineEvent("Lusy_1_2_anim");
public void Lucy_Lusy2Anim() =>_lucy.PostStateMachineEvent("Lusy_2_anim");
public void Lucy_Lusy2Idle() =>_lucy.PostStateMachineEvent("Lusy_2_idle");
public void Lucy_Lusy2Out() =>_lucy.PostStateMachineEvent("Lusy_2_out");
public void Lucy_Lusy3Anim() =>_lucy.PostStateMachineEvent("Lusy_3_anim");
public void Lucy_Lusy3Idle() =>_lucy.PostStateMachineEvent("Lusy_3_idle");
public void Lucy_Lusy4Anim() =>_lucy.PostStateMachineEvent("Lusy_4_anim");
public void Lucy_Lusy4Idle() =>_lucy.PostStateMachineEvent("Lusy_4_idle");
public void Lucy_Lusy4Out() =>_lucy.PostStateMachineEvent("Lusy_4_out");
public void Lucy_Lusy5Anim() =>_lucy.PostStateMachineEvent("Lusy_5_anim");
public void Lucy_Lusy5Idle() =>_lucy.PostStateMachineEvent("Lusy_5_idle");
public void Lucy_Lusy5Out() =>_lucy.PostStateMachineEvent("Lusy_5_out");
/// <summary>
/// Lucy_Lusy6, Lucy_Lusy7, Lucy_Lusy8 and Lucy_Lusy9 post bare names with no anim or idle suffix,
/// so they are separate events from their suffixed neighbours.
/// </summary>
public void Lucy_Lusy6() =>_lucy.PostStateMachineEvent("Lusy_6");
public void Lucy_Lusy6Idle() =>_lucy.PostStateMachineEvent("Lusy_6_idle");
public void Lucy_Lusy6InWin() =>_lucy.PostStateMachineEvent("Lusy_6_in_win");
public void Lucy_Lusy6Out() =>_lucy.PostStateMachineEvent("Lusy_6_out");
public void Lucy_Lusy7() =>_lucy.PostStateMachineEvent("Lusy_7");
public void Lucy_Lusy7New() =>_lucy.PostStateMachineEvent("Lusy_7_new");
public void Lucy_Lusy7New2() =>_lucy.PostStateMachineEvent("Lusy_7_new2");
public void Lucy_Lusy8() =>_lucy.PostStateMachineEvent("Lusy_8");
public void Lucy_Lusy9() =>_lucy.PostStateMachineEvent("Lusy_9");
public void Lucy_LusyFTUEUICheering() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_cheering");
public void Lucy_LusyFTUEUIClap() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_clap");
public void Lucy_LusyFTUEUIHandsUp() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_hands_up");
public void Lucy_LusyFTUEUIIdle() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle");
public void Lucy_LusyFTUEUIIdle10anim() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim");
public void Lucy_LusyFTUEUILipsing() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_lipsing");
/// <summary>
/// Every Repeat variant posts the matching base name with _repeat appended; for example,
/// Lucy_Lusy4IdleRepeat posts Lusy_4_idle_repeat.
/// </summary>
public void Lucy_Lusy10AnimRepeat() =>_lucy.PostStateMachineEvent("Lusy_10_anim_repeat");
public void Lucy_Lusy10NewRepeat() =>_lucy.PostStateMachineEvent("Lusy_10_new_repeat");
public void Lucy_Lusy12AnimRepeat() =>_lucy.PostStateMachineEvent("Lusy_1_2_anim_repeat");
public void Lucy_Lusy2AnimRepeat() =>_lucy.PostStateMachineEvent("Lusy_2_anim_repeat");
public void Lucy_Lusy2IdleRepeat() =>_lucy.PostStateMachineEvent("Lusy_2_idle_repeat");
public void Lucy_Lusy2OutRepeat() =>_lucy.PostStateMachineEvent("Lusy_2_out_repeat");
public void Lucy_Lusy3AnimRepeat() =>_lucy.PostStateMachineEvent("Lusy_3_anim_repeat");
public void Lucy_Lusy3IdleRepeat() =>_lucy.PostStateMachineEvent("Lusy_3_idle_repeat");
public void Lucy_Lusy4AnimRepeat() =>_lucy.PostStateMachineEvent("Lusy_4_anim_repeat");
public void Lucy_Lusy4IdleRepeat() =>_lucy.PostStateMachineEvent("Lusy_4_idle_repeat");
public void Lucy_Lusy4OutRepeat() =>_lucy.PostStateMachineEvent("Lusy_4_out_repeat");
public void Lucy_Lusy5AnimRepeat() =>_lucy.PostStateMachineEvent("Lusy_5_anim_repeat");
public void Lucy_Lusy5IdleRepeat() =>_lucy.PostStateMachineEvent("Lusy_5_idle_repeat");
public void Lucy_Lusy5OutRepeat() =>_lucy.PostStateMachineEvent("Lusy_5_out_repeat");
public void Lucy_Lusy6Repeat() =>_lucy.PostStateMachineEvent("Lusy_6_repeat");
public void Lucy_Lusy6IdleRepeat() =>_lucy.PostStateMachineEvent("Lusy_6_idle_repeat");
public void Lucy_Lusy6InWinRepeat() =>_lucy.PostStateMachineEvent("Lusy_6_in_win_repeat");
public void Lucy_Lusy6OutRepeat() =>_lucy.PostStateMachineEvent("Lusy_6_out_repeat");
public void Lucy_Lusy7Repeat() =>_lucy.PostStateMachineEvent("Lusy_7_repeat");
public void Lucy_Lusy7NewRepeat() =>_lucy.PostStateMachineEvent("Lusy_7_new_repeat");
public void Lucy_Lusy7New2Repeat() =>_lucy.PostStateMachineEvent("Lusy_7_new2_repeat");
public void Lucy_Lusy8Repeat() =>_lucy.PostStateMachineEvent("Lusy_8_repeat");
public void Lucy_Lusy9Repeat() =>_lucy.PostStateMachineEvent("Lusy_9_repeat");
public void Lucy_LusyFTUEUICheeringRepeat() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_cheering_repeat");
public void Lucy_LusyFTUEUIClapRepeat() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_clap_repeat");
public void Lucy_LusyFTUEUIHandsUpRepeat() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_hands_up_repeat");
public void Lucy_LusyFTUEUIIdleRepeat() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_repeat");
public void Lucy_LusyFTUEUIIdle10animRepeat() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim_repeat");
public void Lucy_LusyFTUEUILipsingRepeat() =>_lucy.PostStateMachineEvent("Lusy_FTUE_UI_lipsing_repeat");
/// <summary>
/// These five post the same names WithState builds for ids 351, 5, 204, 78 and 388, but through
/// PostStateMachineEvent.
/// </summary>
public void UnlockedFeatureContainer_351() =>_unlockedFeatureContainer.PostStateMachineEvent("351");
public void UnlockedFeatureContainer_5() =>_unlockedFeatureContainer.PostStateMachineEvent("5");
public void UnlockedFeatureContainer_204() =>_unlockedFeatureContainer.PostStateMachineEvent("204");
public void UnlockedFeatureContainer_78() =>_unlockedFeatureContainer.PostStateMachineEvent("78");
public void UnlockedFeatureContainer_388() =>_unlockedFeatureContainer.PostStateMachineEvent("388");
/// <summary>
/// These two drive the control that also carries the step_completed filter.
/// </summary>
public void LucyHaveFun_Default() =>_lucyHaveFun.PostStateMachineEvent("default");
public void LucyHaveFun_Play() =>_lucyHaveFun.PostStateMachineEvent("play");
        /// <summary>
        /// Runs the lookups top-down: every FindById is called on a node assigned on an earlier
        /// line. Moving a line above its parent's assignment would make the lookup run on a null
        /// field. base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Only the top control is found from _sceneObject, and every other lookup searches
            // beneath it.
            _lucyUnlockFeatures = _sceneObject.FindById<ControlNode>("LucyUnlockFeatures");
            _lucy = _lucyUnlockFeatures.FindById<ControlNode>("Lucy");
            _unlockedFeatureContainer = _lucyUnlockFeatures.FindById<ControlNode>("unlockedFeatureContainer");
            _lucyHaveFun = _lucyUnlockFeatures.FindById<ControlNode>("lucyHaveFun");
            // From here on, character parts are searched under _lucy, and _root is kept for the
            // bone lookups at the end.
            _root = _lucy.FindById<ContainerNode>("root");
            _glow = _lucy.FindById<TexturedMeshNode>("glow");
            _ellipse = _lucy.FindById<TexturedMeshNode>("ellipse");
            _kofta_1 = _lucy.FindById<TexturedSkinnerNode>("kofta_1");
            _ellipse_frame = _lucy.FindById<TexturedMeshNode>("ellipse_frame");
            _hair_back = _lucy.FindById<TexturedSkinnerNode>("hair_back");
            _arm_l = _lucy.FindById<TexturedSkinnerNode>("arm_l");
            _hair_r_2 = _lucy.FindById<TexturedSkinnerNode>("hair_r_2");
            _arm_r = _lucy.FindById<TexturedSkinnerNode>("arm_r");
            _hair_l_2 = _lucy.FindById<TexturedSkinnerNode>("hair_l_2");
            _hand_v2_l_3 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_3");
            _body = _lucy.FindById<TexturedSkinnerNode>("body");
            _card = _lucy.FindById<TexturedMeshNode>("card");
            _white_r = _lucy.FindById<TexturedSkinnerNode>("white_r");
            _pupil_r = _lucy.FindById<TexturedMeshNode>("pupil_r");
            _white_l = _lucy.FindById<TexturedSkinnerNode>("white_l");
            _pupil_l = _lucy.FindById<TexturedMeshNode>("pupil_l");
            _blink_l_2 = _lucy.FindById<TexturedMeshNode>("blink_l_2");
            _hand_v3_r_7 = _lucy.FindById<TexturedMeshNode>("hand_v3_r_7");
            _hand_v2_r_1 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_1");
            _hand_v2_l_2 = _lucy.FindById<TexturedSkinnerNode>("hand_v2_l_2");
            _hand_v2_l_4 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_4");
            _hand_v2_l_5 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_5");
            _hand_l_v6 = _lucy.FindById<TexturedMeshNode>("hand_l_v6");
            _hand_v2_r_47 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_47");
            _hand_r_32 = _lucy.FindById<TexturedMeshNode>("hand_r_32");
            _hand_r_33 = _lucy.FindById<TexturedMeshNode>("hand_r_33");
            _card2 = _lucy.FindById<TexturedMeshNode>("card2");
            _hand_v2_r_6 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_6");
            _blink_l_1 = _lucy.FindById<TexturedMeshNode>("blink_l_1");
            _blink_l_3 = _lucy.FindById<TexturedMeshNode>("blink_l_3");
            _blink_r_3 = _lucy.FindById<TexturedMeshNode>("blink_r_3");
            _blink_r_1 = _lucy.FindById<TexturedMeshNode>("blink_r_1");
            _blink_r_2 = _lucy.FindById<TexturedMeshNode>("blink_r_2");
            _hair_l = _lucy.FindById<TexturedSkinnerNode>("hair_l");
            _hair_r_3 = _lucy.FindById<TexturedSkinnerNode>("hair_r_3");
            _hair_r = _lucy.FindById<TexturedSkinnerNode>("hair_r");
            _locon = _lucy.FindById<TexturedSkinnerNode>("locon");
            _a = _lucy.FindById<TexturedSkinnerNode>("a");
            _e_i = _lucy.FindById<TexturedSkinnerNode>("e_i");
            _l = _lucy.FindById<TexturedMeshNode>("l");
            _m_p = _lucy.FindById<TexturedMeshNode>("m_p");
            _moutch = _lucy.FindById<TexturedMeshNode>("moutch");
            _o_u = _lucy.FindById<TexturedMeshNode>("o_u");
            _a_2_00018 = _lucy.FindById<TexturedMeshNode>("a_2_00018");
            _hand_r_31 = _lucy.FindById<TexturedMeshNode>("hand_r_31");
            _hand_r_35 = _lucy.FindById<TexturedMeshNode>("hand_r_35");
            _hand_v2_r_5 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_5");
            _hand_v2_r_7 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_7");
            _hand_v2_r_48 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_48");
            _gift_hand_2 = _lucy.FindById<TexturedSkinnerNode>("gift_hand_2");
            _gift_cap_2 = _lucy.FindById<TexturedMeshNode>("gift_cap_2");
            _hand_r_34 = _lucy.FindById<TexturedMeshNode>("hand_r_34");
            _brushL = _lucy.FindById<TexturedMeshNode>("brushL");
            _brushR = _lucy.FindById<TexturedMeshNode>("brushR");
            // The scene ids on these lines start with capitals while the fields are lowercase, so
            // the lookup string has to stay exactly as written in the scene.
            _r_hand_1 = _lucy.FindById<TexturedMeshNode>("R_hand_1");
            _l_hand_1 = _lucy.FindById<TexturedMeshNode>("L_hand_1");
            _l_hand_2 = _lucy.FindById<TexturedMeshNode>("L_hand_2");
            _r_hand_rukav = _lucy.FindById<TexturedMeshNode>("R_hand_rukav");
            _l_hand_3 = _lucy.FindById<TexturedMeshNode>("L_hand_3");
            _hand_v2_r_8 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_8");
            // FindAllById gathers all nodes that carry the given id into a read-only collection,
            // rather than the single node FindById returns.
            _lucylights_ = _lucy.FindAllById<TexturedMeshNode>("lights_");
            _lucyhand_v2_l_1 = _lucy.FindAllById<TexturedSkinnerNode>("hand_v2_l_1");
            _lucyhead_2 = _lucy.FindAllById<TexturedSkinnerNode>("head_2");
            _lucyhand_v3_r_5 = _lucy.FindAllById<TexturedMeshNode>("hand_v3_r_5");
            _lucyhand_v1_L_7 = _lucy.FindAllById<TexturedMeshNode>("hand_v1_L_7");
            _lucyhand_8_r = _lucy.FindAllById<TexturedSkinnerNode>("hand_8_r");
            _lucyhand_l_v5 = _lucy.FindAllById<TexturedSkinnerNode>("hand_l_v5");
            // The bone chain is walked parent by parent from _all_. For instance, _bone66 is
            // reached through _bone40, _bone64 and _bone65, so each parent has to be assigned
            // before its child is looked up.
            _all_ = _root.FindById<ContainerNode>("all_");
            _bone = _all_.FindById<ContainerNode>("bone");
            _bone56 = _all_.FindById<ContainerNode>("bone56");
            _bone60 = _all_.FindById<ContainerNode>("bone60");
            // _bone, _bone56 and _bone60 are the three bones looked up directly under _all_; no
            // child is looked up under _bone60.
            _bone2 = _bone.FindById<ContainerNode>("bone2");
            _bone91 = _bone56.FindById<ContainerNode>("bone91");
            _bone3 = _bone2.FindById<ContainerNode>("bone3");
            _bone4 = _bone3.FindById<ContainerNode>("bone4");
            _bone54 = _bone3.FindById<ContainerNode>("bone54");
            _bone57 = _bone3.FindById<ContainerNode>("bone57");
            _bone5 = _bone4.FindById<ContainerNode>("bone5");
            _bone55 = _bone54.FindById<ContainerNode>("bone55");
            _bone92 = _bone54.FindById<ContainerNode>("bone92");
            _bone58 = _bone57.FindById<ContainerNode>("bone58");
            // _bone5 splits into four branches (bone6, bone13, bone21 and bone41), and each of
            // them is descended further in the lines below.
            _bone6 = _bone5.FindById<ContainerNode>("bone6");
            _bone13 = _bone5.FindById<ContainerNode>("bone13");
            _bone21 = _bone5.FindById<ContainerNode>("bone21");
            _bone41 = _bone5.FindById<ContainerNode>("bone41");
            _bone69 = _bone55.FindById<ContainerNode>("bone69");
            _bone82 = _bone55.FindById<ContainerNode>("bone82");
            _bone61 = _bone58.FindById<ContainerNode>("bone61");
            _bone7 = _bone6.FindById<ContainerNode>("bone7");
            _bone14 = _bone13.FindById<ContainerNode>("bone14");
            _bone22 = _bone21.FindById<ContainerNode>("bone22");
            _bone30 = _bone21.FindById<ContainerNode>("bone30");
            _bone72 = _bone21.FindById<ContainerNode>("bone72");
            _bone42 = _bone41.FindById<ContainerNode>("bone42");
            _bone46 = _bone41.FindById<ContainerNode>("bone46");
            _bone48 = _bone41.FindById<ContainerNode>("bone48");
            _bone50 = _bone41.FindById<ContainerNode>("bone50");
            _bone52 = _bone41.FindById<ContainerNode>("bone52");
            _bone70 = _bone69.FindById<ContainerNode>("bone70");
            _bone83 = _bone82.FindById<ContainerNode>("bone83");
            _bone85 = _bone82.FindById<ContainerNode>("bone85");
            _bone87 = _bone82.FindById<ContainerNode>("bone87");
            _bone96 = _bone82.FindById<ContainerNode>("bone96");
            _bone101 = _bone82.FindById<ContainerNode>("bone101");
            _bone62 = _bone61.FindById<ContainerNode>("bone62");
            _bone88 = _bone61.FindById<ContainerNode>("bone88");
            _bone93 = _bone61.FindById<ContainerNode>("bone93");
            _bone99 = _bone61.FindById<ContainerNode>("bone99");
            _bone8 = _bone7.FindById<ContainerNode>("bone8");
            _bone15 = _bone14.FindById<ContainerNode>("bone15");
            _bone23 = _bone22.FindById<ContainerNode>("bone23");
            _bone31 = _bone30.FindById<ContainerNode>("bone31");
            _bone73 = _bone72.FindById<ContainerNode>("bone73");
            _bone43 = _bone42.FindById<ContainerNode>("bone43");
            _bone47 = _bone46.FindById<ContainerNode>("bone47");
            _bone67 = _bone46.FindById<ContainerNode>("bone67");
            _bone49 = _bone48.FindById<ContainerNode>("bone49");
            _bone59 = _bone48.FindById<ContainerNode>("bone59");
            _bone68 = _bone48.FindById<ContainerNode>("bone68");
            _bone51 = _bone50.FindById<ContainerNode>("bone51");
            _bone53 = _bone52.FindById<ContainerNode>("bone53");
            _bone71 = _bone70.FindById<ContainerNode>("bone71");
            _bone84 = _bone83.FindById<ContainerNode>("bone84");
            _bone86 = _bone85.FindById<ContainerNode>("bone86");
            _bone97 = _bone96.FindById<ContainerNode>("bone97");
            _bone63 = _bone62.FindById<ContainerNode>("bone63");
            _bone89 = _bone88.FindById<ContainerNode>("bone89");
            _bone94 = _bone93.FindById<ContainerNode>("bone94");
            _bone100 = _bone99.FindById<ContainerNode>("bone100");
            _bone9 = _bone8.FindById<ContainerNode>("bone9");
            _bone16 = _bone15.FindById<ContainerNode>("bone16");
            _bone24 = _bone23.FindById<ContainerNode>("bone24");
            _bone32 = _bone31.FindById<ContainerNode>("bone32");
            _bone74 = _bone73.FindById<ContainerNode>("bone74");
            _bone44 = _bone43.FindById<ContainerNode>("bone44");
            _bone98 = _bone97.FindById<ContainerNode>("bone98");
            _bone90 = _bone89.FindById<ContainerNode>("bone90");
            _bone95 = _bone94.FindById<ContainerNode>("bone95");
            _bone10 = _bone9.FindById<ContainerNode>("bone10");
            _bone17 = _bone16.FindById<ContainerNode>("bone17");
            _bone25 = _bone24.FindById<ContainerNode>("bone25");
            _bone33 = _bone32.FindById<ContainerNode>("bone33");
            _bone75 = _bone74.FindById<ContainerNode>("bone75");
            _bone45 = _bone44.FindById<ContainerNode>("bone45");
            _bone11 = _bone10.FindById<ContainerNode>("bone11");
            _bone18 = _bone17.FindById<ContainerNode>("bone18");
            _bone26 = _bone25.FindById<ContainerNode>("bone26");
            _bone34 = _bone33.FindById<ContainerNode>("bone34");
            _bone76 = _bone75.FindById<ContainerNode>("bone76");
            _bone12 = _bone11.FindById<ContainerNode>("bone12");
            _bone19 = _bone18.FindById<ContainerNode>("bone19");
            _bone27 = _bone26.FindById<ContainerNode>("bone27");
            _bone35 = _bone34.FindById<ContainerNode>("bone35");
            _bone77 = _bone76.FindById<ContainerNode>("bone77");
            _bone20 = _bone19.FindById<ContainerNode>("bone20");
            _bone28 = _bone27.FindById<ContainerNode>("bone28");
            _bone36 = _bone35.FindById<ContainerNode>("bone36");
            _bone78 = _bone77.FindById<ContainerNode>("bone78");
            _bone29 = _bone28.FindById<ContainerNode>("bone29");
            _bone37 = _bone36.FindById<ContainerNode>("bone37");
            _bone79 = _bone78.FindById<ContainerNode>("bone79");
            _bone38 = _bone37.FindById<ContainerNode>("bone38");
            _bone80 = _bone79.FindById<ContainerNode>("bone80");
            _bone39 = _bone38.FindById<ContainerNode>("bone39");
            _bone81 = _bone80.FindById<ContainerNode>("bone81");
            _bone40 = _bone39.FindById<ContainerNode>("bone40");
            _bone64 = _bone40.FindById<ContainerNode>("bone64");
            _bone65 = _bone64.FindById<ContainerNode>("bone65");
            _bone66 = _bone65.FindById<ContainerNode>("bone66");
            // Called after all the lookups, so whatever the base class does at this step sees
            // every field already filled.
            base.InitializeComponents();
        }
    }
}
