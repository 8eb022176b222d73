/*
 * Runs a popup mini-game of one contributive bonus: a wheel with eight win sectors, forty
 * indicator lights and an extra jackpot sector. OnShow reads _wheelStates, fills the sector texts
 * from its items and sets the scene state machines. It then enables the spin button, or the
 * info-mode buttons, and raises MiniGameSceneOpened once the "transition" state finishes.
 * UpdateAdditionalState, BuildStageProgressAnimation and DoSpin each build an action sequence and
 * play it on the one AnimationPlayer channel named MiniGameChannel. So state updates, stage
 * progress and the spin all run through the same channel.
 */
namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using AnimationActions;
    using AnimationActions.Actions;
    using AnimationActions.Sequences;
    using AnimationActions.SectorWheelRotationAnimation;
    using AnimationActions.StateMachine;
    using AnimationActions.Text;
    using AnimationPlayer.Contracts;
    using AnimationPlayer.Implementations;
    using AnimationSkelets.Bones;
    using AnimationSkelets.Skeletons;
    using ContentSystem.Scenes;
    using Model;
    using Model.Message;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Audio;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using SF.Common.UI.Builders;
    using TextValueFormatter.Implementation;
    
    using static Linq.Extras.XEnumerable;

    [SceneResource("ContributiveBonus/TrillionaireFactory/MiniGame_0/scene@.object", ScreenConstructor.Local, SceneVersion.Hera4)]
    [SceneResourcePathPattern("ContributiveBonus/TrillionaireFactory/MiniGame_{0}/scene@.object")]
    public partial class TrillionaireFactoryMiniGame : PopupV3<Unit>, IAnimationPlayerLogger
    {
        /// <summary>
        /// The events start with empty handlers, so they can be raised with no null check, as
        /// OnShow does with MiniGameSceneOpened.
        /// </summary>
        public event Action<string> Spin = _ => { };
        public event Action InfoButtonClicked = () => { };
        public event Action MiniGameSceneOpened = () => { };

        /// <summary>
        /// Built in the constructor from the node's frame pulse, and logs through this popup as its
        /// IAnimationPlayerLogger.
        /// </summary>
        public readonly AnimationPlayer AnimationPlayer;

        /// <summary>
        /// The channel key for every sequence this popup plays; each builder method adds its
        /// sequence to it and then calls PlayChannel.
        /// </summary>
        public const string MiniGameChannel = nameof(TrillionaireFactoryMiniGame);
        private const int ExtraSectorsAmount = 5;
        /// <summary>
        /// Equals the count of indicator_anim_ fields (0 to 39); DoSpin reduces the stopping sector
        /// modulo this value to pick one of them by id.
        /// </summary>
        private const int LightSectorsAmount = 40;
        private const int RelativeLightOffset = 2;
        /// <summary>
        /// Equals the count of sector_ containers (0 to 7); DoSpin reduces the win position modulo
        /// this value to find the relative winning sector.
        /// </summary>
        private const int WheelWinSectorAmount = 8;
        private readonly StaticFormatterShort _sectorsFormatter;
        private readonly SoundPlayerNode _bgSoundNode;

        private bool _isSpinStarted;
        /// <summary>
        /// The key is the bonus name. It is lowercased to build state-machine event names such as
        /// "&lt;key&gt;_bg" and "&lt;key&gt;_taken". Its value holds the items that OnShow lays out
        /// on the wheel.
        /// </summary>
        private KeyValuePair<string, ContributiveBonusState> _wheelStates;
        private SectorWheelRotationAnimation _lightRotationAnimation;
        /// <summary>
        /// Subtracted from a win position in DoSpin to turn an absolute position into a sector
        /// index relative to the wheel.
        /// </summary>
        private int _initializeOffset;
        /// <summary>
        /// Set when an overlapping (jackpot) item is present or added, and cleared when that
        /// jackpot is community-won; DoSpin uses it to choose the jackpot shadow state.
        /// </summary>
        private bool _isJackpotVisible;
        private bool _isInfoMode;
        private bool _isSpinTooltipShown;

        public ControlNode _main;
        public ControlNode _sound_ticker_0;
        public ControlNode _anticipation_sound;
        public ControlNode _sound_ticker_1;
        public ControlNode _sound_ticker_2;
        public ControlNode _background_sound;
        public ControlNode _wheel_bg;
        public ContainerNode _wheel_fun;
        public ControlNode _default_lights;
        public ControlNode _additional_sectors;
        public ProgressBarNode _progress_bar;
        public ControlNode _indicator_anim_0;
        public ControlNode _indicator_anim_1;
        public ControlNode _indicator_anim_2;
        public ControlNode _indicator_anim_3;
        public ControlNode _indicator_anim_4;
        public ControlNode _indicator_anim_5;
        public ControlNode _indicator_anim_6;
        public ControlNode _indicator_anim_7;
        public ControlNode _indicator_anim_8;
        public ControlNode _indicator_anim_9;
        public ControlNode _indicator_anim_10;
        public ControlNode _indicator_anim_11;
        public ControlNode _indicator_anim_12;
        public ControlNode _indicator_anim_13;
        public ControlNode _indicator_anim_14;
        public ControlNode _indicator_anim_15;
        public ControlNode _indicator_anim_16;
        public ControlNode _indicator_anim_17;
        public ControlNode _indicator_anim_18;
        public ControlNode _indicator_anim_19;
        public ControlNode _indicator_anim_20;
        public ControlNode _indicator_anim_21;
        public ControlNode _indicator_anim_22;
        public ControlNode _indicator_anim_23;
        public ControlNode _indicator_anim_24;
        public ControlNode _indicator_anim_25;
        public ControlNode _indicator_anim_26;
        public ControlNode _indicator_anim_27;
        public ControlNode _indicator_anim_28;
        public ControlNode _indicator_anim_29;
        public ControlNode _indicator_anim_30;
        public ControlNode _indicator_anim_31;
        public ControlNode _indicator_anim_32;
        public ControlNode _indicator_anim_33;
        public ControlNode _indicator_anim_34;
        public ControlNode _indicator_anim_35;
        public ControlNode _indicator_anim_36;
        public ControlNode _indicator_anim_37;
        public ControlNode _indicator_anim_38;
        public ControlNode _indicator_anim_39;
        public ControlNode _ledy;
        public ControlNode _lady_states;
        public ControlNode _btn_back_to_game;
        public ButtonNode _btn;
        public ControlNode _btn_states;
        public ControlNode _lights_states;
        public RenderTargetNode _render_target_1;
        public RenderTargetNode _render_target_0;
        public RenderTargetNode _render_target_2;
        public RenderTargetNode _render_target_3;
        public ControlNode _win_sector_anim;
        public ControlNode _tooltip;
        public ControlNode _sectors;
        public ContainerNode _sector_7;
        public ContainerNode _sector_6;
        public ContainerNode _sector_5;
        public ContainerNode _sector_4;
        public ContainerNode _sector_3;
        public ContainerNode _sector_2;
        public ContainerNode _sector_1;
        public ContainerNode _sector_0;
        public ControlNode _shadow;
        public BitmapTextNode _jp_txt;
        public BitmapTextNode _added;
        public BitmapTextNode _name_txt;
        public BitmapTextNode _txtToolIt;
        public ControlNode _progress_bg;
        public ControlNode _startAnim;
        public ButtonNode _i_btn;
        public BitmapTextNode _txt_amount;
        public ControlNode _stage;
        public BitmapTextNode _points_percent;
        public ContainerNode _root;
        public TexturedSkinnerNode _girl_Leg_right;
        public TexturedSkinnerNode _girl_Legs_left;
        public TexturedSkinnerNode _girl_hair_back;
        public TexturedSkinnerNode _girl_Hand_right;
        public TexturedSkinnerNode _girl_Hand_right2;
        public TexturedSkinnerNode _girl_Body;
        public TexturedSkinnerNode _girl_dress;
        public TexturedSkinnerNode _girl_Hand_left;
        public TexturedSkinnerNode _girl_eye_L;
        public TexturedSkinnerNode _girl_eye_R;
        public TexturedSkinnerNode _girl_tongue;
        public TexturedSkinnerNode _girl_teeth_top;
        public TexturedSkinnerNode _girl_teeth_bot;
        public TexturedSkinnerNode _girl_face;
        public TexturedSkinnerNode _girl_face_VO;
        public TexturedSkinnerNode _girl_eyelashes_R;
        public TexturedSkinnerNode _girl_eyelashes_L;
        public TexturedSkinnerNode _girl_hair_Lok_LB;
        public TexturedSkinnerNode _girl_hair_Front;
        public TexturedSkinnerNode _girl_jewels_R;
        public TexturedSkinnerNode _girl_jewels_L;
        public TexturedSkinnerNode _girl_hair_Lok_R;
        public TexturedSkinnerNode _girl_hair_Lok_LT;
        public ButtonNode _btn_backToGame;
        public ControlNode _render_1;
        public ControlNode _render_0;
        public ControlNode _render_2;
        public ControlNode _render_3;
        public IReadOnlyCollection<TexturedMeshNode> _ledyGirl_Spark;
        public BitmapTextNode _txt_stage;
        public ContainerNode _position_bone;
        public BitmapTextNode _sector_7funPoint;
        public BitmapTextNode _sector_6funPoint;
        public BitmapTextNode _sector_5funPoint;
        public BitmapTextNode _sector_4funPoint;
        public BitmapTextNode _sector_3funPoint;
        public BitmapTextNode _sector_2funPoint;
        public BitmapTextNode _sector_1funPoint;
        public BitmapTextNode _sector_0funPoint;
        public ContainerNode _position_boneGirl_Body;
        public ContainerNode _girl_Body2;
        public ContainerNode _girl_Body9;
        public ContainerNode _girl_Body3;
        public ContainerNode _girl_Body9Girl_Legs_left;
        public ContainerNode _girl_Body9Girl_Leg_right;
        public ContainerNode _girl_Neck;
        public ContainerNode _girl_Body5;
        public ContainerNode _girl_Body6;
        public ContainerNode _girl_Boobs;
        public ContainerNode _girl_Legs_left2;
        public ContainerNode _girl_Leg_right2;
        public ContainerNode _girl_Face;
        public ContainerNode _girl_Bant;
        public ContainerNode _girl_Body5Girl_Hand_left;
        public ContainerNode _girl_Body6Girl_Hand_right;
        public ContainerNode _girl_Body7;
        public ContainerNode _girl_Body8;
        public ContainerNode _girl_face_center_control;
        public ContainerNode _girl_face_LR_control;
        public ContainerNode _girl_FaceGirl_teeth_top;
        public ContainerNode _girl_FaceGirl_teeth_bot;
        public ContainerNode _girl_FaceGirl_tongue;
        public ContainerNode _girl_Hand_left2;
        public ContainerNode _girl_Hand_rightGirl_Hand_right2;
        public ContainerNode _girl_face11;
        public ContainerNode _girl_Eyes_Control;
        public ContainerNode _girl_face4;
        public ContainerNode _girl_face_LR_controlGirl_jewels_R;
        public ContainerNode _girl_face_LR_controlGirl_jewels_L;
        public ContainerNode _girl_face_LR_controlGirl_hair_Front;
        public ContainerNode _girl_Hand_left3;
        public ContainerNode _girl_Hand_right3;
        public ContainerNode _girl_Hand_right6;
        public ContainerNode _girl_face_eyebrows_control;
        public ContainerNode _girl_face5;
        public ContainerNode _girl_jewels_R2;
        public ContainerNode _girl_Spark2;
        public ContainerNode _girl_jewels_L2;
        public ContainerNode _girl_Spark;
        public ContainerNode _girl_hair_Front2;
        public ContainerNode _girl_hair_Front6;
        public ContainerNode _girl_hair_FrontGirl_hair_Lok_LT;
        public ContainerNode _girl_hair_FrontGirl_hair_Lok_R;
        public ContainerNode _girl_Hand_left4;
        public ContainerNode _girl_Hand_left7;
        public ContainerNode _girl_Hand_left10;
        public ContainerNode _girl_Hand_left13;
        public ContainerNode _girl_Hand_right4;
        public ContainerNode _girl_Hand_right7;
        public ContainerNode _girl_face6;
        public ContainerNode _girl_hair_Front3;
        public ContainerNode _girl_hair_Front7;
        public ContainerNode _girl_hair_Lok_LT2;
        public ContainerNode _girl_hair_Lok_LT5;
        public ContainerNode _girl_hair_Lok_R2;
        public ContainerNode _girl_Hand_left5;
        public ContainerNode _girl_Hand_left8;
        public ContainerNode _girl_Hand_left11;
        public ContainerNode _girl_Hand_left14;
        public ContainerNode _girl_Hand_right5;
        public ContainerNode _girl_face7;
        public ContainerNode _girl_hair_Front4;
        public ContainerNode _girl_hair_Front8;
        public ContainerNode _girl_hair_Lok_LT3;
        public ContainerNode _girl_hair_Lok_LT6;
        public ContainerNode _girl_hair_Lok_R3;
        public ContainerNode _girl_Hand_left6;
        public ContainerNode _girl_Hand_left9;
        public ContainerNode _girl_Hand_left12;
        public ContainerNode _girl_Hand_left15;
        public ContainerNode _girl_face8;
        public ContainerNode _girl_hair_Front5;
        public ContainerNode _girl_hair_Lok_LT4;
        public ContainerNode _girl_hair_Lok_LT7;
        public ContainerNode _girl_hair_Lok_R4;
        public ContainerNode _girl_face9;
        public ContainerNode _girl_face10;
        public ContainerNode _girl_face10Girl_hair_Lok_LB;
        public ContainerNode _girl_hair_Lok_LB2;
        public ContainerNode _girl_hair_Lok_LB3;


        /// <summary>
        /// The scene node fields must already be set when the base constructor returns, since they
        /// are used here. Enumerable.First throws if _background_sound holds no SoundPlayerNode.
        /// </summary>
        public TrillionaireFactoryMiniGame(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
            this.AnimationPlayer = new AnimationPlayer(this.Node.GetFramePulse(), 1, this);

            this._sectorsFormatter = new StaticFormatterShort();
            this._btn_backToGame.Clicked += Cancel;
            this._bgSoundNode = _background_sound.FindByType<SoundPlayerNode>().First();
            this._i_btn.Clicked += OnInfoButtonClicked;
        }
        /// <summary>
        /// Runs as async void, so callers cannot await it, and an exception after the await is not
        /// returned to them. Example: key "Gold" with three added-type items moves currentProgress
        /// from -1 to 2, posts "gold_bg" and then "sector2_static".
        /// </summary>
        public override async void OnShow() {
            base.OnShow();

            _wheel_bg.PostStateMachineEvent($"{_wheelStates.Key}_bg".ToLower());
            // Starts at -1, so it ends as the zero-based index of the last added item, or stays -1
            // when there is none.
            var currentProgress = -1;
            foreach (var item in _wheelStates.Value.Items) {
                if (item.IsAddedType) {
                    currentProgress++;
                    // Writes the item's short-formatted value into the funPoint text of the sector
                    // container whose id matches the item's Position.
                    this._wheel_fun.FindById<ContainerNode>($"sector_{item.Position}").FindById<BitmapTextNode>("funPoint").ChangeText(this._sectorsFormatter.Format(item.Value));
                }

                // An overlapping item shows the jackpot: it sets the flag, writes the value into
                // _jp_txt and switches the additional sectors to "<key>_static".
                if (item.IsOverlappingType) {
                    this._isJackpotVisible = true;
                    this._jp_txt.ChangeText(this._sectorsFormatter.Format(item.Value));
                    this._additional_sectors.StateMachine.SendEvent(new ParamEvent<string>($"{_wheelStates.Key.ToLower()}_static"));
                }
            }
            
            // No sector state is posted when no added-type item exists, which leaves _sectors in
            // its current state.
            if (currentProgress >= 0) {
                _sectors.PostStateMachineEvent($"sector{currentProgress}_static");
            }

            InitializeWheelWin();
            
            Background_sound_Play();
            
            // Info mode disables spin and info and hides the back button. Otherwise InitButton
            // enables spin only when the wheel is full.
            if (_isInfoMode) {
                UpdateInfoModeButtons(true);
            } else {
                InitButton(currentProgress);
            }
            
            // The popup can be closed while this transition plays. Checking CloseToken afterwards
            // stops MiniGameSceneOpened from being raised for a closed popup.
            await _main.PostStateMachineEventAsync("transition");

            if (CloseToken.IsCancellationRequested) {
                return;
            }

            this.MiniGameSceneOpened();
        }

        /// <summary>
        /// Changes are ignored once a spin has started or when they belong to another bonus.
        /// Overlapping items show the jackpot with "_adding", community-won items hide it with
        /// "_taken", and any other item type does nothing.
        /// </summary>
        public void UpdateAdditionalState(ContributiveBonusUpdateStateDto data)
        {
            if (!_isSpinStarted && data.BonusName == _wheelStates.Key)
            {
                if (data.ItemInfo.IsOverlappingType)
                {
                    _isJackpotVisible = true;
                    UpdateAdditionalSector(data, _wheelStates.Key.ToLower() + "_adding");
                    return;
                }

                if (data.ItemInfo.IsCommunityWonType)
                {
                    _isJackpotVisible = false;
                    UpdateAdditionalSector(data, _wheelStates.Key.ToLower() + "_taken");
                }
            }
        }

        /// <summary>
        /// Plays three steps in a row. First it interpolates from startValue to endValue through
        /// InterpolationPercentageProgress over 1000 units. Next it sets _startAnim to "win" while
        /// a second 1000-unit interpolation runs InterpolationStageProgress. Last it waits 2500
        /// units.
        /// </summary>
        public void BuildStageProgressAnimation(float startValue, float endValue, int stageLevel, double stageReward) {
            var animation = new SeriesAction(
                new AbstractIntervalAction[] {
                    new InterpolateIntervalAction<float>().WithParameters(1000f, startValue, endValue,
                        InterpolationPercentageProgress),
                    new ParallelInterval(
                        new ChangeStateAction("win", () => _startAnim.StateMachine),
                        new InterpolateIntervalAction<float>().WithParameters(1000f, startValue, endValue,
                            InterpolationStageProgress)), 
                    new DelayAction(2500f)
                }
            );
            
            // The stage and reward texts are set at once, before the queued progress animation
            // plays, not when it ends.
            this._txt_stage.TextRenderer.Text = stageLevel.ToString();
            this._txt_amount.TextRenderer.Text = stageReward.ToCommaSeparatedString();
            AnimationPlayer.AddInChannel(MiniGameChannel, animation);
            AnimationPlayer.PlayChannel(MiniGameChannel);
        }

        /// <summary>
        /// Plays the spin result in order. Jackpot changes come first, then the background sound
        /// fades and anticipation plays. Next it waits for the light rotation to stop on the
        /// computed sector, and then the shadow, win-sector and light states are set. After a
        /// 2000-unit delay the background sound returns to "default".
        /// </summary>
        public void DoSpin(ContributiveBonusWinDto winDto)
        {
            var stoppingSector = CalculateStoppingSector(winDto.Position);
            // Picks the indicator light counted back from the stopping sector. Example:
            // stoppingSector 13 gives (40 - 13) % 40 = 27, so indicator_anim_27; stoppingSector 0
            // gives 40 % 40 = 0.
            var activeLight = _main.FindById<ControlNode>($"indicator_anim_{Math.Abs((LightSectorsAmount - stoppingSector) % LightSectorsAmount)}");
            // Adding 8 before the modulo keeps the result in range when the offset is larger than
            // the position. Example: position 2 with offset 5 gives (2 - 5 + 8) % 8 = 5, and
            // position 6 with offset 1 gives 13 % 8 = 5.
            var relativeWinningSectorNo = Math.Abs((winDto.Position - _initializeOffset + WheelWinSectorAmount) % WheelWinSectorAmount);

            // When the UserNotWonJp check fails, an empty action takes this slot so the sequence
            // below keeps the same steps. Otherwise the jackpot is switched to "<key>_taken" and
            // the name text reads "A player".
            AbstractIntervalAction additionalJpAction = !UserNotWonJp(winDto) ? (AbstractIntervalAction)new EmptyIntervalAction() :
                new SeriesAction(
                        new ChangeStateAction($"{_wheelStates.Key.ToLower()}_taken", () => _additional_sectors.StateMachine),
                        new ChangeTextAction("A player", () => _name_txt));
            
            // When UserWonHiddenJp holds, the jackpot text is set to the win value, the additional
            // sectors play "<key>_adding" and the name reads "A player"; otherwise the slot holds
            // an empty action.
            AbstractIntervalAction hiddenJpAction = !UserWonHiddenJp(winDto) ? (AbstractIntervalAction)new EmptyIntervalAction() :
                new SeriesAction(
                        new ChangeTextAction(_sectorsFormatter.Format(winDto.Value), () => _jp_txt),
                        new ChangeStateAction($"{_wheelStates.Key.ToLower()}_adding", () => _additional_sectors.StateMachine),
                        new ChangeTextAction("A player", () => _name_txt));
            
            // The "shadow_sector_jp_N" variant is used only when a jackpot is shown or won here
            // and the relative sector N is in SpecialShadowSector. Every other case uses
            // "shadow_sector_N".
            var shadowState = (UserWonHiddenJp(winDto) || _isJackpotVisible) && SpecialShadowSector.Contains(relativeWinningSectorNo) ?
                $"shadow_sector_jp_{relativeWinningSectorNo}" :
                $"shadow_sector_{relativeWinningSectorNo}";
            
            AnimationPlayer.AddInChannel(MiniGameChannel,
                new SeriesAction(
                    additionalJpAction,
                    hiddenJpAction,
                    new InterpolateIntervalAction<float>().WithParameters(1000f, 1f, 0.2f, InterpolationBgSound),
                    new ChangeStateAction("play", () => _anticipation_sound.StateMachine),
                    new WaitStopSectorWheelRotationAction(_lightRotationAnimation, stoppingSector),
                    new ChangeStateAction(shadowState, () => _shadow.StateMachine),
                    new ChangeStateAction($"win_sector_{relativeWinningSectorNo}", () => _win_sector_anim.StateMachine),
                    new ChangeStateAction("default", () => _anticipation_sound.StateMachine),
                    new ChangeStateAction($"win_{_wheelStates.Key.ToLower()}", () => activeLight.StateMachine),
                    new DelayAction(2000f),
                    new ChangeStateAction("default", () => _background_sound.StateMachine))
            );
            
            AnimationPlayer.PlayChannel(MiniGameChannel);
        }

        /// <summary>
        /// Sets the player name and the jackpot value, then waits until the additional sectors
        /// reach stateAnim before the channel goes on to the next action.
        /// </summary>
        private void UpdateAdditionalSector(ContributiveBonusUpdateStateDto data, string stateAnim)
        {
            // A null or empty user name is shown as "A player".
            var userName = data.UserName.IsNullOrEmpty() ? "A player" : data.UserName;
            var playerChangingStateAction = new SeriesAction(
                                                new ChangeTextAction(userName, () => _name_txt),
                                                new ChangeTextAction(_sectorsFormatter.Format(data.ItemInfo.Value), () => _jp_txt),
                                                new WaitStateAction(stateAnim, new StateMachineSource(() => _additional_sectors.StateMachine))
                                            );

            AnimationPlayer.AddInChannel(MiniGameChannel, playerChangingStateAction);
            AnimationPlayer.PlayChannel(MiniGameChannel);
        }

        /// <summary>
        /// Spin is enabled only when currentProgress equals the highest Position among
        /// non-overlapping items, so with positions 0 to 7 it needs eight added items (progress 7).
        /// LINQ Max throws if every item is overlapping or the list is empty.
        /// </summary>
        private void InitButton(int currentProgress)
        {
            if (currentProgress == _wheelStates.Value.Items
                    .Where(i => !i.IsOverlappingType)
                    .Max(i => i.Position))
            {
                ShowSpinTooltip();
                Btn_states_Spin();
                // Spin clicks are wired only on this path; when the button is disabled, OnSpin is
                // never subscribed.
                this._btn.Clicked += OnSpin;
            }
            else 
            {
                // The button is disabled but OnSpin is not subscribed, so it stays inactive until
                // spin is wired elsewhere.
                _btn.Disabled = true;
            }
        }
        
        /// <summary>
        /// Runs as async void. Passing true disables spin, info and back-to-game and hides the back
        /// button. Passing false leaves info mode and re-enables spin at once, but re-enables
        /// back-to-game only after the delay.
        /// </summary>
        private async void UpdateInfoModeButtons(bool isInfoModeActive)
        {
            _btn.Disabled = isInfoModeActive;
            _i_btn.Disabled = isInfoModeActive;
            
            if (isInfoModeActive)
                Btn_back_to_game_HideBtn();
            else
            {
                // Clears the info-mode flag so a later OnShow calls InitButton instead of
                // reopening info mode.
                _isInfoMode = false;
                ShowSpinTooltip();
                this._btn.Clicked += OnSpin;
                Btn_states_Spin();
                
                // Back-to-game stays disabled for the first 2000 ms after leaving info mode.
                await Task.Delay(2000);

                // If the popup closed or a spin began during the delay, the method returns here,
                // so the back button keeps its current state and stays disabled.
                if (CloseToken.IsCancellationRequested || _isSpinStarted)
                    return;
                
                Btn_back_to_game_Default();
            }
            
            // In the false branch this runs only after the delay and the early-return check have
            // passed.
            _btn_backToGame.Disabled = isInfoModeActive;
        }
    }
}
