using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    /// <summary>
    /// Fills an existing NRE response from a MAAS response in TempResult format; the target object
    /// is written into, not returned.
    /// </summary>
    public interface IMaasResponseConverter
    {
        /// <summary>
        /// Конвертирует MAAS ответ по формату TempResult в NRE ответ.
        /// </summary>
        /// <param name="maasResponse">MAAS ответ по формату TempResult.</param>
        /// <param name="nreSpinResponse">NRE ответ.</param>
        void Convert(IJsonToken maasResponse, IGameResponse nreSpinResponse);
    }
}
