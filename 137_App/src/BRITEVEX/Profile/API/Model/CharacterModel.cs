namespace BRITEVEX.Profile.API.Model
{
    /// <summary>The character a player chose, as the profile service saved it; Empty when it was not saved.</summary>
    public class CharacterModel
    {
        public static readonly CharacterModel Empty = new CharacterModel(string.Empty, string.Empty);

        public CharacterModel(string userId, string characterId)
        {
            UserId = userId;
            CharacterId = characterId;
        }

        public string UserId { get; }

        public string CharacterId { get; }
    }
}
