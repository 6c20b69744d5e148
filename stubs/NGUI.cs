// Stand-in for the NGUI toolkit: the widgets' values that the scripts set and read. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
   private string _text;
   public Color color;

   /// <summary>
   /// A destroyed label throws, as in Unity.
   /// </summary>
   public string text {
      get { return _text; }
      set {
         if(gameObject.Parent == null) {
            throw new UnityException("The object of " + gameObject.name + " was destroyed");
         }
         _text = value;
      }
   }
}

public class UISprite : MonoBehaviour {
   public string spriteName;
   public Color color;
}

public class UISlider : MonoBehaviour {
   public float value;
}

public class UIToggle : MonoBehaviour {
   public System.Action onChange;
   private bool _value;

   /// <summary>
   /// A change fires onChange, as in NGUI.
   /// </summary>
   public bool value {
      get { return _value; }
      set {
         if(_value != value) {
            _value = value;
            if(onChange != null) {
               onChange();
            }
         }
      }
   }
}

public class NGUITools {

   /// <summary>
   /// A new child of parent, with new components of the prefab's types.
   /// </summary>
   public static GameObject AddChild(GameObject parent, GameObject prefab) {
      GameObject child = new GameObject(prefab.name);
      foreach(Component component in prefab.Components) {
         child.AddComponent(component.GetType());
      }
      child.Parent = parent;
      parent.Children.Add(child);
      return child;
   }

   public static void Destroy(GameObject gameObject) {
      gameObject.Parent.Children.Remove(gameObject);
      gameObject.Parent = null;
   }
}
