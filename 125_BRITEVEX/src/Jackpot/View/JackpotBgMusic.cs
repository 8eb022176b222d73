/*
 * Controls jackpot background music through the state machine of a "MusicBox" scene node. Each
 * public method posts one event that switches the playing track or mutes it.
 */
using System.Linq.Expressions;
using Microsoft.Xna.Framework.GamerServices;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.Jackpot;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/Minigame/sceneBgMusic.object", ScreenConstructor.Type2)]
    public class JackpotBgMusic : UIControlV3
    {
        public ControlNode _bgMusic;
        public ControlNode _musicBox;

        /// <summary>
        /// The length of the "PlaySpinEndMusic" state, read once so callers can time their next
        /// step after the spin-end music.
        /// </summary>
        public readonly float SpinEndMusicDuration;

        public JackpotBgMusic(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Relies on InitializeComponents having already assigned _musicBox before this
            // constructor body runs.
            SpinEndMusicDuration = _musicBox.FindStateDuration("PlaySpinEndMusic");
        }

        public void MusicBox_Mute()
        {
            _musicBox.PostStateMachineEvent("Mute");
        }

        public void MusicBox_PlayBGMusic()
        {
            _musicBox.PostStateMachineEvent("PlayBGMusic");
        }

        public void MusicBox_PlaySpinMusic()
        {
            _musicBox.PostStateMachineEvent("PlaySpinMusic");
        }

        public void MusicBox_PlaySpinEndMusic()
        {
            _musicBox.PostStateMachineEvent("PlaySpinEndMusic");
        }

        public void MusicBox_PlayKeyWinMusic()
        {
            _musicBox.PostStateMachineEvent("PlayKeyWinMusic");
        }

        protected override void InitializeComponents ()
		{
			_bgMusic = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("BgMusic");
			// MusicBox is searched under BgMusic, so _bgMusic must be found first.
			_musicBox = _bgMusic.FindById<Monosyne.Scene.V3.ControlNode>("MusicBox");
			base.InitializeComponents ();
		} // InitializeComponents
    }
}
