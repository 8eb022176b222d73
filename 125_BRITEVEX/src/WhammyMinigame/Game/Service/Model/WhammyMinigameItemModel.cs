/*
 * One pickable item with its rewards. The parameterless constructor marks it empty, leaving Id 0,
 * IsSelected false and Rewards null.
 */
namespace BRITEVEX.WhammyMinigame.Game.Service.Model
{
    public class WhammyMinigameItemModel
    {
        public int Id { get; }
        public bool IsSelected { get; }
        public WhammyMinigameRewardsModel Rewards { get; }
        public bool IsEmpty { get; }

        public WhammyMinigameItemModel()
        {
            IsEmpty = true;
        }
        
        public WhammyMinigameItemModel(int id, bool isSelected, WhammyMinigameRewardsModel rewards)
        {
            Id = id;
            Rewards = rewards;
            IsSelected = isSelected;
        }
    }
}
