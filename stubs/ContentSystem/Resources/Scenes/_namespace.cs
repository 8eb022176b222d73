// Stand-in: the namespace ContentSystem.Resources.Scenes, which a file of 123 imports; its types stand beside this file.
namespace ContentSystem.Resources.Scenes
{
}
