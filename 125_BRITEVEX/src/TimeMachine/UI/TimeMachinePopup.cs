/*
 * Drives a popup scene with a hero, a machine, a battery progress bar and a six-node digit timer,
 * turning model data and button clicks into state-machine events and animation-player runs.
 * InitializeComponents resolves every node field from the scene by id. The constructor then wires
 * the button handlers, builds the timer control, and builds an animation controller fed by four
 * action sources. SetData and SetTriggerType must supply the model and trigger before OnShow reads
 * them, and UpdateBatteryState later swaps in a newer model. One animation player is shared by the
 * controller and ResetBattery, and Hide disposes it, so TimeTravel plays the reset before hiding.
 * Most of the file is one-line public helpers, each posting one fixed event name to one node.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.TimeMachine.Api;
using BRITEVEX.TimeMachine.UI.PopupActions;
using BRITEVEX.TimeMachine.UI.PopupActions.ActionSources;
using BRITEVEX.TimeMachine.UI.TimerUI;
using BRITEVEX.TimeMachine.UI.TimerUI.Contracts;
using XLog;
using System.Threading;

namespace BRITEVEX.TimeMachine.UI
{
    /// <summary>
    /// The pattern attribute has a {0} slot in the module folder name, and the SceneResource
    /// attribute names the concrete path with 0 in that slot, an internal screen constructor and
    /// the V_3 scene version. Renaming the scene folder or the object file therefore means editing
    /// both strings. Each id looked up in InitializeComponents must exist in the scene these paths
    /// point to.
    /// </summary>
    [SceneResourcePathPattern("TimeTravel/TimeTravelModule_{0}/scene@.object")]
    [SceneResource("TimeTravel/TimeTravelModule_0/scene@.object", ScreenConstructor.Internal,
        ContentSystem.Scenes.SceneVersion.V_3)]
    public class TimeMachinePopup : PopupV3<Monosyne.Unit>, IAnimationPlayerLogger
    {
        /// <summary>
        /// One static logger shared by every instance and named after the class. Log and LogChannel
        /// both write through it, and every message goes out at INFO level, whatever the field name
        /// says.
        /// </summary>
        private static readonly Logger ErrorLogger = LogManager.Default.GetLogger(nameof(TimeMachinePopup));

        /// <summary>
        /// Used only by ResetBattery, which both plays on this channel and waits for this channel
        /// to finish. The play and the wait are keyed to the same constant, so they stay matched as
        /// long as both use it.
        /// </summary>
        private const string TimeMachinePlayerChannel = "TimeMachinePlayerChannel";
        /// <summary>
        /// Created once in the constructor, shared with TimeMachineAnimationController and
        /// ResetBattery, and disposed in Hide. It is readonly and never recreated, so any play that
        /// reaches it after Hide runs against a disposed player.
        /// </summary>
        private readonly BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer _animationPlayer;
        /// <summary>
        /// The latest model from SetData or UpdateBatteryState. OnShow, the click handlers,
        /// DiscardSaveWin, ResetBattery and UpdateTimeToTravelButton all read it, so SetData has to
        /// have run before the popup is shown or any button is clicked.
        /// </summary>
        private TimeMachineModel _model;
        /// <summary>
        /// Set by SetTriggerType and read only in OnShow. It is tested with HasFlag, so it can
        /// carry several flags at once, and only the Levelup bit chooses which intro runs.
        /// </summary>
        private TriggerType _triggerType;
        /// <summary>
        /// Used only in ShowSaveWinAnimation. Next(3) returns 0, 1 or 2, which become the
        /// save_a_win events anim_0, anim_1 and anim_2.
        /// </summary>
        private Random _random;
        
        #region NodeFields

        /// <summary>
        /// Each field in this region is assigned in InitializeComponents by looking up a scene id
        /// under a parent found earlier. The constructor hands many of them to the action sources,
        /// the timer view and the controller, and those objects keep the references they were
        /// given. Reassigning a public field later therefore does not reach them.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _time_Travel_Screen;
        public Monosyne.Scene.V3.ControlNode _game;
        public Monosyne.Scene.V3.ControlNode _sounds;
        public Monosyne.Scene.V3.ControlNode _random_3_1;
        public ProgressBarNode _progress_bar;
        public Monosyne.Scene.V3.ControlNode _zaps;
        public RenderTargetNode _render_target_1;
        public RenderTargetNode _render_target_2;
        public RenderTargetNode _render_target_3;
        public RenderTargetNode _render_target_4;
        public Monosyne.Scene.V3.ControlNode _plasma;
        public Monosyne.Scene.V3.ControlNode _hero;
        public Monosyne.Scene.V3.ControlNode _random_4_1;
        public Monosyne.Scene.V3.ControlNode _machine;
        public Monosyne.Scene.V3.ControlNode _random_4_0;
        public Monosyne.Scene.V3.ControlNode _random_3_0;
        public Monosyne.Scene.V3.ControlNode _random_1;
        public Monosyne.Scene.V3.ControlNode _random_anim;
        /// <summary>
        /// Container of the six number nodes. It is used here only as the parent for their lookups.
        /// </summary>
        public ContainerNode _timer;
        public Monosyne.Scene.V3.ControlNode _txt;
        public Monosyne.Scene.V3.ControlNode _lose;
        public Monosyne.Scene.V3.ControlNode _win_anim;
        public RenderTargetNode _render_target_191;
        public RenderTargetNode _render_target_199;
        public Monosyne.Scene.V3.ControlNode _win;
        /// <summary>
        /// Its click handler asks the controller for a professor action. OnConfirmTimeTravelClick
        /// detaches that handler when travel is confirmed.
        /// </summary>
        public ButtonNode _screen_btn;
        public ButtonNode _btn_time_to_travel;
        public Monosyne.Scene.V3.ControlNode _save_a_win;
        public ButtonNode _btn_backToGame;
        public Monosyne.Scene.V3.ControlNode _dlg;
        public Monosyne.Scene.V3.ControlNode _buzz_mech_tubes_0;
        public Monosyne.Scene.V3.ControlNode _buzz_mech_tubes_1;
        public Monosyne.Scene.V3.ControlNode _buzz_mech_tubes_2;
        public Monosyne.Scene.V3.ControlNode _buzz_mech_tubes_3;
        public Monosyne.Scene.V3.ControlNode _bar_end;
        public Monosyne.Scene.V3.ControlNode _render_1;
        public Monosyne.Scene.V3.ControlNode _render_2;
        public Monosyne.Scene.V3.ControlNode _render_3;
        public Monosyne.Scene.V3.ControlNode _render_4;
        public RenderTargetNode _render_target_21;
        public RenderTargetNode _render_target_22;
        public RenderTargetNode _render_target_23;
        public RenderTargetNode _render_target_24;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_hair_down_right;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_hair_down_left;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_neck;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_body;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_ear_left;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_ear_right;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_right_eye;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_left_eye;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_throat;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_tongue;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_Teeth_bott;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_Teeth_top;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_face2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_face;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_face_close;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_bottom_lip;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_up_lip;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_hair_up;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_spectacles_rim;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_mustashe;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_pulling_olny_hand;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_forearm_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_finger_4_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_finger_3_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_finger_2_2;
        public Monosyne.Scene.V3.TexturedSkinnerNode _professor_finger_1_2;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_eyebrow_right;
        public Monosyne.Scene.V3.TexturedMeshNode _professor_eyebrow_left;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00000;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00009;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00004;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00014;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00013;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00046;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00010;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00045;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00001;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00008;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00040;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00019;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00017;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00015;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00047;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00002;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00003;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00005;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00012;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00041;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00011;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00042;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00039;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00022;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00018;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00044;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00043;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00006;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00007;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00048;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00020;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00016;
        public Monosyne.Scene.V3.TexturedMeshNode _head_win_seq_00021;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_gear_5;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_gear_4;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_gear_3;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_gear_2;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_gear_1;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_stick;
        public Monosyne.Scene.V3.TexturedMeshNode _machine_hummer;
        public Monosyne.Scene.V3.TexturedMeshNode _timer_txt;
        public Monosyne.Scene.V3.TexturedMeshNode _timer_panel;
        public Monosyne.Scene.V3.TexturedMeshNode _measuring_device_2_panel;
        public Monosyne.Scene.V3.TexturedMeshNode _measuring_device_2_arrow;
        public Monosyne.Scene.V3.TexturedMeshNode _measuring_device_2_hull;
        /// <summary>
        /// The timer view takes these in the order 1, 0, 3, 2, 5, 4. The helpers below post only
        /// digits 0 to 2 to _number_0 and 0 to 5 to _number_2 and _number_4, while _number_1,
        /// _number_3 and _number_5 take 0 to 9.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _number_5;
        public Monosyne.Scene.V3.ControlNode _number_4;
        public Monosyne.Scene.V3.ControlNode _number_3;
        public Monosyne.Scene.V3.ControlNode _number_2;
        public Monosyne.Scene.V3.ControlNode _number_1;
        public Monosyne.Scene.V3.ControlNode _number_0;
        public Monosyne.Scene.V3.ControlNode _txt_states;
        public Monosyne.Scene.V3.ControlNode _render_191;
        public Monosyne.Scene.V3.ControlNode _render_199;
        /// <summary>
        /// Found under _win and passed to the battery action source, together with the progress
        /// bar, the bar end, win and win_anim.
        /// </summary>
        public MultilineBitmapTextNode _txt_win;
        public ButtonNode _no_btn;
        public ButtonNode _yes_btn;
        /// <summary>
        /// The hero and machine subtrees each contain a node with id root. These two fields tell
        /// them apart by the parent prefix, and the ContainerNode chains further down start from
        /// them.
        /// </summary>
        public ContainerNode _heroroot;
        public ContainerNode _machineroot;
        /// <summary>
        /// Fields typed as read-only collections come from FindAllById, which keeps every match for
        /// an id instead of a single node. Each name joins the parent field's name with the id, for
        /// example hero plus Professor_forearm.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _heroProfessor_left_arm;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_hand_with_lever;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_forearm;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_finger_4;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_finger_3;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_finger_2;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_finger_1;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _heroforearm;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _heroProfessor_left_handle;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedSkinnerNode> _heroProfessor_top_left_handle;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _heroProfessor_spectacles_glasses_shimmer;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _herofist;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _herohandle_forward_1;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _herofist_down;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _herohandle_forward_2;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinemachine_big_gear;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinemachine_ring;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinepanel;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinepanel_2;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinemeasuring_device_1_arrow;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinemeasuring_device_1_hull;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00012;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00009;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00005;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00007;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00001;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00011;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00003;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00006;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00008;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00010;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00002;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00004;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00014;
        public System.Collections.Generic.IReadOnlyCollection<Monosyne.Scene.V3.TexturedMeshNode> _machinesteam_00013;
        /// <summary>
        /// Found inside the four render targets under _plasma. Each has a Default helper and its
        /// own show helper below.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _render_21;
        public Monosyne.Scene.V3.ControlNode _render_22;
        public Monosyne.Scene.V3.ControlNode _render_23;
        public Monosyne.Scene.V3.ControlNode _render_24;
        /// <summary>
        /// Container chain for the hero and machine rigs, resolved one level at a time from
        /// _heroroot and _machineroot. Several scene ids repeat under different parents, so some
        /// field names combine parent and id, such as _rootProfessor_body next to _professor_body.
        /// </summary>
        public ContainerNode _rootProfessor_body;
        public ContainerNode _professor_left_handle;
        public ContainerNode _professor_right_handle;
        public ContainerNode _professor_top_left_handle;
        public ContainerNode _professor_top_right_handle2;
        public ContainerNode _machine_big_gear;
        public ContainerNode _machine_big_gear2;
        public ContainerNode _rootmachine_gear_1;
        public ContainerNode _rootmachine_gear_2;
        public ContainerNode _rootmachine_gear_3;
        public ContainerNode _rootmachine_gear_4;
        public ContainerNode _rootmachine_gear_5;
        public ContainerNode _rootmachine_hummer;
        public ContainerNode _rootmachine_stick;
        public ContainerNode _measuring_device_1_hull;
        public ContainerNode _measuring_device_1_hull2;
        public ContainerNode _measuring_device_1_hull3;
        public ContainerNode _rootmeasuring_device_2_arrow;
        public ContainerNode _steam1;
        public ContainerNode _steam2;
        public ContainerNode _steam3;
        public ContainerNode _professor_body2;
        public ContainerNode _professor_top_left_handle2;
        public ContainerNode _professor_top_right_handle3;
        public ContainerNode _machine_ring;
        public ContainerNode _machine_ring2;
        public ContainerNode _measuring_device_1_arrow;
        public ContainerNode _panel4;
        public ContainerNode _measuring_device_1_arrow2;
        public ContainerNode _panel3;
        public ContainerNode _measuring_device_1_arrow3;
        public ContainerNode _panel5;
        public ContainerNode _professor_neck_main;
        public ContainerNode _professor_body4;
        public ContainerNode _professor_body5;
        public ContainerNode _professor_body6;
        public ContainerNode _professor_body7;
        public ContainerNode _professor_body8;
        public ContainerNode _professor_top_left_handle3;
        public ContainerNode _professor_top_right_handle4;
        /// <summary>
        /// This is the Professor_face container under Professor_neck_main. It is a different node
        /// from _professor_face, the skinner node found straight under hero. The companion field
        /// below does the same for Professor_neck.
        /// </summary>
        public ContainerNode _professor_neck_mainProfessor_face;
        public ContainerNode _professor_neck_mainProfessor_neck;
        public ContainerNode _professor_left_arm;
        public ContainerNode _professor_right_arm;
        public ContainerNode _professor_face5;
        public ContainerNode _professor_faceProfessor_Teeth_top;
        public ContainerNode _professor_faceProfessor_ear_left;
        public ContainerNode _professor_faceProfessor_ear_right;
        public ContainerNode _professor_face4;
        public ContainerNode _professor_faceProfessor_face2;
        public ContainerNode _professor_face3;
        public ContainerNode _professor_faceProfessor_hair_down_left;
        public ContainerNode _professor_hair_down_left3;
        public ContainerNode _professor_faceProfessor_hair_down_right;
        public ContainerNode _professor_hair_down_right4;
        public ContainerNode _professor_faceProfessor_hair_up;
        public ContainerNode _professor_hair_up9;
        public ContainerNode _professor_hair_up3;
        public ContainerNode _professor_hair_up5;
        public ContainerNode _professor_hair_up7;
        public ContainerNode _professor_faceProfessor_left_eye;
        public ContainerNode _professor_mustashe6;
        public ContainerNode _professor_mustashe2;
        public ContainerNode _professor_faceProfessor_right_eye;
        public ContainerNode _professor_faceProfessor_spectacles_rim;
        public ContainerNode _professor_faceProfessor_throat;
        public ContainerNode _head_win_seq;
        public ContainerNode _professor_forearm_left;
        public ContainerNode _professor_hand_with_lever;
        public ContainerNode _professor_forearm_right;
        public ContainerNode _professor_hand_with_lever5;
        public ContainerNode _forearm;
        public ContainerNode _forearm2;
        public ContainerNode _professor_forearm_right_2;
        public ContainerNode _professor_face5Professor_Teeth_bott;
        public ContainerNode _professor_face4Professor_eyebrow_left;
        public ContainerNode _professor_face4Professor_eyebrow_right;
        public ContainerNode _professor_hair_down_left2;
        public ContainerNode _professor_hair_down_left4;
        public ContainerNode _professor_hair_down_right2;
        public ContainerNode _professor_hair_down_right5;
        public ContainerNode _professor_hair_up2;
        public ContainerNode _professor_hair_up10;
        public ContainerNode _professor_hair_up4;
        public ContainerNode _professor_hair_up6;
        public ContainerNode _professor_hair_up8;
        public ContainerNode _professor_mustashe7;
        public ContainerNode _professor_mustashe3;
        public ContainerNode _professor_spectacles_glasses_shimmer;
        public ContainerNode _professor_spectacles_glasses_shimmer2;
        public ContainerNode _professor_throatProfessor_tongue;
        public ContainerNode _professor_forearm2;
        public ContainerNode _professor_hand_with_lever2;
        public ContainerNode _professor_forearm6;
        public ContainerNode _professor_hand_with_lever6;
        public ContainerNode _fist;
        public ContainerNode _fist2;
        public ContainerNode _fist3;
        public ContainerNode _professor_forearm9;
        public ContainerNode _professor_mustashe8;
        public ContainerNode _professor_mustashe4;
        public ContainerNode _professor_finger_1;
        public ContainerNode _professor_finger_3;
        public ContainerNode _professor_finger_5;
        public ContainerNode _professor_finger_7;
        public ContainerNode _professor_forearm3;
        public ContainerNode _professor_hand_with_lever3;
        public ContainerNode _professor_finger_9;
        public ContainerNode _professor_finger_11;
        public ContainerNode _professor_finger_13;
        public ContainerNode _professor_finger_15;
        public ContainerNode _professor_forearm7;
        public ContainerNode _professor_hand_with_lever7;
        public ContainerNode _handle_forward_1;
        public ContainerNode _handle_forward_2;
        public ContainerNode _professor_finger_17;
        public ContainerNode _professor_finger_19;
        public ContainerNode _professor_finger_21;
        public ContainerNode _professor_finger_23;
        public ContainerNode _professor_forearm10;
        public ContainerNode _professor_mustashe9;
        public ContainerNode _professor_mustashe5;
        public ContainerNode _professor_finger_2;
        public ContainerNode _professor_finger_4;
        public ContainerNode _professor_finger_6;
        public ContainerNode _professor_finger_8;
        public ContainerNode _professor_forearm4;
        public ContainerNode _professor_hand_with_lever4;
        public ContainerNode _professor_finger_10;
        public ContainerNode _professor_finger_12;
        public ContainerNode _professor_finger_14;
        public ContainerNode _professor_finger_16;
        public ContainerNode _professor_forearm8;
        public ContainerNode _professor_hand_with_lever8;
        public ContainerNode _handle_forward_3;
        public ContainerNode _handle_forward_4;
        public ContainerNode _professor_finger_18;
        public ContainerNode _professor_finger_20;
        public ContainerNode _professor_finger_22;
        public ContainerNode _professor_finger_24;
        public ContainerNode _professor_forearm11;
        public ContainerNode _professor_mustashe10;
        public ContainerNode _professor_mustashe11;
        public ContainerNode _professor_forearm_left2;
        public ContainerNode _professor_forearm_right2;
        public ContainerNode _professor_forearm_right4;

        #endregion
        /// <summary>
        /// The body uses node fields that only InitializeComponents assigns, so those lookups must
        /// have run before this body starts. The animation player is created before the controller
        /// because the controller takes it as an argument. The travel button is forced into a
        /// disabled state until OnShow works out its real state.
        /// </summary>
        public TimeMachinePopup(Monosyne.Scene.V3.ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) :
            base(node, contentManager)
        {
            // Back-to-game clicks go to the base Cancel, not to the local Hide. The confirmation
            // path disables this button and TimeTravel enables it again.
            _btn_backToGame.Clicked += Cancel;
            // The digit nodes go to the timer view in the pairs (1,0), (3,2), (5,4). The lambda
            // builds one TimerUnitControl from a first and a second digit node, so swapping
            // arguments would send digits to the wrong nodes.
            TimerControl = new TimerViewControl(new TimerView(_number_1, _number_0, _number_3, _number_2, _number_5, _number_4), (firstDigitNode, secondDigitNode) => new TimerUnitControl(firstDigitNode, secondDigitNode));
            // Driven by the scene node's frame pulse, with this popup as the logger that receives
            // the player's messages. The second argument is passed through as given.
            _animationPlayer = new BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer(node.GetFramePulse(), 1, this);
            // Yes and no are the buttons found inside _dlg. Yes confirms the travel through
            // OnConfirmTimeTravelClick, and no closes the dialog through DiscardSaveWin.
            _yes_btn.Clicked += OnConfirmTimeTravelClick;
            _no_btn.Clicked += OnDiscardTimeTravelClick;
            // Starts the travel button disabled and posts dis to it, so the button cannot be used
            // before OnShow has judged the model through UpdateTimeToTravelButton.
            _btn_time_to_travel.Disabled = true;
            _btn_time_to_travel.PostStateMachineEvent("dis");
            // The click is handled even when the travel conditions are not met. In that case
            // OnTimeTravelClick falls back to a professor action.
            _btn_time_to_travel.Clicked += OnTimeTravelClick;
            // OnConfirmTimeTravelClick later removes exactly this method group. The removal only
            // matches because both sides name the same method.
            _screen_btn.Clicked += OnScreenClick;
            // Four action sources are built from node fields and handed to the controller together
            // with CancellationToken.None, so this token never cancels the controller's work. The
            // player passed here is the same one ResetBattery plays through.
            AnimationTimeController = new TimeMachineAnimationController(_animationPlayer, CreateBackgroundActionSource(), CreateProfessorActionSource(), CreateMessageBarActionSource(), CreateBatteryActionSource(), CancellationToken.None);
            // One Random per popup instance, used only to pick the save-win animation.
            _random = new Random();
        }
        /// <summary>
        /// Collects the four buzz_mech_tubes nodes from the sounds subtree, in index order 0 to 3,
        /// and hands them to the background action source with the machine, zaps and plasma nodes.
        /// </summary>
        private TimeMachineBackgroundActionSource CreateBackgroundActionSource()
        {
            var buzzNodes = new[] { _buzz_mech_tubes_0, _buzz_mech_tubes_1, _buzz_mech_tubes_2, _buzz_mech_tubes_3 };
            return new TimeMachineBackgroundActionSource(_machine, _zaps, _plasma, buzzNodes);
        }

        /// <summary>
        /// The professor source gets the hero node and _random_anim, the two nodes that carry the
        /// anim, idle and random event families below.
        /// </summary>
        private TimeMachineProfessorActionSource CreateProfessorActionSource()
        {
            return new TimeMachineProfessorActionSource(_hero, _random_anim);
        }

        /// <summary>
        /// The message bar source combines _txt, its child _txt_states and _dlg, the node that also
        /// holds the yes and no buttons.
        /// </summary>
        private TimeMachineMessageBarActionSource CreateMessageBarActionSource()
        {
            return new TimeMachineMessageBarActionSource(_txt, _txt_states, _dlg);
        }

        /// <summary>
        /// The battery source takes the progress bar, its bar_end child, the win text, the win node
        /// and the win_anim node, in that order.
        /// </summary>
        private TimeMachineBatteryActionSource CreateBatteryActionSource()
        {
            return new TimeMachineBatteryActionSource(_progress_bar, _bar_end, _txt_win, _win, _win_anim);
        }

        /// <summary>
        /// Built once in the constructor and exposed so outside code can drive the digits. SetData
        /// seeds it with model.TimerCurrent.
        /// </summary>
        public ITimerViewControl TimerControl { get; }

        /// <summary>
        /// Assigned only in the constructor despite the private setter. Every method here uses it
        /// without a null check.
        /// </summary>
        public TimeMachineAnimationController AnimationTimeController { get; private set; }

        /// <summary>
        /// Must run before OnShow. It stores the model that OnShow and the click handlers read,
        /// gives the controller its initial data, and sets the timer to the model's current value.
        /// </summary>
        public void SetData(TimeMachineModel model)
        {
            _model = model;
            // The controller gets the model before any animation is requested. OnShow and
            // ShowSaveWinAnimation later ask it for battery and idle animations based on the same
            // model.
            AnimationTimeController.SetInitialData(model);
            // Sets the displayed time without going through the per-digit anim or static helpers
            // further down.
            TimerControl.SetTime(model.TimerCurrent);
        }

        /// <summary>
        /// Only stores the trigger. It takes effect the next time OnShow runs, so it has to be
        /// called before the popup is shown.
        /// </summary>
        public void SetTriggerType(TriggerType triggerType)
        {
            _triggerType = triggerType;
        }

        /// <summary>
        /// Plays the battery reset and waits for it, then hides, and only then turns the yes, back
        /// and travel buttons back on. The reset has to come first because Hide disposes the
        /// animation player that ResetBattery plays through.
        /// </summary>
        public async Task TimeTravel()
        {
            // Uses the current _model, so any model update meant to affect the reset must arrive
            // before this call.
            await ResetBattery();
            // Hide awaits the game node's Hide event, disposes the player and runs the base back
            // handling. It then returns here.
            await Hide();
            // Only the Disabled flags change here. No up or dis event is posted, so the travel
            // button's look stays whatever it was until UpdateTimeToTravelButton runs again.
            _yes_btn.Disabled = false;
            _btn_backToGame.Disabled = false;
            _btn_time_to_travel.Disabled = false;
        }

        /// <summary>
        /// An async void override. The base OnShow runs first, then one of two intro paths is
        /// awaited, and only after it finishes are the idle animations started and the travel
        /// button evaluated. No task is returned, so the caller cannot wait for or observe the work
        /// after the first await.
        /// </summary>
        public override async void OnShow()
        {
            base.OnShow();

            // A set Levelup bit chooses the save-win intro. Any other trigger shows the game and
            // runs the battery animation for the stored model.
            if (_triggerType.HasFlag(TriggerType.Levelup))
            {
                // Awaited, so idle animations do not start until the random save_a_win animation
                // has finished.
                await ShowSaveWinAnimation();
            }
            else
            {
                // Awaited, so the battery animation only starts once the game node's Show event
                // task has completed.
                await _game.PostStateMachineEventAsync("Show");
                // Awaited here, so the battery animation finishes before idle setup. In the
                // save-win branch the same call is started but not awaited.
                await AnimationTimeController.UpdateBatteryAnimation(_model);
            }

            // BatteryProgress is cast to int before idle setup. That changes nothing for an
            // integral value and truncates toward zero otherwise, so 3.7 would give 3. The flag is
            // true only when SavedWinAmount exceeds double.Epsilon, so 0 and negative amounts
            // count as no saved win.
            AnimationTimeController.InitializeIdleAnimations((int)_model.BatteryProgress, _model.SavedWinAmount > double.Epsilon);
            // Runs last, so the button reflects the model after the intro. With BatteryProgress 5,
            // BatterySize 5 and SavedWinAmount 120 the button ends up enabled with up, and any
            // other mix ends up disabled with dis.
            UpdateTimeToTravelButton();
        }

        /// <summary>
        /// Save-win intro. It posts show_save to the game node and waits for it, starts the battery
        /// animation without waiting, and then waits for one of three save_a_win animations chosen
        /// at random.
        /// </summary>
        private async Task ShowSaveWinAnimation()
        {
            // Must finish before the battery animation is started, because the next step follows
            // only after this await.
            await _game.PostStateMachineEventAsync($"show_save");
            // this have to be before anim_x (animation above the pic)
            AnimationTimeController.UpdateBatteryAnimation(_model);
            // Next(3) yields 0 to 2, so the posted event is anim_0, anim_1 or anim_2, the same
            // three names the Save_a_win_Anim helpers use.
            await _save_a_win.PostStateMachineEventAsync($"anim_{_random.Next(3)}");
        }

        /// <summary>
        /// Replaces the stored model and refreshes the travel button from it. It returns the
        /// controller's battery animation only when BatteryProgressDelta is nonzero. A zero delta
        /// returns an already completed task, so callers can always await the result.
        /// </summary>
        public Task UpdateBatteryState(TimeMachineModel model)
        {
            _model = model;
            // The button is refreshed before the delta check, so it follows the new model even
            // when no animation is played.
            UpdateTimeToTravelButton();
            // A delta of 0 skips the animation entirely. A delta of 2, for example, hands the
            // model to the controller, and the returned task finishes when that animation does.
            if (model.BatteryProgressDelta == 0)
                return Task.CompletedTask;
            return AnimationTimeController.UpdateBatteryAnimation(model);
        }

        /// <summary>
        /// The animation player created with this popup as its logger reports through here. Every
        /// message goes to the static logger at INFO.
        /// </summary>
        public void Log(string logText)
        {
            ErrorLogger.Log(LogLevel.INFO, logText);
        }

        /// <summary>
        /// channelId is ignored, so messages from every channel end up in the same INFO log with no
        /// channel information attached.
        /// </summary>
        public void LogChannel(string logText, string channelId)
        {
            Log(logText);
        }

        /// <summary>
        /// Replaces the base back handling with Hide. Hide calls base.OnBackButton at its end, so
        /// the base behaviour still runs, but only after the Hide event completes and the player
        /// has been disposed.
        /// </summary>
        protected override async void OnBackButton()
        {
            await Hide();
        }

        /// <summary>
        /// Uses the same condition as UpdateTimeToTravelButton. A full battery with a saved win
        /// above double.Epsilon opens the confirmation dialog, and anything else only asks for a
        /// professor action. For example, BatteryProgress 4 of BatterySize 5 with a saved win falls
        /// through to the professor action.
        /// </summary>
        private void OnTimeTravelClick()
        {
            // BatteryProgress must equal BatterySize exactly. A value above the size also falls
            // through to the professor action.
            if (_model.SavedWinAmount > double.Epsilon && _model.BatteryProgress == _model.BatterySize)
            {
                // Disabled before the dialog opens so the button cannot be pressed again while the
                // dialog is up. DiscardSaveWin and TimeTravel enable it again, and no dis event is
                // posted here.
                _btn_time_to_travel.Disabled = true;
                AnimationTimeController.ShowConfirmationDialog();
            }
            else
                AnimationTimeController.TryToPlayProfessorAction();
        }

        /// <summary>
        /// Disables back and yes and detaches the screen tap handler, so no professor action can
        /// start during travel. It then raises TimeTravelClick for outside code. TimeTravel enables
        /// yes and back again later.
        /// </summary>
        private void OnConfirmTimeTravelClick()
        {
            _btn_backToGame.Disabled = true;
            _yes_btn.Disabled = true;
            // Removes the handler attached in the constructor. Removing it when it is not attached
            // leaves the invocation list unchanged.
            _screen_btn.Clicked -= OnScreenClick;
            // Raised last, after the buttons are locked, so subscribers see the popup already in
            // its travel state.
            TimeTravelClick();
        }

        /// <summary>
        /// The task from DiscardSaveWin is not awaited. This handler returns at the first await
        /// inside it, and the rest runs as a continuation.
        /// </summary>
        private void OnDiscardTimeTravelClick()
        {
            DiscardSaveWin();
        }

        /// <summary>
        /// Disables no while the dialog-closing animation runs so it cannot start twice. It then
        /// enables no again, enables the travel button that OnTimeTravelClick disabled, and
        /// restarts the idle animations.
        /// </summary>
        private async Task DiscardSaveWin()
        {
            _no_btn.Disabled = true;
            // Awaited, so the buttons are only released once the controller's dialog-closing task
            // has completed.
            await AnimationTimeController.CloseTimeTravelDialog();
            _no_btn.Disabled = false;
            // Only the Disabled flag is set. The button's look is not reposted here, so it stays
            // whatever it was when the dialog opened.
            _btn_time_to_travel.Disabled = false;
            // Idle setup here passes (int)BatteryProgress minus BatteryProgressDelta, unlike
            // OnShow, which passes BatteryProgress alone. With progress 5 and delta 2, for
            // example, it passes 3, and a delta of 0 gives the same value OnShow would pass.
            AnimationTimeController.InitializeIdleAnimations((int)_model.BatteryProgress - _model.BatteryProgressDelta, _model.SavedWinAmount > double.Epsilon);
        }

        /// <summary>
        /// Attached in the constructor and removed on confirmation. While attached, it forwards
        /// every tap to the controller's professor action request.
        /// </summary>
        private void OnScreenClick()
        {
            AnimationTimeController.TryToPlayProfessorAction();
        }

        /// <summary>
        /// Plays the controller's reset animation for the current model on TimeMachinePlayerChannel
        /// and waits until that channel finishes. It passes CancellationToken.None, so the wait
        /// cannot be cancelled from here.
        /// </summary>
        private async Task ResetBattery()
        {
            // The animation is fetched from the controller at call time, so it reflects whatever
            // _model holds at that moment.
            await _animationPlayer.PlayAndWaitForChannelFinished(TimeMachinePlayerChannel, AnimationTimeController.GetResetBatteryAnimation(_model),System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Shared closing path for TimeTravel and OnBackButton. It waits for the Hide event on the
        /// game node, disposes the animation player, and then lets the base class run its back
        /// handling.
        /// </summary>
        private async Task Hide()
        {
            // Awaited, so the player is not disposed while the game node's Hide event task is
            // still pending.
            await _game.PostStateMachineEventAsync("Hide");
            // From here on the shared player is disposed. Anything playing through the controller
            // or ResetBattery must be finished before Hide is reached.
            _animationPlayer.Dispose();
            // Calls the base back handler directly, because this class's own OnBackButton override
            // would call Hide again.
            base.OnBackButton();
        }

        /// <summary>
        /// The one method here that sets both the travel button's Disabled flag and its look from
        /// the model. It yields up and enabled only when BatteryProgress equals BatterySize and
        /// SavedWinAmount exceeds double.Epsilon, and dis and disabled otherwise. For example, 5 of
        /// 5 with SavedWinAmount 0 gives dis.
        /// </summary>
        private void UpdateTimeToTravelButton()
        {
            // Both conditions must hold. A saved win of 120 with progress 4 of 5 still gives dis,
            // and so does a progress above the size.
            var eventPostfix = _model.BatteryProgress == _model.BatterySize && _model.SavedWinAmount > double.Epsilon ? "up" : "dis";
            // The flag is derived from the same postfix that is posted, so the flag and the visual
            // event cannot disagree after this method.
            _btn_time_to_travel.Disabled = eventPostfix == "dis";
            // Posts the event without awaiting it, so the method returns before the button's state
            // transition completes.
            _btn_time_to_travel.PostStateMachineEvent(eventPostfix);
        }

        /// <summary>
        /// Starts with an empty lambda, so invoking it in OnConfirmTimeTravelClick never hits a
        /// null delegate, even with no subscribers. Handlers added later run after that no-op.
        /// </summary>
        public event Action TimeTravelClick = () => { };

        /// <summary>
        /// From here down, each helper posts one fixed event name to one node without awaiting it.
        /// The async paths above use PostStateMachineEventAsync on _game when they need to wait.
        /// The names are plain strings, so a mistyped one is only caught at run time.
        /// </summary>
        public void Game_Init()
        {
            _game.PostStateMachineEvent("init");
        }

        public void Game_Show()
        {
            _game.PostStateMachineEvent("Show");
        }

        public void Game_ShowSave()
        {
            _game.PostStateMachineEvent("show_save");
        }

        public void Game_Idle()
        {
            _game.PostStateMachineEvent("Idle");
        }

        public void Game_Hide()
        {
            _game.PostStateMachineEvent("Hide");
        }

        /// <summary>
        /// _random_3_1, _random_4_1, _random_4_0, _random_3_0 and _random_1 have only default and
        /// show helpers, except that _random_3_1 also has random_3.
        /// </summary>
        public void Random_3_1_Default()
        {
            _random_3_1.PostStateMachineEvent("default");
        }

        public void Random_3_1_Show()
        {
            _random_3_1.PostStateMachineEvent("show");
        }

        public void Random_3_1_Random3()
        {
            _random_3_1.PostStateMachineEvent("random_3");
        }

        /// <summary>
        /// These target the bar_end child of the progress bar, the same node the battery action
        /// source receives.
        /// </summary>
        public void Bar_end_Default()
        {
            _bar_end.PostStateMachineEvent("default");
        }

        public void Bar_end_Anim()
        {
            _bar_end.PostStateMachineEvent("anim");
        }

        public void Bar_end_Hide()
        {
            _bar_end.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Zaps takes default and anim_0 to anim_3. The same node also goes to the background
        /// action source, so both paths post to one state machine.
        /// </summary>
        public void Zaps_Default()
        {
            _zaps.PostStateMachineEvent("default");
        }

        public void Zaps_Anim0()
        {
            _zaps.PostStateMachineEvent("anim_0");
        }

        public void Zaps_Anim1()
        {
            _zaps.PostStateMachineEvent("anim_1");
        }

        public void Zaps_Anim2()
        {
            _zaps.PostStateMachineEvent("anim_2");
        }

        public void Zaps_Anim3()
        {
            _zaps.PostStateMachineEvent("anim_3");
        }

        /// <summary>
        /// Each of the four render nodes has only default and its own show event, and the show
        /// names differ per node. That is why every node has a separate helper instead of a shared
        /// one.
        /// </summary>
        public void Render_1_Default()
        {
            _render_1.PostStateMachineEvent("default");
        }

        public void Render_1_Show111()
        {
            _render_1.PostStateMachineEvent("show_111");
        }

        public void Render_2_Default()
        {
            _render_2.PostStateMachineEvent("default");
        }

        public void Render_2_Show112()
        {
            _render_2.PostStateMachineEvent("show_112");
        }

        public void Render_3_Default()
        {
            _render_3.PostStateMachineEvent("default");
        }

        public void Render_3_Show113()
        {
            _render_3.PostStateMachineEvent("show_113");
        }

        public void Render_4_Default()
        {
            _render_4.PostStateMachineEvent("default");
        }

        public void Render_4_Show114()
        {
            _render_4.PostStateMachineEvent("show_114");
        }

        /// <summary>
        /// Plasma has default, anim_0 to anim_3 and random_2. The node also goes to the background
        /// action source with machine and zaps.
        /// </summary>
        public void Plasma_Default()
        {
            _plasma.PostStateMachineEvent("default");
        }

        public void Plasma_Anim0()
        {
            _plasma.PostStateMachineEvent("anim_0");
        }

        public void Plasma_Anim1()
        {
            _plasma.PostStateMachineEvent("anim_1");
        }

        public void Plasma_Anim2()
        {
            _plasma.PostStateMachineEvent("anim_2");
        }

        public void Plasma_Anim3()
        {
            _plasma.PostStateMachineEvent("anim_3");
        }

        public void Plasma_Random2()
        {
            _plasma.PostStateMachineEvent("random_2");
        }

        /// <summary>
        /// The render nodes under plasma's four render targets follow the same
        /// default-plus-own-show pattern as render_1 to render_4.
        /// </summary>
        public void Render_21_Default()
        {
            _render_21.PostStateMachineEvent("default");
        }

        public void Render_21_Show121()
        {
            _render_21.PostStateMachineEvent("show_121");
        }

        public void Render_22_Default()
        {
            _render_22.PostStateMachineEvent("default");
        }

        public void Render_22_Show122()
        {
            _render_22.PostStateMachineEvent("show_122");
        }

        public void Render_23_Default()
        {
            _render_23.PostStateMachineEvent("default");
        }

        public void Render_23_Show123()
        {
            _render_23.PostStateMachineEvent("show_123");
        }

        public void Render_24_Default()
        {
            _render_24.PostStateMachineEvent("default");
        }

        public void Render_24_Show124()
        {
            _render_24.PostStateMachineEvent("show_124");
        }

        /// <summary>
        /// The largest event family. _hero is also given to the professor action source, so these
        /// names must match the hero state machine exactly.
        /// </summary>
        public void Hero_Default()
        {
            _hero.PostStateMachineEvent("default");
        }

        public void Hero_Anim1()
        {
            _hero.PostStateMachineEvent("anim_1");
        }

        public void Hero_Anim2()
        {
            _hero.PostStateMachineEvent("anim_2");
        }

        public void Hero_Anim3()
        {
            _hero.PostStateMachineEvent("anim_3");
        }

        public void Hero_Anim4()
        {
            _hero.PostStateMachineEvent("anim_4");
        }

        public void Hero_Anim0()
        {
            _hero.PostStateMachineEvent("anim_0");
        }

        public void Hero_Idle0()
        {
            _hero.PostStateMachineEvent("idle_0");
        }

        public void Hero_Idle1()
        {
            _hero.PostStateMachineEvent("idle_1");
        }

        public void Hero_Idle2()
        {
            _hero.PostStateMachineEvent("idle_2");
        }

        public void Hero_Lose()
        {
            _hero.PostStateMachineEvent("lose");
        }

        public void Hero_PopUpIdle()
        {
            _hero.PostStateMachineEvent("pop_up_idle");
        }

        public void Hero_PopUpIntro()
        {
            _hero.PostStateMachineEvent("pop_up_intro");
        }

        public void Hero_PopUpOutro()
        {
            _hero.PostStateMachineEvent("pop_up_outro");
        }

        public void Hero_ProgressBar0()
        {
            _hero.PostStateMachineEvent("progress_bar_0");
        }

        public void Hero_ProgressBar1()
        {
            _hero.PostStateMachineEvent("progress_bar_1");
        }

        public void Hero_ProgressBar2()
        {
            _hero.PostStateMachineEvent("progress_bar_2");
        }

        public void Hero_ProgressBar3()
        {
            _hero.PostStateMachineEvent("progress_bar_3");
        }

        public void Hero_Random0()
        {
            _hero.PostStateMachineEvent("random_0");
        }

        public void Hero_Random1()
        {
            _hero.PostStateMachineEvent("random_1");
        }

        public void Hero_Random2()
        {
            _hero.PostStateMachineEvent("random_2");
        }

        public void Hero_Random3()
        {
            _hero.PostStateMachineEvent("random_3");
        }

        public void Hero_Random4()
        {
            _hero.PostStateMachineEvent("random_4");
        }

        public void Hero_Random5()
        {
            _hero.PostStateMachineEvent("random_5");
        }

        public void Hero_SaveAWin0()
        {
            _hero.PostStateMachineEvent("save_a_win_0");
        }

        public void Hero_SaveAWin1()
        {
            _hero.PostStateMachineEvent("save_a_win_1");
        }

        public void Hero_SaveAWin2()
        {
            _hero.PostStateMachineEvent("save_a_win_2");
        }

        public void Hero_Static()
        {
            _hero.PostStateMachineEvent("static");
        }

        public void Hero_Win()
        {
            _hero.PostStateMachineEvent("win");
        }

        /// <summary>
        /// Each base hero event from anim_0 through win has a _repeat twin, posted by the matching
        /// Repeat helper.
        /// </summary>
        public void Hero_Anim0Repeat()
        {
            _hero.PostStateMachineEvent("anim_0_repeat");
        }

        public void Hero_Anim1Repeat()
        {
            _hero.PostStateMachineEvent("anim_1_repeat");
        }

        public void Hero_Anim2Repeat()
        {
            _hero.PostStateMachineEvent("anim_2_repeat");
        }

        public void Hero_Anim3Repeat()
        {
            _hero.PostStateMachineEvent("anim_3_repeat");
        }

        public void Hero_Anim4Repeat()
        {
            _hero.PostStateMachineEvent("anim_4_repeat");
        }

        public void Hero_Idle0Repeat()
        {
            _hero.PostStateMachineEvent("idle_0_repeat");
        }

        public void Hero_Idle1Repeat()
        {
            _hero.PostStateMachineEvent("idle_1_repeat");
        }

        public void Hero_Idle2Repeat()
        {
            _hero.PostStateMachineEvent("idle_2_repeat");
        }

        public void Hero_LoseRepeat()
        {
            _hero.PostStateMachineEvent("lose_repeat");
        }

        public void Hero_PopUpIdleRepeat()
        {
            _hero.PostStateMachineEvent("pop_up_idle_repeat");
        }

        public void Hero_PopUpIntroRepeat()
        {
            _hero.PostStateMachineEvent("pop_up_intro_repeat");
        }

        public void Hero_PopUpOutroRepeat()
        {
            _hero.PostStateMachineEvent("pop_up_outro_repeat");
        }

        public void Hero_ProgressBar0Repeat()
        {
            _hero.PostStateMachineEvent("progress_bar_0_repeat");
        }

        public void Hero_ProgressBar1Repeat()
        {
            _hero.PostStateMachineEvent("progress_bar_1_repeat");
        }

        public void Hero_ProgressBar2Repeat()
        {
            _hero.PostStateMachineEvent("progress_bar_2_repeat");
        }

        public void Hero_ProgressBar3Repeat()
        {
            _hero.PostStateMachineEvent("progress_bar_3_repeat");
        }

        public void Hero_Random0Repeat()
        {
            _hero.PostStateMachineEvent("random_0_repeat");
        }

        public void Hero_Random1Repeat()
        {
            _hero.PostStateMachineEvent("random_1_repeat");
        }

        public void Hero_Random2Repeat()
        {
            _hero.PostStateMachineEvent("random_2_repeat");
        }

        public void Hero_Random3Repeat()
        {
            _hero.PostStateMachineEvent("random_3_repeat");
        }

        public void Hero_Random4Repeat()
        {
            _hero.PostStateMachineEvent("random_4_repeat");
        }

        public void Hero_Random5Repeat()
        {
            _hero.PostStateMachineEvent("random_5_repeat");
        }

        public void Hero_SaveAWin0Repeat()
        {
            _hero.PostStateMachineEvent("save_a_win_0_repeat");
        }

        public void Hero_SaveAWin1Repeat()
        {
            _hero.PostStateMachineEvent("save_a_win_1_repeat");
        }

        public void Hero_SaveAWin2Repeat()
        {
            _hero.PostStateMachineEvent("save_a_win_2_repeat");
        }

        public void Hero_StaticRepeat()
        {
            _hero.PostStateMachineEvent("static_repeat");
        }

        public void Hero_WinRepeat()
        {
            _hero.PostStateMachineEvent("win_repeat");
        }

        public void Random_4_1_Default()
        {
            _random_4_1.PostStateMachineEvent("default");
        }

        public void Random_4_1_Show()
        {
            _random_4_1.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Machine events are a subset of the hero set: default, anim_0 to anim_3, save_a_win,
        /// static and win. All but default also have a _repeat form below.
        /// </summary>
        public void Machine_Default()
        {
            _machine.PostStateMachineEvent("default");
        }

        public void Machine_Anim1()
        {
            _machine.PostStateMachineEvent("anim_1");
        }

        public void Machine_Anim2()
        {
            _machine.PostStateMachineEvent("anim_2");
        }

        public void Machine_Anim3()
        {
            _machine.PostStateMachineEvent("anim_3");
        }

        public void Machine_Anim0()
        {
            _machine.PostStateMachineEvent("anim_0");
        }

        public void Machine_SaveAWin()
        {
            _machine.PostStateMachineEvent("save_a_win");
        }

        public void Machine_Static()
        {
            _machine.PostStateMachineEvent("static");
        }

        public void Machine_Win()
        {
            _machine.PostStateMachineEvent("win");
        }

        /// <summary>
        /// Repeat twins of the machine events above, each with _repeat added to the base name.
        /// </summary>
        public void Machine_Anim0Repeat()
        {
            _machine.PostStateMachineEvent("anim_0_repeat");
        }

        public void Machine_Anim1Repeat()
        {
            _machine.PostStateMachineEvent("anim_1_repeat");
        }

        public void Machine_Anim2Repeat()
        {
            _machine.PostStateMachineEvent("anim_2_repeat");
        }

        public void Machine_Anim3Repeat()
        {
            _machine.PostStateMachineEvent("anim_3_repeat");
        }

        public void Machine_SaveAWinRepeat()
        {
            _machine.PostStateMachineEvent("save_a_win_repeat");
        }

        public void Machine_StaticRepeat()
        {
            _machine.PostStateMachineEvent("static_repeat");
        }

        public void Machine_WinRepeat()
        {
            _machine.PostStateMachineEvent("win_repeat");
        }

        public void Random_4_0_Default()
        {
            _random_4_0.PostStateMachineEvent("default");
        }

        public void Random_4_0_Show()
        {
            _random_4_0.PostStateMachineEvent("show");
        }

        public void Random_3_0_Default()
        {
            _random_3_0.PostStateMachineEvent("default");
        }

        public void Random_3_0_Show()
        {
            _random_3_0.PostStateMachineEvent("show");
        }

        public void Random_1_Default()
        {
            _random_1.PostStateMachineEvent("default");
        }

        public void Random_1_Show()
        {
            _random_1.PostStateMachineEvent("show");
        }

        /// <summary>
        /// _random_anim is the second node given to the professor action source. Besides default
        /// and anim_0 to anim_5, it has anim_idle_0 to anim_idle_4.
        /// </summary>
        public void Random_anim_Default()
        {
            _random_anim.PostStateMachineEvent("default");
        }

        public void Random_anim_Anim0()
        {
            _random_anim.PostStateMachineEvent("anim_0");
        }

        public void Random_anim_Anim1()
        {
            _random_anim.PostStateMachineEvent("anim_1");
        }

        public void Random_anim_Anim2()
        {
            _random_anim.PostStateMachineEvent("anim_2");
        }

        public void Random_anim_Anim3()
        {
            _random_anim.PostStateMachineEvent("anim_3");
        }

        public void Random_anim_Anim4()
        {
            _random_anim.PostStateMachineEvent("anim_4");
        }

        public void Random_anim_Anim5()
        {
            _random_anim.PostStateMachineEvent("anim_5");
        }

        public void Random_anim_AnimIdle0()
        {
            _random_anim.PostStateMachineEvent("anim_idle_0");
        }

        public void Random_anim_AnimIdle1()
        {
            _random_anim.PostStateMachineEvent("anim_idle_1");
        }

        public void Random_anim_AnimIdle2()
        {
            _random_anim.PostStateMachineEvent("anim_idle_2");
        }

        public void Random_anim_AnimIdle3()
        {
            _random_anim.PostStateMachineEvent("anim_idle_3");
        }

        public void Random_anim_AnimIdle4()
        {
            _random_anim.PostStateMachineEvent("anim_idle_4");
        }

        /// <summary>
        /// win_vo and progress_vo_0 to progress_vo_3 also go to _random_anim, so they share one
        /// state machine with the anim and idle events above.
        /// </summary>
        public void Random_anim_WinVo()
        {
            _random_anim.PostStateMachineEvent("win_vo");
        }

        public void Random_anim_ProgressVo0()
        {
            _random_anim.PostStateMachineEvent("progress_vo_0");
        }

        public void Random_anim_ProgressVo1()
        {
            _random_anim.PostStateMachineEvent("progress_vo_1");
        }

        public void Random_anim_ProgressVo2()
        {
            _random_anim.PostStateMachineEvent("progress_vo_2");
        }

        public void Random_anim_ProgressVo3()
        {
            _random_anim.PostStateMachineEvent("progress_vo_3");
        }

        /// <summary>
        /// These three target _random_anim. The Dlg helpers further down target the separate _dlg
        /// node.
        /// </summary>
        public void Random_anim_OpenDialog()
        {
            _random_anim.PostStateMachineEvent("open_dialog");
        }

        public void Random_anim_IdleDialog()
        {
            _random_anim.PostStateMachineEvent("idle_dialog");
        }

        public void Random_anim_CloseDialog()
        {
            _random_anim.PostStateMachineEvent("close_dialog");
        }

        /// <summary>
        /// Each number node takes an N_anim event and an N_static event for every digit it can
        /// show. _number_5, like _number_3 and _number_1, covers 9 down to 0.
        /// </summary>
        public void Number_5_9Anim()
        {
            _number_5.PostStateMachineEvent("9_anim");
        }

        public void Number_5_8Anim()
        {
            _number_5.PostStateMachineEvent("8_anim");
        }

        public void Number_5_7Anim()
        {
            _number_5.PostStateMachineEvent("7_anim");
        }

        public void Number_5_6Anim()
        {
            _number_5.PostStateMachineEvent("6_anim");
        }

        public void Number_5_5Anim()
        {
            _number_5.PostStateMachineEvent("5_anim");
        }

        public void Number_5_4Anim()
        {
            _number_5.PostStateMachineEvent("4_anim");
        }

        public void Number_5_3Anim()
        {
            _number_5.PostStateMachineEvent("3_anim");
        }

        public void Number_5_2Anim()
        {
            _number_5.PostStateMachineEvent("2_anim");
        }

        public void Number_5_1Anim()
        {
            _number_5.PostStateMachineEvent("1_anim");
        }

        public void Number_5_0Anim()
        {
            _number_5.PostStateMachineEvent("0_anim");
        }

        /// <summary>
        /// Static forms of the same ten digits on _number_5.
        /// </summary>
        public void Number_5_9Static()
        {
            _number_5.PostStateMachineEvent("9_static");
        }

        public void Number_5_8Static()
        {
            _number_5.PostStateMachineEvent("8_static");
        }

        public void Number_5_7Static()
        {
            _number_5.PostStateMachineEvent("7_static");
        }

        public void Number_5_6Static()
        {
            _number_5.PostStateMachineEvent("6_static");
        }

        public void Number_5_5Static()
        {
            _number_5.PostStateMachineEvent("5_static");
        }

        public void Number_5_4Static()
        {
            _number_5.PostStateMachineEvent("4_static");
        }

        public void Number_5_3Static()
        {
            _number_5.PostStateMachineEvent("3_static");
        }

        public void Number_5_2Static()
        {
            _number_5.PostStateMachineEvent("2_static");
        }

        public void Number_5_1Static()
        {
            _number_5.PostStateMachineEvent("1_static");
        }

        public void Number_5_0Static()
        {
            _number_5.PostStateMachineEvent("0_static");
        }

        /// <summary>
        /// _number_4 has events only for digits 0 to 5, like _number_2, and forms a pair with
        /// _number_5 in the timer view.
        /// </summary>
        public void Number_4_5Anim()
        {
            _number_4.PostStateMachineEvent("5_anim");
        }

        public void Number_4_4Anim()
        {
            _number_4.PostStateMachineEvent("4_anim");
        }

        public void Number_4_3Anim()
        {
            _number_4.PostStateMachineEvent("3_anim");
        }

        public void Number_4_2Anim()
        {
            _number_4.PostStateMachineEvent("2_anim");
        }

        public void Number_4_1Anim()
        {
            _number_4.PostStateMachineEvent("1_anim");
        }

        public void Number_4_0Anim()
        {
            _number_4.PostStateMachineEvent("0_anim");
        }

        public void Number_4_5Static()
        {
            _number_4.PostStateMachineEvent("5_static");
        }

        public void Number_4_4Static()
        {
            _number_4.PostStateMachineEvent("4_static");
        }

        public void Number_4_3Static()
        {
            _number_4.PostStateMachineEvent("3_static");
        }

        public void Number_4_2Static()
        {
            _number_4.PostStateMachineEvent("2_static");
        }

        public void Number_4_1Static()
        {
            _number_4.PostStateMachineEvent("1_static");
        }

        public void Number_4_0Static()
        {
            _number_4.PostStateMachineEvent("0_static");
        }

        /// <summary>
        /// _number_3 covers 9 down to 0 and forms a pair with _number_2 in the timer view.
        /// </summary>
        public void Number_3_9Anim()
        {
            _number_3.PostStateMachineEvent("9_anim");
        }

        public void Number_3_8Anim()
        {
            _number_3.PostStateMachineEvent("8_anim");
        }

        public void Number_3_7Anim()
        {
            _number_3.PostStateMachineEvent("7_anim");
        }

        public void Number_3_6Anim()
        {
            _number_3.PostStateMachineEvent("6_anim");
        }

        public void Number_3_5Anim()
        {
            _number_3.PostStateMachineEvent("5_anim");
        }

        public void Number_3_4Anim()
        {
            _number_3.PostStateMachineEvent("4_anim");
        }

        public void Number_3_3Anim()
        {
            _number_3.PostStateMachineEvent("3_anim");
        }

        public void Number_3_2Anim()
        {
            _number_3.PostStateMachineEvent("2_anim");
        }

        public void Number_3_1Anim()
        {
            _number_3.PostStateMachineEvent("1_anim");
        }

        public void Number_3_0Anim()
        {
            _number_3.PostStateMachineEvent("0_anim");
        }

        public void Number_3_9Static()
        {
            _number_3.PostStateMachineEvent("9_static");
        }

        public void Number_3_8Static()
        {
            _number_3.PostStateMachineEvent("8_static");
        }

        public void Number_3_7Static()
        {
            _number_3.PostStateMachineEvent("7_static");
        }

        public void Number_3_6Static()
        {
            _number_3.PostStateMachineEvent("6_static");
        }

        public void Number_3_5Static()
        {
            _number_3.PostStateMachineEvent("5_static");
        }

        public void Number_3_4Static()
        {
            _number_3.PostStateMachineEvent("4_static");
        }

        public void Number_3_3Static()
        {
            _number_3.PostStateMachineEvent("3_static");
        }

        public void Number_3_2Static()
        {
            _number_3.PostStateMachineEvent("2_static");
        }

        public void Number_3_1Static()
        {
            _number_3.PostStateMachineEvent("1_static");
        }

        public void Number_3_0Static()
        {
            _number_3.PostStateMachineEvent("0_static");
        }

        /// <summary>
        /// _number_2 has events only for digits 0 to 5.
        /// </summary>
        public void Number_2_5Anim()
        {
            _number_2.PostStateMachineEvent("5_anim");
        }

        public void Number_2_4Anim()
        {
            _number_2.PostStateMachineEvent("4_anim");
        }

        public void Number_2_3Anim()
        {
            _number_2.PostStateMachineEvent("3_anim");
        }

        public void Number_2_2Anim()
        {
            _number_2.PostStateMachineEvent("2_anim");
        }

        public void Number_2_1Anim()
        {
            _number_2.PostStateMachineEvent("1_anim");
        }

        public void Number_2_0Anim()
        {
            _number_2.PostStateMachineEvent("0_anim");
        }

        public void Number_2_5Static()
        {
            _number_2.PostStateMachineEvent("5_static");
        }

        public void Number_2_4Static()
        {
            _number_2.PostStateMachineEvent("4_static");
        }

        public void Number_2_3Static()
        {
            _number_2.PostStateMachineEvent("3_static");
        }

        public void Number_2_2Static()
        {
            _number_2.PostStateMachineEvent("2_static");
        }

        public void Number_2_1Static()
        {
            _number_2.PostStateMachineEvent("1_static");
        }

        public void Number_2_0Static()
        {
            _number_2.PostStateMachineEvent("0_static");
        }

        /// <summary>
        /// _number_1 covers 9 down to 0 and is the first argument of the timer view, paired with
        /// _number_0.
        /// </summary>
        public void Number_1_9Anim()
        {
            _number_1.PostStateMachineEvent("9_anim");
        }

        public void Number_1_8Anim()
        {
            _number_1.PostStateMachineEvent("8_anim");
        }

        public void Number_1_7Anim()
        {
            _number_1.PostStateMachineEvent("7_anim");
        }

        public void Number_1_6Anim()
        {
            _number_1.PostStateMachineEvent("6_anim");
        }

        public void Number_1_5Anim()
        {
            _number_1.PostStateMachineEvent("5_anim");
        }

        public void Number_1_4Anim()
        {
            _number_1.PostStateMachineEvent("4_anim");
        }

        public void Number_1_3Anim()
        {
            _number_1.PostStateMachineEvent("3_anim");
        }

        public void Number_1_2Anim()
        {
            _number_1.PostStateMachineEvent("2_anim");
        }

        public void Number_1_1Anim()
        {
            _number_1.PostStateMachineEvent("1_anim");
        }

        public void Number_1_0Anim()
        {
            _number_1.PostStateMachineEvent("0_anim");
        }

        public void Number_1_9Static()
        {
            _number_1.PostStateMachineEvent("9_static");
        }

        public void Number_1_8Static()
        {
            _number_1.PostStateMachineEvent("8_static");
        }

        public void Number_1_7Static()
        {
            _number_1.PostStateMachineEvent("7_static");
        }

        public void Number_1_6Static()
        {
            _number_1.PostStateMachineEvent("6_static");
        }

        public void Number_1_5Static()
        {
            _number_1.PostStateMachineEvent("5_static");
        }

        public void Number_1_4Static()
        {
            _number_1.PostStateMachineEvent("4_static");
        }

        public void Number_1_3Static()
        {
            _number_1.PostStateMachineEvent("3_static");
        }

        public void Number_1_2Static()
        {
            _number_1.PostStateMachineEvent("2_static");
        }

        public void Number_1_1Static()
        {
            _number_1.PostStateMachineEvent("1_static");
        }

        public void Number_1_0Static()
        {
            _number_1.PostStateMachineEvent("0_static");
        }

        /// <summary>
        /// _number_0 has events only for 0, 1 and 2, the narrowest range of the six digit nodes.
        /// </summary>
        public void Number_0_2Anim()
        {
            _number_0.PostStateMachineEvent("2_anim");
        }

        public void Number_0_1Anim()
        {
            _number_0.PostStateMachineEvent("1_anim");
        }

        public void Number_0_0Anim()
        {
            _number_0.PostStateMachineEvent("0_anim");
        }

        public void Number_0_2Static()
        {
            _number_0.PostStateMachineEvent("2_static");
        }

        public void Number_0_1Static()
        {
            _number_0.PostStateMachineEvent("1_static");
        }

        public void Number_0_0Static()
        {
            _number_0.PostStateMachineEvent("0_static");
        }

        /// <summary>
        /// _txt takes anim and hide. Its child _txt_states takes show_1 to show_21.
        /// </summary>
        public void Txt_Anim()
        {
            _txt.PostStateMachineEvent("anim");
        }

        public void Txt_Hide()
        {
            _txt.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Twenty-one numbered show events on the child node. None of these helpers posts a default
        /// or hide event to it.
        /// </summary>
        public void Txt_states_Show1()
        {
            _txt_states.PostStateMachineEvent("show_1");
        }

        public void Txt_states_Show2()
        {
            _txt_states.PostStateMachineEvent("show_2");
        }

        public void Txt_states_Show3()
        {
            _txt_states.PostStateMachineEvent("show_3");
        }

        public void Txt_states_Show4()
        {
            _txt_states.PostStateMachineEvent("show_4");
        }

        public void Txt_states_Show5()
        {
            _txt_states.PostStateMachineEvent("show_5");
        }

        public void Txt_states_Show6()
        {
            _txt_states.PostStateMachineEvent("show_6");
        }

        public void Txt_states_Show7()
        {
            _txt_states.PostStateMachineEvent("show_7");
        }

        public void Txt_states_Show8()
        {
            _txt_states.PostStateMachineEvent("show_8");
        }

        public void Txt_states_Show9()
        {
            _txt_states.PostStateMachineEvent("show_9");
        }

        public void Txt_states_Show10()
        {
            _txt_states.PostStateMachineEvent("show_10");
        }

        public void Txt_states_Show11()
        {
            _txt_states.PostStateMachineEvent("show_11");
        }

        public void Txt_states_Show12()
        {
            _txt_states.PostStateMachineEvent("show_12");
        }

        public void Txt_states_Show13()
        {
            _txt_states.PostStateMachineEvent("show_13");
        }

        public void Txt_states_Show14()
        {
            _txt_states.PostStateMachineEvent("show_14");
        }

        public void Txt_states_Show15()
        {
            _txt_states.PostStateMachineEvent("show_15");
        }

        public void Txt_states_Show16()
        {
            _txt_states.PostStateMachineEvent("show_16");
        }

        public void Txt_states_Show17()
        {
            _txt_states.PostStateMachineEvent("show_17");
        }

        public void Txt_states_Show18()
        {
            _txt_states.PostStateMachineEvent("show_18");
        }

        public void Txt_states_Show19()
        {
            _txt_states.PostStateMachineEvent("show_19");
        }

        public void Txt_states_Show20()
        {
            _txt_states.PostStateMachineEvent("show_20");
        }

        public void Txt_states_Show21()
        {
            _txt_states.PostStateMachineEvent("show_21");
        }

        /// <summary>
        /// _lose has only default and show. The hero has its own lose event above.
        /// </summary>
        public void Lose_Default()
        {
            _lose.PostStateMachineEvent("default");
        }

        public void Lose_Show()
        {
            _lose.PostStateMachineEvent("show");
        }

        /// <summary>
        /// _win_anim is one of the nodes handed to the battery action source.
        /// </summary>
        public void Win_anim_Default()
        {
            _win_anim.PostStateMachineEvent("default");
        }

        public void Win_anim_Show()
        {
            _win_anim.PostStateMachineEvent("show");
        }

        /// <summary>
        /// render_191 and render_199 sit inside render_target_191 and render_target_199. Each has
        /// default and its own show event.
        /// </summary>
        public void Render_191_Default()
        {
            _render_191.PostStateMachineEvent("default");
        }

        public void Render_191_Show191()
        {
            _render_191.PostStateMachineEvent("show_191");
        }

        public void Render_199_Default()
        {
            _render_199.PostStateMachineEvent("default");
        }

        public void Render_199_Show199()
        {
            _render_199.PostStateMachineEvent("show_199");
        }

        /// <summary>
        /// _win is the parent of _txt_win and also goes to the battery action source. It switches
        /// between default, no_win and win.
        /// </summary>
        public void Win_Default()
        {
            _win.PostStateMachineEvent("default");
        }

        public void Win_NoWin()
        {
            _win.PostStateMachineEvent("no_win");
        }

        public void Win_Win()
        {
            _win.PostStateMachineEvent("win");
        }

        /// <summary>
        /// These button helpers post only visual events and leave the Disabled flags untouched.
        /// </summary>
        public void Screen_btn_Up()
        {
            _screen_btn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// These post up or dis without touching Disabled, so calling them directly can leave the
        /// button's look out of step with the flag that UpdateTimeToTravelButton sets.
        /// </summary>
        public void Btn_time_to_travel_Up()
        {
            _btn_time_to_travel.PostStateMachineEvent("up");
        }

        public void Btn_time_to_travel_Dis()
        {
            _btn_time_to_travel.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// anim_0 to anim_2 are the three events ShowSaveWinAnimation picks from at random.
        /// </summary>
        public void Save_a_win_Default()
        {
            _save_a_win.PostStateMachineEvent("default");
        }

        public void Save_a_win_Anim0()
        {
            _save_a_win.PostStateMachineEvent("anim_0");
        }

        public void Save_a_win_Anim1()
        {
            _save_a_win.PostStateMachineEvent("anim_1");
        }

        public void Save_a_win_Anim2()
        {
            _save_a_win.PostStateMachineEvent("anim_2");
        }

        public void Btn_backToGame_Up()
        {
            _btn_backToGame.PostStateMachineEvent("up");
        }

        /// <summary>
        /// _dlg has default, show, static and two hide variants, and it contains the yes and no
        /// buttons.
        /// </summary>
        public void Dlg_Default()
        {
            _dlg.PostStateMachineEvent("default");
        }

        public void Dlg_Show()
        {
            _dlg.PostStateMachineEvent("show");
        }

        public void Dlg_Static()
        {
            _dlg.PostStateMachineEvent("static");
        }

        public void Dlg_Hide0()
        {
            _dlg.PostStateMachineEvent("hide_0");
        }

        public void Dlg_Hide1()
        {
            _dlg.PostStateMachineEvent("hide_1");
        }

        /// <summary>
        /// Like the other button helpers, these post up without changing the buttons' Disabled
        /// flags.
        /// </summary>
        public void No_btn_Up()
        {
            _no_btn.PostStateMachineEvent("up");
        }

        public void Yes_btn_Up()
        {
            _yes_btn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Resolves every node field by id, parent before child, so each lookup can use a field set
        /// a few lines earlier. Moving a line above its parent's lookup would call FindById on a
        /// field that is still null. base.InitializeComponents runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The lookup starts at Time_Travel_Screen under the scene object. game and sounds hang
            // directly beneath it, and most other nodes are looked up under game.
            _time_Travel_Screen = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("Time_Travel_Screen");
            _game = _time_Travel_Screen.FindById<Monosyne.Scene.V3.ControlNode>("game");
            _sounds = _time_Travel_Screen.FindById<Monosyne.Scene.V3.ControlNode>("sounds");
            _random_3_1 = _game.FindById<Monosyne.Scene.V3.ControlNode>("random_3_1");
            _progress_bar = _game.FindById<ProgressBarNode>("progress_bar");
            _zaps = _game.FindById<Monosyne.Scene.V3.ControlNode>("zaps");
            _render_target_1 = _game.FindById<RenderTargetNode>("render_target_1");
            _render_target_2 = _game.FindById<RenderTargetNode>("render_target_2");
            _render_target_3 = _game.FindById<RenderTargetNode>("render_target_3");
            _render_target_4 = _game.FindById<RenderTargetNode>("render_target_4");
            _plasma = _game.FindById<Monosyne.Scene.V3.ControlNode>("plasma");
            _hero = _game.FindById<Monosyne.Scene.V3.ControlNode>("hero");
            _random_4_1 = _game.FindById<Monosyne.Scene.V3.ControlNode>("random_4_1");
            _machine = _game.FindById<Monosyne.Scene.V3.ControlNode>("machine");
            _random_4_0 = _game.FindById<Monosyne.Scene.V3.ControlNode>("random_4_0");
            _random_3_0 = _game.FindById<Monosyne.Scene.V3.ControlNode>("random_3_0");
            _random_1 = _game.FindById<Monosyne.Scene.V3.ControlNode>("random_1");
            _random_anim = _game.FindById<Monosyne.Scene.V3.ControlNode>("random_anim");
            _timer = _game.FindById<ContainerNode>("timer");
            _txt = _game.FindById<Monosyne.Scene.V3.ControlNode>("txt");
            _lose = _game.FindById<Monosyne.Scene.V3.ControlNode>("lose");
            _win_anim = _game.FindById<Monosyne.Scene.V3.ControlNode>("win_anim");
            _render_target_191 = _game.FindById<RenderTargetNode>("render_target_191");
            _render_target_199 = _game.FindById<RenderTargetNode>("render_target_199");
            _win = _game.FindById<Monosyne.Scene.V3.ControlNode>("win");
            _screen_btn = _game.FindById<ButtonNode>("screen_btn");
            _btn_time_to_travel = _game.FindById<ButtonNode>("btn_time_to_travel");
            _save_a_win = _game.FindById<Monosyne.Scene.V3.ControlNode>("save_a_win");
            _btn_backToGame = _game.FindById<ButtonNode>("btn_backToGame");
            _dlg = _game.FindById<Monosyne.Scene.V3.ControlNode>("dlg");
            // The four buzz nodes come from the sounds subtree, not from game.
            _buzz_mech_tubes_0 = _sounds.FindById<Monosyne.Scene.V3.ControlNode>("buzz_mech_tubes_0");
            _buzz_mech_tubes_1 = _sounds.FindById<Monosyne.Scene.V3.ControlNode>("buzz_mech_tubes_1");
            _buzz_mech_tubes_2 = _sounds.FindById<Monosyne.Scene.V3.ControlNode>("buzz_mech_tubes_2");
            _buzz_mech_tubes_3 = _sounds.FindById<Monosyne.Scene.V3.ControlNode>("buzz_mech_tubes_3");
            // bar_end is looked up inside the progress bar, so it lives in the progress bar's
            // subtree.
            _bar_end = _progress_bar.FindById<Monosyne.Scene.V3.ControlNode>("bar_end");
            _render_1 = _render_target_1.FindById<Monosyne.Scene.V3.ControlNode>("render_1");
            _render_2 = _render_target_2.FindById<Monosyne.Scene.V3.ControlNode>("render_2");
            _render_3 = _render_target_3.FindById<Monosyne.Scene.V3.ControlNode>("render_3");
            _render_4 = _render_target_4.FindById<Monosyne.Scene.V3.ControlNode>("render_4");
            // The four plasma render targets are children of the plasma node, unlike
            // render_target_1 to render_target_4, which sit directly under game.
            _render_target_21 = _plasma.FindById<RenderTargetNode>("render_target_21");
            _render_target_22 = _plasma.FindById<RenderTargetNode>("render_target_22");
            _render_target_23 = _plasma.FindById<RenderTargetNode>("render_target_23");
            _render_target_24 = _plasma.FindById<RenderTargetNode>("render_target_24");
            // Hero parts found directly under _hero by their Professor_ ids. FindById keeps one
            // node per id, and ids whose every match is needed use FindAllById further down.
            _professor_hair_down_right = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_hair_down_right");
            _professor_hair_down_left = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_hair_down_left");
            _professor_neck = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_neck");
            _professor_body = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_body");
            _professor_ear_left = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_ear_left");
            _professor_ear_right = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_ear_right");
            _professor_right_eye = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_right_eye");
            _professor_left_eye = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_left_eye");
            _professor_throat = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_throat");
            _professor_tongue = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_tongue");
            _professor_Teeth_bott = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_Teeth_bott");
            _professor_Teeth_top = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_Teeth_top");
            _professor_face2 = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_face2");
            _professor_face = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_face");
            _professor_face_close = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_face_close");
            _professor_bottom_lip = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_bottom_lip");
            _professor_up_lip = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_up_lip");
            _professor_hair_up = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_hair_up");
            _professor_spectacles_rim = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_spectacles_rim");
            _professor_mustashe = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_mustashe");
            _professor_pulling_olny_hand = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_pulling_olny_hand");
            _professor_forearm_2 = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_forearm_2");
            _professor_finger_4_2 = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_4_2");
            _professor_finger_3_2 = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_3_2");
            _professor_finger_2_2 = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_2_2");
            _professor_finger_1_2 = _hero.FindById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_1_2");
            _professor_eyebrow_right = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_eyebrow_right");
            _professor_eyebrow_left = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_eyebrow_left");
            // These assignments come in no numeric order. None depends on another, so their order
            // does not matter.
            _head_win_seq_00000 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00000");
            _head_win_seq_00009 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00009");
            _head_win_seq_00004 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00004");
            _head_win_seq_00014 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00014");
            _head_win_seq_00013 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00013");
            _head_win_seq_00046 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00046");
            _head_win_seq_00010 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00010");
            _head_win_seq_00045 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00045");
            _head_win_seq_00001 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00001");
            _head_win_seq_00008 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00008");
            _head_win_seq_00040 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00040");
            _head_win_seq_00019 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00019");
            _head_win_seq_00017 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00017");
            _head_win_seq_00015 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00015");
            _head_win_seq_00047 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00047");
            _head_win_seq_00002 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00002");
            _head_win_seq_00003 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00003");
            _head_win_seq_00005 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00005");
            _head_win_seq_00012 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00012");
            _head_win_seq_00041 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00041");
            _head_win_seq_00011 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00011");
            _head_win_seq_00042 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00042");
            _head_win_seq_00039 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00039");
            _head_win_seq_00022 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00022");
            _head_win_seq_00018 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00018");
            _head_win_seq_00044 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00044");
            _head_win_seq_00043 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00043");
            _head_win_seq_00006 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00006");
            _head_win_seq_00007 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00007");
            _head_win_seq_00048 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00048");
            _head_win_seq_00020 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00020");
            _head_win_seq_00016 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00016");
            _head_win_seq_00021 = _hero.FindById<Monosyne.Scene.V3.TexturedMeshNode>("head_win_seq_00021");
            _machine_gear_5 = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_gear_5");
            _machine_gear_4 = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_gear_4");
            _machine_gear_3 = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_gear_3");
            _machine_gear_2 = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_gear_2");
            _machine_gear_1 = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_gear_1");
            _machine_stick = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_stick");
            _machine_hummer = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("machine_hummer");
            _timer_txt = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("timer_txt");
            _timer_panel = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("timer_panel");
            _measuring_device_2_panel = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("measuring_device_2_panel");
            _measuring_device_2_arrow = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("measuring_device_2_arrow");
            _measuring_device_2_hull = _machine.FindById<Monosyne.Scene.V3.TexturedMeshNode>("measuring_device_2_hull");
            // Digit nodes under _timer. They are looked up here and wrapped into the timer view
            // only in the constructor.
            _number_5 = _timer.FindById<Monosyne.Scene.V3.ControlNode>("number_5");
            _number_4 = _timer.FindById<Monosyne.Scene.V3.ControlNode>("number_4");
            _number_3 = _timer.FindById<Monosyne.Scene.V3.ControlNode>("number_3");
            _number_2 = _timer.FindById<Monosyne.Scene.V3.ControlNode>("number_2");
            _number_1 = _timer.FindById<Monosyne.Scene.V3.ControlNode>("number_1");
            _number_0 = _timer.FindById<Monosyne.Scene.V3.ControlNode>("number_0");
            _txt_states = _txt.FindById<Monosyne.Scene.V3.ControlNode>("txt_states");
            _render_191 = _render_target_191.FindById<Monosyne.Scene.V3.ControlNode>("render_191");
            _render_199 = _render_target_199.FindById<Monosyne.Scene.V3.ControlNode>("render_199");
            // Looked up under _win with the MultilineBitmapTextNode type. It is the text node
            // handed to the battery action source.
            _txt_win = _win.FindById<MultilineBitmapTextNode>("txt_win");
            // Yes and no live under _dlg. The constructor attaches their click handlers, so both
            // must be found here first.
            _no_btn = _dlg.FindById<ButtonNode>("no_btn");
            _yes_btn = _dlg.FindById<ButtonNode>("yes_btn");
            // Both subtrees have an id root. Looking each one up from its own parent keeps them
            // apart.
            _heroroot = _hero.FindById<ContainerNode>("root");
            _machineroot = _machine.FindById<ContainerNode>("root");
            // From here the hero and machine lookups use FindAllById and store the read-only
            // collection of all matches.
            _heroProfessor_left_arm = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_left_arm");
            _heroProfessor_hand_with_lever = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_hand_with_lever");
            _heroProfessor_forearm = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_forearm");
            _heroProfessor_finger_4 = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_4");
            _heroProfessor_finger_3 = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_3");
            _heroProfessor_finger_2 = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_2");
            _heroProfessor_finger_1 = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_finger_1");
            _heroforearm = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("forearm");
            _heroProfessor_left_handle = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_left_handle");
            _heroProfessor_top_left_handle = _hero.FindAllById<Monosyne.Scene.V3.TexturedSkinnerNode>("Professor_top_left_handle");
            _heroProfessor_spectacles_glasses_shimmer = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("Professor_spectacles_glasses_shimmer");
            _herofist = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("fist");
            _herohandle_forward_1 = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("handle_forward_1");
            _herofist_down = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("fist_down");
            _herohandle_forward_2 = _hero.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("handle_forward_2");
            _machinemachine_big_gear = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("machine_big_gear");
            _machinemachine_ring = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("machine_ring");
            _machinepanel = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("panel");
            _machinepanel_2 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("panel_2");
            _machinemeasuring_device_1_arrow = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("measuring_device_1_arrow");
            _machinemeasuring_device_1_hull = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("measuring_device_1_hull");
            _machinesteam_00012 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00012");
            _machinesteam_00009 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00009");
            _machinesteam_00005 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00005");
            _machinesteam_00007 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00007");
            _machinesteam_00001 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00001");
            _machinesteam_00011 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00011");
            _machinesteam_00003 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00003");
            _machinesteam_00006 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00006");
            _machinesteam_00008 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00008");
            _machinesteam_00010 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00010");
            _machinesteam_00002 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00002");
            _machinesteam_00004 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00004");
            _machinesteam_00014 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00014");
            _machinesteam_00013 = _machine.FindAllById<Monosyne.Scene.V3.TexturedMeshNode>("steam_00013");
            _render_21 = _render_target_21.FindById<Monosyne.Scene.V3.ControlNode>("render_21");
            _render_22 = _render_target_22.FindById<Monosyne.Scene.V3.ControlNode>("render_22");
            _render_23 = _render_target_23.FindById<Monosyne.Scene.V3.ControlNode>("render_23");
            _render_24 = _render_target_24.FindById<Monosyne.Scene.V3.ControlNode>("render_24");
            // The hero container chain starts at Professor_body under hero's root. The machine
            // chain starts at machine_big_gear and its siblings under machine's root.
            _rootProfessor_body = _heroroot.FindById<ContainerNode>("Professor_body");
            _professor_left_handle = _heroroot.FindById<ContainerNode>("Professor_left_handle");
            _professor_right_handle = _heroroot.FindById<ContainerNode>("Professor_right_handle");
            _professor_top_left_handle = _heroroot.FindById<ContainerNode>("Professor_top_left_handle");
            _professor_top_right_handle2 = _heroroot.FindById<ContainerNode>("Professor_top_right_handle2");
            _machine_big_gear = _machineroot.FindById<ContainerNode>("machine_big_gear");
            _machine_big_gear2 = _machineroot.FindById<ContainerNode>("machine_big_gear2");
            _rootmachine_gear_1 = _machineroot.FindById<ContainerNode>("machine_gear_1");
            _rootmachine_gear_2 = _machineroot.FindById<ContainerNode>("machine_gear_2");
            _rootmachine_gear_3 = _machineroot.FindById<ContainerNode>("machine_gear_3");
            _rootmachine_gear_4 = _machineroot.FindById<ContainerNode>("machine_gear_4");
            _rootmachine_gear_5 = _machineroot.FindById<ContainerNode>("machine_gear_5");
            _rootmachine_hummer = _machineroot.FindById<ContainerNode>("machine_hummer");
            _rootmachine_stick = _machineroot.FindById<ContainerNode>("machine_stick");
            _measuring_device_1_hull = _machineroot.FindById<ContainerNode>("measuring_device_1_hull");
            _measuring_device_1_hull2 = _machineroot.FindById<ContainerNode>("measuring_device_1_hull2");
            _measuring_device_1_hull3 = _machineroot.FindById<ContainerNode>("measuring_device_1_hull3");
            _rootmeasuring_device_2_arrow = _machineroot.FindById<ContainerNode>("measuring_device_2_arrow");
            _steam1 = _machineroot.FindById<ContainerNode>("steam1");
            _steam2 = _machineroot.FindById<ContainerNode>("steam2");
            _steam3 = _machineroot.FindById<ContainerNode>("steam3");
            // The next level down: body, handles, stick and measuring device hulls each get their
            // direct children.
            _professor_body2 = _rootProfessor_body.FindById<ContainerNode>("Professor_body2");
            _professor_top_left_handle2 = _professor_top_left_handle.FindById<ContainerNode>("Professor_top_left_handle2");
            _professor_top_right_handle3 = _professor_top_right_handle2.FindById<ContainerNode>("Professor_top_right_handle3");
            _machine_ring = _rootmachine_stick.FindById<ContainerNode>("machine_ring");
            _machine_ring2 = _rootmachine_stick.FindById<ContainerNode>("machine_ring2");
            _measuring_device_1_arrow = _measuring_device_1_hull.FindById<ContainerNode>("measuring_device_1_arrow");
            _panel4 = _measuring_device_1_hull.FindById<ContainerNode>("panel4");
            _measuring_device_1_arrow2 = _measuring_device_1_hull2.FindById<ContainerNode>("measuring_device_1_arrow2");
            _panel3 = _measuring_device_1_hull2.FindById<ContainerNode>("panel3");
            _measuring_device_1_arrow3 = _measuring_device_1_hull3.FindById<ContainerNode>("measuring_device_1_arrow3");
            _panel5 = _measuring_device_1_hull3.FindById<ContainerNode>("panel5");
            _professor_neck_main = _professor_body2.FindById<ContainerNode>("Professor_neck_main");
            _professor_body4 = _professor_body2.FindById<ContainerNode>("Professor_body4");
            _professor_body5 = _professor_body2.FindById<ContainerNode>("Professor_body5");
            _professor_body6 = _professor_body2.FindById<ContainerNode>("Professor_body6");
            _professor_body7 = _professor_body2.FindById<ContainerNode>("Professor_body7");
            _professor_body8 = _professor_body2.FindById<ContainerNode>("Professor_body8");
            _professor_top_left_handle3 = _professor_top_left_handle2.FindById<ContainerNode>("Professor_top_left_handle3");
            _professor_top_right_handle4 = _professor_top_right_handle3.FindById<ContainerNode>("Professor_top_right_handle4");
            // Professor_neck_main holds both the face and the neck containers. The face container
            // then parents the ears, eyes, hair, mustashe, rim, throat and head_win_seq containers
            // resolved just below.
            _professor_neck_mainProfessor_face = _professor_neck_main.FindById<ContainerNode>("Professor_face");
            _professor_neck_mainProfessor_neck = _professor_neck_main.FindById<ContainerNode>("Professor_neck");
            _professor_left_arm = _professor_body4.FindById<ContainerNode>("Professor_left_arm");
            _professor_right_arm = _professor_body5.FindById<ContainerNode>("Professor_right_arm");
            _professor_face5 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_face5");
            _professor_faceProfessor_Teeth_top = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_Teeth_top");
            _professor_faceProfessor_ear_left = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_ear_left");
            _professor_faceProfessor_ear_right = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_ear_right");
            _professor_face4 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_face4");
            _professor_faceProfessor_face2 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_face2");
            _professor_face3 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_face3");
            _professor_faceProfessor_hair_down_left = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_down_left");
            _professor_hair_down_left3 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_down_left3");
            _professor_faceProfessor_hair_down_right = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_down_right");
            _professor_hair_down_right4 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_down_right4");
            _professor_faceProfessor_hair_up = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_up");
            _professor_hair_up9 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_up9");
            _professor_hair_up3 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_up3");
            _professor_hair_up5 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_up5");
            _professor_hair_up7 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_hair_up7");
            _professor_faceProfessor_left_eye = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_left_eye");
            _professor_mustashe6 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_mustashe6");
            _professor_mustashe2 = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_mustashe2");
            _professor_faceProfessor_right_eye = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_right_eye");
            _professor_faceProfessor_spectacles_rim = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_spectacles_rim");
            _professor_faceProfessor_throat = _professor_neck_mainProfessor_face.FindById<ContainerNode>("Professor_throat");
            _head_win_seq = _professor_neck_mainProfessor_face.FindById<ContainerNode>("head_win_seq");
            _professor_forearm_left = _professor_left_arm.FindById<ContainerNode>("Professor_forearm_left");
            _professor_hand_with_lever = _professor_left_arm.FindById<ContainerNode>("Professor_hand_with_lever");
            _professor_forearm_right = _professor_right_arm.FindById<ContainerNode>("Professor_forearm_right");
            _professor_hand_with_lever5 = _professor_right_arm.FindById<ContainerNode>("Professor_hand_with_lever5");
            _forearm = _professor_right_arm.FindById<ContainerNode>("forearm");
            _forearm2 = _professor_right_arm.FindById<ContainerNode>("forearm2");
            _professor_forearm_right_2 = _professor_right_arm.FindById<ContainerNode>("Professor_forearm_right_2");
            // The nested face containers now resolve their own children, such as the eyebrows
            // under Professor_face4 and the lower teeth under Professor_face5.
            _professor_face5Professor_Teeth_bott = _professor_face5.FindById<ContainerNode>("Professor_Teeth_bott");
            _professor_face4Professor_eyebrow_left = _professor_face4.FindById<ContainerNode>("Professor_eyebrow_left");
            _professor_face4Professor_eyebrow_right = _professor_face4.FindById<ContainerNode>("Professor_eyebrow_right");
            _professor_hair_down_left2 = _professor_faceProfessor_hair_down_left.FindById<ContainerNode>("Professor_hair_down_left2");
            _professor_hair_down_left4 = _professor_hair_down_left3.FindById<ContainerNode>("Professor_hair_down_left4");
            _professor_hair_down_right2 = _professor_faceProfessor_hair_down_right.FindById<ContainerNode>("Professor_hair_down_right2");
            _professor_hair_down_right5 = _professor_hair_down_right4.FindById<ContainerNode>("Professor_hair_down_right5");
            _professor_hair_up2 = _professor_faceProfessor_hair_up.FindById<ContainerNode>("Professor_hair_up2");
            _professor_hair_up10 = _professor_hair_up9.FindById<ContainerNode>("Professor_hair_up10");
            _professor_hair_up4 = _professor_hair_up3.FindById<ContainerNode>("Professor_hair_up4");
            _professor_hair_up6 = _professor_hair_up5.FindById<ContainerNode>("Professor_hair_up6");
            _professor_hair_up8 = _professor_hair_up7.FindById<ContainerNode>("Professor_hair_up8");
            _professor_mustashe7 = _professor_mustashe6.FindById<ContainerNode>("Professor_mustashe7");
            _professor_mustashe3 = _professor_mustashe2.FindById<ContainerNode>("Professor_mustashe3");
            _professor_spectacles_glasses_shimmer = _professor_faceProfessor_spectacles_rim.FindById<ContainerNode>("Professor_spectacles_glasses_shimmer");
            _professor_spectacles_glasses_shimmer2 = _professor_faceProfessor_spectacles_rim.FindById<ContainerNode>("Professor_spectacles_glasses_shimmer2");
            _professor_throatProfessor_tongue = _professor_faceProfessor_throat.FindById<ContainerNode>("Professor_tongue");
            _professor_forearm2 = _professor_forearm_left.FindById<ContainerNode>("Professor_forearm2");
            _professor_hand_with_lever2 = _professor_hand_with_lever.FindById<ContainerNode>("Professor_hand_with_lever2");
            _professor_forearm6 = _professor_forearm_right.FindById<ContainerNode>("Professor_forearm6");
            _professor_hand_with_lever6 = _professor_hand_with_lever5.FindById<ContainerNode>("Professor_hand_with_lever6");
            // fist is looked up under forearm, while fist2 and fist3 both come from forearm2.
            _fist = _forearm.FindById<ContainerNode>("fist");
            _fist2 = _forearm2.FindById<ContainerNode>("fist2");
            _fist3 = _forearm2.FindById<ContainerNode>("fist3");
            _professor_forearm9 = _professor_forearm_right_2.FindById<ContainerNode>("Professor_forearm9");
            _professor_mustashe8 = _professor_mustashe7.FindById<ContainerNode>("Professor_mustashe8");
            _professor_mustashe4 = _professor_mustashe3.FindById<ContainerNode>("Professor_mustashe4");
            _professor_finger_1 = _professor_forearm2.FindById<ContainerNode>("Professor_finger_1");
            _professor_finger_3 = _professor_forearm2.FindById<ContainerNode>("Professor_finger_3");
            _professor_finger_5 = _professor_forearm2.FindById<ContainerNode>("Professor_finger_5");
            _professor_finger_7 = _professor_forearm2.FindById<ContainerNode>("Professor_finger_7");
            _professor_forearm3 = _professor_forearm2.FindById<ContainerNode>("Professor_forearm3");
            _professor_hand_with_lever3 = _professor_hand_with_lever2.FindById<ContainerNode>("Professor_hand_with_lever3");
            _professor_finger_9 = _professor_forearm6.FindById<ContainerNode>("Professor_finger_9");
            _professor_finger_11 = _professor_forearm6.FindById<ContainerNode>("Professor_finger_11");
            _professor_finger_13 = _professor_forearm6.FindById<ContainerNode>("Professor_finger_13");
            _professor_finger_15 = _professor_forearm6.FindById<ContainerNode>("Professor_finger_15");
            _professor_forearm7 = _professor_forearm6.FindById<ContainerNode>("Professor_forearm7");
            _professor_hand_with_lever7 = _professor_hand_with_lever6.FindById<ContainerNode>("Professor_hand_with_lever7");
            _handle_forward_1 = _fist2.FindById<ContainerNode>("handle_forward_1");
            _handle_forward_2 = _fist3.FindById<ContainerNode>("handle_forward_2");
            _professor_finger_17 = _professor_forearm9.FindById<ContainerNode>("Professor_finger_17");
            _professor_finger_19 = _professor_forearm9.FindById<ContainerNode>("Professor_finger_19");
            _professor_finger_21 = _professor_forearm9.FindById<ContainerNode>("Professor_finger_21");
            _professor_finger_23 = _professor_forearm9.FindById<ContainerNode>("Professor_finger_23");
            _professor_forearm10 = _professor_forearm9.FindById<ContainerNode>("Professor_forearm10");
            _professor_mustashe9 = _professor_mustashe8.FindById<ContainerNode>("Professor_mustashe9");
            _professor_mustashe5 = _professor_mustashe4.FindById<ContainerNode>("Professor_mustashe5");
            // The finger containers continue in pairs, each even-numbered finger under the
            // odd-numbered one before it.
            _professor_finger_2 = _professor_finger_1.FindById<ContainerNode>("Professor_finger_2");
            _professor_finger_4 = _professor_finger_3.FindById<ContainerNode>("Professor_finger_4");
            _professor_finger_6 = _professor_finger_5.FindById<ContainerNode>("Professor_finger_6");
            _professor_finger_8 = _professor_finger_7.FindById<ContainerNode>("Professor_finger_8");
            _professor_forearm4 = _professor_forearm3.FindById<ContainerNode>("Professor_forearm4");
            _professor_hand_with_lever4 = _professor_hand_with_lever3.FindById<ContainerNode>("Professor_hand_with_lever4");
            _professor_finger_10 = _professor_finger_9.FindById<ContainerNode>("Professor_finger_10");
            _professor_finger_12 = _professor_finger_11.FindById<ContainerNode>("Professor_finger_12");
            _professor_finger_14 = _professor_finger_13.FindById<ContainerNode>("Professor_finger_14");
            _professor_finger_16 = _professor_finger_15.FindById<ContainerNode>("Professor_finger_16");
            _professor_forearm8 = _professor_forearm7.FindById<ContainerNode>("Professor_forearm8");
            _professor_hand_with_lever8 = _professor_hand_with_lever7.FindById<ContainerNode>("Professor_hand_with_lever8");
            _handle_forward_3 = _handle_forward_1.FindById<ContainerNode>("handle_forward_3");
            _handle_forward_4 = _handle_forward_2.FindById<ContainerNode>("handle_forward_4");
            _professor_finger_18 = _professor_finger_17.FindById<ContainerNode>("Professor_finger_18");
            _professor_finger_20 = _professor_finger_19.FindById<ContainerNode>("Professor_finger_20");
            _professor_finger_22 = _professor_finger_21.FindById<ContainerNode>("Professor_finger_22");
            _professor_finger_24 = _professor_finger_23.FindById<ContainerNode>("Professor_finger_24");
            _professor_forearm11 = _professor_forearm10.FindById<ContainerNode>("Professor_forearm11");
            _professor_mustashe10 = _professor_mustashe9.FindById<ContainerNode>("Professor_mustashe10");
            _professor_mustashe11 = _professor_mustashe5.FindById<ContainerNode>("Professor_mustashe11");
            // The deepest forearm containers, each under the last link of its chain.
            _professor_forearm_left2 = _professor_forearm4.FindById<ContainerNode>("Professor_forearm_left2");
            _professor_forearm_right2 = _professor_forearm8.FindById<ContainerNode>("Professor_forearm_right2");
            _professor_forearm_right4 = _professor_forearm11.FindById<ContainerNode>("Professor_forearm_right4");

            // Placed after all lookups, so the base initialization runs only once every field here
            // is populated.
            base.InitializeComponents();
        }
    }
}
