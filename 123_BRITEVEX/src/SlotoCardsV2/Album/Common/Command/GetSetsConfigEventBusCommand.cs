/*
 * Handles an event-bus request for set configurations. It validates the parameters, then awaits
 * the sets loader for the album id and set ids and wraps the result in GetSetsConfigResult.
 * Invalid parameters and loader exceptions are logged and produce a null Result instead of an
 * exception.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Loader;
using BRITEVEX.SlotoCardsV2.API.GetSetsConfig;
using BRITEVEX.SlotoCardsV2.Contracts;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetSetsConfigEventBusCommand : EventBusCommand< GetSetsConfigParameters >
    {
        /// <summary>
        /// Entries from this command are logged under the name "SetsInfoLoader".
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger( "SetsInfoLoader" );

        private readonly ISetsInfoLoader _setsInfoLoader;

        public GetSetsConfigEventBusCommand( ResponseWithTopic responseWithTopic, IEventBusService busService, ISetsInfoLoader setsInfoLoader ) : base(
            responseWithTopic, busService )
        {
            _setsInfoLoader = setsInfoLoader;
        }

        protected override async Task ProcessCommand( GetSetsConfigParameters parameters )
        {
            if (!ValidateParameters( parameters ))
            {
                Result = null;
                return;
            }

            try
            {
                // The loader is awaited inside the try block, so failures in its asynchronous work
                // are caught too.
                var result = new GetSetsConfigResult( await _setsInfoLoader.LoadSetConfigs( parameters.AlbumId, parameters.SetsIds ) );
                Result = result;
            }
            catch (Exception e)
            {
                Log.Error( "Sets cofig loading Failed:   ", e );
                Result = null;
            }
        }

        /// <summary>
        /// The rules are: parameters must be non-null, Option must be exactly "specific" or "all"
        /// (case-sensitive), and "specific" also needs non-null SetsIds. So "All" is rejected, and
        /// "all" passes SetsIds through even when it is null.
        /// </summary>
        private bool ValidateParameters( GetSetsConfigParameters parameters )
        {
            if (parameters == null)
            {
                Log.Error( $"{nameof( GetSetsConfigParameters )} can not be null" );
                return false;
            }

            if (parameters.Option == "specific" && parameters.SetsIds == null)
            {
                Log.Error( $"Sets ids required for option: {"specific"}." );
                return false;
            }

            if (parameters.Option != "specific" && parameters.Option != "all")
            {
                Log.Error( $"Option not supported {parameters.Option}" );
                return false;
            }

            return true;
        }
    }
}
