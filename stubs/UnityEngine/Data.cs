// Stand-in for Unity's PlayerPrefs, Random, Resources, TextAsset, AudioSource and AudioClip; not Unity itself: prefs in one JSON file (Engine.PrefsPath), a System.Random, files under the output's Resources folder, no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.Host;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static Dictionary<string, string> prefs;

		// read from Engine.PrefsPath on first use
		static Dictionary<string, string> Prefs() {
			if (prefs == null) prefs = File.Exists(Engine.PrefsPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.PrefsPath)) : new Dictionary<string, string>();
			return prefs;
		}

		public static string GetString(string key) {
			string v;
			return Prefs().TryGetValue(key, out v) ? v : "";
		}

		public static void SetString(string key, string value) {
			Prefs()[key] = value;
		}

		public static void Save() {
			File.WriteAllText(Engine.PrefsPath, JsonSerializer.Serialize(Prefs()));
		}
	}

	public static class Random {
		static System.Random rng = new System.Random();
		static int s;

		public static int seed {
			get { return s; }
			set { s = value; rng = new System.Random(value); }
		}

		// max excluded; min when max <= min
		public static int Range(int min, int max) {
			return max <= min ? min : rng.Next(min, max);
		}

		// both ends included
		public static float Range(float min, float max) {
			return min + (max - min) * (rng.Next(0x1000001) / (float)0x1000000);
		}
	}

	public static class Resources {
		// <path>.txt gives a TextAsset, <path>.wav an AudioClip, else null
		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object {
			return Load(path, typeof(T)) as T;
		}

		static Object Load(string path, Type type) {
			string f = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object o = null;
			if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(f + ".txt")) o = new TextAsset(File.ReadAllText(f + ".txt"));
			else if (type.IsAssignableFrom(typeof(AudioClip)) && File.Exists(f + ".wav")) o = new AudioClip();
			if ((object)o != null) o.name = Path.GetFileName(path);
			return o;
		}
	}

	public class TextAsset : Object {
		string content;

		internal TextAsset(string text) {
			content = text;
		}

		public string text {
			get { return content; }
		}
	}

	public sealed class AudioClip : Object {
		internal AudioClip() {
		}
	}

	// plays nothing: isPlaying is true from Play until Stop
	public sealed class AudioSource : Behaviour {
		bool playing;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; }

		public AudioSource() {
			volume = 1;
		}

		public bool isPlaying {
			get { return playing; }
		}

		public void Play() {
			playing = true;
		}

		public void Stop() {
			playing = false;
		}

		internal override void CopyTo(Component c) {
			AudioSource a = (AudioSource)c;
			a.clip = clip; a.loop = loop; a.volume = volume;
		}
	}
}
