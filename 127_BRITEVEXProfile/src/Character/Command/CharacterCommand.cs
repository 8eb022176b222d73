/*
 * Handles the character event-bus command. When the CharacterChoice segment feature is enabled, it
 * runs the character presentation and sets Result to the model it completes with. Otherwise it
 * sets CharacterModel.Empty without building anything.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Character.Bootstrap;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Profile.Character.Command
{
    public class CharacterCommand : EventBusCommand<CharacterParam>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly ICharacterBuilder _characterBuilder;

        public CharacterCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IFeatureProvider featureProvider, ICharacterBuilder characterBuilder) : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _characterBuilder = characterBuilder;
        }

        protected override async Task ProcessCommand(CharacterParam characterParam)
        {
            // Empty is the default, so a disabled feature still yields a defined Result.
            var res = CharacterModel.Empty;
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.CharacterChoice))
            {
                res = await _characterBuilder.Build(characterParam).ObserveWithResult();
            }

            Result = res;
        }
    }
}
