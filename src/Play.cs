/*
 * Base for a true/false round. A subclass overrides RandomMath to draw a question and set _isTrue,
 * and overrides LoadBestScore to choose its data file; its Start calls StartRound. A button press
 * moves the state from Stanby to GamePlay and routes to ChoseRight or ChoseWrong. Update runs the
 * countdown in Timer mode and the count-up in Classic mode each frame. Game over writes best
 * scores as "best;bestClassic" and adds GameOverObject with Replay as its callback.
 */
using UnityEngine;

public class Play : MonoBehaviour {
   
   public UILabel Score;
   public UILabel ScoreClassic;
   public UILabel TimerLabel;

   public Camera cam;

   public GameObject SoundTrue;
   public GameObject SoundFalse;
   public GameObject SoundWin;

   public GameObject GameOverObject;
   
   public UISlider timer;
   public UIToggle toggleSound;
   
   /// <summary>
   /// Seconds left on the current question in Timer mode; PlayGeo.RandomMath resets it to MaxTime.
   /// </summary>
   protected float _currentTime;
   protected bool _isTrue;

   public enum GameState {
      Stanby,
      GamePlay,
      GameOver
   }
   /// <summary>
   /// Stanby means no clock runs until the next button press.
   /// </summary>
   protected GameState _state;
   /// <summary>
   /// Stays false until StartRound ends, so a ToggleSound call raised while StartRound sets
   /// toggleSound.value returns early.
   /// </summary>
   protected bool isStart = false;
   public GameObject MenuObj;

   // Use this for initialization
   void Start () {
   
   }

   public void CheckKeyInput() {
      if(Input.GetKeyUp(KeyCode.Escape)){
         GoogleMobileAdsController.instance.HideBanner();
         AutoFade.LoadLevel("Main",GameDefine.SCENE_FADE_OUT, GameDefine.SCENE_FADE_IN, GameDefine.COLOR_FADE);
      }
   }

   void OnApplicationPause(bool pauseStatus){
      // On resume (pauseStatus false), the menu is added only mid-round and while time is running.
      if(!pauseStatus && Time.timeScale > 0 && _state == GameState.GamePlay){
         NGUITools.AddChild(this.gameObject,MenuObj);
      }
   }

   
   // Update is called once per frame
   void Update () {
      CheckTimer();
      UpdateTimerClassic();
      CheckKeyInput();
   }
   
   /// <summary>
   /// Empty here; subclasses override it to call the string overload with their own file.
   /// </summary>
   public virtual void LoadBestScore() {

   }

   /// <summary>
   /// Loads the best scores of this level's file.
   /// </summary>
   protected void LoadBestScore(string fileName) {
      string score = DocUtil.ReadFile(fileName);
      // The file is expected as "best;bestClassic". Any other part count, such as an empty or
      // damaged file, resets both values.
      string[] scores = score.Split(';');
      if(scores.Length != 2) {
         Game.Instance.BestScore = 0;
         Game.Instance.BestScoreClassic = GameDefine.MAX_VALUE_SCORE;
      }
      else {
         int best=0;
         // A failed parse leaves best at 0. For example, "12;34.5" gives BestScore 12 and
         // BestScoreClassic 34.5.
         int.TryParse(scores[0].Trim(),out best);
         Game.Instance.BestScore = best;
         float bestClassic=GameDefine.MAX_VALUE_SCORE;
         if(!float.TryParse(scores[1].Trim(),out bestClassic)) {
            bestClassic=GameDefine.MAX_VALUE_SCORE;
         }
         Game.Instance.BestScoreClassic = bestClassic;
      }
   }

   protected void StartRound(float maxTime) {
      Game.Instance.Score = 0;
      Game.Instance.TimerClassic = 0;
      toggleSound.value = Game.Instance.SoundEnable;
      LoadBestScore();
      _state = GameState.Stanby;
      Game.Instance.MaxTime = maxTime;
      // Timer mode destroys the classic labels. After this, only Classic-guarded code touches
      // TimerLabel.
      if(Game.Instance.Mode == GameMode.Timer) {
         NGUITools.Destroy(ScoreClassic.gameObject);
         NGUITools.Destroy(TimerLabel.gameObject);
      }

      RandomMath();
      isStart = true;
   }

   public void UpdateTimerClassic() {
      if(Game.Instance.Mode == GameMode.Classic && _state == GameState.GamePlay) {
         Game.Instance.TimerClassic+=Time.deltaTime;
         TimerLabel.text = Game.Instance.TimerClassic.ToString("0.00");
      }
   }

   /// <summary>
   /// Redraws until c, from 0 to 9, differs from both a and b. Both rounds draw their items with it.
   /// </summary>
   protected int Check3Geo(int a,int b) {
      // The int Random.Range excludes its upper bound, so c is 0 to 9. With a and b different,
      // each call returns with probability 8/10.
      int c = Random.Range(0,10);
      if(c == a || c == b){
         return Check3Geo(a,b);
      }
      return c;
   }

   public virtual void RandomMath() {
      // The base throws, so every subclass must override this; StartRound calls it.
      throw new UnityException("Please override this method");
   }

   public void ChoseRight() {
      if(Game.Instance.Mode == GameMode.Timer) {
         Game.Instance.Score++;
         Score.text = Game.Instance.Score.ToString();
         SoundTrue.audio.Play();
         RandomMath();
      } else {
         Game.Instance.Score++;
         Score.text = Game.Instance.Score.ToString();
         SoundTrue.audio.Play();
         // Score rises by one from 0, so it reaches CLASSIC_TIME exactly. WriteScore runs before
         // the state becomes GameOver, so TimerClassic holds the winning time. RandomMath still
         // draws a new pair behind the overlay.
         if(Game.Instance.Score == GameDefine.CLASSIC_TIME) {
            SoundWin.audio.Play();
            WriteScore();
            GameObject go = NGUITools.AddChild(this.gameObject,GameOverObject);
            go.GetComponent<GameOver>().SetCallback(Replay);
            _state = GameState.GameOver;
         }
         RandomMath();
      }
   }

