using global::Monosyne.Input;
using global::Monosyne.Scene.V3;
using global::Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Clans.Arena.ClanSearching.View
{
    public partial class SearchingClanPopup
    {
        public ControlNode _clansJoin;
        public ControlNode _clanListContainer;
        public ButtonNode _closeBtn;
        public BitmapTextNode _txtMembers;
        public BitmapTextNode _txtMinStatus;
        public BitmapTextNode _txtJoinClan;
        public TextLineEditorNode _searchTxt;
        public ButtonNode _refreshBtn;
        public ButtonNode _searchBtn;
        public ControlNode _cancelContainer;
        public ButtonNode _backBtn;
        public ControlNode _notFoundClans;
        public WidgetNode _clansList;
        public BitmapTextNode _editor_view;
        public BitmapTextNode _txt_Search_by_name_or_tag;
        public SpriteNode _pipe;
        public BitmapTextNode _txtRefresh;
        public BitmapTextNode _txtSearch;
        public ButtonNode _cancelBtn;
        public BitmapTextNode _notFoundTxt;

        protected override void InitializeComponents()
        {
            _clansJoin = _sceneObject.FindById<ControlNode>("clansJoin");
            _clanListContainer = _clansJoin.FindById<ControlNode>("clanListContainer");
            _closeBtn = _clansJoin.FindById<ButtonNode>("closeBtn");
            _txtMembers = _clansJoin.FindById<BitmapTextNode>("txtMembers");
            _txtMinStatus = _clansJoin.FindById<BitmapTextNode>("txtMinStatus");
            _txtJoinClan = _clansJoin.FindById<BitmapTextNode>("txtJoinClan");
            _searchTxt = _clansJoin.FindById<TextLineEditorNode>("searchTxt");
            _refreshBtn = _clansJoin.FindById<ButtonNode>("refreshBtn");
            _searchBtn = _clansJoin.FindById<ButtonNode>("searchBtn");
            _cancelContainer = _clansJoin.FindById<ControlNode>("cancelContainer");
            _backBtn = _clansJoin.FindById<ButtonNode>("backBtn");
            _notFoundClans = _clansJoin.FindById<ControlNode>("notFoundClans");
            _clansList = _clanListContainer.FindById<WidgetNode>("clansList");
            _editor_view = _searchTxt.FindById<BitmapTextNode>("editor_view");
            _txt_Search_by_name_or_tag = _searchTxt.FindById<BitmapTextNode>("txt_Search_by_name_or_tag");
            _pipe = _searchTxt.FindById<SpriteNode>("pipe");
            _txtRefresh = _refreshBtn.FindById<BitmapTextNode>("txtRefresh");
            _txtSearch = _searchBtn.FindById<BitmapTextNode>("txtSearch");
            _cancelBtn = _cancelContainer.FindById<ButtonNode>("cancelBtn");
            _notFoundTxt = _notFoundClans.FindById<BitmapTextNode>("notFoundTxt");

            base.InitializeComponents();
        }
    }
}
