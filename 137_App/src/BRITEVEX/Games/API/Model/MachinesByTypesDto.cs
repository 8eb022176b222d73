namespace BRITEVEX.Games.API.Model
{
    /// <summary>The machines service's answer for several types at once (groups?groups=lobby,classic).</summary>
    public class MachinesByTypesDto
    {
        public MachineDto[] lobby;
        public MachineDto[] classic;
    }
}
