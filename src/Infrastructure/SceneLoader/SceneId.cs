/*
 * Scene identifiers, tagged SceneIdEnum: the testing scene and two testing segments, then None and
 * Bootstrap, which name no loadable scene.
 */
using Code.Infrastructure.Generators;

namespace Code.Infrastructure.SceneLoader
{
    [SceneIdEnum]
    public enum SceneId
    {
        Testing,
        FirstTestingSegment,
        SecondTestingSegment,
        None,
        Bootstrap
    }
}
