using System;
using System.Collections.Generic;

namespace TeldaLin
{
    /// <summary>
    /// The profile set, each profile found by the name it is saved as.
    /// </summary>
    [Serializable]
    public class Champions
    {
        List<Champion> champions = new List<Champion>();

        public void addChampion(Champion champion)
        {
            champions.Add(champion);
        }

        /// <returns>The profile saved as saveAs, or null when there is none.</returns>
        public Champion getChampion(String saveAs)
        {
            return champions.Find(c => c.getSaveAs().Equals(saveAs));
        }

        public bool nameExists(String saveAs)
        {
            return getChampion(saveAs) != null;
        }

        public void removeChampion(String saveAs)
        {
            champions.RemoveAll(c => c.getSaveAs().Equals(saveAs));
        }

        /// <returns>The profiles the Profiles list shows: all but "(default)".</returns>
        public List<Champion> getAllChampions()
        {
            return champions.FindAll(c => !c.getSaveAs().Equals("(default)"));
        }

        public List<Champion> getAllChampionsAndGlobal()
        {
            return champions;
        }
    }
}
