/*
 * Builds the TableNode scroll that shows emoji items. Unless the caller passes a binding, a new
 * one maps each scroll item model to a SocialLiftEmojiItemView made by the UI factory. Column
 * width comes from a temporary item view measured once. The table is initialised before it is
 * returned.
 */
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.SocialLift.Emoji.Model;
using BRITEVEX.SocialLift.Emoji.View;


namespace BRITEVEX.SocialLift.Emoji
{
    public class SocialLiftEmojiScrollBuilder
    {
        private readonly UIFactory _uiFactory;
        private readonly Game _game;

        public SocialLiftEmojiScrollBuilder(UIFactory uiFactory, Game game)
        {
            _uiFactory = uiFactory;
            _game = game;
        }

        /// <summary>
        /// A caller-supplied binding replaces the default one; passing null builds the default.
        /// </summary>
        public TableNode BuildScroll(Size scrollSize, DataViewBindingEx dataViewBinding = null)
        {
            var emojiPanelViewBinding = dataViewBinding ?? CreateDataViewBinding();
            return CreateScroll(emojiPanelViewBinding, scrollSize);
        }

        private DataViewBindingEx CreateDataViewBinding()
        {
            var binding = new DataViewResizableBindingEx();
            // Each data object of type SocialLiftEmojiScrollItemViewModel is shown by a
            // SocialLiftEmojiItemView, and the factory lambda creates one whenever the table needs
            // a new view.
            binding.Bind<SocialLiftEmojiScrollItemViewModel, SocialLiftEmojiItemView>();
            binding.RegisterViewFactory(() => _uiFactory.Create<SocialLiftEmojiItemView>());
            return binding;
        }

        private TableNode CreateScroll(DataViewBindingEx binding, Size scrollSize)
        {
            var itemSize = GetDefaultScrollItemSize();
            var scroll = CreateTableNode(_game, binding, scrollSize, itemSize);
            scroll.Initialize();
            return scroll;
        }

        private static TableNode CreateTableNode(Game game,
            IDataViewBinding binding, Size scrollSize, Size itemSize)
        {
            // Each column is as wide as one item, and rows resize with AspectFit.
            var tableNode = new TableNode(game, binding)
            {
                BoundingRect = new Rectangle(scrollSize),
                DefaultColumnWidth = itemSize.Width,
                DefaultRowResizeMode = ResizeMode.AspectFit
            };

            return tableNode;
        }

        private Size GetDefaultScrollItemSize()
        {
            // A throwaway item view is created only to read its container size, and is disposed at
            // the end of the method by the using declaration.
            using var placeHolder = _uiFactory.CreateAndInitialize<SocialLiftEmojiItemView>();
            // If the measured size is fractional, Convert.ToInt32 rounds to the nearest integer
            // with halves going to even, e.g. 80.5 becomes 80 and 81.5 becomes 82.
            return new Size(System.Convert.ToInt32(placeHolder.EmojiContainer.BoundingRect.Size().Width),
                System.Convert.ToInt32(placeHolder.EmojiContainer.BoundingRect.Size().Height));
        }
    }
}
