/*
 * Tests scene loading with a child container per scene, and the Loading progress counter. Each
 * loaded scene gets a container whose parent is the root container unless an override sets
 * another. Unloading a scene, or disposing the manager, removes those containers.
 */
using System;
using Code.Infrastructure.Configs;
using Code.Infrastructure.Loadings;
using Code.Infrastructure.SceneLoader;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class SceneLoadingTests
    {
        private readonly Container _container = Game.Start();
        private CustomCustomSceneManager Scenes => (CustomCustomSceneManager)_container.Resolve<ISceneLoader>();

        /// <summary>
        /// Records Dispose so the test can see the scene container dispose its singletons when the
        /// scene is unloaded.
        /// </summary>
        private class Disposable : IDisposable
        {
            public bool Disposed;
            public void Dispose() => Disposed = true;
        }

        [Fact]
        public void LoadedSceneGetsItsOwnContainerUnderTheRoot()
        {
            Assert.Equal(3, Scenes.ProgressConfig.Count);
            Host.Run(Scenes.LoadSceneAsync(SceneId.FirstTestingSegment, LoadSceneMode.Additive, false,
                (scene, builder) => builder.AddSingleton(_ => new Disposable())));
            var sceneContainer = Scenes.ScenesContainers[SceneId.FirstTestingSegment];
            var disposable = sceneContainer.Resolve<Disposable>();
            // The scene container falls back to the root container for bindings it does not have
            // itself.
            Assert.Same(_container.Resolve<IConfigLocator>(), sceneContainer.Resolve<IConfigLocator>());
            Assert.Equal("FirstTestingSegment", Scenes.GetScene(SceneId.FirstTestingSegment).name);
            // The container is tied to the same scene that the manager reports for this id.
            Assert.Equal(sceneContainer.Scene.handle, Scenes.GetScene(SceneId.FirstTestingSegment).handle);

            Host.Run(Scenes.UnloadSceneAsync(SceneId.FirstTestingSegment));
            Assert.True(disposable.Disposed);
            Assert.False(Scenes.ScenesContainers.TryGetValue(SceneId.FirstTestingSegment, out _));
        }

        [Fact]
        public void ParentCanBeOverriddenAndDisposeRemovesEverySceneContainer()
        {
            var other = new ContainerBuilder().Build();
            Host.Run(Scenes.LoadSceneAsync(SceneId.SecondTestingSegment, LoadSceneMode.Additive, false,
                overrideParent: (scene, builder) => builder.SetParent(other)));
            Host.Run(Scenes.LoadSceneAsync(SceneId.Testing, LoadSceneMode.Additive, true));
            Assert.Same(other, Scenes.ScenesContainers[SceneId.SecondTestingSegment].Parent);
            Assert.Same(_container, Scenes.ScenesContainers[SceneId.Testing].Parent);

            Scenes.Dispose();
            Assert.Equal(0, Scenes.ScenesContainers.Count);
        }

        [Fact]
        public void GetSceneRefusesNoneAndBootstrap()
        {
            // None yields an invalid default scene and logs NonExistingsceneId, and Bootstrap logs
            // the same.
            var log = Game.Log(() => Assert.False(Scenes.GetScene(SceneId.None).IsValid()));
            Assert.Contains("NonExistingsceneId", log);
            Assert.Contains("NonExistingsceneId", Game.Log(() => Scenes.GetScene(SceneId.Bootstrap)));
        }

        [Fact]
        public void LoadingCountsProcessesAndCompletesWhenAllEnd()
        {
            var loading = new Loading();
            loading.AddLoadProcess(() => UniTask.Yield()).Forget();
            loading.AddLoadProcess(async () => { for (var i = 0; i < 5; i++) await UniTask.Yield(); }).Forget();
            // Each added process raises MaxProgress at once. Both processes still have yields
            // pending, so neither has finished and progress is 0.
            Assert.Equal((2, 0, false), (loading.MaxProgress, loading.CurrentProgress, loading.Completed));

            // FreezeTillDone waits until every process has ended, and each one adds one to
            // CurrentProgress, so two processes give (2, 2, true).
            Host.Run(loading.FreezeTillDone());
            Assert.Equal((2, 2, true), (loading.MaxProgress, loading.CurrentProgress, loading.Completed));
        }
    }
}
