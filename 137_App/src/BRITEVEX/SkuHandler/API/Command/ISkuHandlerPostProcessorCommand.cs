using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SkuHandler.API.Command
{
    /// <summary>
    /// Runs what follows a grant of SKU items (balance, boosters, mini-games...).
    /// </summary>
    public interface ISkuHandlerPostProcessorCommand
    {
        Task Execute<TModel>(TModel[] models) where TModel : SkuModel;
    }
}
