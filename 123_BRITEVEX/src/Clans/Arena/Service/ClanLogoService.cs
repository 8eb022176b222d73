/*
 * Serves clan logos from a ClansLogoModel that is fetched from the provider on the first request
 * and kept in a field for later calls. Both lookups load the model only while the field still
 * equals ClansLogoModel.Empty.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Model;

namespace BRITEVEX.Clans.Arena.Service
{
    public class ClanLogoService : IClanLogoService
    {
        private readonly IClansLogoModelProvider _logoModelProvider;
        private ClansLogoModel _clansLogoModel = ClansLogoModel.Empty;

        public ClanLogoService(IClansLogoModelProvider logoModelProvider)
        {
            _logoModelProvider = logoModelProvider;
        }

        private async Task GetClansLogoModel()
        {
            _clansLogoModel = await _logoModelProvider.GetModel();
        }

        public async Task<ClanLogo[]> GetLogoModelList()
        {
            // If the provider itself returns ClansLogoModel.Empty, the field stays Empty and every
            // later call asks the provider again.
            if (_clansLogoModel == ClansLogoModel.Empty)
                await GetClansLogoModel();
            return _clansLogoModel.GetLogoList;
        }

        public async Task<ClanLogo> GetLogoModel(string logoId)
        {
            if (_clansLogoModel == ClansLogoModel.Empty)
                await GetClansLogoModel();
            return _clansLogoModel.GetLogo(logoId);
        }
    }
}
