/*
 * Remote confirmation of watermarks by confirm guid and client spin guid.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoHeroes.API
{
    public interface ISlotoHeroesApi
    {
        Task ConfirmWatermarks(string confirmWatermarkGuid, string clientSpinGuid);
    }
}
