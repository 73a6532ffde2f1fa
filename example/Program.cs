// The start: loads "Menu", then runs typed commands, one a line, until standard input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("Menu");
		Engine.Frame(Step);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	const float Step = 0.02f;

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "wait" && w.Length == 2) Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
		else if (w[0] == "click" && w.Length >= 3) Click(w[1], w[2], w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : w[3]);
		else if (w[0] == "mouse" && w.Length == 3)
		{
			Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
			Input.mouseButtonDown = true;
			Engine.Frame(Step);
			Input.mouseButtonDown = false;
		}
		else if (w[0] == "show" && w.Length == 2) Show(w[1]);
		else Console.WriteLine("Commands: wait SECONDS | click OBJECT METHOD [ARG] | mouse X Y | show OBJECT");
	}

	// Runs the frames of that time, 50 a second.
	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Engine.Frame(Step);
	}

	// A button press: the method, with its argument, on the active object of that name.
	static void Click(string name, string method, object arg)
	{
		GameObject g = GameObject.Find(name);
		// The store's purchase handlers are the billing's to call on a completed purchase, and there is no billing here.
		if (method.EndsWith("Purchase")) Console.WriteLine(method + " is called by the billing only");
		else if (g == null) Console.WriteLine("No active object " + name);
		else g.SendMessage(method, arg);
	}

	static void Show(string name)
	{
		GameObject g = Engine.Scene.FirstOrDefault(o => o.name == name);
		if (g == null)
		{
			Console.WriteLine(name + ": not in the scene");
			return;
		}
		Transform t = g.transform;
		string s = $"{name}: active {g.activeInHierarchy}, position {t.position}, rotation {t.eulerAngles}, scale {t.localScale}";
		if (g.GetComponent<Text>() is Text text) s += $", text \"{text.text}\"" + (text.enabled ? "" : " (hidden)");
		if (g.GetComponent<Image>() is Image image) s += $", fill {image.fillAmount:F2}, colour {image.color}, sprite {image.sprite?.name}";
		if (g.GetComponent<AudioSource>() is AudioSource audio) s += $", clip {audio.clip?.name}, playing {audio.isPlaying}, mute {audio.mute}";
		if (g.GetComponent<Animator>() is Animator animator) s += $", animator enabled {animator.enabled}";
		Console.WriteLine(s);
	}
}
