/*
 * Loads bingo assets asynchronously and reports success as a bool. The stop token can end the load
 * early.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Loading.Interactor
{
	public interface IBingoAssetsLoader
	{
		Task<bool> LoadAssets(CancellationToken stopToken);
	}
}
