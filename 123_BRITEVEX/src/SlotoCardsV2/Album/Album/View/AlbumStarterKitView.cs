/*
 * Presents a container from a loaded scene that other code fills with child nodes and empties in
 * one call. The container is found by id in InitializeComponents, so AddChildNode and Clear depend
 * on that lookup having run first.
 */
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    /// <summary>
    ///     View responsible for Starter Kit elements.
    /// </summary>
    [UsedImplicitly]
    [SceneResource("SlotoCardsVer2/Album/sceneSCAlbumStarterKitItemContainer.object")]
    public class AlbumStarterKitView : UIControlV3, IAlbumStarterKitView
    {
        /// <summary>
        /// Holds the container that AddChildNode and Clear work on; it stays null until
        /// InitializeComponents assigns it.
        /// </summary>
        public ControlNode _starterKittItemContainer;

        /// <summary>Initializes a new instance of the <see cref="AlbumStarterKitView"/> class.</summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="contentManager">The content manager.</param>
        public AlbumStarterKitView(ContainerNode rootNode, IHierarchicContentManager contentManager) :
            base(rootNode, contentManager) {}

        #region IAlbumStarterKitView's members

        public void AddChildNode(AbstractNode node)
        {
            _starterKittItemContainer.AddChild(node);
        }

        public void Clear()
        {
            // Removes every child using the ReturnToPool mode rather than a plain removal.
            _starterKittItemContainer.RemoveAllChildren(ComponentRemoveMode.ReturnToPool);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Detaches from the parent only on an explicit dispose, before the base class
            // disposes.
            if (disposing) this.DetachFromParent();
            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            // Finds the container in the scene object before the base initialization runs.
            _starterKittItemContainer = _sceneObject.FindById<ControlNode>("starterKittItemContainer");

            base.InitializeComponents();
        }
    }
}
