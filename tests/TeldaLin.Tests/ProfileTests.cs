/*
 * Checks with xUnit that the profile set keeps the "(default)" profile out of the plain list yet
 * still finds it by save name, that a Config read back through BinaryFormatter holds its folder,
 * profiles and scripts, and that CopyAll copies a folder tree into a target that does not exist
 * yet.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace TeldaLin.Tests
{
    public class ProfileTests
    {
        [Fact]
        public void ProfileSetListsDefaultOnlyWithGlobalAndFindsAndRemovesBySaveAs()
        {
            Champions champions = new Champions();
            champions.addChampion(new Champion("default", "(default)"));
            champions.addChampion(new Champion("Annie", "Annie mid"));

            // Only the global profile is left out, and the order follows the order of adding.
            Assert.Equal(new[] { "Annie mid" }, champions.getAllChampions().Select(c => c.getSaveAs()));
            Assert.Equal(new[] { "(default)", "Annie mid" }, champions.getAllChampionsAndGlobal().Select(c => c.getSaveAs()));
            Assert.True(champions.nameExists("Annie mid"));
            Assert.Equal("Annie", champions.getChampion("Annie mid").getName());
            // Lookup goes by save name, not champion name, so "Annie" finds nothing.
            Assert.False(champions.nameExists("Annie"));

            champions.removeChampion("Annie mid");

            Assert.Null(champions.getChampion("Annie mid"));
            // Removal matches the save name exactly, so the global profile stays.
            Assert.NotNull(champions.getChampion("(default)"));
        }

        [Fact]
        public void ConfigReadBackHoldsFolderProfilesAndScripts()
        {
            Champions champions = new Champions();
            champions.addChampion(new Champion("default", "(default)"));
            champions.addChampion(new Champion("Annie", "Annie mid"));
            champions.getChampion("(default)").addScript("orbwalk.lua");
            champions.getChampion("Annie mid").addScript("combo.lua");
            champions.getChampion("Annie mid").addScript("draw.lua");
            // Removing draw.lua shows that a removed script does not come back after the round
            // trip.
            champions.getChampion("Annie mid").removeScript("draw.lua");

            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new Config(champions, "C:\\Runner"));
            // Rewinds the stream so Deserialize reads from the start of what Serialize wrote.
            stream.Position = 0;
            Config read = (Config)new BinaryFormatter().Deserialize(stream);

            Assert.Equal("C:\\Runner", read.getDir());
            Assert.Equal(new[] { "orbwalk.lua" }, read.getChampions().getChampion("(default)").getScripts());
            Assert.Equal(new[] { "combo.lua" }, read.getChampions().getChampion("Annie mid").getScripts());
            // The count includes the global profile, so both profiles came back.
            Assert.Equal(2, read.getChampions().getAllChampionsAndGlobal().Count);
        }

        [Fact]
        public void CopyAllCopiesFilesAndSubfoldersIntoNewTarget()
        {
            // A fresh folder under the temp path keeps runs apart, and the finally block deletes
            // it with everything inside.
            DirectoryInfo root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            try
            {
                DirectoryInfo source = root.CreateSubdirectory("Scripts");
                File.WriteAllText(Path.Combine(source.FullName, "combo.lua"), "-- combo");
                File.WriteAllText(Path.Combine(source.CreateSubdirectory("Common").FullName, "lib.lua"), "-- lib");
                // Store is not created beforehand, so CopyAll must create it.
                DirectoryInfo target = new DirectoryInfo(Path.Combine(root.FullName, "Store"));

                Utils.CopyAll(source, target);

                Assert.Equal("-- combo", File.ReadAllText(Path.Combine(target.FullName, "combo.lua")));
                // The Common subfolder shows that subfolders are copied too.
                Assert.Equal("-- lib", File.ReadAllText(Path.Combine(target.FullName, "Common", "lib.lua")));
            }
            finally
            {
                root.Delete(true);
            }
        }
    }
}
