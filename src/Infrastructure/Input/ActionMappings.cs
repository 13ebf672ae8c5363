/*
 * Action map IDs passed to IInputService to enable or disable maps: UI is 0 and OpenMovement is 1.
 */
namespace Code.Infrastructure.Input
{
    public enum ActionMappings
    {
        UI = 0,
        OpenMovement = 1,
    }
}
