/*
 * Builds geometry questions: it draws two different shape indices, then shows either the same pair
 * or the pair with one shape replaced by a third. It sets _isTrue accordingly, recolours the
 * sprites and background, and refills the countdown. Start begins a round with MAX_TIME_GEO, and
 * best scores come from DATA_FILE_GEO.
 */
using UnityEngine;

public class PlayGeo : Play {
   
   /// <summary>
   /// Sprite names indexed by the drawn values 0 to 9.
   /// </summary>
   private string[] Geometry={"BinhHanh", "LucGiac", "NguGiac", "TamGiacDeu", "TamGiacVuong", "TamGiacVuong1", "Thang", "Thoi", "Tron","Vuong"};
   
   public UISprite Geo1;
   public UISprite Geo2;
   public UISprite Result1;
   public UISprite Result2;
   
   public override void RandomMath() {
      // The remainder of 0 to 999 by 10 gives 0 to 9.
      int geo1 = Random.Range(0,1000) % 10;
      int geo2 = Random.Range(0,1000) % 10 ;
      geo2 = Check2Geo(geo1,geo2);
      
      int result1 ,result2;

      // Values 0 to 1999 hold exactly 1000 odd numbers, so a true pair comes up half the time.
      if(Random.Range(0,2000)%2 == 1) {
         // true
         result1 = geo1;
         result2 = geo2;
         _isTrue = true;
      } else {
         // false
         if(Random.Range(0,9) < 5) {
            result1 = geo1;
            result2 = Check3Geo(geo1,geo2);
         }else {
            result2 = geo2;
            result1 = Check3Geo(geo1,geo2);
         }
         _isTrue = false;
      }
      
      // Each result shares its top shape's colour, so only the shape can differ.
      Color c1 = RandomColorGeo();
      Color c2 = RandomColorGeo();
      
      Geo1.color = c1;
      Geo2.color = c2;
      Result1.color = c1;
      Result2.color = c2;
      
      Geo1.spriteName = Geometry[geo1];
      Geo2.spriteName = Geometry[geo2];
      Result1.spriteName = Geometry[result1];
      Result2.spriteName = Geometry[result2];
      
      cam.backgroundColor = RandomColorBG();
      _currentTime = Game.Instance.MaxTime;
   }
   
   /// <summary>
   /// Redraws b until it differs from a.
   /// </summary>
   private int Check2Geo(int a,int b) {
      if(a==b){
         b = Random.Range(0,10);
         return Check2Geo(a,b);
      }
      return b;
   }
   
   public override void LoadBestScore() {
      LoadBestScore(GameDefine.DATA_FILE_GEO);
   }

   void Start () {
      StartRound(GameDefine.MAX_TIME_GEO);
   }
}
