// The host's part, which the Unity player plays on a device: it builds the start scene, runs the frames and acts as the device (clicks, typing, the back key, the screen).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RENNOTIA.Player
{
	public class Host
	{
		string m_assets;
		string m_scene;

		public Host (string assets, string data, string scene = "Scene.json")
		{
			m_assets = assets;
			m_scene = scene;
			Engine.SceneBuilder = BuildStartScene;
			Install(assets, data);
			Engine.Start(data, assets);
		}

		public bool Quit
		{
			get { return Engine.QuitRequested; }
		}

		/// <summary>The start scene from assets/Scene.json (or another scene file there), a list of view documents (the scene's root objects); the start controller gets the configuration from assets/, as the scene file holds it.</summary>
		void BuildStartScene ()
		{
			foreach (JObject root in JArray.Parse(File.ReadAllText(Path.Combine(m_assets, m_scene))))
			{
				GameObject scene = ViewDocument.Load("Scene", Encoding.UTF8.GetBytes(root.ToString()));
				SGStartClientController start = scene.GetComponent<SGStartClientController>();
				if (start != null)
				{
					typeof(SGStartClientController).GetField("Configuration", BindingFlags.Instance | BindingFlags.NonPublic)
						.SetValue(start, new TextAsset("Configuration", File.ReadAllBytes(Path.Combine(m_assets, "Configuration.json"))));
				}
				// The developer scenes' components (the request board, the slot proxy) take it in their own fields.
				foreach (Component component in scene.GetComponents<Component>())
				{
					foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(TextAsset) && f.GetValue(component) == null))
					{
						field.SetValue(component, new TextAsset("Configuration", File.ReadAllBytes(Path.Combine(m_assets, "Configuration.json"))));
					}
				}
				UnityEngine.Object.Instantiate(scene).name = scene.name;
			}
		}

		/// <summary>The files an installed app finds in its data folder at its first start: those under assets/Install, each copied when missing.</summary>
		static void Install (string assets, string data)
		{
			string install = Path.Combine(assets, "Install");
			if (!Directory.Exists(install)) return;
			foreach (string file in Directory.GetFiles(install, "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(data, Path.GetRelativePath(install, file));
				if (File.Exists(target)) continue;
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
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

		/// <summary>Runs the frames until an active object is at that path or the time is up.</summary>
		public bool WaitFor (string path, float seconds)
		{
			return WaitFor(() => GameObject.Find(path) != null, seconds);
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

		/// <summary>Holds a finger on the object at that path for that long, running the frames (a long press), then lifts it.</summary>
		public void Hold (string path, float seconds)
		{
			GameObject target = Find(path);
			UIBehaviour.Hold(target);
			Wait(seconds);
			UIBehaviour.Release(target);
		}

		public void Type (string path, string text)
		{
			Find(path).GetComponent<InputField>().Type(text);
		}

		public void Back ()
		{
			Input.Press(KeyCode.Escape);
		}

		public void Tap ()
		{
			Input.Press(KeyCode.Mouse0);
		}

		/// <summary>The device's install-referrer receiver hands the referrer to the client.</summary>
		public void Referrer (string referrer)
		{
			SGSingleton<SGGlobals>.Instance.Client.Broadcast(new QHSReferrerReceivedEvent(referrer));
		}

		/// <summary>The device reports that the player opened the app from the local notification with that id.</summary>
		public void Notification (int id)
		{
			UTNotifications.Manager.Instance.Click(id);
		}

		/// <summary>Presses the debug GUI's button with that label (an OnGUI window's GUILayout.Button) in the next frame.</summary>
		public void Gui (string label)
		{
			GUILayout.Pressed = label;
			Frame();
		}

		/// <summary>The active objects with their texts, buttons, toggles, input fields and animator states, one a line, indented by depth.</summary>
		public string Screen ()
		{
			StringBuilder screen = new StringBuilder();
			foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject)) Print(root.transform, 0, screen);
			return screen.ToString();
		}

		/// <summary>The bool parameters set on an animator (an animated popup shows "Enter" or "Open" while it is up), as the screen shows its state.</summary>
		static IEnumerable<string> AnimatorParameters (Animator animator)
		{
			var parameters = (Dictionary<string, object>)typeof(Animator).GetField("m_parameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(animator);
			return parameters.Where(p => p.Value is bool && (bool)p.Value).Select(p => p.Key);
		}

		static void Print (Transform t, int depth, StringBuilder screen)
		{
			if (!t.gameObject.activeInHierarchy) return;
			List<string> parts = new List<string>();
			Text text = t.GetComponent<Text>();
			if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text + "\"");
			Button button = t.GetComponent<Button>();
			if (button != null) parts.Add(button.interactable ? "[button]" : "[button, off]");
			Toggle toggle = t.GetComponent<Toggle>();
			if (toggle != null) parts.Add(toggle.isOn ? "[x]" : "[ ]");
			InputField input = t.GetComponent<InputField>();
			if (input != null) parts.Add("[input: " + input.text + "]");
			Animator animator = t.GetComponent<Animator>();
			if (animator != null && AnimatorParameters(animator).Any()) parts.Add("{" + string.Join(" ", AnimatorParameters(animator)) + "}");
			screen.Append(new string(' ', depth * 2)).Append(t.name).Append(parts.Count > 0 ? " " + string.Join(" ", parts) : "").Append('\n');
			foreach (Transform child in t) Print(child, depth + 1, screen);
		}
	}
}
