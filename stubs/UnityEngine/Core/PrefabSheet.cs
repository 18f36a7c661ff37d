// Part of the Unity engine stand-in (no Unity counterpart): a prefab sheet, the file
// Resources/<path>.txt beside the running program (src/Resources/<path given to Resources.Load>.txt),
// that gives what a placeholder prefab holds where the code needs more than blank parts. One
// line each; "#" starts a comment line. Field names apply to the fields of every component
// within the prefab.
//   field count               an array or list of components (or of plain serializable objects)
//                             has that many entries
//   field Type                the field holds that component type, a subclass of the field's
//   field count Type          type (a field of an abstract type; a Selectable that is a Toggle)
//   field at a/b/c            the field refers to the object at that path below the object
//                             holding the component ("." is that object itself: an Animator on
//                             the object of the script that drives it)
//   Type.field at a/b/c       the same for that component type's field alone (two components on
//                             one object whose fields share a name); it stands before "field at"
//   field[i] at a/b/c         entry i of an array or list of components stands at that path
//   component Type            the prefab holds a Type: asked for a base class of Type (field or
//                             GetComponent), its objects make a Type, as a prefab made for a
//                             subclass answers
//   field[i].member value     a member of entry i of an array of plain serializable objects
//                             (inspector data): an enum name, a number, true/false or a word;
//                             of an array of sprites, "field[i].name n" names a blank sprite
//   object a/b/c Type f=v ..  the prefab holds at that path below its root ("." the root) an
//                             object with a Type whose fields have those values (made with the
//                             prefab, in the order of the lines: the rows the code finds among
//                             children); a field of a component type takes a path ("." the
//                             root): that object's component (a Toggle's m_Group)
//   event object param func   the Animator on the object of that name, given the parameter (a
//                             trigger, a bool set true, an int set to non-zero; "param=n" an int
//                             set to n, "param=false" a bool set false), plays a clip whose
//                             animation event calls func on the object's scripts
//   exit object param Type    the state that the parameter leads to has a StateMachineBehaviour
//                             of that Type, which gets OnStateExit when the clip ends
//   scale object param s      the clip that the parameter plays ends with the object at the
//                             local scale s
//   show object param a/b/c   the clip that the parameter plays ends with the object at that
//   hide object param a/b/c   path below the animator's object active (show) or inactive (hide)
//   click Type path method    a Button at that path below a Type's object calls the Type's
//                             method when clicked (a listener set in the inspector); a Toggle
//                             there calls it when turned on
//   inactive a/b/c            the object at that path starts inactive (unticked in the inspector)
//   off a/b/c Type            the Type on the object at that path starts disabled
// (see Placeholders and Animator).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	internal sealed class PrefabSheet
	{
		private readonly Dictionary<string, int> m_Counts = new Dictionary<string, int>();
		private readonly Dictionary<string, string> m_Types = new Dictionary<string, string>();
		private readonly Dictionary<string, string> m_Paths = new Dictionary<string, string>();
		private readonly List<string> m_Components = new List<string>();
		private readonly List<AnimatorLine> m_Animators = new List<AnimatorLine>();
		private readonly List<string[]> m_Objects = new List<string[]>();
		private readonly List<string[]> m_Clicks = new List<string[]>();
		private readonly HashSet<string> m_Inactive = new HashSet<string>();
		private readonly HashSet<string> m_Off = new HashSet<string>();
		private readonly Dictionary<string, SortedDictionary<int, Dictionary<string, string>>> m_Entries = new Dictionary<string, SortedDictionary<int, Dictionary<string, string>>>();
		private static readonly System.Text.RegularExpressions.Regex s_Entry = new System.Text.RegularExpressions.Regex(@"^(\w+)\[(\d+)\]\.(\w+)$");

		/// An "event" or "exit" line.
		internal sealed class AnimatorLine
		{
			internal bool IsExit;
			internal bool IsScale;
			internal bool IsShow;
			internal bool IsHide;
			internal string Object;
			internal string Parameter;
			internal string Target;
		}

		internal static string ResourcesFolder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static PrefabSheet Load(string path)
		{
			string file = Path.Combine(ResourcesFolder, path + ".txt");
			if (!File.Exists(file))
				return null;
			PrefabSheet sheet = new PrefabSheet();
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				int n;
				if (parts.Length == 2 && parts[0] == "inactive")
					sheet.m_Inactive.Add(parts[1]);
				else if (parts.Length == 3 && parts[0] == "off")
					sheet.m_Off.Add(parts[1] + " " + parts[2]);
				else if (parts.Length == 2 && int.TryParse(parts[1], out n))
					sheet.m_Counts[parts[0]] = n;
				else if (parts.Length >= 3 && parts[0] == "object")
					sheet.m_Objects.Add(parts);
				else if (parts.Length == 4 && parts[0] == "click")
					sheet.m_Clicks.Add(parts);
				else if (parts.Length == 4 && (parts[0] == "event" || parts[0] == "exit" || parts[0] == "scale" || parts[0] == "show" || parts[0] == "hide"))
					sheet.m_Animators.Add(new AnimatorLine { IsExit = parts[0] == "exit", IsScale = parts[0] == "scale", IsShow = parts[0] == "show", IsHide = parts[0] == "hide", Object = parts[1], Parameter = parts[2], Target = parts[3] });
				else if (parts.Length == 2 && s_Entry.IsMatch(parts[0]))
				{
					var m = s_Entry.Match(parts[0]);
					SortedDictionary<int, Dictionary<string, string>> entries;
					if (!sheet.m_Entries.TryGetValue(m.Groups[1].Value, out entries))
						sheet.m_Entries[m.Groups[1].Value] = entries = new SortedDictionary<int, Dictionary<string, string>>();
					int i = int.Parse(m.Groups[2].Value);
					Dictionary<string, string> members;
					if (!entries.TryGetValue(i, out members))
						entries[i] = members = new Dictionary<string, string>();
					members[m.Groups[3].Value] = parts[1];
				}
				else if (parts.Length == 2 && parts[0] == "component")
					sheet.m_Components.Add(parts[1]);
				else if (parts.Length == 2)
					sheet.m_Types[parts[0]] = parts[1];
				else if (parts.Length == 3 && parts[1] == "at")
					sheet.m_Paths[parts[0]] = parts[2];
				else if (parts.Length == 3 && int.TryParse(parts[1], out n))
				{
					sheet.m_Counts[parts[0]] = n;
					sheet.m_Types[parts[0]] = parts[2];
				}
				else
					Debug.LogWarning("Prefab sheet " + file + ": line not understood: " + raw);
			}
			return sheet;
		}

		internal int Count(string field)
		{
			int n;
			return m_Counts.TryGetValue(field, out n) ? n : 0;
		}

		/// The "event", "exit" and "scale" lines of the animator on the object of that name.
		internal List<AnimatorLine> AnimatorLines(string objectName)
		{
			List<AnimatorLine> lines = new List<AnimatorLine>();
			foreach (AnimatorLine l in m_Animators)
				if (l.Object == objectName)
					lines.Add(l);
			return lines;
		}

		/// The entries given for an array of plain objects: index to member values; null if none.
		internal SortedDictionary<int, Dictionary<string, string>> Entries(string field)
		{
			SortedDictionary<int, Dictionary<string, string>> e;
			return m_Entries.TryGetValue(field, out e) ? e : null;
		}

		/// The "object" lines, split into words.
		internal List<string[]> Objects { get { return m_Objects; } }

		/// The "click" lines, split into words.
		internal List<string[]> Clicks { get { return m_Clicks; } }

		/// The names of the component types that the prefab holds.
		internal List<string> Components { get { return m_Components; } }

		/// The path that the field refers to, or null.
		internal string PathOf(string field)
		{
			string p;
			return m_Paths.TryGetValue(field, out p) ? p : null;
		}

		/// Whether the object at that path below the prefab's root starts inactive.
		internal bool StartsInactive(string path) { return m_Inactive.Contains(path); }

		/// Whether a component of that type on the object at that path starts disabled.
		internal bool StartsOff(string path, string type) { return m_Off.Contains(path + " " + type); }

		/// The component type named for the field, or null.
		internal string TypeName(string field)
		{
			string t;
			return m_Types.TryGetValue(field, out t) ? t : null;
		}
	}
}
