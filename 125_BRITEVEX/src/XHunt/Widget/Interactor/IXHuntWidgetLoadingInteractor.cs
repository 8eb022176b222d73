/*
 * Two cancellable loaders for the widget's static and dynamic assets, each reporting success.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Widget.Interactor
{
public interface IXHuntWidgetLoadingInteractor
{
Task<bool> LoadStaticAssets(CancellationToken token);

Task<bool> LoadDynamicAssets(CancellationToken token);
}
}
