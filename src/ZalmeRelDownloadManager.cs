/*
 * Keeps one download task per button name. A new task for the same button replaces the stored
 * entry, and GetTask gives null for an unknown name.
 */
using System.Collections.Generic;

namespace NormeDor
{
    public static class ZalmeRelDownloadManager
    {
        static Dictionary<string, ZalmeRelDownloadTask> tasks = new Dictionary<string, ZalmeRelDownloadTask>();

        public static void AddTask(ZalmeRelDownloadTask task)
        {
            tasks[task.Cmd.Button_Name] = task;
        }

        public static ZalmeRelDownloadTask GetTask(string buttonName)
        {
            return tasks.ContainsKey(buttonName) ? tasks[buttonName] : null;
        }

        public static void RemoveTask(string buttonName)
        {
            tasks.Remove(buttonName);
        }
    }
}
