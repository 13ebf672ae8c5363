using Code.Game.Level;
using Code.Infrastructure.App;
using Code.Infrastructure.Generators;
using Code.Infrastructure.LevelLibrary;
using Code.Infrastructure.Scenes.SceneLoading.Base;
using Code.Infrastructure.StateMachine;
using Code.Infrastructure.StateMachine.StateMachine;
using Code.Infrastructure.Ui;
using Code.Infrastructure.Ui.Base;
using Code.Input;
using Code.Level;
using Code.Progress;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.TestingLevel
{
    [State(typeof(AppStates), typeof(AppStateMachineContext), false)]
    public class TestingState : BaseState<AppStates, AppStateMachineContext>
    {
        public override AppStates MyState => AppStates.Test;

        public override async UniTask EnterState()
        {
        }

        public override async UniTask ExitState()
        {
        }
    }
}
