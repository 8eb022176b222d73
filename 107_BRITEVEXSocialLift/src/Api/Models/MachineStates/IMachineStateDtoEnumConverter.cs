/*
 * Maps an indication name string, such as MachineStateDto.indicationType, to a
 * MachineIndicationType value.
 */
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Api.Models.MachineStates
{
    public interface IMachineStateDtoEnumConverter
    {
        MachineIndicationType ConvertToEnum(string indicationName);
    }
}
