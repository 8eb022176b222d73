/*
 * Keeps the current set of enabled features and answers whether a given feature is on. The
 * constructor starts an asynchronous subscription to pushed update messages. A pushed payload that
 * passes validation replaces the stored set and raises FeaturesStateChanged. UpdateFeatures()
 * instead pulls from the API and stores whatever the builder returns, without raising the event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.FeaturesManagement.API;
using BRITEVEX.FeaturesManagement.API.Dto;
using BRITEVEX.FeaturesManagement.Service.ModelsBuilder;
using BRITEVEX.Messaging;
using BRITEVEX.FeaturesManagement.API.Model;
using BRITEVEX.FeaturesManagement.API.Service;

namespace BRITEVEX.FeaturesManagement.Service
{
	public class FeaturesManagementService : IFeaturesManagementService
	{
		private const string FeaturesUpdatedMessage = "features-management.new-features";

		private readonly IExecutionStrategies _executionStrategies;
		private readonly IFeaturesManagementApi _api;
		private readonly IFeaturesManagementModelsBuilder _modelsBuilder;
		private readonly IRenvatraMessagingService _messagingService;

		/// <summary>
		/// Starts with a no-op handler, so raising the event needs no null check.
		/// </summary>
		public event Action<FeaturesModel> FeaturesStateChanged = _ => { };

		private FeaturesModel _features = FeaturesModel.Empty;
		private IDisposable _subscription;
		private bool _disposed;

		public FeaturesManagementService(IExecutionStrategies executionStrategies, IFeaturesManagementApi api,
			IFeaturesManagementModelsBuilder modelsBuilder, IRenvatraMessagingService messagingService)
		{
			_executionStrategies = executionStrategies;
			_api = api;
			_modelsBuilder = modelsBuilder;
			_messagingService = messagingService;

			SubscribeForUpdates();
		}

		private async void SubscribeForUpdates()
		{
			_subscription = await _messagingService.Messenger
				.Subscribe<FeaturesDto>(data => OnFeaturesReceived(data), FeaturesUpdatedMessage);
			if (_disposed) _subscription.DisposeIfNotNull();
		}

		private Task<bool> OnFeaturesReceived(global::Messaging.Message<FeaturesDto> data)
		{
			var models = _modelsBuilder.Build(data.Payload);
			// A payload that fails validation yields FeaturesModel.Empty and is dropped here, so
			// it does not replace the stored features.
			if (models != FeaturesModel.Empty)
			{
				UpdateFeatures(models);
			}

			// Always reports the message as handled, whether or not the stored features changed.
			return Task.FromResult(true);
		}

		/// <summary>
		/// Stores without raising FeaturesStateChanged; only the pull path uses it.
		/// </summary>
		private void StoreFeatures(FeaturesModel model)
		{
			_features = model;
		}

		private void UpdateFeatures(FeaturesModel model)
		{
			_features = model;
			FeaturesStateChanged(model);
		}

		public async Task<FeaturesModel> UpdateFeatures()
		{
			// ReturnOnRecoverableException wraps the API call. Whatever it yields goes to the
			// builder, and a null dto fails validation and becomes FeaturesModel.Empty.
			var dto = await Exec.AsyncBlock(_api.GetFeatures)
				.With(func => _executionStrategies.ReturnOnRecoverableException(func))
				.Build();
			var models = _modelsBuilder.Build(dto);
			// Unlike the push path, an empty result is stored too and replaces any features known
			// before.
			StoreFeatures(models);
			return models;
		}

		public bool IsFeatureEnabled(GameFeatureModel featureModel)
		{
			// Matches by Id only, so any model carrying the same id counts as the same feature.
			return _features.AllFeatures.Any(f => f.Id == featureModel.Id);
		}

		public void Dispose()
		{
			// Safe to call before the subscription has been assigned; it is disposed once it arrives.
			_disposed = true;
			_subscription.DisposeIfNotNull();
		}
	}
}
