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

        protected TStateMachineContext Context { get; }
        public abstract TEnum MyState { get; }
    }
}
