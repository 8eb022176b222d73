/*
 * Requests chase data: the active chase, a chase by id, or the active chase brief; each result can
 * be null.
 */
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Service
{
    public interface IXHuntService
    {
        Task<XHuntChaseDto?> GetActiveChase();
        Task<XHuntChaseDto?> GetChase(string chaseId);
        Task<XHuntActiveChaseBriefDto?> GetActiveChaseBrief();
    }
}
