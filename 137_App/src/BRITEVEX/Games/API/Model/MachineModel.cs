namespace BRITEVEX.Games.API.Model
{
    /// <summary>A machine of a list, as built from the machines service's DTO.</summary>
    public class MachineModel
    {
        public MachineModel(MachineDto dto)
        {
            Id = dto.id;
            Name = dto.name;
            ResourceVersion = dto.resourceVersion;
            Locale = dto.Locale;
            IsAdventureRoom = dto.isAdventureRoom;
            IsEvteriaClub = dto.isEvteriaClub;
            IsLocked = dto.isLocked;
            Dto = dto;
        }

        /// <summary>The machines service's DTO the machine was built from.</summary>
        public MachineDto Dto { get; }

        public int Id { get; }

        public string Name { get; }

        public string ResourceVersion { get; }

        public string Locale { get; }

        public bool IsAdventureRoom { get; }

        public bool IsEvteriaClub { get; }

        public bool IsLocked { get; }
    }
}
