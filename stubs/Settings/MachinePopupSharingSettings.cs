// Stand-in written from the program's callers: Settings.MachinePopupSharingSettings is used here but not held by this program.

namespace Settings
{
    public partial class MachinePopupSharingSettings
    {
    }
}
