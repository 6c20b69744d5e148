using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts share static state, so the tests run one at a time, each with a new score folder.
/// </summary>
[Collection("Game")]
public class GameTests {

   private StringWriter _log = new StringWriter();

   public GameTests() {
      Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Game.Instance = new Game();
      Time.timeScale = 1;
      AudioListener.volume = 1;
      Console.SetOut(_log);
   }

   private static string[] Shown(Play play) {
      PlayGeo geo = play as PlayGeo;
      if(geo != null) {
         return new string[] { geo.Geo1.spriteName, geo.Geo2.spriteName, geo.Result1.spriteName, geo.Result2.spriteName };
      }
      PlayNumber number = (PlayNumber)play;
      return new string[] { number.Number1.text, number.Number2.text, number.Result1.text, number.Result2.text };
   }

   /// <summary>
   /// The button that answers what is shown, rightly or not.
   /// </summary>
   private static string Answer(Play play, bool right) {
      string[] shown = Shown(play);
      return (shown[0] == shown[2] && shown[1] == shown[3]) == right ? "ClickTrueBtn" : "ClickFalseBtn";
   }

   private static void Win(Play play, string secondsEach) {
      for(int i = 0; i < GameDefine.CLASSIC_TIME; i++) {
         Host.Step(Answer(play, true));
         Host.Step(secondsEach);
      }
   }

   private static bool HasPanel(MonoBehaviour script, string name) {
      foreach(GameObject go in script.gameObject.Children) {
         if(go.name == name) {
            return true;
         }
      }
      return false;
   }

   [Theory]
   [InlineData("ClickPlayGeo", GameMode.Timer, GameDefine.LEADER_BOARD_GEOMETRY_TIMER, "PlayGeo")]
   [InlineData("ClickPlayNumber", GameMode.Timer, GameDefine.LEADER_BOARD_NUMBER_TIMER, "PlayNumber")]
   [InlineData("ClickPlayGeoClasic", GameMode.Classic, GameDefine.LEADER_BOARD_GEOMETRY_CLASSIC, "PlayGeo")]
   [InlineData("ClickPlayNumberClasic", GameMode.Classic, GameDefine.LEADER_BOARD_NUMBER_CLASSIC, "PlayNumber")]
   public void MenuButtonsSetTheModeAndLoadTheRound(string button, GameMode mode, string leaderBoardId, string level) {
      Host.Load("Main");
      Host.Step(button);
      Assert.Equal(mode, Game.Instance.Mode);
      Assert.Equal(leaderBoardId, Game.Instance.CurrentLeaderBoardId);
      Assert.Equal(level, Application.loadedLevelName);
   }

   [Fact]
   public void LikeOpensTheStorePage() {
      Host.Load("Main");
      Host.Step("ClickLike");
      Assert.Contains("open " + GameDefine.GOOGLE_PLAY_URL, _log.ToString());
   }

   [Fact]
   public void RateShowsTheLeaderboardOfTheLastRound() {
      Host.Load("Main");
      Host.Step("ClickPlayNumberClasic");
      Host.Step("Escape");
      Host.Step("ClickRate");
      Assert.Contains("leaderboard " + GameDefine.LEADER_BOARD_NUMBER_CLASSIC, _log.ToString());
   }

   [Fact]
   public void EscapeOnTheMenuAddsTheMenuOnlyWhileTimeRuns() {
      MonoBehaviour main = Host.Load("Main");
      Host.Step("Escape");
      Assert.True(HasPanel(main, "MenuObj"));
      Time.timeScale = 0;
      main = Host.Load("Main");
      Host.Step("Escape");
      Assert.False(HasPanel(main, "MenuObj"));
   }

   [Theory]
   [InlineData("PlayGeo", GameDefine.DATA_FILE_GEO, GameDefine.DATA_FILE_NUMBER)]
   [InlineData("PlayNumber", GameDefine.DATA_FILE_NUMBER, GameDefine.DATA_FILE_GEO)]
   public void RightAnswersScoreAndAWrongOneEndsTheRound(string level, string file, string otherFile) {
      Play play = (Play)Host.Load(level);
      HashSet<string> pairs = new HashSet<string>();
      for(int i = 1; i <= 30; i++) {
         string[] shown = Shown(play);
         pairs.Add(string.Join(" ", shown));
         Assert.NotEqual(shown[0], shown[1]);
         // A false pair changes one result, to an item that is above neither.
         Assert.True(shown[2] == shown[0] || shown[3] == shown[1]);
         Assert.False(shown[2] == shown[1] || shown[3] == shown[0]);
         Host.Step(Answer(play, true));
         Assert.Equal(i.ToString(), play.Score.text);
      }
      Assert.True(pairs.Count > 1);
      Host.Step(Answer(play, false));
      Assert.True(HasPanel(play, "GameOverObject"));
      Assert.StartsWith("30;", DocUtil.ReadFile(file));
      Assert.Equal("", DocUtil.ReadFile(otherFile));
   }

