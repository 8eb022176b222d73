// Stand-in written from the program's callers: namespace Tutorial.Api.Dto.StepData is used here but not held by this program.

namespace Tutorial.Api.Dto.StepData
{
}
