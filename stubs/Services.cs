// Stand-ins for the services that are not rebuilt: the scene fade, the ad banner and the leaderboard.
using UnityEngine;

/// <summary>
/// The fade is drawing, so the level loads at once.
/// </summary>
public class AutoFade {
   public static void LoadLevel(string level, float fadeOut, float fadeIn, Color color) {
      Application.LoadLevel(level);
   }
}

public class GoogleMobileAdsController {
   public static GoogleMobileAdsController instance = new GoogleMobileAdsController();

   public void HideBanner() {
      Debug.Log("banner hidden");
   }
}

public class GGService {
   public void ShowLeaderboardUI() {
      Debug.Log("leaderboard " + Game.Instance.CurrentLeaderBoardId);
   }
}
