// Plays the engine's part in a console: builds a level's scene, then runs frames and clicks from typed lines.
using System;
using System.Reflection;
using UnityEngine;

public static class Host {

   private static GameObject _root;

   /// <summary>
   /// The root holds the level's script; each public field gets an object of its name: components
   /// under the root, sounds and prefabs outside the scene.
   /// </summary>
   public static MonoBehaviour Load(string level) {
      Application.loadedLevelName = level;
      _root = new GameObject(level);
      MonoBehaviour script = (MonoBehaviour)_root.AddComponent(Type.GetType(level));
      foreach(FieldInfo field in script.GetType().GetFields()) {
         GameObject go = new GameObject(field.Name);
         if(field.FieldType == typeof(GameObject)) {
            if(field.Name == "GameOverObject") {
               go.AddComponent<GameOver>();
            } else if(field.Name.StartsWith("Sound")) {
               go.AddComponent<AudioSource>();
            }
            field.SetValue(script, go);
         } else {
            field.SetValue(script, go.AddComponent(field.FieldType));
            go.Parent = _root;
            _root.Children.Add(go);
         }
      }
      Play play = script as Play;
      if(play != null) {
         play.toggleSound.onChange = play.ToggleSound;
      }
      _root.BroadcastMessage("Start", null);
      return script;
   }

   /// <summary>
   /// Seconds of frames, Escape, pause, resume, the toggle's name, or a button's method.
   /// </summary>
   public static void Step(string line) {
      float seconds;
      if(float.TryParse(line, out seconds)) {
         for(; seconds > 0.0001f; seconds -= 0.1f) {
            Frame(Math.Min(seconds, 0.1f));
         }
      } else if(line == "Escape") {
         Input.KeyUp = KeyCode.Escape;
         Frame(0);
         Input.KeyUp = KeyCode.None;
      } else if(line == "pause" || line == "resume") {
         _root.BroadcastMessage("OnApplicationPause", line == "pause");
      } else {
         UIToggle toggle = null;
         foreach(GameObject go in _root.Children) {
            if(go.name == line) {
               toggle = go.GetComponent<UIToggle>();
            }
         }
         if(toggle != null) {
            toggle.value = !toggle.value;
         } else {
            _root.BroadcastMessage(line, null);
         }
      }
      LoadChangedLevel();
   }

   private static void Frame(float seconds) {
      Time.deltaTime = seconds * Time.timeScale;
      _root.BroadcastMessage("Update", null);
      LoadChangedLevel();
   }

   private static void LoadChangedLevel() {
      if(_root.name != Application.loadedLevelName) {
         Load(Application.loadedLevelName);
      }
   }

   private static void Main() {
      Load("Main");
      Print();
      string line;
      while((line = Console.ReadLine()) != null) {
         Step(line.Trim());
         Print();
      }
   }

   private static void Print() {
      string text = _root.name + " volume=" + AudioListener.volume;
      foreach(GameObject go in _root.Children) {
         UILabel label = go.GetComponent<UILabel>();
         UISprite sprite = go.GetComponent<UISprite>();
         UISlider slider = go.GetComponent<UISlider>();
         UIToggle toggle = go.GetComponent<UIToggle>();
         if(label != null) {
            text += " " + go.name + "=" + label.text;
         } else if(sprite != null) {
            text += " " + go.name + "=" + sprite.spriteName;
         } else if(slider != null) {
            text += " " + go.name + "=" + slider.value;
         } else if(toggle != null) {
            text += " " + go.name + "=" + toggle.value;
         } else if(go.GetComponent<Camera>() == null) {
            text += " [" + go.name + "]";
         }
      }
      Console.WriteLine(text);
   }
}
