/*
 * Gives the popup one parameterless method per visual or sound state, and each method passes a
 * fixed event name to PostStateMachineEvent on one field of the class. The background sound field
 * has three events, the welcome logo has three, each icon field from 0 to 10 has the same three
 * icon events, and the right ball number background has two. No method checks or stores state, so
 * the caller decides the order of calls, and a repeated call posts the same event again.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Pachinko.View.Presenter.Interface;

namespace BRITEVEX.Pachinko.View
{
    public partial class PachinkoGamePopup : PopupV3<Unit>, IPachinkoGameSocketView
    {
        /// <summary>
        /// The three background sound methods differ only in the string literal they pass to
        /// _bgSounds, so that string alone decides which event is posted.
        /// </summary>
        public void BgSounds_EmptyBgSound()
        {
            _bgSounds.PostStateMachineEvent("emptyBgSound");
        }
        public void BgSounds_ShowBgSound()
        {
            _bgSounds.PostStateMachineEvent("showBgSound");
        }
        /// <summary>
        /// Posts showBgSoundV2 instead of showBgSound to the same _bgSounds field.
        /// </summary>
        public void BgSounds_ShowBgSoundV2()
        {
            _bgSounds.PostStateMachineEvent("showBgSoundV2");
        }
        /// <summary>
        /// The welcome logo methods post regularWelcomeLogo, heatWelcomeLogo or emptyWelcomeLogo to
        /// _welcomeGameLogo. None of them undoes an earlier call, so changing the logo means
        /// posting another of these events.
        /// </summary>
        public void WelcomeGameLogo_RegularWelcomeLogo()
        {
            _welcomeGameLogo.PostStateMachineEvent("regularWelcomeLogo");
        }
        public void WelcomeGameLogo_HeatWelcomeLogo()
        {
            _welcomeGameLogo.PostStateMachineEvent("heatWelcomeLogo");
        }
        public void WelcomeGameLogo_EmptyWelcomeLogo()
        {
            _welcomeGameLogo.PostStateMachineEvent("emptyWelcomeLogo");
        }
        /// <summary>
        /// Icon methods run from 10 down to 0 in groups of three. Each group posts the same
        /// staticIcon, showWinIcon and emptyIcon strings, and only the target field changes. For
        /// example, Icon_4_ShowWinIcon posts showWinIcon to _icon_4.
        /// </summary>
        public void Icon_10_StaticIcon()
        {
            _icon_10.PostStateMachineEvent("staticIcon");
        }
        public void Icon_10_ShowWinIcon()
        {
            _icon_10.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_10_EmptyIcon()
        {
            _icon_10.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_9_StaticIcon()
        {
            _icon_9.PostStateMachineEvent("staticIcon");
        }
        public void Icon_9_ShowWinIcon()
        {
            _icon_9.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_9_EmptyIcon()
        {
            _icon_9.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_8_StaticIcon()
        {
            _icon_8.PostStateMachineEvent("staticIcon");
        }
        public void Icon_8_ShowWinIcon()
        {
            _icon_8.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_8_EmptyIcon()
        {
            _icon_8.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_7_StaticIcon()
        {
            _icon_7.PostStateMachineEvent("staticIcon");
        }
        public void Icon_7_ShowWinIcon()
        {
            _icon_7.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_7_EmptyIcon()
        {
            _icon_7.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_6_StaticIcon()
        {
            _icon_6.PostStateMachineEvent("staticIcon");
        }
        public void Icon_6_ShowWinIcon()
        {
            _icon_6.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_6_EmptyIcon()
        {
            _icon_6.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_5_StaticIcon()
        {
            _icon_5.PostStateMachineEvent("staticIcon");
        }
        public void Icon_5_ShowWinIcon()
        {
            _icon_5.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_5_EmptyIcon()
        {
            _icon_5.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_4_StaticIcon()
        {
            _icon_4.PostStateMachineEvent("staticIcon");
        }
        public void Icon_4_ShowWinIcon()
        {
            _icon_4.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_4_EmptyIcon()
        {
            _icon_4.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_3_StaticIcon()
        {
            _icon_3.PostStateMachineEvent("staticIcon");
        }
        public void Icon_3_ShowWinIcon()
        {
            _icon_3.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_3_EmptyIcon()
        {
            _icon_3.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_2_StaticIcon()
        {
            _icon_2.PostStateMachineEvent("staticIcon");
        }
        public void Icon_2_ShowWinIcon()
        {
            _icon_2.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_2_EmptyIcon()
        {
            _icon_2.PostStateMachineEvent("emptyIcon");
        }
        public void Icon_1_StaticIcon()
        {
            _icon_1.PostStateMachineEvent("staticIcon");
        }
        public void Icon_1_ShowWinIcon()
        {
            _icon_1.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_1_EmptyIcon()
        {
            _icon_1.PostStateMachineEvent("emptyIcon");
        }
        /// <summary>
        /// Icon 0 ends the descending sequence. No method here takes an index, so another icon
        /// would need its own field and its own three methods.
        /// </summary>
        public void Icon_0_StaticIcon()
        {
            _icon_0.PostStateMachineEvent("staticIcon");
        }
        public void Icon_0_ShowWinIcon()
        {
            _icon_0.PostStateMachineEvent("showWinIcon");
        }
        public void Icon_0_EmptyIcon()
        {
            _icon_0.PostStateMachineEvent("emptyIcon");
        }
        /// <summary>
        /// Unlike the logo and icon groups, the ball number background has no empty event, only
        /// defaultBallNumberBg and deluxeBallNumberBg.
        /// </summary>
        public void RightBallNumberBg_DefaultBallNumberBg()
        {
            _rightBallNumberBg.PostStateMachineEvent("defaultBallNumberBg");
        }
        public void RightBallNumberBg_DeluxeBallNumberBg()
        {
            _rightBallNumberBg.PostStateMachineEvent("deluxeBallNumberBg");
        }
    }
}
