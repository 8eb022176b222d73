// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MightySilverDeluxeEndRespinFeatureDetector is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MightySilverDeluxeEndRespinFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public MightySilverDeluxeEndRespinFeatureDetector() { }
        public MightySilverDeluxeEndRespinFeatureDetector(dynamic arg0) { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}
