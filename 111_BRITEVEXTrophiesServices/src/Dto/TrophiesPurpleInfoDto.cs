namespace BRITEVEX.Trophies.Services.Dto {
    /// <summary>
    /// Timing details for the purple promo attached to a machine.
    /// </summary>
    public class TrophiesPurpleInfoDto {
        public float ttl; //180, // Expiration time      
        public bool limited; //false // Is available till expiration or forever.
    }
    
}
