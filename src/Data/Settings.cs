/*
 * Persists the audio and graphics settings to PlayerPrefs by reflection: each public instance
 * field becomes one key, and class-typed fields are walked recursively with their own name added
 * to the key prefix. Save writes every supported value and then flushes PlayerPrefs, while Load
 * reads back only keys that exist, so on first run the field initializers stay in place.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Modular.Data
{
    [System.Serializable]
    public class Settings
    {
        private const string PREFIX = "settings_";

        public AudioSettings audio = new AudioSettings();
        public GraphicsSettings graphics = new GraphicsSettings();

        public void Save()
        {
            SaveObject(this, PREFIX);
            PlayerPrefs.Save();
        }

        public void Load()
        {
            LoadObject(this, PREFIX);
        }

        private void SaveObject(object obj, string prefix)
        {
            var fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);

            foreach (var field in fields)
            {
                var fieldType = field.FieldType;
                // Keys chain field names, so audio.musicVolume is stored as
                // settings_audio_musicVolume.
                var key = prefix + field.Name;
                var value = field.GetValue(obj);

                // Types outside these codes, such as strings, fall through and are not stored.
                switch (Type.GetTypeCode(fieldType))
                {
                    case TypeCode.Boolean:
                        // Booleans are stored as 1 or 0 because PlayerPrefs has no bool type.
                        PlayerPrefs.SetInt(key, (bool)value ? 1 : 0);
                        break;
                    case TypeCode.Int32:
                        PlayerPrefs.SetInt(key, (int)value);
                        break;
                    case TypeCode.Single:
                        PlayerPrefs.SetFloat(key, (float)value);
                        break;
                    case TypeCode.Object:
                        // Nested objects recurse with an underscore added, so graphics fields get
                        // the settings_graphics_ prefix.
                        SaveObject(value, key + "_");
                        break;
                }
            }
        }

        private void LoadObject(object obj, string prefix)
        {
            var fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);

            foreach (var field in fields)
            {
                var fieldType = field.FieldType;
                var key = prefix + field.Name;

                switch (Type.GetTypeCode(fieldType))
                {
                    case TypeCode.Boolean:
                        // A missing key leaves the field at its current value, such as the default
                        // 1 for a volume.
                        if (PlayerPrefs.HasKey(key))
                        {
                            // Any stored integer other than 1 reads back as false.
                            field.SetValue(obj, PlayerPrefs.GetInt(key) == 1);
                        }
                        break;
                    case TypeCode.Int32:
                        if (PlayerPrefs.HasKey(key))
                        {
                            field.SetValue(obj, PlayerPrefs.GetInt(key));
                        }
                        break;
                    case TypeCode.Single:
                        if (PlayerPrefs.HasKey(key))
                        {
                            field.SetValue(obj, PlayerPrefs.GetFloat(key));
                        }
                        break;
                    case TypeCode.Object:
                        var value = field.GetValue(obj);
                        // A null nested object is skipped, so its fields stay unset.
                        if (value != null)
                        {
                            LoadObject(value, key + "_");
                        }
                        break;
                }
            }
        }
    }
}
