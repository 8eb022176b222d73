/*
 * Sends each album request either to the storage-backed service or to the collectibles service,
 * depending on a feature flag. Both services are injected as concrete types, and each call returns
 * the chosen service's task unchanged.
 */
using System.Threading.Tasks;
using SF.Registration.Autofac.Contracts.DependencyInjection;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
	public class AlbumServiceDecorator : IAlbumService
	{
		private readonly AlbumService _collectiblesAlbumService;
		
		private readonly AlbumStorageService _storageAlbumService;
		
		private readonly IFeatureProvider _featureProvider;

		/// <summary>
		/// Evaluated on every call rather than cached, so turning the flag on or off changes
		/// routing for the next request without rebuilding the decorator.
		/// </summary>
		private bool IsStorageServiceAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService);
		
		public AlbumServiceDecorator(AlbumService collectiblesAlbumService, AlbumStorageService storageAlbumService, IFeatureProvider featureProvider)
		{
			_collectiblesAlbumService = collectiblesAlbumService;
			_storageAlbumService = storageAlbumService;
			_featureProvider = featureProvider;
		}
		
		/// <summary>
		/// iteration and mergeIterations pass through unchanged to whichever service is chosen.
		/// </summary>
		public Task<AlbumStateDto> GetAlbumState(int albumId, int iteration, bool mergeIterations = false)
		{
			return IsStorageServiceAvailable ? _storageAlbumService.GetAlbumState(albumId, iteration, mergeIterations) : _collectiblesAlbumService.GetAlbumState(albumId, iteration, mergeIterations);
		}

		public Task<AlbumConfigDto> GetAlbumConfig(int albumId)
		{
			return IsStorageServiceAvailable ? _storageAlbumService.GetAlbumConfig(albumId) : _collectiblesAlbumService.GetAlbumConfig(albumId);
		}

		public Task<AlbumRewardDto> GetAlbumReward(int albumId)
		{
			return IsStorageServiceAvailable ? _storageAlbumService.GetAlbumReward(albumId) : _collectiblesAlbumService.GetAlbumReward(albumId);
		}
	}
}
