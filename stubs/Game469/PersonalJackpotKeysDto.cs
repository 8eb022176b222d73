// Stand-in written from the program's callers: Game469.PersonalJackpotKeysDto is used here but not held by this program.

namespace Game469
{
    public partial class PersonalJackpotKeysDto
    {
        public PersonalJackpotKeysDto() { }
        public PersonalJackpotKeysDto(string arg0, string arg1, string arg2, string arg3) { }
    }
}
