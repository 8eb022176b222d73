// Stand-in: the namespace BRITEVEX.MiniGame.SlotoCardsV2.Core.Timers, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.MiniGame.SlotoCardsV2.Core.Timers
{
}
