// ReSharper disable InconsistentNaming

namespace BRITEVEX.HeroGameCore.Common.Service.Dto
{
    internal class HeroInfoDto
    {
        public int Id;
        public int Level;
        public int AlbumId;
        /// <summary>
        /// The model builder reads this as milliseconds; zero or below means no cooldown.
        /// </summary>
        public float Cooldown;
        public string ActualityState;
        public HeroPowerDto Power;
    }

    internal class HeroesDto
    {
        public HeroInfoDto[] Heroes;
    }
}
