/*
 * Input struct for an AI-driven character: a desired move vector and a look rotation.
 */
using UnityEngine;
using KinematicCharacterController;

namespace Code.Game.Gameplay.Player
{
    public struct AICharacterInputs
    {
        public Vector3 MoveVector;
        public Quaternion Look;
    }
}
