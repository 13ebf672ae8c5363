/*
 * Saved progress: the scene infos that the scene manager restores instead of the catalog's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Code.Infrastructure.SceneLoader
{
    [Serializable]
    public class PlayerProgressState
    {
        public static string FullPath => Path.Combine(Application.persistentDataPath, "PlayerProgressState.json");

        public List<SceneInfo> SceneInfos;
    }
}
