using System;
using System.Collections.Generic;
using System.IO;

namespace Shared
{
    /// <summary>
    /// The app's texts by id, read once from Language.ini in the app's folder: one "id=text" line
    /// each.
    /// </summary>
    public static class Language
    {
        static Dictionary<int, string> texts;

        /// <summary>
        /// An id that the file lacks gives "".
        /// </summary>
        public static string StringByID(int id)
        {
            if (texts == null)
            {
                texts = new Dictionary<int, string>();
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.ini");
                foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                {
                    var index = line.IndexOf('=');
                    int key;
                    if (index > 0 && int.TryParse(line.Substring(0, index), out key))
                        texts[key] = line.Substring(index + 1);
                }
            }
            string text;
            return texts.TryGetValue(id, out text) ? text : "";
        }
    }
}
