/*
 * Preview figures for a recompletion: a star count and a coin amount.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service.Dto
{
    public class RecompletionPreviewDto
    {
        public int Stars;
        public double Coins;
    }
}
