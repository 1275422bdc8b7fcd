// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers a builder for
// each scene of the build list. Not the engine: a plain replacement.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        static int active;
        static int pending = -1;

        public static void Add(string sceneName, Action build) => buildList.Add((sceneName, build));

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = buildList[active].name };

        public static void LoadScene(string sceneName) => Ask(buildList.FindIndex(s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => Ask(sceneBuildIndex, "#" + sceneBuildIndex);

        static void Ask(int index, string asked)
        {
            if (index < 0 || index >= buildList.Count)
            {
                Debug.Log("error: scene " + asked + " is not in the build list");
                return;
            }
            Debug.Log("scene: " + buildList[index].name);
            pending = index;
        }

        /// <summary>
        /// Loads the scene that was asked for: every object goes, then the scene's builder runs.
        /// </summary>
        public static void Apply()
        {
            if (pending < 0)
            {
                return;
            }
            Engine.roots.ToList().ForEach(t => Engine.Kill(t.gameObject));
            Engine.routines.Clear();
            Engine.destroys.Clear();
            active = pending;
            pending = -1;
            Engine.loading = true;
            buildList[active].build();
            Engine.loading = false;
            Engine.roots.ToList().ForEach(t => Engine.Awaken(t.gameObject));
        }
    }
}
