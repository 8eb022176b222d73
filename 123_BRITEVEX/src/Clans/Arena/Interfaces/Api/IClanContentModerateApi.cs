/*
 * Declares an asynchronous call that sends clan content parts for moderation and returns the
 * moderation response.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Model.ContentModerate.Dto;

namespace BRITEVEX.Clans.Arena.Interfaces.Api
{
    public interface IClanContentModerateApi
    {
        Task<ClanModerateResponse> Moderate(ClanContentPartDto[] content);
    }
}
