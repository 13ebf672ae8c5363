/*
 * Saved particle state: the particle infos that ParticleLoader restores instead of the catalog's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    [Serializable]
    public class ParticleState
    {
        public static string FullPath => Path.Combine(Application.persistentDataPath, "ParticleState.json");

        public List<ParticleInfo> ParticleInfos;
    }
}
