/*
 * Handles "/element" by returning a text dump of the scene tree. It climbs from the view root to
 * the topmost ancestor, then walks down depth-first. Each node is written on its own line with its
 * Id, runtime type and Visible, Active and Hidden flags, indented by depth.
 */
using System.Linq;
using Monosyne.Scene.V3;
using SF.Common.View.Communication;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiElementReporter : IAutomationApiHandler {
    private readonly IObservableViewContext _viewContext;

    public AutomationApiElementReporter(IObservableViewContext viewContext) {
        _viewContext = viewContext;
    }

    public bool IsMatched(string path) {
        return path == "/element";
    }

    public string HandleRequestData(string data) {
        var sb = PrintDown(Upper(_viewContext.ViewContext.View.Root), 0);        
        return sb;
    }
    
    private string PrintUp(Monosyne.Components.GameComponent node) {
        var sb = string.Empty;
        if (node == null) {
            return sb;
        }

        if (node.Id == null) {
            sb += "null  ";
        } else {
            sb += node.Id + "  ";
        }

        if (node is AbstractNode postAbstractNode) {
            sb += PrintUp(postAbstractNode.Parent);
        }

        return sb;
    }

    /// <summary>
    /// Recurses through Parent until a node has none; the node passed in must not be null.
    /// </summary>
    private AbstractNode Upper(AbstractNode node) {
        var abstractNode = node;
        if (abstractNode.Parent != null) {
            return Upper(abstractNode.Parent);
        }

        return abstractNode;
    }

    /// <summary>
    /// Pre-order walk: a node's line comes before its children's lines. Only ContainerNode children
    /// are visited, so other node types are always leaves.
    /// </summary>
    private string PrintDown(AbstractNode node, int space) {
        var sb = string.Empty;
        
        if (node == null) {
            return sb;
        }

        // Four spaces per level, e.g. depth 2 gives eight spaces and the root has none.
        sb += string.Join(string.Empty, Enumerable.Repeat("    ", space));

        if (node.Id == null) {
            sb += $"Id:null class:{node.GetType()}  Visible:{node.Visible}  Active:{node.Active}  Hidden:{node.Hidden}\n";
        } else {
            sb += $"Id:{node.Id} class:{node.GetType()}  Visible:{node.Visible}  Active:{node.Active}  Hidden:{node.Hidden}\n";
        }

        if (node is ContainerNode postContainerNode) {
            foreach (var postAbstractNode in postContainerNode.Children) {
                sb += PrintDown(postAbstractNode, space + 1);
            }
        }
        
        return sb;
    }
}
}
