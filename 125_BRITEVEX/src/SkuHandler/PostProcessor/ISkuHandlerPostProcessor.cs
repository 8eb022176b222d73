/*
 * Asynchronous post-processing of SKU models, declaring the supported SKU ids.
 */
using BRITEVEX.SkuHandler.API.Model;
using System.Threading.Tasks;

namespace BRITEVEX.SkuHandler.PostProcessor
{
    public interface ISkuHandlerPostProcessor
    {
        string[] SupportedSku { get; }
        Task Process(SkuModel[] models);
    }
}
