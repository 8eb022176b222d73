// Stand-in: the namespace FarApi.Common.Contract, which a file of 123 imports; its types stand beside this file.
namespace FarApi.Common.Contract
{
}
