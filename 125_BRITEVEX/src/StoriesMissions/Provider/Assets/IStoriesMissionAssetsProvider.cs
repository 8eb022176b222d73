/*
 * Asynchronously turns a panel info DTO into raw panel assets, cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Model.Assets;

namespace BRITEVEX.StoriesMissions.Provider.Assets
{
    public interface IStoriesMissionAssetsProvider
    {
        Task<PanelRawAssets> Provide(PanelInfoDto panelInfoDto, CancellationToken cancellationToken);
    }
}
