/*
 * Wraps a loaded spine-character scene and drives it only by posting named events to the state
 * machines of two nodes found by id. The characterMoods node receives mood animations, and
 * characterSpineRoot receives body animations and clothing-item show and hide events. The mood
 * animations exist twice: awaitable methods return the task from PostStateMachineEventAsync, and
 * fire-and-forget methods post the same event names. ShowMascotItems and HideMascotItems build an
 * event name from an item id and a suffix, and the numbered item methods post fixed names of that
 * same form. Both nodes are assigned in InitializeComponents, so every method depends on that
 * having run.
 */
using SF.Common.UI;
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.Viper.Extensions;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Ext;

namespace BRITEVEX.ClansMascot.Common.View
{
    /// <summary>
    /// Binds this class to the spine object scene, which is built through the IoC constructor. The
    /// ids looked up in InitializeComponents refer to nodes of this scene.
    /// </summary>
    [SceneResource(
        "ClansMascot/Character0/spine.object",
        ScreenConstructor.Ioc,
        SceneVersion.Version5)]
    public class ClansMascotCharacterView : UIControlV3, IClansMascotCharacterView
    {
        /// <summary>
        /// Receives mood events; unassigned until InitializeComponents runs.
        /// </summary>
        public ControlNode _characterMoods;
        /// <summary>
        /// Receives the body-animation and item show/hide events.
        /// </summary>
        public ControlNode _characterSpineRoot;
        public ClansMascotCharacterView(ContainerNode rootNode, IHierarchicContentManager contentManager) :
            base(rootNode, contentManager)
        {
        }
        /// <summary>
        /// Exposes the view itself as a scene node so a presenter can add it to a holder container.
        /// </summary>
        public AbstractNode GetView => this;
        /// <summary>
        /// The event name is the item id plus "_show". For example, "9_cape_basic" gives
        /// "9_cape_basic_show", the same event CharacterSpineRoot_9CapeBasicShow posts.
        /// </summary>
        public void ShowMascotItems(string itemId)
        {
            _characterSpineRoot.PostStateMachineEvent(itemId + "_show");
        }
        /// <summary>
        /// Same naming with the "_hide" suffix, so "9_cape_basic" gives "9_cape_basic_hide".
        /// </summary>
        public void HideMascotItems(string itemId)
        {
            _characterSpineRoot.PostStateMachineEvent(itemId + "_hide");
        }
        /// <summary>
        /// Awaitable form of the mood events. Each returns the task from
        /// PostStateMachineEventAsync, so callers can wait on that instead of posting and moving
        /// on.
        /// </summary>
        public Task MoodIdleAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("idle");
        }
        public Task MoodWinHandUpAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("win");
        }
        public Task MoodTwistingAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("twisting");
        }
        public Task MoodDanceAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("dance");
        }
        public Task MoodWavingHandAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("wavingHand");
        }
        /// <summary>
        /// Posts "showTShirt", the same event as CharacterMoods_ShowTShirt, despite the "Moods"
        /// spelling in the name.
        /// </summary>
        public Task MoodsShowTShirtAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("showTShirt");
        }
        public Task MoodBeatBreastAnim()
        {
            return _characterMoods.PostStateMachineEventAsync("beatBreast");
        }
        /// <summary>
        /// Detaches the node from its parent before base disposal, so a disposed view does not stay
        /// in the parent's hierarchy.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }
        #region CharacterMoods StateMachine

        /// <summary>
        /// The fire-and-forget methods below post the same camelCase names to the moods node as the
        /// awaitable methods above.
        /// </summary>
        public void CharacterMoods_Idle()
        {
            _characterMoods.PostStateMachineEvent("idle");
        }


        public void CharacterMoods_Win()
        {
            _characterMoods.PostStateMachineEvent("win");
        }


        public void CharacterMoods_Twisting()
        {
            _characterMoods.PostStateMachineEvent("twisting");
        }


        public void CharacterMoods_Dance()
        {
            _characterMoods.PostStateMachineEvent("dance");
        }


        public void CharacterMoods_WavingHand()
        {
            _characterMoods.PostStateMachineEvent("wavingHand");
        }


        public void CharacterMoods_ShowTShirt()
        {
            _characterMoods.PostStateMachineEvent("showTShirt");
        }


        public void CharacterMoods_BeatBreast()
        {
            _characterMoods.PostStateMachineEvent("beatBreast");
        }

        #endregion
        #region CharacterSpineRoot StateMachine

        /// <summary>
        /// Body events on the spine root use snake_case names. Most actions have a plain event and
        /// a "_loop" event.
        /// </summary>
        public void CharacterSpineRoot_IdleLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("idle_loop");
        }


        public void CharacterSpineRoot_Dance()
        {
            _characterSpineRoot.PostStateMachineEvent("dance");
        }


        public void CharacterSpineRoot_BeatBreast()
        {
            _characterSpineRoot.PostStateMachineEvent("beat_breast");
        }


        public void CharacterSpineRoot_Idle()
        {
            _characterSpineRoot.PostStateMachineEvent("idle");
        }


        public void CharacterSpineRoot_ShowsTShirt()
        {
            _characterSpineRoot.PostStateMachineEvent("shows_t_shirt");
        }


        public void CharacterSpineRoot_Twisting()
        {
            _characterSpineRoot.PostStateMachineEvent("twisting");
        }


        public void CharacterSpineRoot_WavingHand()
        {
            _characterSpineRoot.PostStateMachineEvent("waving_hand");
        }


        public void CharacterSpineRoot_Win()
        {
            _characterSpineRoot.PostStateMachineEvent("win");
        }


        public void CharacterSpineRoot_BeatBreastLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("beat_breast_loop");
        }


        public void CharacterSpineRoot_DanceLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("dance_loop");
        }


        public void CharacterSpineRoot_ShowsTShirtLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("shows_t_shirt_loop");
        }


        public void CharacterSpineRoot_TwistingLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("twisting_loop");
        }


        public void CharacterSpineRoot_WavingHandLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("waving_hand_loop");
        }


        public void CharacterSpineRoot_WinLoop()
        {
            _characterSpineRoot.PostStateMachineEvent("win_loop");
        }

        #endregion

        #region GlovesSpine level 0

        /// <summary>
        /// Item events are numbered 1 to 12 in pairs per level 0 to 5, a basic and an extend item
        /// each with show and hide. A name is the number, the part, the variant and then the
        /// suffix.
        /// </summary>
        public void CharacterSpineRoot_1GlovesBasicHide()
        {
            _characterSpineRoot.PostStateMachineEvent("1_gloves_basic_hide");
        }


        public void CharacterSpineRoot_1GlovesBasicShow()
        {
            _characterSpineRoot.PostStateMachineEvent("1_gloves_basic_show");
        }


        /// <summary>
        /// The extend counterpart of item 1 for gloves; a presenter hides the paired basic item
        /// before showing an extend one.
        /// </summary>
        public void CharacterSpineRoot_2GlovesExtendHide()
        {
            _characterSpineRoot.PostStateMachineEvent("2_gloves_extend_hide");
        }


        public void CharacterSpineRoot_2GlovesExtendShow()
        {
            _characterSpineRoot.PostStateMachineEvent("2_gloves_extend_show");
        }

        #endregion

        #region TorsoSpine level 1

        /// <summary>
        /// Level 1 torso items, numbers 3 and 4, follow the same basic/extend pattern.
        /// </summary>
        public void CharacterSpineRoot_3TorsoBasicHide()
        {
            _characterSpineRoot.PostStateMachineEvent("3_torso_basic_hide");
        }


        public void CharacterSpineRoot_3TorsoBasicShow()
        {
            _characterSpineRoot.PostStateMachineEvent("3_torso_basic_show");
        }


        public void CharacterSpineRoot_4TorsoExtendHide()
        {
            _characterSpineRoot.PostStateMachineEvent("4_torso_extend_hide");
        }


        public void CharacterSpineRoot_4TorsoExtendShow()
        {
            _characterSpineRoot.PostStateMachineEvent("4_torso_extend_show");
        }

        #endregion

        #region PantsSpine level 2
        /// <summary>
        /// Level 2 pants items, numbers 5 and 6.
        /// </summary>
        public void CharacterSpineRoot_5PantsBasicHide()
        {
            _characterSpineRoot.PostStateMachineEvent("5_pants_basic_hide");
        }


        public void CharacterSpineRoot_5PantsBasicShow()
        {
            _characterSpineRoot.PostStateMachineEvent("5_pants_basic_show");
        }


        public void CharacterSpineRoot_6PantsExtendHide()
        {
            _characterSpineRoot.PostStateMachineEvent("6_pants_extend_hide");
        }


        public void CharacterSpineRoot_6PantsExtendShow()
        {
            _characterSpineRoot.PostStateMachineEvent("6_pants_extend_show");
        }

        #endregion

        #region BootsSpine level 3

        /// <summary>
        /// Level 3 boots items, numbers 7 and 8.
        /// </summary>
        public void CharacterSpineRoot_7BootsBasicHide()
        {
            _characterSpineRoot.PostStateMachineEvent("7_boots_basic_hide");
        }


        public void CharacterSpineRoot_7BootsBasicShow()
        {
            _characterSpineRoot.PostStateMachineEvent("7_boots_basic_show");
        }


        public void CharacterSpineRoot_8BootsExtendHide()
        {
            _characterSpineRoot.PostStateMachineEvent("8_boots_extend_hide");
        }


        public void CharacterSpineRoot_8BootsExtendShow()
        {
            _characterSpineRoot.PostStateMachineEvent("8_boots_extend_show");
        }

        #endregion

        #region CapeSpine level 4

        /// <summary>
        /// Level 4 cape items, numbers 9 and 10.
        /// </summary>
        public void CharacterSpineRoot_9CapeBasicHide()
        {
            _characterSpineRoot.PostStateMachineEvent("9_cape_basic_hide");
        }

        public void CharacterSpineRoot_9CapeBasicShow()
        {
            _characterSpineRoot.PostStateMachineEvent("9_cape_basic_show");
        }


        public void CharacterSpineRoot_10CapeExtendHide()
        {
            _characterSpineRoot.PostStateMachineEvent("10_cape_extend_hide");
        }

        public void CharacterSpineRoot_10CapeExtendShow()
        {
            _characterSpineRoot.PostStateMachineEvent("10_cape_extend_show");
        }

        #endregion

        #region CrownSpine level 5
        /// <summary>
        /// Level 5 crown items, numbers 11 and 12.
        /// </summary>
        public void CharacterSpineRoot_11CrownBasicHide()
        {
            _characterSpineRoot.PostStateMachineEvent("11_crown_basic_hide");
        }

        public void CharacterSpineRoot_11CrownBasicShow()
        {
            _characterSpineRoot.PostStateMachineEvent("11_crown_basic_show");
        }


        public void CharacterSpineRoot_12CrownExtendHide()
        {
            _characterSpineRoot.PostStateMachineEvent("12_crown_extend_hide");
        }

        public void CharacterSpineRoot_12CrownExtendShow()
        {
            _characterSpineRoot.PostStateMachineEvent("12_crown_extend_show");
        }

        #endregion 
        /// <summary>
        /// Both target nodes are looked up here, before base initialization; every animation method
        /// above posts to one of them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _characterMoods = _sceneObject.FindById<ControlNode>("characterMoods");
            _characterSpineRoot = _sceneObject.FindById<ControlNode>("characterSpineRoot");

            base.InitializeComponents();
        }
    }
}
