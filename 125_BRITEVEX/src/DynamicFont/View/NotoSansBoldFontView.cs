/*
 * Scene-backed control that loads the bold NotoSans scene and exposes its "text" node.
 * DynamicFontBuilder creates this view and copies that node's glyph map onto other text nodes.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.DynamicFont.View
{
    [SceneResource("DynamicFonts/NotoSans/Bold/sceneFonts.object", ScreenConstructor.One,
        SceneVersion.VersionTow)]
    public class NotoSansBoldFontView : UIControlV3, IDynamicFontView
    {
        public MultilineBitmapTextNode _text;
        public AbstractTextRendererNode TextNode => _text;
        
        public NotoSansBoldFontView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// _text is looked up before base initialization runs. TextNode returns null until this
        /// method has run.
        /// </summary>
        protected override void InitializeComponents()
        {
            _text = _sceneObject.FindById<MultilineBitmapTextNode>("text");
            base.InitializeComponents();
        }
    }
}
