/*
 * Fills the rewards layout view with one item per reward. SetData splits the rewards into rows of
 * at most eight and tells the view how many rows there are. It then creates a big or small item
 * for each reward, attaches a web image for its url and sets its amount text. The component
 * disposes the layout view in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Model;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Component
{
    public class ElevatorRewardsLayoutComponent : IElevatorRewardsLayoutComponent
    {
        private readonly IUIFactory _uiFactory;
        private readonly IWebImageLoader _loader;
        private readonly IElevatorRewardsLayoutView _layoutView;
        private readonly Monosyne.Game _game;
        /// <summary>
        /// Maximum items per row; with 8, nine to sixteen rewards make two rows.
        /// </summary>
        private const int ItemsPerRow = 8;

        public ElevatorRewardsLayoutComponent(IUIFactory uiFactory, IWebImageLoader loader,
            IElevatorRewardsLayoutView layoutView, Monosyne.Game game)
        {
            _uiFactory = uiFactory;
            _loader = loader;
            _layoutView = layoutView;
            _game = game;
        }

        public AbstractNode Node => _layoutView.Node;

        public void SetData(ElevatorRewardViewModel[] rewards)
        {
            // Five or fewer rewards make this true, and AddRewardItem receives it as isBig, so
            // those get ElevatorBigRewardItem; six or more get small items.
            var isRewardSmall = rewards.Length <= 5;
            var splitRewards = SplitRewards(rewards);
            // The row count must reach the view before any item is added, because the view picks
            // the target row from it.
            _layoutView.SetRowsCount(splitRewards.Count);
            for (var rowIndex = 0; rowIndex < splitRewards.Count; ++rowIndex)
            {
                for (var rewardIndex = 0; rewardIndex < splitRewards[rowIndex].Count; ++rewardIndex)
                {
                    // Row numbers given to the view are 1-based: the first row is 1.
                    AddRewardItem(splitRewards[rowIndex][rewardIndex], isRewardSmall, rowIndex + 1);
                }
            }
        }

        public void Dispose()
        {
            _layoutView.DisposeIfNotNull();
        }

        private void AddRewardItem(ElevatorRewardViewModel rewardItemModel, bool isBig, int rowNumber)
        {
            IElevatorRewardItem item;

            if (isBig)
            {
                item = _uiFactory.CreateAndInitialize<ElevatorBigRewardItem>();
                _layoutView.AddItem(rowNumber, (ElevatorBigRewardItem) item);
            }
            else
            {
                item = _uiFactory.CreateAndInitialize<ElevatorSmallRewardItem>();
                _layoutView.AddItem(rowNumber, (ElevatorSmallRewardItem) item);
            }

            // The image node fetches its picture from the url through the shared web image loader.
            var webImageNode = new WebImageNode(_game, _loader, true)
            {
                Url = rewardItemModel.Url
            };
            item.AddImage(webImageNode);
            // A reward without an amount gets an empty string, leaving the count text blank.
            item.SetPrizesCount(rewardItemModel.HasAmount ? rewardItemModel.Amount : string.Empty);
        }

        private static List<List<ElevatorRewardViewModel>> SplitRewards(ElevatorRewardViewModel[] rewards)
        {
            // Rounds up: 9 rewards give Ceiling(9 / 8.0) = 2 rows, holding 8 and 1; zero rewards
            // give zero rows, so nothing is added.
            var numberOfRows = (int) Math.Ceiling(rewards.Length / (double) ItemsPerRow);
            var result = new List<List<ElevatorRewardViewModel>>();
            var plainList = rewards.ToList();

            for (var i = 0; i < numberOfRows; ++i)
            {
                var row = plainList.Take(ItemsPerRow).ToList();
                result.Add(row);
                // Drops the items just taken, so the next row starts after them.
                plainList = plainList.Skip(ItemsPerRow).ToList();
            }

            return result;
        }
    }
}
