/*
 * MachineIndicationDto wraps an array of MachineStateDto, each a machine id with an indication
 * type string that IMachineStateDtoEnumConverter turns into MachineIndicationType.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.MachineStates
{
    public class MachineIndicationDto
    {
        public MachineStateDto[] machineStates;
    }

    public class MachineStateDto
    {
        public int id;
        public string indicationType;
    }
}
