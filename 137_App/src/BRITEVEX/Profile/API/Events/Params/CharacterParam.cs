namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>"BRITEVEX.Profile"/"SetCharacter": the character to save on the player's profile.</summary>
    public class CharacterParam
    {
        public CharacterParam(string characterId)
        {
            CharacterId = characterId;
        }

        public string CharacterId { get; }
    }
}
