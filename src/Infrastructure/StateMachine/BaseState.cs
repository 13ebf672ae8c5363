/*
 * Base for machine states. Enter and Exit default to completed no-ops, each state reports its own
 * enum value through MyState, and the machine assigns the shared Context after creating the state.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.StateMachine
{
    public abstract class BaseState<TEnum, TStateMachineContext>
    {
        public virtual UniTask EnterState()
        {
            return UniTask.CompletedTask;
        }

        public virtual UniTask ExitState()
        {
            return UniTask.CompletedTask;
        }

        protected internal TStateMachineContext Context { get; internal set; }
        public abstract TEnum MyState { get; }
    }
}
