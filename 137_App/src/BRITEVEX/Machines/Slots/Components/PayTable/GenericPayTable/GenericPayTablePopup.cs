// Written from the program's callers: BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable.GenericPayTablePopup is used here but not held by this program.
// The paytable popup over the machine's downloaded page pictures (the holder scene comes with the "GenericPayTable"
// remote asset; its path here is this stand-in's own): the pages are put in the popup, one shown at a time; next/back
// turn the page (wrapping), back to game closes it with the close sound of the machine's sounds scene.
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable
{
    [SceneResource("GenericPayTable/scenePayTable.object")]
    public partial class GenericPayTablePopup : PopupV3<Unit>
    {
        private ImageStreamNode[] _pages = Array.Empty<ImageStreamNode>();
        private SoundPlayerNode _closeSound;

        public GenericPayTablePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            var back = _sceneObject.BfSearch<ButtonNode>("back_to_game");
            if (back != null) back.Clicked += Close;
            var next = _sceneObject.BfSearch<ButtonNode>("next");
            if (next != null) next.Clicked += () => ShowPage(CurrentPage + 1);
            var previous = _sceneObject.BfSearch<ButtonNode>("back");
            if (previous != null) previous.Clicked += () => ShowPage(CurrentPage - 1);
        }

        /// <summary>The page shown (0 for the first).</summary>
        public int CurrentPage { get; private set; }

        public int PageCount => _pages.Length;

        public GenericPayTablePopup WithSoundsScene(AbstractNode sounds)
        {
            _closeSound = sounds as SoundPlayerNode;
            return this;
        }

        public GenericPayTablePopup WithPages(ImageStreamNode[] pages)
        {
            _pages = pages ?? Array.Empty<ImageStreamNode>();
            foreach (var page in _pages)
                _sceneObject.AddChild(page);
            ShowPage(0);
            return this;
        }

        /// <summary>Shows the page (wrapping past either end) and hides the others.</summary>
        public void ShowPage(int index)
        {
            if (_pages.Length == 0)
                return;
            CurrentPage = ((index % _pages.Length) + _pages.Length) % _pages.Length;
            for (var i = 0; i < _pages.Length; i++)
                _pages[i].Hidden = i != CurrentPage;
        }

        private void Close()
        {
            if (_closeSound != null)
            {
                _closeSound.Stop();
                _closeSound.Play();
            }
            DoClose(Unit.Nothing);
        }
    }
}
