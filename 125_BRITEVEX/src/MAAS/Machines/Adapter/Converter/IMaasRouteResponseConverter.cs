using JsonParser.Contract;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    /// <summary>
    /// Fills an existing SpinResponseEx from a MAAS response in TempResult format; the caller owns
    /// and creates the target.
    /// </summary>
    public interface IMaasRouteResponseConverter
    {
        /// <summary>
        /// Конвертирует MAAS ответ по формату TempResult в SpinResponseEx.
        /// </summary>
        /// <param name="maasResponse">MAAS ответ по формату TempResult.</param>
        /// <param name="spinResponse">SpinResponseEx.</param>
        void Convert(IJsonToken maasResponse, SpinResponseEx spinResponse);
    }
}
