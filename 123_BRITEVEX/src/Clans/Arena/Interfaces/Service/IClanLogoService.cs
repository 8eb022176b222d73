/*
 * Declares asynchronous lookups of all clan logos, or of one logo by id.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Interfaces.Service
{
    public interface IClanLogoService
    {
        Task<ClanLogo[]> GetLogoModelList();
        
        Task<ClanLogo> GetLogoModel(string logoId);
    }
}
