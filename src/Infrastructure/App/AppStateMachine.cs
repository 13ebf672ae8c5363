/*
 * Application state machine over AppStates; its context is filled from the container and points back
 * at the machine.
 */
using Code.Infrastructure.StateMachine;
using Reflex.Core;

namespace Code.Infrastructure.App
{
    [Generators.StateMachine(typeof(AppStateMachineContext), typeof(AppStates))]
    public class AppStateMachine : AbstractStateMachine<AppStates, AppStateMachineContext>
    {
        public AppStateMachine(Container container) : base(container)
        {
            StateMachineContext.StateMachine = this;
        }
    }
}
