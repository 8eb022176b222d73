/*
 * Immutable holder for the panel's holder id and watermark name, filled by the builder from the
 * panel info's holder and watermark asset ids.
 */
namespace BRITEVEX.StoriesMissions.Model.Panel {
    public class StoriesMissionPanelConfig {
        public readonly string HolderId;
        public readonly string WatermarkName;
        
        public StoriesMissionPanelConfig(string holderId, string watermarkName) {
            HolderId = holderId;
            WatermarkName = watermarkName;
        }
    }
}
