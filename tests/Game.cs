// Starts the game as the example does, on a PlayerPrefs file of the tests' own, and plays commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static readonly string Prefs = Path.Combine(Path.GetTempPath(), "sniper-tests-playerprefs.txt");
	static StringWriter output;
	static Dictionary<FieldInfo, object> initial;

	/// <summary>A fresh install: nothing saved.</summary>
	public static void Install()
	{
		File.Delete(Prefs);
		Restart();
	}

	/// <summary>A new run of the program: every static is set back to its first value, and a collection to
	/// a new empty one; what was saved stays.</summary>
	public static void Restart()
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in new[] { typeof(GameManager), typeof(Player) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters))
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
					initial[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, field.Value is IEnumerable && !(field.Value is string) ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		Console.SetOut(output = new StringWriter());
		Player.Start();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Do(command);
	}

	/// <summary>What the game printed since the last call.</summary>
	public static string Printed()
	{
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public static string Look()
	{
		Printed();
		Do("look");
		return Printed();
	}

	public static bool Shows(string button)
	{
		return Look().Split('\n').First(l => l.StartsWith("buttons:")).Substring(8).Split(',').Any(b => b.Trim() == button);
	}

	/// <summary>From the loading scene to the menu's level page of the theme.</summary>
	public static void LevelPage(int theme)
	{
		Do("wait 4", "click PLAY", "wait 1");
		for (int next = 1; next < theme; next++)
			Do("click THEME_NEXT");
		Do("click T " + theme, "wait 1");
	}

	/// <summary>From the loading scene into level n of theme 1, past its mission info.</summary>
	public static void Play(int level)
	{
		LevelPage(1);
		Do("click " + level, "wait 4", "click START");
	}

	public static CharacterController Character(string name)
	{
		return Engine.objects.Where(o => o.activeInHierarchy && o.name == name).Select(o => o.GetComponent<CharacterController>())
			.First(c => c != null && !c._animationToPlay.dead);
	}

	/// <summary>Drags the scope onto the character and pulls the trigger.</summary>
	public static void Shoot(CharacterController character)
	{
		Vector3 bearing = Player.Bearing(character);
		Do(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", bearing.x, bearing.y), "click BULLET");
	}

	/// <summary>Level 1 of theme 1 played to its win screen.</summary>
	public static void Win()
	{
		Play(1);
		Shoot(Character("Target"));
		Do("wait 3.5");
	}
}
