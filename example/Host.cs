// Does the Unity player's part: launches the game, then turns each command into input, trigger
// contacts or frames, and prints the screen on show.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Host
{
	readonly TextWriter output;

	public Host(TextWriter output) { this.output = output; }

	public void Launch()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Build(Scenes.Persistent);
		Engine.LoadScene("start");
		Engine.Frame();
	}

	// Runs one command, then one frame.
	public void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "click": Click(w[1]); break;
				case "type": Type(w[1], w.Length > 2 ? string.Join(" ", w, 2, w.Length - 2) : ""); break;
				case "touch": Touch(float.Parse(w[1]), float.Parse(w[2])); break;
				case "hit": Hit(w[1], w[2], w.Length > 3 ? int.Parse(w[3]) : 1); break;
				case "wait": Wait(float.Parse(w[1])); break;
				case "load": if (!Engine.LoadScene(w[1])) output.WriteLine("unknown scene " + w[1]); break;
				case "show": Show(); break;
				default: output.WriteLine("unknown command " + w[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			output.WriteLine("bad arguments: " + line);
		}
		Engine.Frame();
	}

	// The first active object of that name.
	GameObject Find(string name)
	{
		List<GameObject> all = Engine.Objects.FindAll(o => o.name == name);
		GameObject go = all.Find(o => o.activeInHierarchy);
		if (go == null) output.WriteLine(all.Count == 0 ? "unknown name " + name : name + " is inactive");
		return go;
	}

	// As NGUI delivers a click: OnClick to the clicked object.
	void Click(string name)
	{
		GameObject go = Find(name);
		if (go == null) return;
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled)
		{
			output.WriteLine(name + " is disabled");
			return;
		}
		Engine.Send(go, "OnClick", null);
		if (Scenes.activates.TryGetValue(go, out GameObject target)) target.SetActive(true);
	}

	void Type(string name, string text)
	{
		GameObject go = Find(name);
		UIInput input = go == null ? null : go.GetComponent<UIInput>();
		if (input == null)
		{
			if (go != null) output.WriteLine(name + " takes no text");
			return;
		}
		input.selected = true;
		input.text = text;
		Engine.Frame();
		input.selected = false;
	}

	void Touch(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.touches = new[] { new UnityEngine.Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
		Engine.Frame();
		Input.touches = new UnityEngine.Touch[0];
	}

	// The physics engine's part: clones of the prefab touch the object's trigger.
	void Hit(string name, string what, int count)
	{
		if (!Scenes.prefabs.TryGetValue(what, out GameObject prefab))
		{
			output.WriteLine("unknown prefab " + what);
			return;
		}
		GameObject go = Find(name);
		if (go == null) return;
		if (go.collider == null)
		{
			output.WriteLine(name + " has no trigger");
			return;
		}
		for (int i = 0; i < count; i++)
		{
			GameObject clone = (GameObject)UnityEngine.Object.Instantiate(prefab, go.transform.position, Quaternion.identity);
			Engine.Trigger(clone.collider, go.collider);
		}
	}

	public void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.Step); i > 0; i--) Engine.Frame();
	}

	void Show()
	{
		List<GameObject> all = Engine.Objects;
		foreach (GameObject go in all)
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UISlider slider = go.GetComponent<UISlider>();
			UICheckbox box = go.GetComponent<UICheckbox>();
			UIInput input = go.GetComponent<UIInput>();
			UIButton button = go.GetComponent<UIButton>();
			InvAttachmentPoint point = go.GetComponent<InvAttachmentPoint>();
			Camera cam = go.GetComponent<Camera>();
			if (label != null) output.WriteLine(go.name + " label " + label.text.Replace("\n", " / "));
			if (sprite != null) output.WriteLine(go.name + " sprite " + (sprite.spriteName ?? "none") + " (" + sprite.type + ")");
			if (slider != null) output.WriteLine(go.name + " slider " + slider.sliderValue.ToString("0.00"));
			if (box != null) output.WriteLine(go.name + " checkbox " + (box.isChecked ? "checked" : "unchecked"));
			if (input != null) output.WriteLine(go.name + " input " + input.text);
			if (button != null) output.WriteLine(go.name + " button " + (button.isEnabled ? "enabled" : "disabled"));
			if (point != null)
			{
				GameObject child = all.Find(o => o.transform.parent == go.transform);
				output.WriteLine(go.name + " attachment " + (child != null ? child.name : "none"));
			}
			if (cam != null) output.WriteLine(go.name + " camera " + cam.rect);
		}
		output.WriteLine("sounds: " + string.Join(" ", Engine.sounds));
		Engine.sounds.Clear();
	}
}
