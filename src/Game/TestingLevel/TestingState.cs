/*
 * Defines the app state machine's Testing state; its enter and exit steps do no work, so switching
 * into or out of Testing runs nothing here.
 */
using Code.Infrastructure.App;
using Code.Infrastructure.Generators;
using Code.Infrastructure.StateMachine;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.TestingLevel
{
    [State(typeof(AppStates), typeof(AppStateMachineContext), false)]
    public class TestingState : BaseState<AppStates, AppStateMachineContext>
    {
        /// <summary>
        /// Ties this class to the Testing value of AppStates.
        /// </summary>
        public override AppStates MyState => AppStates.Testing;

        public override async UniTask EnterState()
        {
        }

        public override async UniTask ExitState()
        {
        }
    }
}
