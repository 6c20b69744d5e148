public enum GameMode {
   Timer,
   Classic
}

/// <summary>
/// What the scenes share: Instance lasts from scene to scene.
/// </summary>
public class Game {

   public static Game Instance = new Game();

   public GameMode Mode;
   public string CurrentLeaderBoardId;
   public GGService GGService = new GGService();
   public int Score;
   public int BestScore;
   public float BestScoreClassic;
   public float TimerClassic;
   public float MaxTime;
   public bool SoundEnable = true;
}
