/*
 * Base for small card views: SetData is an empty method for subclasses to override, and
 * OnCardClicked raises CardClicked, which starts with an empty handler so it needs no null check.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCards.API.Model;
using System;

namespace BRITEVEX.SlotoCards.UI
{
    public abstract class SmallCardBaseView : UIControlV3
    {
        public event Action<CardModel> CardClicked = (a) => { };

        public SmallCardBaseView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public virtual void SetData(CardModel cardModel)
        {
        }

        protected virtual void OnCardClicked(CardModel value)
        {
            CardClicked(value);
        }
    }
}