   /// <summary>
   /// Used both for a wrong press and for a timeout from CheckTimer.
   /// </summary>
   public void ChoseWrong() {
      SoundFalse.audio.Play();
      WriteScore();
      GameObject go = NGUITools.AddChild(this.gameObject,GameOverObject);
      go.GetComponent<GameOver>().SetCallback(Replay);
      _state = GameState.GameOver;
   }

   public void WriteScore() {
      // Timer mode keeps the higher score. Classic keeps the lower time, and only once Score has
      // reached CLASSIC_TIME, so a Classic round lost early records nothing. The file is chosen by
      // the loaded scene name.
      if(Game.Instance.Mode == GameMode.Timer) {
         if(Application.loadedLevelName == "PlayNumber") {
            if(Game.Instance.Score > Game.Instance.BestScore) {
               Game.Instance.BestScore = Game.Instance.Score;
               // Both fields are written, so the other mode's best survives. For example, with
               // BestScoreClassic 20.5 and a finish in 18.3, the file becomes "best;18.3".
               string scoreString = Game.Instance.BestScore.ToString()+";"+Game.Instance.BestScoreClassic.ToString();
               DocUtil.WriteScore(GameDefine.DATA_FILE_NUMBER,scoreString);
            }
         } else {
            if(Game.Instance.Score > Game.Instance.BestScore) {
               Game.Instance.BestScore = Game.Instance.Score;
               string scoreString = Game.Instance.BestScore.ToString()+";"+Game.Instance.BestScoreClassic.ToString();
               DocUtil.WriteScore(GameDefine.DATA_FILE_GEO,scoreString);
            }
         }
      } else {
         if(Application.loadedLevelName == "PlayNumber") {
            if(Game.Instance.TimerClassic < Game.Instance.BestScoreClassic && Game.Instance.Score >= GameDefine.CLASSIC_TIME) {
               Game.Instance.BestScoreClassic = Game.Instance.TimerClassic;
               string scoreString = Game.Instance.BestScore.ToString()+";"+Game.Instance.BestScoreClassic.ToString();
               DocUtil.WriteScore(GameDefine.DATA_FILE_NUMBER,scoreString);
            }
         } else {
            if(Game.Instance.TimerClassic < Game.Instance.BestScoreClassic && Game.Instance.Score >= GameDefine.CLASSIC_TIME) {
               Game.Instance.BestScoreClassic = Game.Instance.TimerClassic;
               string scoreString = Game.Instance.BestScore.ToString()+";"+Game.Instance.BestScoreClassic.ToString();
               DocUtil.WriteScore(GameDefine.DATA_FILE_GEO,scoreString);
            }
         }
      }
   }

   public void ClickTrueBtn() {
      // GamePlay is set first, so a GameOver set by ChoseRight or ChoseWrong is not overwritten;
      // the clocks start from the first press.
      _state = GameState.GamePlay;
      if(_isTrue){
         ChoseRight();
      }else {
         ChoseWrong();
      }
   }
   
   public void ClickFalseBtn() {
      _state = GameState.GamePlay;
      if(_isTrue){
         ChoseWrong();
      }else {
         ChoseRight();
      }
   }

   /// <summary>
   /// Back to Stanby, so no time runs until the next press. Timer mode destroyed TimerLabel in Start.
   /// </summary>
   public void Replay() {
      Game.Instance.Score = 0;
      Score.text = "0";
      Game.Instance.TimerClassic = 0;
      if(Game.Instance.Mode == GameMode.Classic) {
         TimerLabel.text = "0.0";
      }
      _state = GameState.Stanby;
      // Draws a fresh question; PlayGeo's override also refills _currentTime.
      RandomMath();
   }

   public Color RandomColorBG() {
      // Each channel is in 0.2 to 0.4.
      return new Color(0.3f+Random.Range(-0.1f,0.1f),0.3f+Random.Range(-0.1f,0.1f),0.3f+Random.Range(-0.1f,0.1f));
   }

   public Color RandomColorGeo() {
      // Each channel is in 0.5 to 1.0.
      return new Color(0.7f+Random.Range(-0.2f,0.3f),0.7f+Random.Range(-0.2f,0.3f),0.7f+Random.Range(-0.2f,0.3f));
   }
	
   public Color RandomColorNumber(){
      // Each channel is in 0.9 to 1.0.
      return new Color(0.9f+Random.Range(0,0.1f),0.9f+Random.Range(0,0.1f),0.9f+Random.Range(0,0.1f));
   }
   
   public void ToggleSound(){
      if(!isStart) return;
      // The stored choice is read back into toggleSound by StartRound; the volume change is
      // global.
      Game.Instance.SoundEnable = toggleSound.value;
      if(toggleSound.value){
         AudioListener.volume = 1;
      }else {
         AudioListener.volume = 0;
      }
   }

   public void CheckTimer() {
      // The bar updates before the mode check, so Classic shows it too. For example, 1.5 seconds
      // left of 3 gives 0.5.
      timer.value = _currentTime/Game.Instance.MaxTime;
      if(Game.Instance.Mode == GameMode.Classic) return;
      if(_state != GameState.GamePlay) return;
      _currentTime-=Time.deltaTime;
      if(_currentTime<0){
         // After this the state is GameOver, so the timeout fires once.
         ChoseWrong();
      }
   }
}
