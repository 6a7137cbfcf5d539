// Stand-in for the Android framework (Android.Content), not Android itself: contexts, intents, the app's resources
// (read through its Resource class, the generated R, and the files in its assembly) and shared preferences, kept as
// Android's XML files under ANDROID_DATA/shared_prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;

namespace Android.Content
{
	public enum FileCreationMode
	{
		Private
	}

	public class DialogClickEventArgs : EventArgs
	{
	}

	public class Context
	{
		public Res.Resources Resources
		{
			get { return new Res.Resources(GetType().Assembly); }
		}

		// a folder of the app's data: ANDROID_DATA names the app's own (a new one is a fresh install)
		internal static string DataPath(string folder)
		{
			string root = Environment.GetEnvironmentVariable("ANDROID_DATA");
			if (string.IsNullOrEmpty(root))
			{
				root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".practicetree");
			}
			return Directory.CreateDirectory(Path.Combine(root, folder)).FullName;
		}

		public void StartActivity(Intent intent)
		{
			Application.Phone.StartActivity(intent);
		}

		public void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}

		/// <summary>
		/// The mode is ignored, and every read loads the file again, whereas Android keeps one
		/// shared instance per name in memory.
		/// </summary>
		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			return new SharedPreferences(Path.Combine(DataPath("shared_prefs"), name + ".xml"));
		}
	}

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";

		Dictionary<string, object> _extras = new Dictionary<string, object>();

		/// <summary>
		/// The context is ignored here; Android takes the component's package from it.
		/// </summary>
		public Intent(Context packageContext, Type type)
		{
			Component = type;
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public string Action { get; private set; }
		public Android.Net.Uri Data { get; private set; }
		public Type Component { get; private set; }

		public Intent SetData(Android.Net.Uri data)
		{
			Data = data;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			_extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			_extras[name] = value;
			return this;
		}

		public bool HasExtra(string name)
		{
			return _extras.ContainsKey(name);
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			object value;
			return _extras.TryGetValue(name, out value) && value is int ? (int)value : defaultValue;
		}

		public string GetStringExtra(string name)
		{
			object value;
			return _extras.TryGetValue(name, out value) ? value as string : null;
		}
	}

	public interface ISharedPreferences
	{
		bool GetBoolean(string key, bool defValue);
		long GetLong(string key, long defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		bool Commit();
	}

	// one preferences file, as Android writes it: <map><long name="launch_count" value="4" /></map>;
	// edits are seen once committed
	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		string _path;
		List<XElement> _edits = new List<XElement>();

		public SharedPreferences(string path)
		{
			_path = path;
		}

		XElement Load()
		{
			return File.Exists(_path) ? XElement.Load(_path) : new XElement("map");
		}

		/// <summary>
		/// A key is matched under any element type. So GetBoolean on a long entry throws
		/// FormatException from bool.Parse, where Android throws ClassCastException.
		/// </summary>
		string Value(string key)
		{
			return (string)Load().Elements().FirstOrDefault(e => (string)e.Attribute("name") == key)?.Attribute("value");
		}

		public bool GetBoolean(string key, bool defValue)
		{
			string value = Value(key);
			return value == null ? defValue : bool.Parse(value);
		}

		public long GetLong(string key, long defValue)
		{
			string value = Value(key);
			return value == null ? defValue : long.Parse(value);
		}

		public ISharedPreferencesEditor Edit()
		{
			return new SharedPreferences(_path);
		}

		public ISharedPreferencesEditor PutLong(string key, long value)
		{
			return Put("long", key, value.ToString());
		}

		public ISharedPreferencesEditor PutBoolean(string key, bool value)
		{
			return Put("boolean", key, value ? "true" : "false");
		}

		ISharedPreferencesEditor Put(string type, string key, string value)
		{
			_edits.Add(new XElement(type, new XAttribute("name", key), new XAttribute("value", value)));
			return this;
		}

		public bool Commit()
		{
			XElement map = Load();
			foreach (XElement edit in _edits)
			{
				map.Elements().Where(e => (string)e.Attribute("name") == (string)edit.Attribute("name")).Remove();
				map.Add(edit);
			}
			map.Save(_path);
			_edits.Clear();
			return true;
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Portrait
	}
}

namespace Android.Content.Res
{
	// the app's resources: names and values from its Resource class, files such as layout/Main.xml from its assembly
	public class Resources
	{
		Assembly _app;
		Type _resource;

		public Resources(Assembly app)
		{
			_app = app;
			_resource = app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
		}

		// e.g. ("presStageGo", "id"); 0 when there is none
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			FieldInfo field = _resource.GetNestedType(char.ToUpper(defType[0]) + defType.Substring(1))?.GetField(name);
			return field == null ? 0 : (int)field.GetValue(null);
		}

		/// <summary>
		/// An unknown id throws InvalidOperationException from First, where Android throws
		/// Resources.NotFoundException.
		/// </summary>
		public string GetResourceEntryName(int resid)
		{
			return _resource.GetNestedTypes().SelectMany(t => t.GetFields()).First(f => (int)f.GetValue(null) == resid).Name;
		}

		public string GetString(int id)
		{
			string name = GetResourceEntryName(id);
			return _app.GetManifestResourceNames().Where(n => n.StartsWith("values/"))
				.SelectMany(n => XElement.Load(_app.GetManifestResourceStream(n)).Elements("string"))
				.First(s => (string)s.Attribute("name") == name).Value;
		}

		// a reference such as "@+id/btnOK" or "@drawable/stage_off"
		internal int Identifier(string reference)
		{
			string[] parts = reference.TrimStart('@', '+').Split('/');
			return GetIdentifier(parts[1], parts[0], null);
		}

		// "@string/lblOK" is that string; other text stands as it is
		internal string Text(string value)
		{
			return value != null && value.StartsWith("@string/") ? GetString(Identifier(value)) : value;
		}

		// a resource's XML file, e.g. layout/Main.xml for Resource.Layout.Main
		internal XElement Xml(int id, string folder)
		{
			return XElement.Load(_app.GetManifestResourceStream(folder + "/" + GetResourceEntryName(id) + ".xml"));
		}
	}
}
