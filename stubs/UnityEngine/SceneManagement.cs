// Stand-in for UnityEngine.SceneManagement: a scene is a name and a handle; engine scenes are not
// written, so a loaded scene starts with no root objects.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        static int _lastHandle;
        readonly List<GameObject> _roots;

        internal Scene(string name) => (this.name, handle, _roots) = (name, ++_lastHandle, new List<GameObject>());

        public string name { get; }
        public int handle { get; }
        public bool IsValid() => handle != 0;
        public GameObject[] GetRootGameObjects() => _roots?.ToArray() ?? new GameObject[0];
    }
}
