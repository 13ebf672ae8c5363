/*
 * Attribute naming a state's enum type and context type plus a ManualInherit flag; when usages
 * also set ManualInherit as a named property, the named value replaces the positional one.
 */
using Code.Infrastructure.StateMachine;
using System;

namespace Code.Infrastructure.Generators
{
    public class State : Attribute
    {
        public Type StateEnum;
        public Type StateMachineContext;
        public bool ManualInherit;

        public State(Type stateEnum, Type stateMachineContext, bool manualInherit)
        {
            StateEnum = stateEnum;
            StateMachineContext = stateMachineContext;
            ManualInherit = manualInherit;
        }
    }
}
