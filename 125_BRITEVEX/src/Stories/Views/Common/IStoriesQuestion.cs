/*
 * Story question popup. AnswerChosen reports a choice by its string id, and the reward, flames and
 * button methods take that same id to animate or update the chosen answer. Close is awaited under
 * a token.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace BRITEVEX.Stories.Views.Common
{
    public interface IStoriesQuestion : IStoriesPopup
    {
        event Action<string> AnswerChosen;
        event Action QuestionShown;
        Task Close(CancellationToken cancellationToken);
        Task ShowGreatChoiceAnimation(string selectedChoiceIndex, CancellationToken cancellationToken);
        Task ShowBoosterObtained(string selectedChoiceIndex, CancellationToken cancellationToken);
        Task ShowCoinsObtained(string selectedChoiceIndex, CancellationToken cancellationToken);
        Task ShowFlamesSpentAnimation(string selectedChoiceId, int remaningAmount, CancellationToken cancellationToken);
        void HideChoicePurchaseInfo(string selectedChoiceId);
        void ShowButtonUp(string selectedChoiceId);
        /// <summary>
        /// Takes no choice id, unlike the calls above.
        /// </summary>
        void ChangeButtonActivity(bool isActive);
    }
}
