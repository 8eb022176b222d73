/*
 * Hero server reply shapes whose fields are never assigned in code, so the unassigned-field
 * warning is turned off.
 */
#pragma warning disable CS0649
namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto
{
    internal class HeroInfoDto
    {
        public int Id;
        public int Level;
        public int AlbumId;
        public float Cooldown;
        public string ActualityState;
    }

    internal class HeroesDto
    {
        public HeroInfoDto[] Heroes;
    }
}
