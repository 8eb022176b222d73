/*
 * Shows an error popup built from its scene resource. Three text nodes and a close button are
 * found by id in InitializeComponents. Tapping the close button closes the popup with Unit.Nothing
 * as its result, and disposal detaches the popup from its parent before base disposal runs.
 */
using SF.Common.UI;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using BRITEVEX.Viper.Extensions;
using ContentSystem.Scenes;

namespace BRITEVEX.ClansMascot.Common.View
{
    [SceneResource(
        "ClansMascot/ErrorPopup/sceneErrorPopup.object",
        ScreenConstructor.Ioc,
        SceneVersion.Version5)]
    public class ClansMascotErrorPopup : PopupV3<Unit>
    {
        /// <summary>
        /// The three text nodes are public fields and are not written by this class beyond the
        /// lookup.
        /// </summary>
        public BitmapTextNode _txt1;
        public MultilineBitmapTextNode _txt2;
        public BitmapTextNode _txt3;

        public WidgetNode _closeBtn;



        public ClansMascotErrorPopup(ContainerNode node, IHierarchicContentManager contentManager)
          : base(node, contentManager)
        {
            // The handler is attached in the constructor body and dereferences _closeBtn. The
            // close result is Unit.Nothing because the popup carries no value back.
            _closeBtn.TouchEvent += (w, e) => e.FilterEvent<TapEvent>(() => DoClose(Unit.Nothing));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching first removes the popup from its parent's hierarchy before the base
                // class releases it.
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            _txt1 = _sceneObject.FindById<BitmapTextNode>("txt1");
            _txt2 = _sceneObject.FindById<MultilineBitmapTextNode>("txt2");
            _txt3 = _sceneObject.FindById<BitmapTextNode>("txt3");
            _closeBtn = _sceneObject.FindById<WidgetNode>("closeBtn");

            base.InitializeComponents();
        }
    }
}
