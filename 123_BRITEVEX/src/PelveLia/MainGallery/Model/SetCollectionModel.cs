/*
 * Immutable reward data for one album set, assembled with a chained Builder and held in
 * AlbumInfo.Sets.
 */
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class SetCollectionModel
    {
        public readonly int SetId;
        public readonly RewardCollectionModel[] SetRewards;

        private SetCollectionModel(Builder builder)
        {
            SetId = builder.SetId;
            SetRewards = builder.SetRewards;
        }

        /// <summary>
        /// Setters do no validation. Rewards that are never set reach the model as null.
        /// </summary>
        public class Builder
        {
            public int SetId { get; private set; }
            public RewardCollectionModel[] SetRewards { get; private set; }

            public Builder WithSetId(int setId)
            {
                SetId = setId;
                return this;
            }

            public Builder WithSetRewards(RewardCollectionModel[] setRewards)
            {
                SetRewards = setRewards;
                return this;
            }

            public SetCollectionModel Build()
            {
                return new SetCollectionModel(this);
            }
        }
    }
}
