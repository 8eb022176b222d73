/*
 * Builds the feature for a context and awaits its bool result, keeping the running feature in
 * shared storage while it is open. A dead or missing view context returns false before anything is
 * built. A stored feature that has not completed is disposed first, so only the new one stays
 * registered.
 */
using System.Threading.Tasks;
using SF.Tools;
using SF.Tools.Injection.Containers;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Bootstrap;
using BRITEVEX.WheelOfStarsV2.Root.Storage;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Root.Command
{
	internal class OpenWOSCommand : IOpenWOSCommand
	{
		#region construct+dispose

		public OpenWOSCommand(
			IWOSBuilder featureBuilder,
			IWOSFeatureStorage featureStorage)
		{
			_featureBuilder = featureBuilder;
			_featureStorage = featureStorage;
		}
		#endregion

		#region interface

		public async Task<bool> Execute(IWOSContext context)
		{
			if (context.ViewContext == null || context.ViewContext.IsAlive == false)
			{
				Log.Error("ViewContext is null or disposed");
				return false;
			}

			if (_featureStorage.Feature != null && !_featureStorage.Feature.Completed)
			{
				_featureStorage.Feature.Dispose();
			}

			// The using block disposes the built feature when the block is left, whether by the
			// return or by an exception from the await.
			using (Viper.PresentationRootWithResult<bool> feature = _featureBuilder.Build(context))
			{
				_featureStorage.Feature = feature;

				bool result = await feature.ObserveWithResult();
				
				// Storage is cleared before returning, so a later Execute finds no feature to
				// dispose.
				_featureStorage.Feature = null;
				
				return result;
			}
		}
		#endregion

		#region fields

		private readonly IWOSBuilder _featureBuilder;
		private readonly IWOSFeatureStorage _featureStorage;
		private static readonly Logger Log = LogManager.Default.GetLogger("OpenWOSCommand");
		#endregion
	}
}
