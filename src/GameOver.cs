using UnityEngine;

/// <summary>
/// The game-over panel. Its replay button takes the panel away and calls back the scene.
/// </summary>
public class GameOver : MonoBehaviour {

   private System.Action _callback;

   public void SetCallback(System.Action callback) {
      _callback = callback;
   }

   public void ClickReplay() {
      NGUITools.Destroy(gameObject);
      _callback();
   }
}
