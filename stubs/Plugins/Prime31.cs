// Stand-in for the Prime31 shared helpers (Prime31.Utils.logObject and the Prime31.P31Error
// type that the Facebook plug-in passes to its failure events).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        // Logs the object; a dictionary or list is logged one item a line.
        public static void logObject(object obj)
        {
            if (obj == null)
            {
                Debug.Log("null");
                return;
            }

            IDictionary dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                Debug.Log("dictionary with " + dictionary.Count + " entries");
                foreach (DictionaryEntry entry in dictionary)
                {
                    Debug.Log("  " + entry.Key + ": " + Describe(entry.Value));
                }
                return;
            }

            IEnumerable items = obj as IEnumerable;
            if (items != null && !(obj is string))
            {
                List<string> lines = new List<string>();
                foreach (object item in items)
                {
                    lines.Add(Describe(item));
                }
                Debug.Log("list with " + lines.Count + " items");
                foreach (string line in lines)
                {
                    Debug.Log("  " + line);
                }
                return;
            }

            Debug.Log(obj.ToString());
        }

        private static string Describe(object item)
        {
            return item == null ? "null" : item.ToString();
        }
    }

    public class P31Error
    {
        public string message;
    }
}
