// The scenes of the build, made of the game's real components as each scene would hold them. Art and
// layout are blank: an inspector reference that a scene leaves unset gets the scene's own object of that
// type where there is one, else a blank placeholder, as a scene whose art is missing would give it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	public static int store = 2;

	public static readonly string[] BuildList = new[] { "StartScreen", "Splash", "Intro", "02_Start", "Loading" }
		.Concat(Enumerable.Range(1, 4).SelectMany(w => Enumerable.Range(1, 15).Select(l => string.Format("Level_{0:00}{1:00}", w, l))))
		.Concat(new[] { "CutScene_01", "CutScene_02", "CutScene_03", "CutScene_04", "Outro" }).ToArray();

	public static void Build(string scene)
	{
		switch (scene)
		{
			case "StartScreen": Make("StartScreen", typeof(StartScreen)); break;
			case "Splash": Splash(); break;
			case "Intro": Intro(); break;
			case "02_Start": Menu(); break;
			case "Loading": Loading(); break;
			case "Outro": Cut(CutScene.outro); break;
			default:
				if (scene.StartsWith("CutScene_")) Cut((CutScene)int.Parse(scene.Substring(9)) - 1);
				else Level(scene);
				break;
		}
		Wire();
		LevelMachines(scene);
	}

	/// <summary>The splash: fades, the intro movie, then the intro scene.</summary>
	static void Splash()
	{
		Make("Main Camera", typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
		Make("Splash", typeof(AudioSource), typeof(CameraFade), typeof(SplashScreenDead));
	}

	/// <summary>The intro cut scene: its bone animation ends with the EndIntro trigger, which lets the menu in.</summary>
	static void Intro()
	{
		GameObject cut = Make("CutScenes", typeof(CutScenes));
		Child(cut, "IntroAnimation", typeof(SmoothMoves.BoneAnimation)).GetComponent<SmoothMoves.BoneAnimation>()
			.AddClip("Intro", 3f, WrapMode.Once, (3f, "EndIntro"));
	}

	/// <summary>The loading scene: one of its tips shows while it loads the chosen level.</summary>
	static void Loading()
	{
		GameObject go = Make("Loading", typeof(loading), typeof(LoadingScreen));
		go.GetComponent<LoadingScreen>().fajneTeksty = new[] { "Tip01", "Tip02", "Tip03" }.Select(n => Child(go, n, typeof(UILabel)).GetComponent<UILabel>()).ToArray();
	}

	/// <summary>A cut scene before a world, or the outro.</summary>
	static void Cut(CutScene which)
	{
		Make("Main Camera", typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
		Make("PlayVideo", typeof(AudioSource), typeof(PlayVideo)).GetComponent<PlayVideo>().cutScene = which;
	}

	/// <summary>A scene object with the given components.</summary>
	public static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A button (at the root when no parent is given) with the collider that an NGUI button has: a tap sends
	/// the function to the target, as its NGUI button does.</summary>
	public static GameObject Button(GameObject parent, string name, GameObject target, string function, params Type[] types)
	{
		GameObject b = parent ? Child(parent, name, types) : Make(name, types);
		if (!b.collider) b.AddComponent<BoxCollider>();
		UIButtonMessage m = b.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		return b;
	}

	/// <summary>A prefab: kept under an inactive holder so it never runs; its clones are active.</summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		if (!prefabs) { prefabs = new GameObject("Prefabs"); prefabs.SetActive(false); }
		return Child(prefabs, name, components);
	}
	static GameObject prefabs;

	/// <summary>An object at its parent's origin, with the given components.</summary>
	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Make(name, components);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static IEnumerable<FieldInfo> References(Type type)
	{
		for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					yield return f;
	}

	static readonly HashSet<(Component, string)> leftEmpty = new HashSet<(Component, string)>();
	/// <summary>References the scene leaves empty on purpose (a part it does not have, state set at run time): Wire skips them.</summary>
	public static void LeaveEmpty(Component c, params string[] fields) { foreach (string f in fields) leftEmpty.Add((c, f)); }

	/// <summary>Fills every unset reference of the scene's objects, placeholders included, until none is left.
	/// Lists are empty lists, as Unity's serializer gives them; fields hidden from the inspector keep no reference.
	/// Components already wired (those of a running scene that parts are added to) are passed over.</summary>
	public static void Wire(IEnumerable<Component> wired = null)
	{
		var done = new HashSet<Component>(wired ?? new Component[0]);
		for (bool again = true; again;)
		{
			again = false;
			foreach (Component c in Object.FindObjectsOfType(typeof(Component)).Concat(Resources.FindObjectsOfTypeAll(typeof(Component))).Cast<Component>().ToList())
			{
				if (!done.Add(c)) continue;
				again = true;
				foreach (FieldInfo f in References(c.GetType()))
				{
					Type ft = f.FieldType;
					if (leftEmpty.Contains((c, f.Name))) continue;
					if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					{
						if (f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(ft));
					}
					else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
					{
						if (f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					}
					// A reference to its own kind (a font's replacement) stays unset: each placeholder would need another.
					else if (typeof(Object).IsAssignableFrom(ft) && (f.GetValue(c) as Object) == null && ft != c.GetType() && !f.IsDefined(typeof(HideInInspector), false))
						f.SetValue(c, Placeholder(ft, f.Name));
				}
			}
		}
		leftEmpty.Clear();
	}

	static Object Placeholder(Type type, string name)
	{
		if (typeof(Component).IsAssignableFrom(type))
		{
			// The game's own classes are the scene's one object of that kind; widgets and engine parts are one per reference.
			Object own = type.Assembly == typeof(Scenes).Assembly || type.Assembly == typeof(Level_Manager).Assembly ? Resources.FindObjectsOfTypeAll(type).FirstOrDefault() : null;
			if (own != null) return own;
			if (type.IsAbstract) type = type == typeof(Collider) ? typeof(BoxCollider) : type == typeof(Renderer) ? typeof(MeshRenderer) : type;
			return Make(name, type == typeof(Transform) ? new Type[0] : new[] { type }).GetComponent(type);
		}
		if (type == typeof(GameObject)) return new GameObject(name);
		Object asset = (Object)Activator.CreateInstance(type, true);
		asset.name = name;
		return asset;
	}
}
