// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MightySilverDeluxeEndRespinFeatureDetector is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MightySilverDeluxeEndRespinFeatureDetector
    {
        public MightySilverDeluxeEndRespinFeatureDetector() { }
        public MightySilverDeluxeEndRespinFeatureDetector(dynamic arg0) { }
    }
}
