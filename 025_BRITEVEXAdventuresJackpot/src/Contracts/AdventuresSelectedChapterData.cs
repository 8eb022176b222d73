/*
 * Carries the chosen difficulty, chapter asset, background asset name and mission id through the
 * event bus as a string-keyed dictionary, using the same keys in both directions.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.AdventuresJackpot.Contracts
{
    public class AdventuresSelectedChapterData : IFastDeserializable, IFastSerializable
    {
        public int SelectedDifficulty;
        public string ChapterAssetId;
        public string BackgroundAssetName;
        public string MissionUid;

        /// <summary>
        /// Every key must be present and SelectedDifficulty must be a boxed int, since the indexer
        /// throws on a missing key and unboxing another numeric type throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            SelectedDifficulty = (int)data["SelectedDifficulty"];
            ChapterAssetId = (string)data["ChapterAssetId"];
            BackgroundAssetName = (string)data["BackgroundAssetName"];
            MissionUid = (string)data["MissionUid"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"SelectedDifficulty",SelectedDifficulty},
                {"ChapterAssetId" ,ChapterAssetId},
                {"BackgroundAssetName" ,BackgroundAssetName},
                {"MissionUid" ,MissionUid},
            };
        }

    }
}
