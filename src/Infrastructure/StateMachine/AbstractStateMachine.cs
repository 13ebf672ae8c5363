/*
 * Generic state machine that finds its states by reflection and runs exit and enter hooks on each
 * switch. States are the classes in the context type's assembly whose State attribute names this
 * machine's enum and context types. One instance of each is created, and all of them share a
 * single context that is first injected from the Reflex container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using Reflex.Injectors;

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

      /// <summary>
      /// Fills a new context from the container and creates one state per [State] class of this
      /// machine's enum and context. No state is current until the first switch.
      /// </summary>
      public AbstractStateMachine(Container container)
      {
          StateMachineContext = new TStateMachineContext();
          AttributeInjector.Inject(StateMachineContext, container);
          // Each state class needs a parameterless constructor for Activator.CreateInstance, and
          // the cast fails unless the class derives from BaseState with these type arguments. Two
          // classes that report the same MyState make ToDictionary throw.
          States = typeof(TStateMachineContext).Assembly.GetTypes()
              .Where(type => type.GetCustomAttribute<State>() is { } state && state.StateEnum == typeof(TStateEnum)
                                                                         && state.StateMachineContext == typeof(TStateMachineContext))
              .Select(type => (BaseState<TStateEnum, TStateMachineContext>)Activator.CreateInstance(type))
              .ToDictionary(state => state.MyState);
          // Maps each enum value to the concrete class that handles it.
          StatesTypes = States.ToDictionary(pair => pair.Key, pair => pair.Value.GetType());
          foreach (var state in States.Values)
              state.Context = StateMachineContext;
      }

      public virtual async UniTask SwitchState(TStateEnum nextState)
      {
          // NextState is set before ExitState runs, so the exiting state can read where the
          // machine is heading.
          NextState = nextState;
          if (CurrentBaseState != null)
              await CurrentBaseState.ExitState();
          CurrentState = nextState;
          // A value with no matching state throws here, after the old state has already exited and
          // CurrentState has changed.
          CurrentBaseState = States[nextState];
          await CurrentBaseState.EnterState();
      }
  }
}
