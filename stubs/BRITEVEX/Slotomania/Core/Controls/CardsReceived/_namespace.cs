// Stand-in: the namespace BRITEVEX.Slotomania.Core.Controls.CardsReceived, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.Slotomania.Core.Controls.CardsReceived
{
}
