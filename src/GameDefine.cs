using UnityEngine;

public class GameDefine {

   public const string LEADER_BOARD_GEOMETRY_TIMER = "geometry_timer";
   public const string LEADER_BOARD_NUMBER_TIMER = "number_timer";
   public const string LEADER_BOARD_GEOMETRY_CLASSIC = "geometry_classic";
   public const string LEADER_BOARD_NUMBER_CLASSIC = "number_classic";

   /// <summary>
   /// Seconds of the fade between scenes.
   /// </summary>
   public const float SCENE_FADE_OUT = 0.5f;
   public const float SCENE_FADE_IN = 0.5f;
   public static readonly Color COLOR_FADE = new Color(0,0,0);

   public const string GOOGLE_PLAY_URL = "https://play.google.com/store/apps/details?id=com.example.game";

   /// <summary>
   /// The right answers that end a Classic round.
   /// </summary>
   public const int CLASSIC_TIME = 20;

   public const string DATA_FILE_GEO = "geo.dat";
   public const string DATA_FILE_NUMBER = "number.dat";

   /// <summary>
   /// The classic best before there is one.
   /// </summary>
   public const float MAX_VALUE_SCORE = 9999;

   /// <summary>
   /// Seconds for one pair.
   /// </summary>
   public const float MAX_TIME_GEO = 3;
   public const float MAX_TIME_NUMBER = 3;
}
