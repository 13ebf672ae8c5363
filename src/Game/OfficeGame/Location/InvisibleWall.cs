/*
 * When the map importer creates this brush entity, it stretches the entity 1000 times along Y,
 * lowers it by 500 units and deletes its MeshCollider.
 */
using TinyGoose.Tremble;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Code.Game.OfficeGame.Location
{
    [BrushEntity]
    public class InvisibleWall : MonoBehaviour, IOnImportFromMapEntity
    {
        public void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity)
        {
            transform.localScale = new Vector3(1,1000,1);
            transform.localPosition -= new Vector3(0,500,0);
            Object.DestroyImmediate(GetComponent<MeshCollider>());
        }
    }
}
