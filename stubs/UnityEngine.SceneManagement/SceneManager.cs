// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): the host registers a builder for each scene;
// loading one clears the running scene and runs its builder at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> indexes = new Dictionary<string, int>();

        // Host-facing: what a scene holds, built by code.
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            builders[buildIndex] = build;
            indexes[name] = buildIndex;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = builders[sceneBuildIndex];
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(indexes[sceneName]);
        }
    }
}
