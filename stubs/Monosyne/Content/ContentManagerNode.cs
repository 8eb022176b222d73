// Stand-in for the Monosyne engine's content manager over one storage folder. Text, bytes and streams come from the
// folder's files; a scene (any scene node type) is not written here, so a scene file loads as a blank placeholder
// scene (see AbstractNode), a new one each time, for the game the manager was made for; the lines of the scene file
// name its root's children (or give its size); a texture loads blank. Loaded text and bytes are
// kept until unloaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Monosyne.Scene.V3;
using Monosyne.Storage;

namespace Monosyne.Content
{
    public class ContentManagerNode : IHierarchicContentManager
    {
        private readonly IFileStorage _storage;
        private readonly Game _game;
        private readonly List<ContentManagerNode> _children = new List<ContentManagerNode>();
        private readonly Dictionary<string, object> _loaded = new Dictionary<string, object>();
        private IHierarchicContentManager _parent;

        public ContentManagerNode(IFileStorage storage, Game game = null)
        {
            _storage = storage;
            _game = game;
            Tag = storage?.RootDirectory;
        }

        public string Tag { get; set; }

        public bool IsDisposed { get; private set; }

        /// <summary>The names of the assets loaded and kept, until unloaded.</summary>
        public IReadOnlyCollection<string> LoadedAssets => _loaded.Keys.ToList();

        public IReadOnlyList<ContentManagerNode> Children => _children.ToList();

        public IHierarchicContentManager Parent
        {
            get => _parent;
            set
            {
                if (value == _parent)
                    return;
                (_parent as ContentManagerNode)?._children.Remove(this);
                _parent = value;
                (_parent as ContentManagerNode)?._children.Add(this);
            }
        }

        private Game Game => _game ?? (_parent as ContentManagerNode)?.Game;

        public object Load(Type type, string name)
        {
            if (IsDisposed)
                throw new ObjectDisposedException(Tag, "The content manager is disposed.");
            // The art is not in the tree: a texture (a tutorial's highlight mask) loads as a blank one.
            if (type == typeof(Monosyne.Graphics.Texture2D))
                return new Monosyne.Graphics.Texture2D(1, 1);
            if (_storage == null || string.IsNullOrEmpty(name) || !_storage.Exists(name))
                return null;
            if (typeof(AbstractNode).IsAssignableFrom(type))
                return MakePlaceholderScene(type, name);
            if (type == typeof(Stream))
                return _storage.OpenRead(name);
            if (_loaded.TryGetValue(name, out var kept) && type.IsInstanceOfType(kept))
                return kept;
            object asset;
            if (type == typeof(string))
                asset = ReadText(name);
            else if (type == typeof(byte[]))
                asset = ReadBytes(name);
            else
                return null;
            _loaded[name] = asset;
            return asset;
        }

        /// <summary>The named file's stream; null when the folder has no such file (as the machines' config readers check).</summary>
        public Stream OpenStream(string name)
        {
            if (_storage == null || !_storage.Exists(name))
                return null;
            return _storage.OpenRead(name);
        }

        public void UnLoad()
        {
            foreach (var asset in _loaded.Values.OfType<IDisposable>())
                asset.Dispose();
            _loaded.Clear();
        }

        public void UnloadHierarchy()
        {
            UnLoad();
            foreach (var child in _children.ToList())
                child.UnloadHierarchy();
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            UnLoad();
            IsDisposed = true;
        }

