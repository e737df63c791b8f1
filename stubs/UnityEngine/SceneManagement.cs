// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes built in code by the start, loaded by index.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A background scene load: progress holds at 0.9 until allowSceneActivation, then the scene loads.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;

        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static int? pending;

        /// <summary>The build index of the scene loaded last, -1 before any.</summary>
        public static int current { get; private set; } = -1;

        /// <summary>For the start: the code that creates the scene of that build index.</summary>
        public static void Register(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation { sceneIndex = sceneBuildIndex };
            loading.Add(operation);
            return operation;
        }

        /// <summary>Replaces the scene now, keeping the objects marked DontDestroyOnLoad.</summary>
        public static void LoadNow(int sceneBuildIndex)
        {
            if (!builders.TryGetValue(sceneBuildIndex, out var build))
            {
                Engine.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build settings.");
                return;
            }
            Engine.UnloadScene();
            loading.Clear();
            current = sceneBuildIndex;
            Engine.Build(build);
        }

        internal static void EndFrame()
        {
            foreach (var operation in loading.ToArray())
            {
                if (operation.progress < 0.9f)
                {
                    operation.progress = 0.9f;
                }
                else if (operation.allowSceneActivation && pending == null)
                {
                    loading.Remove(operation);
                    operation.progress = 1;
                    operation.isDone = true;
                    pending = operation.sceneIndex;
                }
            }
            if (pending is int index)
            {
                pending = null;
                LoadNow(index);
            }
        }

        internal static void Clear()
        {
            loading.Clear();
            pending = null;
            current = -1;
        }
    }
}
