using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    /// <summary>
    /// Компонент создает и конфигурирует логику воспроизведения видео
    /// </summary>
    public class GoddessesOfTroyBigVideoComponent : SlotComponentBase
    {
        #region Public properties
        /// <summary>
        /// Big video activator
        /// </summary>
        public BigVideoActivator BigVideoActivator
        {
            // Set once in OnInitialize, and read by the game's animation components.
            get;
            private set;
        }

        /// <summary>
        /// Детектор, возвращают описание суперстэка
        /// </summary>
        public ResponseSuperStackDetector SuperStackDetector
        {
            get;
            private set;
        }

        /// <summary>
        /// Интерфейс, предоставляющий возможность управлять позиционированием и воспроизведением видео
        /// </summary>
        public IBigVideoObject BigVideoObject
        {
            get;
            private set;
        }

        /// <summary>
        /// Звук видео
        /// </summary>
        public SoundNode BigVideoSound
        {
            get;
            private set;
        }
        #endregion

        #region Base members
        /// <summary>
        /// Метод вызывается при инициализации
        /// </summary>
        /// <remarks>В данный момент сцена и звуки уже загружены</remarks>
        protected override void OnInitialize()
        {
            // The video object is built with its own content manager under "slot". OnDispose
            // releases it.
            BigVideoObject = MachinesUIFactory.CreateWithContentManager("slot", CreateBigVideo);
            // Only ids in GoddessesOfTroyUtils.HighIcons, which are 1, 3, 4, 5 and 6, are passed
            // to the activator.
            BigVideoActivator = new BigVideoActivator(BigVideoObject, null, GameEnvironment.ReelConfig.SymbolSize, GoddessesOfTroyUtils.HighIcons);
            // The detector grid is columns by rows of the slot. Wild icons are handed over so a
            // stack can include them.
            SuperStackDetector = new ResponseSuperStackDetector(new Size(Params.SlotColumns, Params.SlotRows), Params.WildIcons);
            var bigVideoNode = GameEnvironment.Sounds.FindById<AbstractNode>("big_video");
            // Takes the first SoundNode under the "big_video" sound node. First() throws if that
            // node contains none.
            BigVideoSound = bigVideoNode.FindByType<SoundNode>().First();
        }

        /// <summary>
        /// Метод вызывается при освобождении ресурсов
        /// </summary>
        protected override void OnDispose()
        {
            // The video object may still be null if initialization failed before it was created.
            BigVideoObject.DisposeIfNotNull();
        }

        private GoddessesOfTroyBigVideoSceneObject CreateBigVideo(IHierarchicContentManager contentManager)
        {
            return new GoddessesOfTroyBigVideoSceneObject(GameEnvironment.RootScene.FindById<ControlNode>("big_video"), contentManager);
        }
        #endregion
    }
}
