// Stand-in for the Unity engine: the frame loop that runs the scene, with time, logging, random
// numbers and level loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The live GameObjects; every new GameObject joins it.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();

        /// <summary>Plays one frame, on active objects only.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                if (!behaviour.gameObject.activeSelf) continue;
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
            foreach (NavMeshAgent agent in scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList())
            {
                agent.Advance(deltaTime);
            }
            Physics.SendContacts();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.gameObject.activeSelf) behaviour.Call("Update", null);
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.gameObject.destroyed))
            {
                behaviour.Call("OnDestroy", null);
            }
            scene.RemoveAll(g => g.destroyed);
        }

        /// <summary>Empties the scene, for a fresh start.</summary>
        public static void Reset()
        {
            scene.Clear();
            Physics.contacts.Clear();
            Application.loadedLevel = -1;
            Application.loadedLevelName = null;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The maximum is left out.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>Level loads are recorded, not performed: there are no engine scenes here.</summary>
    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only the index is recorded. Unlike Unity, where loading a scene replaces the current
        /// scene's objects, nothing in Engine.scene changes here.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Application.loadedLevel = sceneBuildIndex;
            Application.loadedLevelName = null;
        }

        public static void LoadScene(string sceneName)
        {
            Application.loadedLevel = -1;
            Application.loadedLevelName = sceneName;
        }
    }
}
