// Stand-in: the namespace XLog.Extensions, which a file of 123 imports; its types stand beside this file.
namespace XLog.Extensions
{
}
