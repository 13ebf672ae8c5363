/*
 * Application state IDs; Testing, value 0, is the only state.
 */
namespace Code.Infrastructure.App
{
    public enum AppStates
    {
        Testing = 0,
    }
}
