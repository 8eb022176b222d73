// Stand-in: the namespace DynamicConfig.Runtime, which a file of 123 imports; its types stand beside this file.
namespace DynamicConfig.Runtime
{
}
