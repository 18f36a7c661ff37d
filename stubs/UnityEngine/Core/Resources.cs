// Stand-in for UnityEngine.Resources (Unity engine): no asset is shipped, so Load answers a blank
// placeholder named after the path's last part: a placeholder prefab GameObject (see
// Placeholders), or a blank AudioClip, Sprite, Texture2D, Material, Font or TextAsset. A file
// under Resources/ beside the program gives a TextAsset its content and a texture its image.
// The same path and kind answer the same object, as Unity's assets do.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, GuessType(path));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) throw new ArgumentNullException("path");
			if (systemTypeInstance == null || systemTypeInstance == typeof(Object))
				systemTypeInstance = GuessType(path);
			path = path.Replace('\\', '/').Trim('/');
			if (typeof(Component).IsAssignableFrom(systemTypeInstance))
			{
				GameObject prefab = (GameObject)Load(path, typeof(GameObject));
				return prefab.GetComponent(systemTypeInstance);
			}
			string key = systemTypeInstance.FullName + ":" + path;
			Object found;
			if (s_Loaded.TryGetValue(key, out found) && !found.m_Destroyed)
				return found;
			Object made = Make(path, systemTypeInstance);
			if ((object)made != null)
				s_Loaded[key] = made;
			return made;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_IsDone = true;
			return op;
		}

		/// Every live object of the type: in the scene (active or not) and among loaded assets.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> list = new List<Object>(SceneRegistry.AllObjectsOfType(type, true));
			foreach (Object asset in s_Loaded.Values)
			{
				if (asset.m_Destroyed) continue;
				GameObject prefab = asset as GameObject;
				if ((object)prefab != null)
				{
					if (type.IsInstanceOfType(prefab)) list.Add(prefab);
					foreach (Component c in prefab.GetComponentsInChildren<Component>(true))
						if (type.IsInstanceOfType(c)) list.Add(c);
				}
				else if (type.IsInstanceOfType(asset))
					list.Add(asset);
			}
			return list.ToArray();
		}

		/// The kind of asset an untyped Load finds at the path: the file's, if an image, sound,
		/// font or material is shipped, else what the folders name (audio, materials, fonts,
		/// textures), else a prefab (whose sheet may be shipped as <path>.txt).
		private static Type GuessType(string path)
		{
			string p = path.Replace('\\', '/').Trim('/');
			string file = FindFile(p);
			if (file != null)
			{
				switch (Path.GetExtension(file).ToLowerInvariant())
				{
					case ".png": case ".jpg": case ".jpeg": return typeof(Texture2D);
					case ".wav": case ".mp3": case ".ogg": return typeof(AudioClip);
					case ".ttf": case ".otf": return typeof(Font);
					case ".mat": return typeof(Material);
				}
			}
			foreach (string part in p.ToLowerInvariant().Split('/'))
			{
				switch (part)
				{
					case "audio": case "sound": case "sounds": case "music": case "sfx": return typeof(AudioClip);
					case "materials": return typeof(Material);
					case "fonts": return typeof(Font);
					case "textures": case "images": case "sprites": return typeof(Texture2D);
				}
			}
			return typeof(GameObject);
		}

		/// A file shipped for the path: Resources/<path>.<any extension>.
		private static string FindFile(string path)
		{
			string full = Path.Combine(PrefabSheet.ResourcesFolder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string leaf = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir, leaf + ".*"))
				if (Path.GetFileNameWithoutExtension(f) == leaf)
					return f;
			return null;
		}

		private static Object Make(string path, Type type)
		{
			string leaf = path.Substring(path.LastIndexOf('/') + 1);
			string file = FindFile(path);
			Object o;
			if (type == typeof(GameObject))
				return Placeholders.MakePrefab(path);
			if (type == typeof(TextAsset))
			{
				o = file == null ? new TextAsset(new byte[0]) : new TextAsset(File.ReadAllBytes(file));
			}
			else if (type == typeof(Texture2D))
				o = LoadTexture(file);
			else if (type == typeof(Sprite))
			{
				Texture2D tex = LoadTexture(file);
				tex.name = leaf;
				o = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			}
			else if (type == typeof(AudioClip))
				o = new AudioClip(leaf, 0f);
			else if (type == typeof(Material))
				o = new Material(Shader.Find("UI/Default"));
			else if (type == typeof(Font))
				o = new Font(leaf);
			else
				return null;
			o.name = leaf;
			return o;
		}

		private static Texture2D LoadTexture(string file)
		{
			Texture2D tex = new Texture2D(32, 32, TextureFormat.RGBA32, false);
			if (file != null)
				tex.LoadImage(File.ReadAllBytes(file));
			return tex;
		}
	}
}
