/*
 * Attribute tagging a state machine class with its context type and state enum type, taken in the
 * reverse order of State's constructor.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class StateMachine : Attribute
    {
        public Type StateMachineContextType;
        public Type StateMachineEnumType;
        public StateMachine(Type stateMachineContextType, Type stateMachineEnumType)
        {
            StateMachineContextType = stateMachineContextType;
            StateMachineEnumType = stateMachineEnumType;
        }
    }
}
