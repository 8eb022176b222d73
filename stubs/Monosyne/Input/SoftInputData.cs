// Stand-in for the Monosyne engine's keyboard request (Monosyne.Input.SoftInputData): the keyboard's layout and the
// editor's text when it opens.
namespace Monosyne.Input
{
    public class SoftInputData
    {
        public SoftInputType InputType { get; set; }

        public string Text { get; set; }
    }
}
