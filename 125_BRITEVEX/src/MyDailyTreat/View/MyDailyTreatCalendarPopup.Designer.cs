using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.MyDailyTreat.View
{
    partial class MyDailyTreatCalendarPopup
    {
        public ControlNode _calendar;
        public ContainerNode _calendarSm;
        public ControlNode _weekIndicator;

        public BitmapTextNode _txtHeader;
        public BitmapTextNode _txtExpires;
        public ButtonNode _btnClose;

        public BitmapTextNode _txtHeaderFinishWeek;

        public ControlNode _day_0;
        public ControlNode _day_1;
        public ControlNode _day_2;
        public ControlNode _day_3;
        public ControlNode _day_4;
        public ControlNode _day_5;
        public ControlNode _day_6;

        public BitmapTextNode _txtCounter;

        public BitmapTextNode _txtWeek;

        public BitmapTextNode _txtDay1;
        public BitmapTextNode _txtDay2;
        public BitmapTextNode _txtDay3;
        public BitmapTextNode _txtDay4;
        public BitmapTextNode _txtDay5;
        public BitmapTextNode _txtDay6;
        public BitmapTextNode _txtDay7;

        public ControlNode _day_0benefitsContainer;
        public ControlNode _day_1benefitsContainer;
        public ControlNode _day_2benefitsContainer;
        public ControlNode _day_3benefitsContainer;
        public ControlNode _day_4benefitsContainer;
        public ControlNode _day_5benefitsContainer;
        public ControlNode _day_6benefitsContainer;

        protected override void InitializeComponents()
        {
            _calendar = _sceneObject.FindById<ControlNode>("calendar");
            _calendarSm = _calendar.FindById<ContainerNode>("calendarSm");
            _weekIndicator = _calendar.FindById<ControlNode>("weekIndicator");

            _txtHeader = _calendar.FindById<BitmapTextNode>("txtHeader");
            _txtExpires = _calendar.FindById<BitmapTextNode>("txtExpires");
            _btnClose = _calendar.FindById<ButtonNode>("btnClose");

            _txtHeaderFinishWeek = _calendar.FindById<BitmapTextNode>("txtHeaderFinishWeek");

            _day_0 = _calendarSm.FindById<ControlNode>("day_0");
            _day_1 = _calendarSm.FindById<ControlNode>("day_1");
            _day_2 = _calendarSm.FindById<ControlNode>("day_2");
            _day_3 = _calendarSm.FindById<ControlNode>("day_3");
            _day_4 = _calendarSm.FindById<ControlNode>("day_4");
            _day_5 = _calendarSm.FindById<ControlNode>("day_5");
            _day_6 = _calendarSm.FindById<ControlNode>("day_6");

            _txtCounter = _weekIndicator.FindById<BitmapTextNode>("txtCounter");

            _txtWeek = _weekIndicator.FindById<BitmapTextNode>("txtWeek");

            _txtDay1 = _day_0.FindById<BitmapTextNode>("txtDay1");
            _txtDay2 = _day_1.FindById<BitmapTextNode>("txtDay2");
            _txtDay3 = _day_2.FindById<BitmapTextNode>("txtDay3");
            _txtDay4 = _day_3.FindById<BitmapTextNode>("txtDay4");
            _txtDay5 = _day_4.FindById<BitmapTextNode>("txtDay5");
            _txtDay6 = _day_5.FindById<BitmapTextNode>("txtDay6");
            _txtDay7 = _day_6.FindById<BitmapTextNode>("txtDay7");

            _day_0benefitsContainer = _day_0.FindById<ControlNode>("benefitsContainer");
            _day_1benefitsContainer = _day_1.FindById<ControlNode>("benefitsContainer");
            _day_2benefitsContainer = _day_2.FindById<ControlNode>("benefitsContainer");
            _day_3benefitsContainer = _day_3.FindById<ControlNode>("benefitsContainer");
            _day_4benefitsContainer = _day_4.FindById<ControlNode>("benefitsContainer");
            _day_5benefitsContainer = _day_5.FindById<ControlNode>("benefitsContainer");
            _day_6benefitsContainer = _day_6.FindById<ControlNode>("benefitsContainer");



            base.InitializeComponents();
        }
    }
}
