// Stand-in: the namespace ContentSystem.Im, which a file of 123 imports; its types stand beside this file.
namespace ContentSystem.Im
{
}
