/*
 * Saved state under the application's data folder: whether a file exists, and reading one back as
 * the type it was written from (JsonUtility's shape).
 */
using System.IO;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure
{
    public class SaveFileService
    {
        public UniTask<bool> Exists(string path) => UniTask.FromResult(File.Exists(path));

        public UniTask<bool> Exists<T>(string path) => Exists(path);

        public UniTask<T> Load<T>(string path, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return UniTask.FromResult(JsonUtility.FromJson<T>(File.ReadAllText(path)));
        }
    }
}
