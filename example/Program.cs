// The host's part of a run, what Unity and Reflex do at start-up and every frame, and no more:
// load the project-scope prefab, build the root container from its installers, inject the scope,
// then run engine frames (Unity calls the entry's Start on the first) until the start has finished.
using System;
using Code.Game;
using Code.Infrastructure.App;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using Reflex.Injectors;
using UnityEngine;
using UnityEngine.AddressableAssets;

var container = Host.Boot();
var app = container.Resolve<AppStateMachine>();
Console.WriteLine($"App state: {app.CurrentState} ({app.CurrentBaseState?.GetType().Name ?? "not entered"})");

public static class Host
{
    public static Container Boot()
    {
        var scope = UnityEngine.Object.Instantiate(Addressables.LoadAssetAsync<GameObject>("ProjectScope").WaitForCompletion());
        var builder = new ContainerBuilder();
        foreach (var installer in scope.GetComponents<IInstaller>())
            installer.InstallBindings(builder);
        var container = builder.Build();
        foreach (var behaviour in scope.GetComponents<MonoBehaviour>())
            AttributeInjector.Inject(behaviour, container);

        EngineLoop.Frame();
        Run(scope.GetComponent<GameEntryPoint>().Started);
        return container;
    }

    /// <summary>Runs engine frames until the task has finished, then returns its result or throws its error.</summary>
    public static T Run<T>(UniTask<T> task)
    {
        Run((UniTask)task);
        return task.GetAwaiter().GetResult();
    }

    public static void Run(UniTask task)
    {
        for (var frame = 0; !task.GetAwaiter().IsCompleted; frame++)
        {
            if (frame == 100_000)
                throw new TimeoutException("The task did not finish within 100000 frames");
            EngineLoop.Frame();
        }
        task.GetAwaiter().GetResult();
    }
}
