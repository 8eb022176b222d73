// Stand-in: the namespace Core.Utils.Math, which a file of 123 imports; its types stand beside this file.
namespace Core.Utils.Math
{
}
