/*
 * Contract for asynchronously producing the recent cards state.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
	internal interface IGetNewCardsStateCommand
	{
		Task<RecentCardsState> Execute();
	}
}
