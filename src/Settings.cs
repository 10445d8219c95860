using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;

namespace RevitPlugin
{
    /// <summary>
    /// An application settings instance </summary>
    /// <remarks>
    /// Applications extending this setting class, should be placed in the same
    /// assembly as this class. There should exist only one such extending setting class.
    /// </remarks>
    public class Settings
    {
        /// specific bim format option
        public bool WriteUnknownInstances = true;
        public bool WriteRFA = false;
        public bool WriteDC3 = true;
        public bool ExternalRFA = true;
        public bool RfaHttpService = false;

        // TEMPORARY FACES
        public bool AllowTwoSidedPolygons = true;
        private static Settings _Instance = null;
        public static Settings Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = Load();

                return _Instance;
            }
            set { _Instance = value; }
        }

        public static string RFATemplateFile
        {
            get 
            {
                return Path.Combine(Path.GetDirectoryName(BaseFile), "template.rft"); 
            }
        }

        public string tempDir;

        protected Settings() { }

        /// <summary>
        /// Saves settings, but only if new settings exist </summary>
        ~Settings()
        {
            // Only the shared instance is saved, and only when a field differs from what the files
            // currently hold.
            if (this == Instance)
            {
                Settings baseSettings = Load();
                if (!AllSettingsEqual(baseSettings, Instance))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Gets base file full path </summary>
        protected static string BaseFile
        {
            get
            {
                // The base file has the assembly's own path with an .xml extension, e.g.
                // "Plugin.dll" becomes "Plugin.xml".
                return Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, "xml");
            }
        }

        /// <summary>
        /// Gets the custom settings file </summary>
        protected static string CustomFile
        {
            get
            {
                string fileNoExt = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
                if (fileNoExt.Contains("CalbedexBPPlugin2014"))
                {
                    // For that assembly name only the part before the first hyphen is kept, e.g.
                    // "Name-a" becomes "Name", so such builds share one file.
                    fileNoExt = fileNoExt.Split('-')[0];
                }
                string file = fileNoExt + ".xml";
                // The file lives in the current user's roaming application data folder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), file);
            }
        }

        /// <summary>
        /// Finds and potentially loads settings, either defaults or found in custom settings file </summary>
        /// <returns>
        /// The settings extended object found in the most extended class
        /// </returns>
        private static Settings Load()
        {
            try
            {
                Type type = GetTypeFromAssembly();

                // NonPublic is included because the base constructor is protected.
                ConstructorInfo info = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { }, null);
                Settings defaultSettings = info.Invoke(new object[] { }) as Settings;

                // The per-user custom file takes precedence over the base file beside the
                // assembly.
                string file = File.Exists(CustomFile) ? CustomFile : BaseFile;

                if (File.Exists(file))
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(type);
                        StreamReader reader = new StreamReader(file);
                        // An empty file skips deserializing and falls through to the defaults.
                        if (reader != null && !reader.EndOfStream)
                        {
                            Settings settings = serializer.Deserialize(reader) as Settings;
                            reader.Close();
                            if (settings != null)
                                return settings;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // Defaults are used when no file exists, the file is empty, or reading it throws.
                return defaultSettings;
            }
            catch
            {
                // Any failure gives null, so Instance stays null and the next get tries Load
                // again.
                return null;
            }
        }

        /// <summary>
        /// Gets extended type found inside the same assembly as this (base) class </summary>
        /// <remarks>
        /// If there is no extended class in the assembly, this (base) class type is returned.
        /// If there are multiple extended classes, the most extended class is used as extension
        /// </remarks>
        private static Type GetTypeFromAssembly()
        {
            Type type = typeof(Settings);
            foreach (Type extType in GetTypesSafely(Assembly.GetExecutingAssembly()))
            {
                try
                {
                    // When several subclasses exist, the last one enumerated is the one returned.
                    if (extType.IsSubclassOf(typeof(Settings)) && extType != typeof(Settings))
                    {
                        type = extType;
                        //Test default constructor - some classes implement such, but fail
                        ConstructorInfo info = extType.GetConstructor(new Type[] { });
                        // Exceptions from this constructor test are swallowed.
                        info.Invoke(new object[] { });
                    }
                }
                catch (Exception)
                {
                }
            }
            return type;
        }
        private static IEnumerable<Type> GetTypesSafely(Assembly assembly)
        {
            IEnumerable<Type> types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // A partial load keeps the types that did load and drops the null entries.
                types = e.Types.Where(x => x != null);
            }
            return types;
        }

        /// <summary>
        /// Save current settings to file </summary>
        public void Save()
        {
            try
            {
                // Saving always writes the custom file, never the base file; errors are ignored.
                TextWriter writer = new StreamWriter(CustomFile);
                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch
            {
            }
        }

        private bool AllSettingsEqual(Settings baseSettings, Settings settings)
        {
            // Fields come from the resolved subclass, so fields it declares are compared too.
            Type baseType = GetTypeFromAssembly();
            FieldInfo[] fields = GetFields(baseType);

            foreach (var field in fields)
            {
                string entryKey = field.Name;
                object entryValue = field.GetValue(settings);

                if (!SettingEqual(baseType, baseSettings, entryKey, entryValue))
                {
                    return false;
                }
            }
            return true;
        }
        private static FieldInfo[] GetFields(Type type)
        {
            FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return fields;
        }

        private bool SettingEqual(Type type, Settings settings, String inputKey, Object inputValue)
        {
            FieldInfo[] fields = GetFields(type);
            foreach (FieldInfo field in fields)
            {
                string key = field.Name;
                object val = field.GetValue(settings);
                // The reference check treats two nulls as equal; Equals compares boxed values such
                // as bools by value.
                if (key == inputKey && (val == inputValue || (val != null && val.Equals(inputValue))))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
