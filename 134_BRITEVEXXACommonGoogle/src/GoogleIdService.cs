/*
 * Fills device identification with the base Android data and then adds the Google advertising id.
 * The base call is awaited first, so the Play Services id written to both IdForAdvertiser and
 * AdvertisingId replaces any value the base set for those fields.
 */
namespace BRITEVEX.XA.Common.Google
{
	using Entity;
	using Native;
	using System.Threading.Tasks;
	using global::Android.Content;
	using SF.Common.Env;
	using Contracts.Settings;

	public class GoogleIdService : AndroidIdService
	{
		private readonly IGooglePlayServices _playServices;

		public GoogleIdService(Context context, IDeviceInfo deviceInfo, IGooglePlayServices playServices, IAppSettings appSettings) : base(context, deviceInfo, appSettings)
		{
			_playServices = playServices;
		}


		public override async Task FillIdentificationAsync(IDeviceIdentification identification)
		{
			await base.FillIdentificationAsync(identification);

			// With GooglePlayServicesProxy this never fails for missing Play Services; it yields
			// an empty id instead.
			var info = await _playServices.GetAdvertisingIdInfo();
            identification.IdForAdvertiser = info.Id;
			identification.AdvertisingId = info.Id;
        }
	}
}
