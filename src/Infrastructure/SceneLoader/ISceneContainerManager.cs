/*
 * Exposes an observable map from each scene ID to its Reflex container.
 */
using ObservableCollections;
using Reflex.Core;

namespace Code.Infrastructure.SceneLoader
{
    public interface ISceneContainerManager
    {
        ObservableDictionary<SceneId, Container> ScenesContainers { get; }
    }
}
