// Stand-in for UnityEngine.Application (Unity engine): the save folder is set by the host or a test;
// OpenURL and Quit are recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Application
    {
        public static string persistentDataPath { get; set; } = ".";
        public static bool isEditor { get { return false; } }
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested { get; set; }

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Console.WriteLine("[OpenURL] " + url);
        }

        public static void Quit()
        {
            QuitRequested = true;
            Console.WriteLine("[Quit]");
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }
}
