using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.StateMachine
{
    public class AbstractStateMachine<TStateEnum, TStateMachineContext>
      where TStateMachineContext : new()
  {
      protected Dictionary<TStateEnum, BaseState<TStateEnum, TStateMachineContext>> States;
      protected Dictionary<TStateEnum, Type> StatesTypes;
      
      public TStateEnum CurrentState { get; protected set; }
      public TStateEnum NextState { get; protected set; }
      public BaseState<TStateEnum, TStateMachineContext> CurrentBaseState { get; private set; }
      protected TStateMachineContext StateMachineContext { get; }

      public virtual async UniTask SwitchState(TStateEnum nextState)
      {
          NextState = nextState;
          await CurrentBaseState.ExitState();
          CurrentState = nextState;
          CurrentBaseState = States[nextState];
          await CurrentBaseState.EnterState();
      }
  }
}
