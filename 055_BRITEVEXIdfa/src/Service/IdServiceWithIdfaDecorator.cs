/*
 * Decorates IIdService so that device identification carries no advertising identifiers unless
 * IDFA is enabled and Confirmed.
 */
using System.Threading.Tasks;
using SF.Common.Env;
using XLog;

namespace BRITEVEX.Idfa.Service
{
    public class IdServiceWithIdfaDecorator : IIdService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IdServiceWithIdfaDecorator));

        private readonly IIdService _idService;
        private readonly IIdfaService _idfaService;

        public IdServiceWithIdfaDecorator(IIdService idService, IIdfaService idfaService)
        {
            _idService = idService;
            _idfaService = idfaService;
        }

        public string CalculateFootprint()
        {
            return _idService.CalculateFootprint();
        }

        /// <summary>
        /// The inner service fills the identification first; the two advertiser fields are then
        /// overwritten with empty strings when the request is enabled and the status is anything
        /// other than Confirmed. With the request disabled the inner values are kept as they are.
        /// </summary>
        public async Task FillIdentificationAsync(IDeviceIdentification identification)
        {
            await _idService.FillIdentificationAsync(identification);
            if (_idfaService.IdfaRequestEnabled && _idfaService.Status != Model.IdfaStatus.Confirmed)
            {
                Log.Info("Idfa is not accepted, removing idAdvertiser and idForAdvertiser from device indentification");
                identification.IdAdvertiser = string.Empty;
                identification.IdForAdvertiser = string.Empty;
            }
        }
    }
}
