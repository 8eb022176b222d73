/*
 * Bundles one social bonus run's configuration, drawing container, current step data and playing
 * users, which the flow controllers share and update.
 */
using Monosyne.Scene.V3;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.SocialBonus.Controller
{
    public class FlowControllerStartParams : ISocialBonusData
    {
        public ISocialBonusConfiguration Configuration;
       
        public ContainerNode GameContainer;

        public SocialBonusStepData StepData { get; set; }
        public SocialLiftUserDto[] PlayingUsers { get; set; }
    }
}
