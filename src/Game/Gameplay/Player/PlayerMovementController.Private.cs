/*
 * Gives the movement controller a private velocity, zero until set.
 */
using UnityEngine;

namespace Code.Game.Gameplay.Player
{
    public partial class PlayerMovementController
    {
        private Vector3 currentVelocity;
    }
}
