// Stand-in: the namespace FarApi.SlotoCards_Ver2.Contracts, which a file of 123 imports; its types stand beside this file.
namespace FarApi.SlotoCards_Ver2.Contracts
{
}
