/*
 * Values are explicit, 0 to 3, with InProcess as the default 0.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations {
    public enum PrecogConfigurationState {
        InProcess = 0,
        Initialized = 1,
        InvalidConfiguration = 2,
        UnavailableService = 3
    }
}