        private AbstractNode MakePlaceholderScene(Type type, string name)
        {
            var game = Game;
            // Any control will do for an abstract or general request; the scene root is a control node.
            var nodeType = type.IsAbstract || type.IsAssignableFrom(typeof(ControlNode)) ? typeof(ControlNode) : type;
            // A line ":WidgetNode" gives the root the art's type (code that asks for any node and casts the scene to it).
            var lines = ReadText(name).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            var rootLine = lines.FirstOrDefault(l => l.StartsWith(":"));
            var rootType = rootLine == null ? null : WidgetType(rootLine.Substring(1));
            if (rootType != null && type.IsAssignableFrom(rootType))
                nodeType = rootType;
            if (nodeType.GetConstructor(new[] { typeof(Game) }) == null)
                return null;
            var scene = (AbstractNode)Activator.CreateInstance(nodeType, game);
            scene.Id = Path.GetFileNameWithoutExtension(name);
            scene.IsPlaceholder = true;
            // A scene file may name the children of its root, one id a line (views that walk a scene's children, rather
            // than look one up by id, find them there), and give the root's size in a line "<width>x<height>" (views
            // that lay out by their scene's size read it); a line "parent/child" names a touchable widget below a child,
            // "parent/child:ProgressBarNode" a widget of that type (Monosyne.Scene.V3.Widgets, or a full type name as
            // "parent/child:SF.Common.UI.ModelView.CheckBoxNode", or a node that holds no children, as a text node), and a
            // text node's text after '=' ("parent/txt:Monosyne.Scene.V3.BitmapTextNode={0} SPINS", as the art holds it), and
            // a state of the node's state machine after '#' ("parent/child#204": views that ask which states the art has),
            // and the node's position after '@' ("parent/P0@-100,50": views that lay out by where the art places a node).
            if (scene is ContainerNode root)
            {
                foreach (var placed in lines.Where(l => !l.StartsWith(":")))
                {
                    var position = System.Text.RegularExpressions.Regex.Match(placed, "@(-?[0-9.]+),(-?[0-9.]+)$");
                    var entry = position.Success ? placed.Substring(0, position.Index) : placed;
                    var stateAt = entry.IndexOf('=') < 0 ? entry.IndexOf('#') : -1;
                    var line = stateAt < 0 ? entry : entry.Substring(0, stateAt);
                    AbstractNode reached = root;
                    var size = System.Text.RegularExpressions.Regex.Match(line, "^([0-9]+)x([0-9]+)$");
                    if (size.Success)
                    {
                        root.BoundingRect = new Rectangle(0, 0, int.Parse(size.Groups[1].Value), int.Parse(size.Groups[2].Value));
                        continue;
                    }
                    var textAt = line.IndexOf('=');
                    var text = textAt < 0 ? null : line.Substring(textAt + 1);
                    var typed = (textAt < 0 ? line : line.Substring(0, textAt)).Split(':');
                    var widgetType = typed.Length > 1 ? WidgetType(typed[1]) : null;
                    var ids = typed[0].Split('/');
                    ContainerNode parent = root;
                    for (var i = 0; i < ids.Length; i++)
                    {
                        var child = parent.Children.OfType<ContainerNode>().FirstOrDefault(c => c.Id == ids[i]);
                        if (child == null)
                        {
                            var node = i > 0 && i == ids.Length - 1
                                ? (AbstractNode)Activator.CreateInstance(widgetType ?? typeof(Monosyne.Scene.V3.Widgets.WidgetNode), game)
                                : new ControlNode(game);
                            node.Id = ids[i];
                            node.IsPlaceholder = true;
                            parent.AddChild(node);
                            reached = node;
                            if (text != null && node is AbstractTextRendererNode textNode)
                                textNode.TextRenderer.Text = text;
                            // A leaf of a type that holds no children (a text node: "parent/txt:Monosyne.Scene.V3.BitmapTextNode").
                            if (!(node is ContainerNode container))
                                break;
                            child = container;
                        }
                        parent = child;
                        reached = child;
                    }
                    if (stateAt >= 0)
                        reached.StateMachine.FindStateById(entry.Substring(stateAt + 1));
                    if (position.Success)
                        reached.TransformModel.Position = new Vector2D(
                            float.Parse(position.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture),
                            float.Parse(position.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return scene;
        }

        // A node type named in a scene file: a widget's short name (Monosyne.Scene.V3.Widgets) or a full type name.
        private static Type WidgetType(string typeName) =>
            typeof(Monosyne.Scene.V3.Widgets.WidgetNode).Assembly.GetType(typeName.Contains('.') ? typeName : "Monosyne.Scene.V3.Widgets." + typeName);

        private string ReadText(string name)
        {
            using (var reader = new StreamReader(_storage.OpenRead(name), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private byte[] ReadBytes(string name)
        {
            using (var stream = _storage.OpenRead(name))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
