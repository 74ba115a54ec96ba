using System;
using System.Collections.Generic;

namespace TeldaLin
{
    /// <summary>
    /// A profile: a champion's name, the name the profile is saved as, and its script file names.
    /// The profile saved as "(default)" holds the global scripts.
    /// </summary>
    [Serializable]
    public class Champion
    {
        String name;
        String saveAs;
        List<String> scripts = new List<String>();

        public Champion(String name, String saveAs)
        {
            this.name = name;
            this.saveAs = saveAs;
        }

        public String getName()
        {
            return name;
        }

        public String getSaveAs()
        {
            return saveAs;
        }

        public List<String> getScripts()
        {
            return scripts;
        }

        public void addScript(String script)
        {
            scripts.Add(script);
        }

        public void removeScript(String script)
        {
            scripts.Remove(script);
        }
    }
}
