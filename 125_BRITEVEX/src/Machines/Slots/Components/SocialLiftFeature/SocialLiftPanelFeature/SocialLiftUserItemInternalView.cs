/*
 * View variant loaded from a machines-side scene resource and created through MachinesUIFactory
 * when the panel's InternalBubble flag is set; otherwise it is used exactly as a
 * SocialLiftUserItemView.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature
{
    using ContentSystem;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using System;
    using BRITEVEX.Machines.UI;

    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using ContentSystem.Scenes;
    using Core.Xml;
    using Monosyne.Tools;
    using SF.Core.Collections;
    using XLog;

    [MachinesSceneResource("slot/popups/CharactersBubble/sceneSlotCharacterBubble.object", SceneVersion.Version1)]
    public class SocialLiftUserItemInternalView :
        SocialLiftUserItemView
    {
        public event System.Action Disposing = delegate{};
        public SocialLiftUserItemInternalView(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {}
        /// <summary>
        /// Raises this class's Disposing only for explicit disposal; base.Dispose then raises the
        /// base class's own Disposing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            Disposing();
            base.Dispose(disposing);
        }
    }
}
