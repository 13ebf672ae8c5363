/*
 * Base component for interactive objects; each subclass supplies its own Interact behaviour.
 */
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Entities
{
    public abstract class InteractableEntity : MonoBehaviour
    {
        public abstract void Interact();
    }
}