   [Fact]
   public void TimerRunsFromTheFirstPressAndRunningOutEndsTheRound() {
      Play play = (Play)Host.Load("PlayGeo");
      Host.Step("10");
      Assert.Equal(1, play.timer.value);
      Host.Step(Answer(play, true));
      Host.Step("2");
      Assert.True(play.timer.value < 1);
      Assert.False(HasPanel(play, "GameOverObject"));
      Host.Step("1.5");
      Assert.True(HasPanel(play, "GameOverObject"));
      Assert.Contains("sound SoundFalse", _log.ToString());
   }

   [Fact]
   public void ClassicClockRunsFromTheFirstPressUntilTheTargetWins() {
      Game.Instance.Mode = GameMode.Classic;
      Play play = (Play)Host.Load("PlayGeo");
      Host.Step("10");
      Assert.Equal(0, Game.Instance.TimerClassic);
      Win(play, "1");
      Assert.Equal((GameDefine.CLASSIC_TIME - 1).ToString("0.00"), play.TimerLabel.text);
      Assert.True(HasPanel(play, "GameOverObject"));
      Assert.Contains("sound SoundWin", _log.ToString());
   }

   [Fact]
   public void BestScoresAreKeptInTheirGamesFiles() {
      Play play = (Play)Host.Load("PlayGeo");
      Assert.Equal(0, Game.Instance.BestScore);
      Assert.Equal(GameDefine.MAX_VALUE_SCORE, Game.Instance.BestScoreClassic);
      Host.Step(Answer(play, true));
      Host.Step(Answer(play, false));
      Host.Step("ClickReplay");
      Host.Step(Answer(play, false));
      Assert.Equal("1;" + GameDefine.MAX_VALUE_SCORE, DocUtil.ReadFile(GameDefine.DATA_FILE_GEO));

      DocUtil.WriteScore(GameDefine.DATA_FILE_NUMBER, "7;x");
      Game.Instance.Mode = GameMode.Classic;
      play = (Play)Host.Load("PlayNumber");
      Assert.Equal(7, Game.Instance.BestScore);
      Assert.Equal(GameDefine.MAX_VALUE_SCORE, Game.Instance.BestScoreClassic);
      Host.Step(Answer(play, false));
      Assert.Equal("7;x", DocUtil.ReadFile(GameDefine.DATA_FILE_NUMBER));
      Host.Step("ClickReplay");
      Win(play, "0.1");
      Host.Step("ClickReplay");
      Win(play, "0.2");
      Host.Load("PlayNumber");
      Assert.Equal(7, Game.Instance.BestScore);
      Assert.InRange(Game.Instance.BestScoreClassic, 1.8f, 2f);
   }

   [Fact]
   public void ReplayTakesThePanelAwayAndResetsScoreAndClock() {
      Game.Instance.Mode = GameMode.Classic;
      Play play = (Play)Host.Load("PlayGeo");
      Host.Step(Answer(play, true));
      Host.Step("1");
      Host.Step(Answer(play, false));
      Host.Step("ClickReplay");
      Assert.False(HasPanel(play, "GameOverObject"));
      Assert.Equal("0", play.Score.text);
      Host.Step("1");
      Assert.Equal(0, Game.Instance.TimerClassic);

      Game.Instance.Mode = GameMode.Timer;
      play = (Play)Host.Load("PlayGeo");
      Host.Step(Answer(play, false));
      Host.Step("ClickReplay");
      Host.Step(Answer(play, true));
      Assert.Equal("1", play.Score.text);
   }

   [Fact]
   public void SoundToggleSetsTheVolumeAndTheNextSceneKeepsIt() {
      Host.Load("PlayGeo");
      Host.Step("toggleSound");
      Assert.Equal(0, AudioListener.volume);
      Host.Step("toggleSound");
      Assert.Equal(1, AudioListener.volume);
      Host.Step("toggleSound");
      Play play = (Play)Host.Load("PlayNumber");
      Assert.False(play.toggleSound.value);
      Assert.Equal(0, AudioListener.volume);
   }

   [Fact]
   public void EscapeInARoundHidesTheBannerAndGoesBackToTheMenu() {
      Host.Load("PlayNumber");
      Host.Step("Escape");
      Assert.Contains("banner hidden", _log.ToString());
      Assert.Equal("Main", Application.loadedLevelName);
   }

   [Fact]
   public void ResumingAddsTheMenuOnlyDuringPlay() {
      Play play = (Play)Host.Load("PlayGeo");
      Host.Step("resume");
      Assert.False(HasPanel(play, "MenuObj"));
      Host.Step(Answer(play, true));
      Host.Step("resume");
      Assert.True(HasPanel(play, "MenuObj"));
   }
}
