/*
 * Reads and writes the mod's settings object to a binary file, and appends timestamped lines to a
 * plain log when logging is switched on. Save and Load share one BinaryFormatter. Its binder
 * admits only the settings class and its vector type, so a file holding any other type makes Load
 * fail, delete the file and return defaults.
 */
using ColossalFramework.Plugins;
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MovingSun
{
    public class FILE_FUNCTIONS
    {
        BinaryFormatter bformatter = new BinaryFormatter { Binder = new SunDataBinder() };

        StreamWriter logFile;
        public bool LogEnabled = false;
        /// <summary>
        /// The first call in an instance truncates the log and writes a header. Because logFile
        /// then stays non-null, later calls only reopen the log in append mode, and each line is
        /// closed right after it is written.
        /// </summary>
        public void LogMessage(string LogName, string text)
        {
            if(LogEnabled == true)
            {
                if(logFile == null)
                {
                    logFile = new StreamWriter(new FileStream(LogName, FileMode.Create,
                        FileAccess.Write, FileShare.Read));
                    logFile.WriteLine("NewFile:");
                    logFile.Close();
                }
                logFile = new StreamWriter(new FileStream(LogName, FileMode.Append, 
                    FileAccess.Write, FileShare.Read));
                logFile.WriteLine(DateTime.Now.ToString() + "  " + text);
                logFile.Close();
            }
        }
        /// <summary>
        /// Save functions
        /// </summary>
        public void Save(SUNDATA data, string FileName)
        {
            try
            {
                using (FileStream StreamOut = File.Create(FileName))
                {
                    bformatter.Serialize(StreamOut, data);
                }
            }
            catch (Exception ex)
            {
                // Save errors are shown in the game's debug panel instead of being thrown, so the
                // GUI keeps running.
                DebugOutputPanel.AddMessage(PluginManager.MessageType.Error, "Moving Sun: settings not saved: " + ex.Message);
            }
        }
        public SUNDATA Load(string FileName)
        {
            LogMessage("sunmod", "Load");
            // Starts from the constructor defaults, which are returned unchanged when the file is
            // missing.
            SUNDATA data = new SUNDATA();
            try
            {

                if (File.Exists(FileName))
                {
                    LogMessage("sunmod", "LoadingFile");
                    using (FileStream StreamIn = File.Open(FileName, FileMode.Open))
                    {
                        data = (SUNDATA)bformatter.Deserialize(StreamIn);
                    }
                    LogMessage("sunmod", "LoadedFile");
                }
            }
            catch (Exception ex)
            {
                LogMessage("sunmod", ex.Message);
                LogMessage("sunmod", "Deleting bad log file");
                // Any open, read or type failure removes the settings file, so the next Load
                // starts from defaults.
                File.Delete(FileName);
            }
            return data;

        }

        sealed class SunDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(SUNDATA).FullName) { return typeof(SUNDATA); }
                if (typeName == typeof(SUNDATA.vec2).FullName) { return typeof(SUNDATA.vec2); }
                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

    }
}
