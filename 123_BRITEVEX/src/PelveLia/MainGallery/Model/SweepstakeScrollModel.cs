namespace BRITEVEX.PelveLia.MainGallery.Model
{
    public class SweepstakeScrollModel
    {
    }
}
