/*
 * Tracks loading progress. Each loader passed to AddLoadProcess raises MaxProgress and clears
 * Completed. FreezeTillDone then waits, checking once per frame, until Completed is true again.
 */
using System;
using Code.Infrastructure.Loadings;
using Code.Infrastructure.SceneLoader;
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Loadings
{
    public partial class Loading
    {
        public bool Completed { get; private set; }
        public int CurrentProgress { get; private set; }
        public int MaxProgress { get; private set; }

        public async UniTask FreezeTillDone()
        {
            await UniTask.WaitUntil(() => Completed);
        }

        /// <summary>
        /// Fire-and-forget: callers cannot await the loader here, and DoProgress is reached only
        /// when the loader completes without throwing.
        /// </summary>
        public async UniTaskVoid AddLoadProcess(Func<UniTask> loader)
        {
            MaxProgress++;
            Completed = false;
            await loader();
            DoProgress();
        }
    }
}
