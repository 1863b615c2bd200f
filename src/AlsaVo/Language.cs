using System.Collections.Generic;
using UnityEngine;

namespace AlsaVo
{
    /// <summary>
    /// The string table, Resources/Language.txt: one text a line as section, key and value,
    /// tab-separated.
    /// </summary>
    public class Language
    {
        static Language instance;
        public static Language Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Language();
                }
                return instance;
            }
        }

        Dictionary<string, string> table = new Dictionary<string, string>();

        Language()
        {
            foreach (string line in Resources.Load<TextAsset>("Language").text.Split('\n'))
            {
                string[] cells = line.TrimEnd('\r').Split('\t');
                if (cells.Length >= 3)
                {
                    table[cells[0] + "/" + cells[1]] = cells[2];
                }
            }
        }

        public string Get(string section, string key)
        {
            return table[section + "/" + key];
        }
    }
}
