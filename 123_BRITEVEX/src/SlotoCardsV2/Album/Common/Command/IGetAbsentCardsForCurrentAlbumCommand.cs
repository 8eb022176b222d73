/*
 * Fetches the current album's absent cards as a response DTO; the callee receives a whole
 * CancellationTokenSource, not just a token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface IGetAbsentCardsForCurrentAlbumCommand
    {
        Task<GetAbsentCardsForCurrentAlbumResponseDto> Execute(CancellationTokenSource cancellationTokenSource);
    }
}
