/*
 * Serializable holder for the testing level's player spawn point transform.
 */
using UnityEngine;

namespace Code.Game.TestingLevel
{
    [System.Serializable]
    public struct TestingLevelData
    {
        public Transform playerSpawnPoint;
    }
}
