// The host's part, which the Unity player plays on a device: it builds the start scene, runs the frames and acts as the device (clicks, typing, the back key, the screen).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RENNOTIA.Player
{
	public class Host
	{
		string m_assets;

		public Host (string assets, string data)
		{
			m_assets = assets;
			Engine.SceneBuilder = BuildStartScene;
			Engine.Start(data, assets);
		}

		public bool Quit
		{
			get { return Engine.QuitRequested; }
		}

		/// <summary>The start scene: one object holding the start controller with the configuration from assets/, as the scene file holds it.</summary>
		void BuildStartScene ()
		{
			Engine.BuildingAsset = true;
			GameObject scene = new GameObject("StartClient");
			SGStartClientController start = scene.AddComponent<SGStartClientController>();
			typeof(SGStartClientController).GetField("Configuration", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(start, new TextAsset("Configuration", File.ReadAllBytes(Path.Combine(m_assets, "Configuration.json"))));
			Engine.BuildingAsset = false;
			UnityEngine.Object.Instantiate(scene).name = scene.name;
		}

		public void Frame ()
		{
			Engine.Frame();
			Thread.Sleep(10);
		}

		public void Wait (float seconds)
		{
			float until = Time.realtimeSinceStartup + seconds;
			while (Time.realtimeSinceStartup < until && !Quit) Frame();
		}

		public bool WaitFor (Func<bool> condition, float seconds)
		{
			float until = Time.realtimeSinceStartup + seconds;
			while (!condition() && Time.realtimeSinceStartup < until && !Quit) Frame();
			return condition();
		}

		static GameObject Find (string path)
		{
			GameObject go = GameObject.Find(path);
			if (go == null) throw new ArgumentException("nothing at " + path);
			return go;
		}

		public void Click (string path)
		{
			UIBehaviour.Click(Find(path));
		}

		public void Type (string path, string text)
		{
			Find(path).GetComponent<InputField>().Type(text);
		}

		public void Back ()
		{
			Input.Press(KeyCode.Escape);
		}

		/// <summary>The active objects with their texts, buttons, toggles and input fields, one a line, indented by depth.</summary>
		public string Screen ()
		{
			StringBuilder screen = new StringBuilder();
			foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject)) Print(root.transform, 0, screen);
			return screen.ToString();
		}

		static void Print (Transform t, int depth, StringBuilder screen)
		{
			if (!t.gameObject.activeInHierarchy) return;
			List<string> parts = new List<string>();
			Text text = t.GetComponent<Text>();
			if (text != null && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text + "\"");
			Button button = t.GetComponent<Button>();
			if (button != null) parts.Add(button.interactable ? "[button]" : "[button, off]");
			Toggle toggle = t.GetComponent<Toggle>();
			if (toggle != null) parts.Add(toggle.isOn ? "[x]" : "[ ]");
			InputField input = t.GetComponent<InputField>();
			if (input != null) parts.Add("[input: " + input.text + "]");
			screen.Append(new string(' ', depth * 2)).Append(t.name).Append(parts.Count > 0 ? " " + string.Join(" ", parts) : "").Append('\n');
			foreach (Transform child in t) Print(child, depth + 1, screen);
		}
	}
}
