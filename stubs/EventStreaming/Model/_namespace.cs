// Stand-in: the framework namespace EventStreaming.Model (its types the program uses are in files beside this one).
namespace EventStreaming.Model
{
}
