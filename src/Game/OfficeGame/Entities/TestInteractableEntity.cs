/*
 * Prefab map entity that implements InteractableEntity with an Interact that does nothing.
 */
using TinyGoose.Tremble;

namespace Code.Game.OfficeGame.Entities
{
    [PrefabEntity]
    public class TestInteractableEntity : InteractableEntity
    {
        public override void Interact()
        {
            
        }
    }
}
