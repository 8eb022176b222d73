// A themed map's clan member item, made from its scene in the content.
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;

namespace BRITEVEX.ProgressMap.UI
{
    public class ClanUserInfoResourceProvider<T> : IClanUserInfoResourceProvider where T : ClanUserInfoBase
    {
        private readonly UIFactory _uiFactory;

        public ClanUserInfoResourceProvider(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<ClanUserInfoBase> CreateUserInfoItem(CancellationToken token) =>
            await _uiFactory.CreateAndInitializeAsync<T>(token);
    }
}
