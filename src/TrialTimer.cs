/*
 * Declares an internal delegate type taking no arguments and returning nothing.
 */
namespace DPSApp2
{
    internal delegate void TrialTimerCallback();
}
