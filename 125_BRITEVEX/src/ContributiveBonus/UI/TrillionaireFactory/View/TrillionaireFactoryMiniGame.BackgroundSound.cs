/*
 * Gives the mini-game popup two public entry points that post fixed event names to the
 * _background_sound object's state machine, so callers switch its background sound state by method
 * name instead of passing strings.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Yield.Ext;
using SF.Common.Resources;
using SF.Common.UI;
using BRITEVEX.ArtEngineBridge;
using BRITEVEX.ArtEngineBridge.Animator;
using BRITEVEX.ArtEngineBridge.AssetPropertyAccessors;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.ArtEngineBridge.PlayerControllers;
using BRITEVEX.ArtEngineBridge.ArtEngineObjectProviders;
using BRITEVEX.Audio;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.ContributiveBonus.Api.Models;
using BRITEVEX.ContributiveBonus.Api.Services;
using BRITEVEX.ContributiveBonus.Api.UI;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View;
using BRITEVEX.Sound;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    public partial class TrillionaireFactoryMiniGame : PopupV3<Monosyne.Unit>, IAnimationPlayerLogger
    {
        #region For State Machine
        /// <summary>
        /// Posts the "default" event with no guard, so each call posts it again.
        /// </summary>
        public void Background_sound_Default()
        {
            _background_sound.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts the "play" event; nothing here checks the current state before posting.
        /// </summary>
        public void Background_sound_Play()
        {
            _background_sound.PostStateMachineEvent("play");
        }
        #endregion
    }
}
