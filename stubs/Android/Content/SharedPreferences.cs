// Stand-in for Android.Content.ISharedPreferences (Mono.Android): key/value preferences kept in memory and, when
// AndroidHost.SharedPreferencesDirectory is set, in <name>.xml files there (Android's shared_prefs format).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences : IJavaObject
    {
        bool Contains(string key);

        bool GetBoolean(string key, bool defValue);

        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);

        bool Commit();

        void Apply();
    }

    public abstract partial class Context
    {
        private static readonly Dictionary<string, SharedPreferences> Preferences = new Dictionary<string, SharedPreferences>();

        internal static void ForgetPreferences()
        {
            lock (Preferences)
            {
                Preferences.Clear();
            }
        }

        /// <summary>
        /// The mode is ignored here; Android uses it for the access mode of the preferences file.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (Preferences)
            {
                if (!Preferences.TryGetValue(name, out var preferences))
                {
                    preferences = new SharedPreferences(name);
                    Preferences[name] = preferences;
                }

                return preferences;
            }
        }
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private readonly string _file;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal SharedPreferences(string name)
        {
            var directory = AndroidHost.SharedPreferencesDirectory;
            _file = directory == null ? null : Path.Combine(directory, name + ".xml");
            if (_file != null && File.Exists(_file))
            {
                foreach (var element in XDocument.Load(_file).Root.Elements())
                {
                    var key = (string)element.Attribute("name");
                    _values[key] = element.Name.LocalName == "boolean" ? (string)element.Attribute("value") == "true" : element.Value;
                }
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private T Get<T>(string key, T defValue)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(key, out var value))
                {
                    return defValue;
                }

                // A stored value of the other type throws System.InvalidCastException here, where
                // Mono.Android surfaces Java's ClassCastException.
                return value is T typed ? typed : throw new InvalidCastException(key + " is not a " + typeof(T).Name);
            }
        }

        private bool Write(Dictionary<string, object> changes, HashSet<string> removals)
        {
            XDocument document;
            lock (_values)
            {
                foreach (var key in removals)
                {
                    _values.Remove(key);
                }

                foreach (var change in changes)
                {
                    _values[change.Key] = change.Value;
                }

                if (_file == null)
                {
                    return true;
                }

                document = new XDocument(new XElement("map", _values.Select(v => v.Value is bool b
                    ? new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false"))
                    : new XElement("string", new XAttribute("name", v.Key), Convert.ToString(v.Value, CultureInfo.InvariantCulture)))));
            }

            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            document.Save(_file);
            return true;
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _preferences;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
            private readonly HashSet<string> _removals = new HashSet<string>();

            public Editor(SharedPreferences preferences)
            {
                _preferences = preferences;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);

            public ISharedPreferencesEditor Remove(string key)
            {
                _removals.Add(key);
                _changes.Remove(key);
                return this;
            }

            /// <summary>
            /// Commit returns true and the editor keeps its changes here, so committing twice
            /// writes them again; Android returns false on a failed write and clears the editor's
            /// pending changes once committed.
            /// </summary>
            public bool Commit() => _preferences.Write(_changes, _removals);

            /// <summary>
            /// Apply writes the file synchronously here, whereas Android writes it in the
            /// background.
            /// </summary>
            public void Apply() => Commit();

            private ISharedPreferencesEditor Put(string key, object value)
            {
                _changes[key] = value;
                _removals.Remove(key);
                return this;
            }
        }
    }
}
