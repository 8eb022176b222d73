/*
 * Answers an event-bus request for the short profiles of a set of users. It runs the short-profile
 * presentation and returns its list, or the empty list when the segment feature is off.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using ApiCommunication.Exceptions;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.ShortProfile.Bootstrap;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Profile.ShortProfile.Command
{
    public class GetShortProfileListCommand : EventBusCommand<ShortProfileGettingParams>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IShortProfileBuilder _shortProfileBuilder;

        public GetShortProfileListCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, IShortProfileBuilder shortProfileBuilder)
            : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _shortProfileBuilder = shortProfileBuilder;
        }

        protected override async Task ProcessCommand(ShortProfileGettingParams param)
        {
            // This is the answer sent whenever the feature check fails.
            ShortProfileInfoList infoList = ShortProfileInfoList.Empty;

            if (_featureProvider.IsSegmentIdEnabled(GameFeature.ProfileShortProfileAndEventIndex))
            {
                // Result is written only after the whole presentation, including its avatar
                // lookups, has produced its list.
                infoList = await _shortProfileBuilder.Build(param).ObserveWithResult();
            }

            Result = infoList;
        }
    }
}
