/*
 * Declares an asynchronous source of the clans logo model.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Model;

namespace BRITEVEX.Clans.Arena.Interfaces.Model
{
    public interface IClansLogoModelProvider
    {
        Task<ClansLogoModel> GetModel();
    }
}
