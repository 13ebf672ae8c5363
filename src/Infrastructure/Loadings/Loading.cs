using System;
using Code.Infrastructure.LoadingScreens;
using Code.Infrastructure.Loadings;
using Code.Infrastructure.SceneLoader;
using Code.Network;
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Loadings
{
    public partial class Loading
    {
        public bool Completed { get; }
        public int CurrentProgress { get; }
        public int MaxProgress { get; }

        public async UniTask FreezeTillDone()
        {
            await UniTask.WaitUntil(() => Completed);
        }

        public async UniTaskVoid AddLoadProcess(Func<UniTask> loader)
        {
            
            await loader();
            DoProgress();
        }
    }
}
