/*
 * Converts MAAS router responses into the NRE client models. A per-game adapter maps the raw data
 * to an NRE object, the response tracker processes that object, and a provider from
 * MachinesProviderFactory converts it to the Ex type, which then gets the raw MAAS data attached.
 * Init(gameId) must be called before any conversion, because the three adapter fields stay null
 * until then. The constructor writes the static MaasResponseDecoder.ReelsPositionsMapping, so
 * every converter shares that value and the last one constructed sets it.
 */
using JsonParser.Contract;
using JsonParser.Implementation;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter;
using BRITEVEX.MAAS.Machines.Config;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Networking;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Model;
using System;
using BRITEVEX.MAAS.Core.Networking.Dto;

namespace BRITEVEX.MAAS.Machines
{
    public class MaasToNreResponseConverter 
    {
        private readonly MachinesProviderFactory _providerFactory;
        private readonly IResponseTracker _responseTracker;
        private readonly BetManager _betManager;
        
        /// <summary>
        /// These adapters are created in Init and replaced each time Init is called.
        /// </summary>
        private StartGameResponseAdapter startGameResponseAdapter;
        private SpinResponseAdapter spinResponseAdapter;
        private RouteResponseAdapter routeResponseAdapter;

        public MaasToNreResponseConverter(IResponseTracker responseTracker, MachinesProviderFactory providerFactory, BetManager betManager,MachineConfig machineConfig)
        {
            _responseTracker = responseTracker;
            _providerFactory = providerFactory;
            _betManager = betManager;
            MaasResponseDecoder.ReelsPositionsMapping = machineConfig.GameField.ReelsPositionsMapping;
        }

        /// <summary>
        /// processes the response from maas, sends the NRE data to the response tracker
        /// and returns it converted to a StartGameResponseEx object
        /// </summary>
        public StartGameResponseEx ToStartGameNre(RouterResponseDto dto)
        {
            var nreData = startGameResponseAdapter.ToNreStartGameResponse(dto);
            _responseTracker.ProcessResponse(nreData);
            
            var result = Convert<NreStartGameResponse, StartGameResponseEx>(nreData);
            var maasRawResponse = JsonObject.FromObject(dto.MaasServiceData);
            // Only MaasServiceData is attached as the raw response, not the whole router dto.
            result.MaasRawResponse = maasRawResponse.ToObject<object>();

            return result;
        }
        
        
        public SpinResponseEx ToSpinNre(JsonObject maasResponse)
        {
            var nreObject = spinResponseAdapter.ToNreSpinResponse(maasResponse);
            // The adapter's total bet is overwritten with BetManager's current TotalBet, cast to
            // long, before the tracker sees the object.
            nreObject.spinResult.totalBet = (long)_betManager.TotalBet;
            _responseTracker.ProcessResponse(nreObject);
            
            var response = Convert<NreSpinResponse, SpinResponseEx>(nreObject);
            response.MaasRawResponse = maasResponse.ToObject<object>();
            
            return response;
        }
        
        public void UpdateResponseByMaas(JsonObject maasResponse, SpinResponseEx response)
        {
            // Changes response in place and returns nothing.
            routeResponseAdapter.Update(maasResponse, response);
        }
        
        /// <summary>
        /// A provider is fetched from the factory on every call for the given input and output type
        /// pair.
        /// </summary>
        private TOut Convert<TIn, TOut>(TIn data)
        {
           return _providerFactory.GetProvider<TIn, TOut>().ConvertObject(data);
        }

        /// <summary>
        /// Each call builds all three adapters from the custom converters for gameId, which
        /// switches the converter to that game.
        /// </summary>
        public void Init(int gameId)
        {
            var customConverters = new MaasCustomResponseConverters();
            
            var startGameConvertersByGameId = customConverters.GetStartGameConvertersByGameId(gameId);
            startGameResponseAdapter = new StartGameResponseAdapter(startGameConvertersByGameId);

            var spinConvertersByGameId = customConverters.GetSpinConvertersByGameId(gameId);
            spinResponseAdapter = new SpinResponseAdapter(spinConvertersByGameId);
            
            var routeConvertersByGameId = customConverters.GetRouteConvertersByGameId(gameId);
            routeResponseAdapter = new RouteResponseAdapter(routeConvertersByGameId);
        }
    }
}
