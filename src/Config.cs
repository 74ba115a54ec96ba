using System;

namespace TeldaLin
{
    /// <summary>
    /// What config.ssm holds: the profile set and the folder it belongs to.
    /// </summary>
    [Serializable]
    public class Config
    {
        Champions champions;
        String dir;

        public Config(Champions champions, String dir)
        {
            this.champions = champions;
            this.dir = dir;
        }

        public Champions getChampions()
        {
            return champions;
        }

        public String getDir()
        {
            return dir;
        }
    }
}
