// Stand-in: the namespace Lsl.Scene.UI, which a file of 123 imports; its types stand beside this file.
namespace Lsl.Scene.UI
{
}
