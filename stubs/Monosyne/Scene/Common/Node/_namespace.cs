// Stand-in for the namespace Monosyne.Scene.Common.Node, which 125/XHunt's files import; no type of it is used there.
namespace Monosyne.Scene.Common.Node
{
}
