/*
 * Each public method posts one fixed event name to the state machine of one of seven view objects
 * through PostStateMachineEvent, so callers can switch sound, glow, cursor and no-jackpot states
 * by name without handling those objects directly. Nothing is stored or returned here, and no call
 * order is enforced; any sequencing comes from the caller and from the transitions each state
 * machine allows.
 */
using Monosyne.Scene.V3;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;
using Monosyne.Ext;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup, IPresenterView, ICustomizableViewItem
    {
        /// <summary>
        /// Event strings are passed unchecked, so each must match an event defined on the target
        /// object's state machine; renaming a method does not change the string it sends.
        /// </summary>
        public void SoundBtn_Off()
        {
            _soundBtn.PostStateMachineEvent("off");
        }

        public void SoundBtn_On()
        {
            _soundBtn.PostStateMachineEvent("on");
        }

        /// <summary>
        /// The same string, such as "off", goes to several objects, and each object's state machine
        /// handles it on its own.
        /// </summary>
        public void GlowWedge_Off()
        {
            _glowWedge.PostStateMachineEvent("off");
        }

        public void GlowWedge_One()
        {
            _glowWedge.PostStateMachineEvent("one");
        }

        public void GlowWedge_Two()
        {
            _glowWedge.PostStateMachineEvent("two");
        }

        public void GlowWedge_Tree()
        {
            _glowWedge.PostStateMachineEvent("tree");
        }

        /// <summary>
        /// For the no-jackpot object the event sent here is "default", not "off".
        /// </summary>
        public void NoJackpot_Default()
        {
            _noJackpot.PostStateMachineEvent("default");
        }

        public void NoJackpot_One()
        {
            _noJackpot.PostStateMachineEvent("one");
        }

        public void NoJackpot_Two()
        {
            _noJackpot.PostStateMachineEvent("two");
        }

        public void NoJackpot_Three()
        {
            _noJackpot.PostStateMachineEvent("three");
        }

        public void CursorC1_Static()
        {
            _cursorC1.PostStateMachineEvent("static");
        }

        public void CursorC1_Anim()
        {
            _cursorC1.PostStateMachineEvent("anim");
        }

        public void SoundBg_Intro()
        {
            _soundBg.PostStateMachineEvent("intro");
        }

        public void SoundBg_SpinBg()
        {
            _soundBg.PostStateMachineEvent("spinBg");
        }

        public void SoundBg_SpinBgOff()
        {
            _soundBg.PostStateMachineEvent("spinBgOff");
        }

        public void SoundsC1_Off()
        {
            _soundsC1.PostStateMachineEvent("off");
        }

        /// <summary>
        /// The tick events use snake_case names, unlike the camelCase "spinBg", so each string must
        /// be kept exactly as written.
        /// </summary>
        public void SoundsC1_TickOne()
        {
            _soundsC1.PostStateMachineEvent("tick_one");
        }

        public void SoundsC1_TickTwo()
        {
            _soundsC1.PostStateMachineEvent("tick_two");
        }

        public void SoundsC1_TickThree()
        {
            _soundsC1.PostStateMachineEvent("tick_three");
        }

        public void SoundsC1_TickAll()
        {
            _soundsC1.PostStateMachineEvent("tick_all");
        }

        /// <summary>
        /// "stop" and "off" are sent as separate events to the same object.
        /// </summary>
        public void SoundsC1_Stop()
        {
            _soundsC1.PostStateMachineEvent("stop");
        }

        /// <summary>
        /// The second and third sound objects take the same three events, "off", "spin" and "stop",
        /// posted the same way.
        /// </summary>
        public void SoundsC2_Off()
        {
            _soundsC2.PostStateMachineEvent("off");
        }

        public void SoundsC2_Spin()
        {
            _soundsC2.PostStateMachineEvent("spin");
        }

        public void SoundsC2_Stop()
        {
            _soundsC2.PostStateMachineEvent("stop");
        }

        public void SoundsC3_Off()
        {
            _soundsC3.PostStateMachineEvent("off");
        }

        public void SoundsC3_Spin()
        {
            _soundsC3.PostStateMachineEvent("spin");
        }

        public void SoundsC3_Stop()
        {
            _soundsC3.PostStateMachineEvent("stop");
        }
    }
}
