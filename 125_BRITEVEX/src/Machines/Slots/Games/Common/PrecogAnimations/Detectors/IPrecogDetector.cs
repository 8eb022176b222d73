/*
 * A detector of a named type that checks a JSON config object and returns a bool.
 */
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Detectors
{
    public interface IPrecogDetector {
        string DetectorType { get; }
        bool Detect(JObject detectorConfig);
        void InitializeDetector();
    }
}
