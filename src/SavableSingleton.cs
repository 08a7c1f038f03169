/*
 * Keeps one lazily created instance per subclass. The instance is read from player preferences as
 * JSON on first access, and Save writes it back under the subclass's full type name.
 */
using UnityEngine;
using System;
using LitJson;

public abstract class SavableSingleton<T> where T : SavableSingleton<T>, new() {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				// These registrations let float, decimal and long fields round-trip. Floats are
				// written as doubles and read back from doubles, decimals are stored as strings,
				// and longs are read from ints.
				JsonMapper.RegisterExporter(delegate(float obj, JsonWriter writer) {
					writer.Write(Convert.ToDouble(obj));
				});
				JsonMapper.RegisterExporter(delegate(decimal obj, JsonWriter writer) {
					writer.Write(Convert.ToString(obj));
				});

				JsonMapper.RegisterImporter<double, float>(Convert.ToSingle);

				JsonMapper.RegisterImporter<int, long>(Convert.ToInt64);

				JsonMapper.RegisterImporter<string, decimal>(Convert.ToDecimal);

				string json = PlayerPrefs.GetString(GetSaveKey());
				// When nothing is saved, GetString returns an empty string, so a fresh instance is
				// created.
				if (json.Length > 0) {
					instance = JsonMapper.ToObject<T>(json);
				} else {
					instance = new T();
				}
			}
			return instance;
		}
	}
	protected SavableSingleton() {

	}

	public void Save() {
		PlayerPrefs.SetString(GetSaveKey(), JsonMapper.ToJson(this));
		PlayerPrefs.Save ();
	}

	public void Reset() {
		PlayerPrefs.DeleteKey(GetSaveKey());
		// Clearing the field makes the next Instance access rebuild the object, and it starts
		// fresh because the key is gone.
		instance = null;
	}

	private static string GetSaveKey() {
		return typeof(T).FullName;
	}
}
