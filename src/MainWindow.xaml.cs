/*
 * Manages per-profile lists of .lua scripts for a bot folder and copies the chosen ones into the
 * folder the bot reads. Choosing a folder copies its Scripts folder once into TeldaLin.Scripts,
 * the store that all script lists are built from. populateAllScripts builds the lists from the
 * store files, the "(default)" profile's scripts, which act as global scripts, and the current
 * profile's scripts. Most edits to profiles are followed by populateAllScripts, saveSettings and
 * SortAscending, so the list boxes, config.ssm and the order shown stay in step. Profiles and
 * folder are written to config.ssm with BinaryFormatter and read back through a binder that limits
 * which types it creates, and the folder is also kept in application settings so it can be found
 * at startup.
 */
using Ookii.Dialogs.Wpf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;
using TeldaLin.Properties;
using System.Windows.Input;

namespace TeldaLin
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// All profiles, including the one saved as "(default)"; loadSettings replaces the whole
        /// object.
        /// </summary>
        Champions champions = new Champions();
        /// <summary>
        /// Profile selected in champList, or null when none is selected; the add and remove
        /// handlers edit its script list.
        /// </summary>
        Champion currentChampion = null;
        /// <summary>
        /// Bot folder chosen by the user; getConf, getScriptDir and getCustomScriptDir all append
        /// to it.
        /// </summary>
        String botDir = "";
        /// <summary>
        /// Watcher on the store folder; createWatcher disposes the previous one before replacing
        /// it.
        /// </summary>
        FileSystemWatcher watcher = null;
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            // The last folder from application settings only locates config.ssm; loadSettings may
            // then replace botDir with the folder stored in that file.
            botDir = getLastDir();
            loadSettings();
            // Only a known folder is watched, since the watcher needs the store path to exist.
            if(botDir.Length > 0)
            {               
                createWatcher();
            }
            populateAllScripts();
            // champions is set by loadSettings in both of its branches, so the profile names can
            // be listed here.
            if (champions != null)
            {
                foreach (Champion champion in champions.getAllChampions())
                {
                    champList.Items.Add(champion.getSaveAs());
                }
            }

           SortAscending();

          
        }

        /// <summary>
        /// Rebuilds the three lists from scratch: each .lua file in the store starts in
        /// allScriptsList, then each "(default)" script moves to globalList and each
        /// current-profile script to currentScriptsList. Example: store a.lua, b.lua, c.lua,
        /// default holds a.lua, current holds b.lua, giving bot scripts c, global a, current b. A
        /// saved name with no file is still listed, since Remove of a missing item does nothing.
        /// Current-profile scripts are listed only when a "(default)" profile exists, as that loop
        /// sits inside its check.
        /// </summary>
        private void populateAllScripts()
        {
            allScriptsList.Items.Clear();
            currentScriptsList.Items.Clear();
            globalList.Items.Clear();
            if (txtDirectory.Text.Length > 0)
            {
                


                /*get all files in the script folders for the bot */
                allScriptsList.Items.Clear();
                if (Directory.Exists(getCustomScriptDir()))
                {
                    String[] s = Directory.GetFiles(getCustomScriptDir(), "*.lua");

                    for (int i = 0; i < s.Length; i++)
                    {
                        allScriptsList.Items.Add(Path.GetFileName(s[i]));
                    }


                    /*add global scripts to global list */
                    if (champions.getChampion("(default)") != null)
                    {
                        foreach (String script in champions.getChampion("(default)").getScripts())
                        {
                            allScriptsList.Items.Remove(script);
                            globalList.Items.Add(script);
                        }

                        /*remove scripts that are alreay in the current script list so they don't show up in bot scripts */
                        if (currentChampion != null)
                        {
                            foreach (String script in currentChampion.getScripts())
                            {
                                allScriptsList.Items.Remove(script);
                                currentScriptsList.Items.Add(script);
                            }
                        }
                    }



                }
                
            }

            SortAscending(); 

        }

     
        /// <summary>
        /// Settings file inside the bot folder, read by loadSettings and rewritten by saveSettings.
        /// </summary>
        private String getConf()
        {
            return botDir + "\\config.ssm";
        }

        /// <summary>
        /// Folder the bot reads scripts from; the load handlers empty it and refill it from the
        /// store.
        /// </summary>
        private String getScriptDir()
        {
            return botDir + "\\Scripts";
        }
        /// <summary>
        /// Store folder holding every script the program manages; filled by moveScripts, listed by
        /// populateAllScripts and watched by createWatcher.
        /// </summary>
        private String getCustomScriptDir()
        {
            return botDir + "\\TeldaLin.Scripts";
        }
        /// <summary>
        /// Lazily yields the text between each start and end marker pair; both markers are escaped
        /// so they match literally, and the lazy (.*?) stops at the first end after each start, so
        /// start "[" and end "]" on "[a][b]" yield "a" then "b". Dot does not match a newline, so a
        /// pair split across lines is not returned.
        /// </summary>
        private IEnumerable<String> GetSubStrings(string input, string start, string end)
        {
            Regex r = new Regex(Regex.Escape(start) + "(.*?)" + Regex.Escape(end));
            MatchCollection matches = r.Matches(input);
            foreach (Match match in matches)
                yield return match.Groups[1].Value;
        }

        /// <summary>
        /// Lets the user pick a bot folder; it is accepted only when checkBotDir finds the runner
        /// executable in it.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            VistaFolderBrowserDialog dlg = new VistaFolderBrowserDialog();
           
                
            if (dlg.ShowDialog() == true)
            {
                if(checkBotDir(dlg.SelectedPath)){
                    // Lists are cleared first because loadSettings below replaces champions and
                    // the profile names are added again from it.
                    reload();                
                    txtDirectory.Text = dlg.SelectedPath;                 
                    botDir = dlg.SelectedPath;
                    // Reads config.ssm of the new folder if present, which may set botDir and the
                    // text box to the folder stored there; without the file it starts with only a
                    // "(default)" profile.
                    loadSettings();
                    foreach (Champion champion in champions.getAllChampions())
                    {
                        champList.Items.Add(champion.getSaveAs());
                    }
                    // Runs before the lists are read and the watcher is attached, so the store is
                    // already filled; it copies only when the store is missing.
                    moveScripts();
                    populateAllScripts();                 
                    // Writes config.ssm at once, so the new folder gets a settings file and is
                    // remembered as the last folder.
                    saveSettings();                    
                    enableAll();
                    SortAscending();
                    createWatcher();
                    
                        
                        // With no profile listed, the move buttons that enableAll just turned on
                        // are turned off again.
                        if (champList.Items.Count < 1)
                        {
                            disableMoveButtons();
                            
                        }



                }
                else
                {
                    showPopup("This is not a valid BoL folder"); 
                }
                

            }

        }

        /// <summary>
        /// globalList is left alone here; populateAllScripts clears it afterwards.
        /// </summary>
        private void reload()
        {
            champList.Items.Clear();           
            allScriptsList.Items.Clear();
            currentScriptsList.Items.Clear();            
            disableMoveButtons(); 
        }
        /// <summary>
        /// Same buttons as enableMoveButtons plus btnAddProfile; loadSettings calls it once a
        /// folder is known.
        /// </summary>
        private void enableAll()
        {
            btnAdd.IsEnabled = true;
            btnAddAll.IsEnabled = true;
            btnRemove.IsEnabled = true;
            btnRemoveall.IsEnabled = true;            
            btnLoad.IsEnabled = true;
            
            btnAddProfile.IsEnabled = true;
            btnDeleteProfile.IsEnabled = true;
        }

        /// <summary>
        /// Leaves btnAddProfile as it is, since it does not depend on a profile being selected.
        /// </summary>
        private void enableMoveButtons()
        {
            btnAdd.IsEnabled = true;
            btnAddAll.IsEnabled = true;
            btnRemove.IsEnabled = true;
            btnRemoveall.IsEnabled = true;
            btnLoad.IsEnabled = true;     
            btnDeleteProfile.IsEnabled = true;
        }

        /// <summary>
        /// btnAddProfile stays enabled so a new profile can still be made when none is selected.
        /// </summary>
        private void disableMoveButtons()
        {
            btnAdd.IsEnabled = false;
            btnAddAll.IsEnabled = false;
            btnRemove.IsEnabled = false;
            btnRemoveall.IsEnabled = false;
            btnLoad.IsEnabled = false;
           
            btnDeleteProfile.IsEnabled = false;

        }

        /// <summary>
        /// A folder counts only when the runner executable sits directly inside it; the parameter
        /// hides the botDir field.
        /// </summary>
        private bool checkBotDir(String botDir)
        {
            String botRunner = "BoL Studio.exe";
           
                if (File.Exists(botDir + "\\" + botRunner))
                {
                    return true;
                }
                else
                {
                    return false;
                }

        }

        

        /// <summary>
        /// A SortDescription with a null property name sorts the items by themselves, here strings,
        /// so each list is alphabetical. Clearing first keeps repeated calls from stacking sort
        /// descriptions, and the selected item is scrolled back into view after the reorder.
        /// </summary>
        private void SortAscending()
        {
            champList.Items.SortDescriptions.Clear();
            champList.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(null, System.ComponentModel.ListSortDirection.Ascending));
            champList.ScrollIntoView(champList.SelectedItem);

            
            allScriptsList.Items.SortDescriptions.Clear();
            allScriptsList.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(null, System.ComponentModel.ListSortDirection.Ascending));
            allScriptsList.ScrollIntoView(allScriptsList.SelectedItem);

            currentScriptsList.Items.SortDescriptions.Clear();
            currentScriptsList.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(null, System.ComponentModel.ListSortDirection.Ascending));
            currentScriptsList.ScrollIntoView(currentScriptsList.SelectedItem);

            globalList.Items.SortDescriptions.Clear();
            globalList.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(null, System.ComponentModel.ListSortDirection.Ascending));
            globalList.ScrollIntoView(globalList.SelectedItem);
        }
        /// <summary>
        /// Creates a profile from the addChamp dialog; a name already in use shows a popup, and an
        /// empty name does nothing. The duplicate check runs before the empty check.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            addChamp ac = new addChamp();
            ac.ShowDialog();

            if (champions.nameExists(ac.getSaveAs()))
            {
                showPopup("A profile with that name already exists");
                return;
            }
            else if (ac.getSaveAs().Length < 1)
            {

                return;
            }
            else
            {
                champions.addChampion(new Champion(ac.getName(), ac.getSaveAs()));
                if (champList.Items.Count < 1)
                {
                    currentChampion = champions.getChampion(ac.getSaveAs());
                }
                champList.Items.Add(ac.getSaveAs());
                champList.SelectedValue = ac.getSaveAs();
                populateAllScripts();
                saveSettings();
                // Move buttons are enabled only if setting SelectedValue actually selected the new
                // name.
                if (champList.SelectedIndex > -1)
                {
                    enableMoveButtons();
                }
                SortAscending();
            }

           
      
        }

        /// <summary>
        /// Adds the selected bot scripts to the current profile. The list boxes change only after
        /// the loop, when populateAllScripts rebuilds them, since changing SelectedItems while
        /// enumerating it would throw.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            foreach (String s in allScriptsList.SelectedItems)
            {
                if(currentChampion != null)
                {
                    currentChampion.addScript(s);
                }
                
            }

            populateAllScripts();
            saveSettings();
            SortAscending();


            
        }

        /// <summary>
        /// Adds every name still in allScriptsList, which holds the store scripts that are neither
        /// global nor already in this profile.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            foreach (String s in allScriptsList.Items)
            {
                if (currentChampion != null)
                {
                    currentChampion.addScript(s);
                }

            }

            populateAllScripts();
            saveSettings();
            SortAscending();
        }

        /// <summary>
        /// Removes the selected scripts from the current profile; the rebuild puts them back into
        /// allScriptsList.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {

            foreach (String s in currentScriptsList.SelectedItems)
            {
                currentChampion.removeScript(s);
            }
            populateAllScripts();
            saveSettings();
            SortAscending();
        }

        /// <summary>
        /// Empties the current profile's scripts; the loop reads currentScriptsList, which
        /// populateAllScripts rebuilds only after the loop ends.
        /// </summary>
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            foreach (String s in currentScriptsList.Items)
            {
                if (currentChampion != null)
                {
                    currentChampion.removeScript(s);
                }

            }

            populateAllScripts();
            saveSettings();
            SortAscending();
        }


        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, for example after the selected profile is
        /// deleted. No profile is then current, the move buttons are disabled and the profile's
        /// list is cleared.
        /// </summary>
        private void champList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
            if (champList.SelectedIndex > -1)
            {
                // The list shows getSaveAs names, and profiles are looked up by that same name.
                currentChampion = champions.getChampion(champList.SelectedItem.ToString());
                populateAllScripts();             
                enableMoveButtons();   
                lblName.Content = currentChampion.getSaveAs() + " scripts";
            }
            else
            {
                
                currentChampion = null;
                disableMoveButtons();             
                lblName.Content = "No profile selected";
                currentScriptsList.Items.Clear();

            }

            SortAscending();
        }

        /// <summary>
        /// Replaces config.ssm: the old file is deleted first because FileMode.CreateNew throws
        /// when the file exists, then a Config holding all profiles and the folder is serialized,
        /// and the folder is stored as the last folder for the next start.
        /// </summary>
        private void saveSettings()
        {
            if (File.Exists(getConf()))
            {
                File.Delete(getConf());
            }
            FileStream fs = new FileStream(getConf(), FileMode.CreateNew, FileAccess.Write, FileShare.None, 8192);
            Config config = new Config(champions, botDir);
            Serialze(config, fs);
            fs.Close();
            fs.Dispose();
            saveLastDir(botDir);
        }

        /// <summary>
        /// If reading fails, finally closes the stream and the exception propagates before
        /// champions is touched. Without a file it starts over with a single profile saved as
        /// "(default)", which populateAllScripts uses as the global list.
        /// </summary>
        private void loadSettings()
        {
            if(File.Exists(getConf())){
                FileStream dfs = new FileStream(getConf(), FileMode.Open, FileAccess.Read, FileShare.Read);
                Config config = null;
                try
                {
                    config = (Config)DeSerialize(dfs);
                }
                finally
                {
                    dfs.Close();
                    dfs.Dispose();
                }
                // Profiles and folder both come from the file, so the folder stored in the config
                // wins over the one used to find it.
                this.champions = config.getChampions();
                this.botDir = config.getDir();
                this.txtDirectory.Text = botDir;
                if (botDir.Length > 0)
                {
                    enableAll();
                }
            }
            else
            {
             
                champions = new Champions();
                champions.addChampion(new Champion("default", "(default)")); 
            }
          

        }

        private void saveLastDir(String dir)
        {
            
            TeldaLin.Properties.Settings.Default.lastDir = dir;
            TeldaLin.Properties.Settings.Default.Save();
        }

        private String getLastDir()
        {
            return TeldaLin.Properties.Settings.Default.lastDir;
        }

    
          /// <summary>
          /// Writes obj as one BinaryFormatter graph; every type reachable from it has to be
          /// serializable. DeSerialize reads the graph back.
          /// </summary>
          public static void Serialze(object obj, FileStream Stream)
        {
            BinaryFormatter b = new BinaryFormatter();
            b.FilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            b.Serialize(Stream, obj);
       
        }

        /// <param name="Stream">FileStream to be deserialized</param>
        /// <returns>The returned deserialized object which should be converted into its original form</returns>
        public static Object DeSerialize(FileStream Stream)
        {
            BinaryFormatter b = new BinaryFormatter();
            b.FilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            // The binder checks each type named in the stream before it is created; a type it
            // rejects makes Deserialize throw SerializationException.
            b.Binder = new ConfigBinder();
            return b.Deserialize(Stream);
        }

        /// <summary>
        /// Resolves each assembly-qualified type name from the stream and throws unless isAllowed
        /// accepts the type.
        /// </summary>
        private sealed class ConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve, and that case is
                // rejected too.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !isAllowed(type))
                {
                    throw new SerializationException("Type not allowed in settings: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Accepts arrays whose element type is allowed, any type from the assembly that
            /// defines Config, and from the core library only primitives, enums, String and types
            /// in System.Collections or System.Collections.Generic. Example: String[] passes
            /// through the array rule and then the String rule, while a core-library type in any
            /// other namespace returns false.
            /// </summary>
            private static bool isAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return isAllowed(type.GetElementType());
                }
                if (type.Assembly == typeof(Config).Assembly)
                {
                    return true;
                }
                if (type.Assembly != typeof(Object).Assembly)
                {
                    return false;
                }
                return type.IsPrimitive || type.IsEnum || type == typeof(String)
                    || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
            }
        }


        /// <summary>
        /// Modal message; returns only after the popup is closed.
        /// </summary>
        public void showPopup(String text)
        {
            Popup p = new Popup(text);
            p.ShowDialog();
        }

     

        /// <summary>
        /// Copies the bot's Scripts folder into the store only when the store does not exist yet,
        /// so later additions to Scripts are not copied over again.
        /// </summary>
        public void moveScripts()
        {
            if (!Directory.Exists(getCustomScriptDir()))
            {

                //copy scripts from default lol dir to ssm script dir
                DirectoryInfo source = new DirectoryInfo(getScriptDir());
                DirectoryInfo target = new DirectoryInfo(getCustomScriptDir());
                Utils.CopyAll(source, target);
            }
        }
       
        /// <summary>
        /// Loads the selection into the bot: shows the loaded indicator, deletes every file
        /// directly in the Scripts folder, then copies each store file whose name appears in
        /// globalList or currentScriptsList. The copy follows the list boxes, so it matches what is
        /// on screen.
        /// </summary>
        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            animate();
            DirectoryInfo scriptDir = new DirectoryInfo(getScriptDir());
            DirectoryInfo scriptStore = new DirectoryInfo(getCustomScriptDir());

            /*first clear the script dir in LOL */

            foreach (System.IO.FileInfo file in scriptDir.GetFiles())
                file.Delete();

            
          /* now copy the selected scripts back */

            foreach (FileInfo fi in scriptStore.GetFiles())
            {

                // Items.Contains compares strings with Equals, so names must match the file name
                // exactly, including case; a file in both lists is copied twice, the second copy
                // overwriting the first.
                if (globalList.Items.Contains(fi.Name))
                {
                    fi.CopyTo(System.IO.Path.Combine(scriptDir.ToString(), fi.Name), true);
                }
                if (currentScriptsList.Items.Contains(fi.Name))
                {
                    fi.CopyTo(System.IO.Path.Combine(scriptDir.ToString(), fi.Name), true);
                }
            }
        }

        /// <summary>
        /// Deletes the selected profile after a yes/no prompt; the prompt appears even with nothing
        /// selected, and the index check then makes a yes do nothing.
        /// </summary>
        private void btnDeleteProfile_Click(object sender, RoutedEventArgs e)
        {
            YesNo yn = new YesNo("Are you sure you want to delete the \"" + champList.SelectedValue + "\" profile?");
            yn.ShowDialog();
            if (yn.isYes())
            {
                if (champList.SelectedIndex > -1)
                {

                    // The profile is removed from champions before its list item, because the name
                    // is read from SelectedItem, which no longer points at it once the item is
                    // gone.
                    champions.removeChampion(champList.SelectedItem.ToString());
                    champList.Items.Remove(champList.SelectedItem);
                    saveSettings();
                    disableMoveButtons();

                    SortAscending();
                }

            }         
        }

        /// <summary>
        /// Called from the watcher handlers, already on the UI thread.
        /// </summary>
        private void refreshDirectory()
        {
            populateAllScripts();
            
        }

        /// <summary>
        /// The watched folder must already exist. Only creating, deleting and renaming .lua files
        /// refreshes the lists. Edits to a file's content do not, because no Changed handler is
        /// attached. The watcher of a previously chosen folder is disposed first.
        /// </summary>
        private void createWatcher()
        {
            if (watcher != null)
            {
                watcher.Dispose();
            }
            watcher = new FileSystemWatcher();
            watcher.Path = getCustomScriptDir();

            // Only watch lua files.
            watcher.Filter = "*.lua";
            watcher.IncludeSubdirectories = false;

            // Watch for changes in LastAccess and LastWrite times, and
            // the renaming of files or directories.
            watcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite
               | NotifyFilters.FileName | NotifyFilters.DirectoryName;

            // Add event handlers.
            watcher.Created += new FileSystemEventHandler(fileSystemWatcher1_Created);
            watcher.Deleted += new FileSystemEventHandler(fileSystemWatcher1_Deleted);            
            watcher.Renamed += new RenamedEventHandler(fileSystemWatcher1_Renamed);

            // Begin watching.
            watcher.EnableRaisingEvents = true;
        }

        

        private void fileSystemWatcher1_Changed(Object sender, FileSystemEventArgs e)
        {
            Dispatcher.Invoke(() => refreshDirectory());
        }

        /// <summary>
        /// Watcher events arrive on a worker thread; Dispatcher.Invoke runs the refresh on the UI
        /// thread, which owns the list boxes, and waits until it finishes.
        /// </summary>
        private void fileSystemWatcher1_Created(object sender, FileSystemEventArgs e)
        {
            Dispatcher.Invoke(() => refreshDirectory());
        }

        private void fileSystemWatcher1_Deleted(object sender, FileSystemEventArgs e)
        {
            Dispatcher.Invoke(() => refreshDirectory());
        }

        private void fileSystemWatcher1_Renamed(Object sender, RenamedEventArgs e)
        {
            Dispatcher.Invoke(() => refreshDirectory());
        }

        private void btnAddGlobal_Click(object sender, RoutedEventArgs e)
        {
            foreach (String s in allScriptsList.SelectedItems)
            {
                foreach (Champion champ in champions.getAllChampionsAndGlobal())
                {
                    if (!champ.getScripts().Contains(s)){
                        if (champ.getSaveAs().Equals("(default)"))
                        {
                            champ.addScript(s);
                        }
                    }
                }
             }
                      

            populateAllScripts();
            saveSettings();
            SortAscending();
        }

        private void btnRemoveGlobal_Click(object sender, RoutedEventArgs e)
        {

            foreach (String s in globalList.SelectedItems)
            {
                foreach (Champion champ in champions.getAllChampionsAndGlobal())
                {
                    if (champ.getScripts().Contains(s))
                    {
                        champ.removeScript(s);
                    }
                }
            }

            populateAllScripts();
            saveSettings();
            SortAscending();
        }

        /// <summary>
        /// Opens the double-clicked script from the store with the program the shell associates
        /// with its file type; an exception from starting it is caught and ignored.
        /// </summary>
        private void ListBoxItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListBoxItem lbi = (ListBoxItem)sender;
            try
            {
                Process.Start(getCustomScriptDir() + "\\" + lbi.Content);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Same load as Button_Click_5, run when a list item is double-clicked.
        /// </summary>
        private void ListBoxItem_MouseDoubleClick2(object sender, MouseButtonEventArgs e)
        {
            animate();
            DirectoryInfo scriptDir = new DirectoryInfo(getScriptDir());
            DirectoryInfo scriptStore = new DirectoryInfo(getCustomScriptDir());

            /*first clear the script dir in LOL */

            foreach (System.IO.FileInfo file in scriptDir.GetFiles())
                file.Delete();


            /* now copy the selected scripts back */

            foreach (FileInfo fi in scriptStore.GetFiles())
            {

                if (globalList.Items.Contains(fi.Name))
                {
                    fi.CopyTo(System.IO.Path.Combine(scriptDir.ToString(), fi.Name), true);
                }
                if (currentScriptsList.Items.Contains(fi.Name))
                {
                    fi.CopyTo(System.IO.Path.Combine(scriptDir.ToString(), fi.Name), true);
                }
            }
        }

        /// <summary>
        /// Shows the image, then starts a one-second fade from 1 to 0 one second after Begin.
        /// Before the fade begins the image shows its base value, 1. FillBehavior.Stop returns the
        /// property to its base value when the fade ends, so the Completed handler makes that base
        /// value 0, and the image stays hidden.
        /// </summary>
        private void animate()
        {
            imgLoaded.Opacity = 1;
            Storyboard sb = new Storyboard();
           

            TimeSpan fadeDuration = new TimeSpan(0, 0, 1);

            DoubleAnimation fade = new DoubleAnimation();
            fade.From = 1;
            fade.To = 0;
            fade.Duration = new Duration(fadeDuration);
            fade.BeginTime = new TimeSpan(0, 0, 1);
            fade.FillBehavior = FillBehavior.Stop;
            
            // The target name is resolved in this window's name scope when Begin(this) runs, so
            // imgLoaded must have a registered name.
            Storyboard.SetTargetName(fade, imgLoaded.Name);
            Storyboard.SetTargetProperty(fade, new PropertyPath(Image.OpacityProperty));

            sb.Children.Add(fade);
            

            sb.Completed += (s, args) => imgLoaded.Opacity = 0;
            sb.Begin(this);

        }
    }
}
