// The engine's part: loads scene 0 and runs frames fed by typed finger, key and tilt commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Ids of the fingers put down by tap and down, oldest first; move and up act on the last one,
	/// so fingers lift in the reverse order of their pressing.
	/// </summary>
	static List<int> fingers = new List<int>();

	public static void Main()
	{
		// The builder has to be set first, since Host.LoadLevel calls it to make the scene.
		Host.buildScene = Scenes.Build;
		Host.LoadLevel(0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// Text after a '#' is dropped and runs of spaces collapse, so "tap  Play # start" gives
		// the words tap and Play, and rest is "Play".
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				// The first frame lets scripts see the touch as Began and the second lets them see
				// it as Ended; if the place can't be found, no frames run.
				case "tap": if (Down(rest)) { Frames(1); Up(); Frames(1); } break;
				case "down": Down(rest); break;
				case "move": if (fingers.Count > 0 && At(rest) is Vector2 to) Input.Move(fingers.Last(), to); break;
				case "up": Up(); break;
				// The key is held for one frame, and its release shows in the next frame, where
				// GetKeyUp reports it.
				case "key": Input.SetKey(rest, true); Frames(1); Input.SetKey(rest, false); Frames(1); break;
				case "tilt": Input.acceleration = new Vector3(float.Parse(rest), 0, 0); break;
				case "frames": Frames(int.Parse(rest)); break;
				case "show": Show(rest); break;
				case "quit": Host.quit = true; break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (FormatException)
		{
			// Only parse failures from tilt and frames land here; any other exception a script
			// throws goes on to the caller.
			Console.WriteLine("not a number: " + rest);
		}
	}

	// The first object of the scene with that name, active or not.
	public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);

	static void Frames(int count)
	{
		// The loop stops early once a script or the quit command sets Host.quit.
		for (int i = 0; i < count && !Host.quit; i++)
			Host.Frame();
	}

	static bool Down(string where)
	{
		Vector2? at = At(where);
		if (at != null)
			fingers.Add(Input.Press(at.Value));
		// False when At printed an error, which tells tap to skip its frames.
		return at != null;
	}

	static void Up()
	{
		// An up with no finger down does nothing.
		if (fingers.Count == 0)
			return;
		Input.Lift(fingers.Last());
		fingers.RemoveAt(fingers.Count - 1);
	}

	// "X Y" in pixels, y from the bottom, or the centre of the GUITexture of that name.
	static Vector2? At(string where)
	{
		string[] xy = where.Split(' ');
		if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
			return new Vector2(x, y);
		GUITexture button = Find(where)?.guiTexture;
		if (button == null)
		{
			Console.WriteLine("no button named " + where);
			return null;
		}
		Vector3 at = button.transform.position;
		Rect inset = button.pixelInset;
		// For Steering at (0.31, 0.05) with a 180 by 180 inset on the 960 by 540 screen, this
		// gives 297.6 + 90 = 387.6 and 27 + 90 = 117.
		return new Vector2(at.x * Screen.width + inset.x + inset.width / 2, at.y * Screen.height + inset.y + inset.height / 2);
	}

	static void Show(string name)
	{
		GameObject shown = Find(name);
		if (shown == null)
		{
			Console.WriteLine("no object named " + name);
			return;
		}
		Console.WriteLine($"{name}: {(shown.activeInHierarchy ? "active" : "inactive")}, position {shown.transform.position}, rotation {shown.transform.eulerAngles}");
		// Fields declared on Object or Component and array fields are left out; a field holding a
		// destroyed engine object prints as none, and a null one prints as nothing.
		foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + component.GetType().Name + string.Concat(component.GetType().GetFields()
				.Where(f => !f.FieldType.IsArray && f.DeclaringType != typeof(UnityEngine.Object) && f.DeclaringType != typeof(Component))
				.Select(f => " " + f.Name + "=" + (f.GetValue(component) is UnityEngine.Object o ? (o ? o.name : "none") : f.GetValue(component)))));
	}
}
