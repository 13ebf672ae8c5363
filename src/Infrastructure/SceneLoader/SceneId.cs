/*
 * Scene identifiers, tagged SceneIdEnum: the testing scene and two testing segments.
 */
using Code.Infrastructure.Generators;

namespace Code.Infrastructure.SceneLoader
{
    [SceneIdEnum]
    public enum SceneId
    {
        Testing,
        FirstTestingSegment,
        SecondTestingSegment
    }
}
