/*
 * Scene-backed view of one wedge's value text, loaded from its scene resource and precached. It
 * holds the ValueCon state node, which is driven by a WedgeConfig's TextLabel. It also holds every
 * ValueText bitmap node beneath it, and SetValue puts the same string on all of them.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.MegaBonus.View.Wheel
{
    [SceneResource("MegaBonus/sceneTextSectorBadge.object", ScreenConstructor.ForcePrecache, SceneVersion.V1)]
    public class WedgeTextView : UIControlV3
    {
        public ControlNode ValueContainer => _valueCon;

        public ControlNode _valueCon;
        public IReadOnlyCollection<BitmapTextNode> _valueConValueText;

        public WedgeTextView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Writes the same text to each ValueText node. If none were found nothing changes; before
        /// InitializeComponents the collection is null, so the loop throws.
        /// </summary>
        public void SetValue(string value)
        {
            foreach (var node in _valueConValueText)
            {
                node.TextLineRenderer.Text = value;
            }
        }
        
        /// <summary>
        /// Unlike WedgeSectorView, this node also has a wedge_default state, used by every entry of
        /// the default layout.
        /// </summary>
        public void ValueCon_WedgeDefault() => _valueCon.PostStateMachineEvent("wedge_default");
        public void ValueCon_WedgeBlack() => _valueCon.PostStateMachineEvent("wedge_black");
        public void ValueCon_WedgeWhite() => _valueCon.PostStateMachineEvent("wedge_white");
        public void ValueCon_Wedge0() => _valueCon.PostStateMachineEvent("wedge_0");
        public void ValueCon_Wedge1() => _valueCon.PostStateMachineEvent("wedge_1");
        public void ValueCon_Wedge2() => _valueCon.PostStateMachineEvent("wedge_2");
        public void ValueCon_Wedge3() => _valueCon.PostStateMachineEvent("wedge_3");
        public void ValueCon_Wedge4() => _valueCon.PostStateMachineEvent("wedge_4");

        protected override void InitializeComponents()
        {
            _valueCon = _sceneObject.FindById<ControlNode>("ValueCon");
            _valueConValueText = _valueCon.FindAllById<BitmapTextNode>("ValueText");

            base.InitializeComponents();
        }
    }
}
