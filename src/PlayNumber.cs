using UnityEngine;

public class PlayNumber : Play {

   public UILabel Number1;
   public UILabel Number2;
   public UILabel Result1;
   public UILabel Result2;

   public override void RandomMath() {
      int number1 = Random.Range(0,10);
      // Forces the two top numbers to differ.
      int number2 = Check3Geo(number1,number1);

      int result1 = number1;
      int result2 = number2;

      // Roughly half the pairs are true; a false one changes either result.
      _isTrue = Random.Range(0,2) == 1;
      if(!_isTrue) {
         if(Random.Range(0,2) == 0) {
            result1 = Check3Geo(number1,number2);
         }else {
            result2 = Check3Geo(number1,number2);
         }
      }

      // Each result copies its top number's color, so color gives no hint.
      Color c1 = RandomColorNumber();
      Color c2 = RandomColorNumber();

      Number1.color = c1;
      Number2.color = c2;
      Result1.color = c1;
      Result2.color = c2;

      Number1.text = number1.ToString();
      Number2.text = number2.ToString();
      Result1.text = result1.ToString();
      Result2.text = result2.ToString();

      cam.backgroundColor = RandomColorBG();
      // Every new pair refills the countdown.
      _currentTime = Game.Instance.MaxTime;
   }

   public override void LoadBestScore() {
      LoadBestScore(GameDefine.DATA_FILE_NUMBER);
   }

   void Start () {
      StartRound(GameDefine.MAX_TIME_NUMBER);
   }
}
