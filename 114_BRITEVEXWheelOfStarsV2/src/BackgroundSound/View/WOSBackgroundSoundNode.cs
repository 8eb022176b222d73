/*
 * Sound control loaded by resource path from a V3 scene. When its components initialize, it looks
 * up the child control node sfxOriginalSoundTrack. Play and stop post the playSound and offSound
 * events to that node's state machine. Both calls therefore need InitializeComponents to have run
 * first, because the field is only assigned there.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.WheelOfStarsV2.Api.ExtensionsPointAccess;
using Monosyne.Ext;

namespace BRITEVEX.WheelOfStarsV2.BackgroundSound.View
{
    [SceneResource(
    resourceId: "WheelOfStarsVer2/OriginalSoundTrack/sceneOriginalSoundTrack.object",
    constructor: ScreenConstructor.ByResourcePath,
    sceneVersion: SceneVersion.V3
    )]
    public class WOSBackgroundSoundNode : UIControlV3, IWOSBackgroundSoundNode
    {
        public ControlNode _sfxOriginalSoundTrack;

        public WOSBackgroundSoundNode(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode,
            contentManager)
        {
        }

        public void PlaySound()
        {
           SfxOriginalSoundTrack_PlaySound();
        }

        public void StopSound()
        {
            SfxOriginalSoundTrack_OffSound();
        }

        public AbstractNode ToAbstractNode()
        {
            // The control is returned as is, so the owner view attaches and detaches this same
            // object.
            return this;
        }

        #region State Machine Commands

        public void SfxOriginalSoundTrack_OffSound()
        {
            _sfxOriginalSoundTrack.PostStateMachineEvent("offSound");
        }

        public void SfxOriginalSoundTrack_PlaySound()
        {
            _sfxOriginalSoundTrack.PostStateMachineEvent("playSound");
        }

        #endregion

        #region UIControl methods

        protected override void InitializeComponents()
        {
            _sfxOriginalSoundTrack = _sceneObject.FindById<ControlNode>("sfxOriginalSoundTrack");

            base.InitializeComponents();
        }

        #endregion
    }
}
