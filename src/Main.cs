/*
 * Handles the menu buttons. Each play button plays the switch sound and sets the mode and
 * leaderboard id on the shared Game.Instance. It then passes a scene name and the fade settings to
 * AutoFade.LoadLevel. Play.StartRound in the loaded scene reads that mode back.
 */
using UnityEngine;

public class Main : MonoBehaviour {

   public GameObject SoundSwitchScene;
   public GameObject MenuObj;

   /// <summary>
   /// Mode and leaderboard id must be set before the load, so the next scene starts with them.
   /// </summary>
   public void ClickPlayGeo() {
      SoundSwitchScene.audio.Play();
      Game.Instance.Mode = GameMode.Timer;
      Game.Instance.CurrentLeaderBoardId = GameDefine.LEADER_BOARD_GEOMETRY_TIMER;
      AutoFade.LoadLevel("PlayGeo",GameDefine.SCENE_FADE_OUT, GameDefine.SCENE_FADE_IN, GameDefine.COLOR_FADE);
   }

   public void ClickPlayNumber() {
      SoundSwitchScene.audio.Play();
      Game.Instance.Mode = GameMode.Timer;
      Game.Instance.CurrentLeaderBoardId = GameDefine.LEADER_BOARD_NUMBER_TIMER;
      AutoFade.LoadLevel("PlayNumber",GameDefine.SCENE_FADE_OUT, GameDefine.SCENE_FADE_IN, GameDefine.COLOR_FADE);
   }

   /// <summary>
   /// Same scene as ClickPlayGeo, but in Classic mode Play counts time up to a target score instead
   /// of counting down per question.
   /// </summary>
   public void ClickPlayGeoClasic() {
      SoundSwitchScene.audio.Play();
      Game.Instance.Mode = GameMode.Classic;
      Game.Instance.CurrentLeaderBoardId = GameDefine.LEADER_BOARD_GEOMETRY_CLASSIC;
      AutoFade.LoadLevel("PlayGeo",GameDefine.SCENE_FADE_OUT, GameDefine.SCENE_FADE_IN, GameDefine.COLOR_FADE);
   }
   
   public void ClickPlayNumberClasic() {
      SoundSwitchScene.audio.Play();
      Game.Instance.Mode = GameMode.Classic;
      Game.Instance.CurrentLeaderBoardId = GameDefine.LEADER_BOARD_NUMBER_CLASSIC;
      AutoFade.LoadLevel("PlayNumber",GameDefine.SCENE_FADE_OUT, GameDefine.SCENE_FADE_IN, GameDefine.COLOR_FADE);
   }

   public void ClickLike() {
      Application.OpenURL (GameDefine.GOOGLE_PLAY_URL);
   }

   public void ClickRate() {
      // Shows the leaderboard UI held by Game.Instance.GGService.
      Game.Instance.GGService.ShowLeaderboardUI ();
   }

   // Use this for initialization
   void Start () {
   
   }
   
   // Update is called once per frame
   void Update () {
      // Escape adds a MenuObj child only while Time.timeScale is above zero, so a press while time
      // is stopped adds nothing.
      if(Input.GetKeyUp(KeyCode.Escape) && Time.timeScale > 0){
         NGUITools.AddChild(this.gameObject,MenuObj);
      }
   }
}
