// The typed commands: what the engine would deliver as clicks, drags, inspector-wired calls and
// time, and a read-out of what is on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns one typed line into the action the engine would deliver and returns a one-line result.
/// Every action that changes state then calls Host.Step(0f), so reactions to it have run before the
/// result or the next read-out.
/// </summary>
public static class Commands
{
	/// <summary>Loads the menu scene and lets its first second run, as the engine does on load.</summary>
	public static void StartMenu()
	{
		MenuScene.Build();
		Host.Run(1f);
	}

	public static string Run(string line)
	{
		// Empty entries are dropped, so doubled spaces do no harm. A blank line gives an empty
		// array, and the words[0] below then throws; the catch turns that into an "error:" line
		// instead of letting it escape.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// A command missing its arguments, such as "click" on its own, fails the same way on
			// words[1] and comes back as an error line.
			switch (words[0])
			{
			case "call":
				// Every word after the method name is handed on, and Call may join them again into
				// one trailing string parameter.
				return Call(Find(words[1]), words[2], words.Skip(3).ToArray());
			case "click":
				return Click(Find(words[1]));
			case "drop":
				return Drop(Find(words[1]), Find(words[2]));
			case "wait":
				// The invariant culture makes "0.5" parse the same whatever the machine's locale
				// is.
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return "waited " + words[1] + " s";
			case "show":
				// Without a name the read-out covers every root. With a name it covers only that
				// object's subtree.
				return Show(words.Length > 1 ? Find(words[1]) : null);
			case "reload":
				// The host is reset before the menu is built and run again for its first second,
				// as at startup.
				Host.Reset();
				StartMenu();
				return "menu scene loaded again";
			default:
				return "unknown command: " + words[0];
			}
		}
		catch (Exception e)
		{
			// Reflection wraps an exception thrown inside the invoked method in a
			// TargetInvocationException. Unwrapping it reports the game code's own exception type
			// and message.
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			return "error: " + e.GetType().Name + ": " + e.Message;
		}
	}

	/// <summary>"Name" is the first object of that name, "Name#k" the k-th (from 0).</summary>
	static GameObject Find(string name)
	{
		// "Card#2" splits into "Card" and "2", so k = 2 picks the third match, and a plain "Card"
		// gives k = 0. A non-numeric suffix throws a FormatException, which Run reports.
		string[] parts = name.Split('#');
		var found = Host.FindAll(parts[0]);
		int k = parts.Length > 1 ? int.Parse(parts[1]) : 0;
		// An index past the matches fails here: "Card#5" with three objects named Card throws.
		if (k >= found.Count)
			throw new ArgumentException("no object named " + name);
		return found[k];
	}

	static string Call(GameObject go, string method, string[] args)
	{
		// Every component and every public or private, instance or static method is searched. The
		// first one whose name and argument count fit is invoked, and no other candidate is tried
		// after it.
		foreach (Component c in go.GetComponents<Component>())
		{
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
			{
				ParameterInfo[] ps = m.GetParameters();
				bool lastIsText = ps.Length > 0 && ps[ps.Length - 1].ParameterType == typeof(string);
				// Counts must be equal, unless the last parameter is a string, which then takes
				// every extra word. For example, Rename(string) matches the words "Big Boss".
				if (m.Name != method || !(ps.Length == args.Length || (lastIsText && args.Length >= ps.Length)))
					continue;
				object[] values = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
				{
					// The trailing string gets the remaining words joined by single spaces. Words
					// "3 Big Boss" for (int, string) give 3 and "Big Boss".
					string text = i == ps.Length - 1 && lastIsText ? string.Join(" ", args.Skip(i)) : args[i];
					values[i] = Convert(text, ps[i].ParameterType);
				}
				// Static methods are invoked with no target.
				object result = m.Invoke(m.IsStatic ? null : c, values);
				Host.Step(0f);
				// Invoke returns null for void methods. That, and a returned IEnumerator, leave no
				// " -> value" suffix.
				return "called " + c.GetType().Name + "." + method + (result == null || result is System.Collections.IEnumerator ? "" : " -> " + result);
			}
		}
		// Only when no method fits and there is exactly one argument is the name read as a dotted
		// field path. Each component is tried in turn until one takes it.
		if (args.Length == 1)
			foreach (Component c in go.GetComponents<Component>())
				if (SetField(c, method.Split('.'), args[0]))
				{
					Host.Step(0f);
					return "set " + c.GetType().Name + "." + method + " = " + args[0];
				}
		return "no method " + method + " with " + args.Length + " arguments on " + go.name;
	}

	/// <summary>Sets a field, or a field path such as GeneralInfo.TutPhase or
	/// ChallangesInfo.ChallangeProgress.0: the saved data that the fight scene writes before the menu
	/// loads again. The last name may be a property (a slider's value, through its setter). False
	/// when the path names no field.</summary>
	static bool SetField(object owner, string[] path, string value)
	{
		for (int i = 0; i < path.Length; i++)
		{
			bool last = i == path.Length - 1;
			// An array on the path takes the next word as an index. In
			// ChallangesInfo.ChallangeProgress.0, the "0" sets element 0 of that array.
			if (owner is Array array)
			{
				int index = int.Parse(path[i]);
				if (last)
					array.SetValue(Convert(value, array.GetType().GetElementType()), index);
				else
					owner = array.GetValue(index);
				continue;
			}
			// GetField(string) finds public fields only. Properties are looked up just for the
			// last name, and a null value met midway makes the path fail with false.
			FieldInfo field = owner == null ? null : owner.GetType().GetField(path[i]);
			PropertyInfo property = owner == null || !last ? null : owner.GetType().GetProperty(path[i]);
			if (field == null && property == null)
				return false;
			// When a field and a property share the last name, the field is set.
			if (last && field == null)
				property.SetValue(owner, Convert(value, property.PropertyType));
			else if (last)
				field.SetValue(owner, Convert(value, field.FieldType));
			else
				owner = field.GetValue(owner);
		}
		return true;
	}

	static object Convert(string text, Type type)
	{
		// Numbers and text are tried first. Any type not listed falls through to an object lookup
		// by name.
		if (type == typeof(int))
			return int.Parse(text, CultureInfo.InvariantCulture);
		if (type == typeof(float))
			return float.Parse(text, CultureInfo.InvariantCulture);
		if (type == typeof(bool))
			return bool.Parse(text);
		if (type == typeof(string))
			return text;
		if (type.IsEnum)
			return Enum.Parse(type, text);
		if (type == typeof(int[]))
			return text.Split(',').Select(int.Parse).ToArray();
		// Any other type is read as an object name, with the optional "#k". The result is the
		// GameObject itself or that object's component of the requested type.
		GameObject go = Find(text);
		if (type == typeof(GameObject))
			return go;
		return go.GetComponent(type);
	}

	static string Click(GameObject go)
	{
		Button button = go.GetComponent<Button>();
		if (button == null)
			return go.name + " is no button";
		// A click is refused, with a message rather than an exception, when the object is inactive
		// in the hierarchy, or its button is disabled or not interactable.
		if (!go.activeInHierarchy || !button.enabled || !button.interactable)
			return go.name + " can't be clicked now";
		button.onClick.Invoke();
		Host.Step(0f);
		return "clicked " + go.name;
	}

	static string Drop(GameObject dragged, GameObject target)
	{
		// A synthetic pointer event with no event system behind it. Only pointerDrag and
		// pointerEnter are filled, so handlers reading any other field see defaults.
		PointerEventData data = new PointerEventData(null);
		data.pointerDrag = dragged;
		data.pointerEnter = target;
		// The target's drop handlers run before the dragged object's end-drag handlers, the order
		// a real release delivers them in.
		foreach (IDropHandler handler in target.GetComponents<IDropHandler>())
			handler.OnDrop(data);
		foreach (IEndDragHandler handler in dragged.GetComponents<IEndDragHandler>())
			handler.OnEndDrag(data);
		Host.Step(0f);
		return "dropped " + dragged.name + " on " + target.name;
	}

	static string Show(GameObject root)
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in root != null ? new[] { root } : Host.Roots.ToArray())
			Show(go.transform, sb);
		// The scene-wide read-out also reports the last opened address and the last scene load
		// requested.
		if (root == null && Application.LastOpenedURL != null)
			sb.Append("address opened: ").Append(Application.LastOpenedURL).Append('\n');
		if (root == null && SceneManager.LastLoadedScene != null)
			sb.Append("scene asked for: ").Append(SceneManager.LastLoadedScene).Append('\n');
		// The trailing newline is trimmed. An empty read-out becomes "nothing shown".
		return sb.Length > 0 ? sb.ToString().TrimEnd('\n') : "nothing shown";
	}

	static void Show(Transform t, StringBuilder sb)
	{
		// An inactive object is skipped together with its whole subtree.
		if (!t.gameObject.activeInHierarchy)
			return;
		Text text = t.GetComponent<Text>();
		if (text != null && text.enabled)
			sb.Append(t.name).Append(": \"").Append(text.text).Append("\"\n");
		Image image = t.GetComponent<Image>();
		// Fill is printed only below 1, with at most two decimals, as in "FighterExpBar:
		// [FighterExpBar] fill 0.25".
		if (image != null && image.enabled && image.sprite != null)
			sb.Append(t.name).Append(": [").Append(image.sprite.name).Append(image.fillAmount < 1f ? "] fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "]").Append('\n');
		Slider slider = t.GetComponent<Slider>();
		if (slider != null)
			sb.Append(t.name).Append(": value ").Append(slider.value.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
		AudioSource audio = t.GetComponent<AudioSource>();
		if (audio != null)
			sb.Append(t.name).Append(": volume ").Append(audio.volume.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
		Animator animator = t.GetComponent<Animator>();
		if (animator != null)
			sb.Append(t.name).Append(": screens on ").Append(string.Join(", ", animator.BoolsOn())).Append('\n');
		// Depth-first walk, with children in transform order.
		foreach (Transform child in t)
			Show(child, sb);
	}
}
