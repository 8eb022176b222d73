// Stand-in: the namespace FarApi.Clans.Contract, which a file of 123 imports; its types stand beside this file.
namespace FarApi.Clans.Contract
{
}
