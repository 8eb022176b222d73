// Stand-in for the framework's UI control base (SF.Common.UI.UIControlV3): a control node that holds a scene's root node (its
// one child) and the content manager of the scene's folder. The constructor runs InitializeComponents, where a control
// looks up its scene's children (its fields marked with a node's id are set first), so a control's constructor finds
// them set (in a placeholder scene, a child looked up by id alone is of the type of the control's field named after the
// id). Initializing the control initializes the
// scene; disposing it (Dispose(bool)) disposes the scene and what it owns (such as the scene's content).
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public abstract class UIControlV3 : ControlNode, IDisposableOwner
    {
        protected readonly ContainerNode _sceneObject;

        protected UIControlV3(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode?.Game)
        {
            _sceneObject = rootNode;
            ContentManager = contentManager;
            if (rootNode != null)
            {
                Id = rootNode.Id;
                // A control over a placeholder scene has every child it looks up, as its scene does.
                IsPlaceholder = rootNode.IsPlaceholder;
                AddChild(rootNode);
                if (IsPlaceholder)
                    PlaceholderTypes = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.Name.StartsWith("_") && typeof(AbstractNode).IsAssignableFrom(f.FieldType))
                        .GroupBy(f => f.Name.Substring(1).ToLowerInvariant())
                        .ToDictionary(g => g.Key, g => g.First().FieldType);
            }
            ComponentFieldAttribute.Bind(this, rootNode);
            InitializeComponents();
        }

        /// <summary>A control the screen constructor fills in itself (ScreenConstructor.Initialize): no scene is given to it.</summary>
        protected UIControlV3()
            : this(null, null)
        {
        }

        public ContainerNode SceneObject => _sceneObject;

        public ContainerNode Scene => _sceneObject;

        /// <summary>The control's scene root node, as the views name it.</summary>
        public ContainerNode Node => _sceneObject;

        public IHierarchicContentManager ContentManager { get; }


        protected virtual void InitializeComponents()
        {
        }

        public override void Dispose()
        {
            if (IsDisposed)
                return;
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose();
        }
    }
}
