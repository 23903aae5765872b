// The level jobs played through the host, then the rules they rest on.
using System.Linq;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Starts the level scene on the given level with HelpDone set, so the help pages stay
        /// closed. Extra prefs are appended after these two, and Play writes prefs in order, so a
        /// repeated key in more overwrites the earlier value.
        /// </summary>
        static Play Level(int level, params (string, object)[] more)
        {
            return new Play("1_Mud_Envi", new[] { ("SelectedLevelA", (object)level), ("HelpDone", (object)1) }.Concat(more).ToArray());
        }
        static GameObject Find(string name) { return Host.Find(name); }
        static float X(string name) { return Find(name).transform.position.x; }
        /// <summary>
        /// GetComponent is called on whatever Find returns, so this throws if the soldier no longer
        /// exists. Call it only while the soldier is still in the scene.
        /// </summary>
        static EnemyStatus Soldier(string name) { return Find(name).GetComponent<EnemyStatus>(); }

        [Fact]
        public void LevelOneHelpHoldsTimeUntilClosedThenTutorialStepsFollow()
        {
            // HelpDone is left out here so the first-level help page opens. With time scale at 0
            // the HUD still reads two targets and a 2:59 timer.
            var p = new Play("1_Mud_Envi", ("SelectedLevelA", 1));
            p.Do("wait 1");
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("Text_Totaltargets: \"0 / 2\"", p.Show());
            Assert.Contains("Text_Timer: \"2:59\"", p.Show());
            // The taps walk the tutorial in order. Closing help and the swipe step bring time back
            // to 1, and the move and crouch steps lead to the fire step. ColliderObj is expected
            // to be absent while the fire step is shown.
            p.Do("tap Btn_CloseHelp", "tap SwipeToRotateHelpObj");
            Assert.Equal(1f, Time.timeScale);
            Assert.NotNull(Find("MoveJoyHelpObj"));
            p.Do("tap MoveJoyHelpObj", "tap CrouchHelpObj");
            Assert.NotNull(Find("FireHelpObj"));
            Assert.Null(Find("ColliderObj"));
            p.Do("tap FireHelpObj");
            Assert.False(HelpManager.myScript.Is_FireHelp);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void PlayerWalksRunsBacksCrouchesAtAPointVaultsZoomsAndLooksWithTheTouchPad()
        {
            // SensVal 4 is the saved sensitivity that the yaw check at the end multiplies in.
            var p = Level(2, ("SensVal", 4f));
            // Half forward for one second puts the player near x 2. Full forward for another
            // second adds about 4 more, reaching about 6.
            p.Do("axis Vertical 0.5", "wait 1");
            Assert.InRange(X("Player"), 1.9f, 2.1f);
            p.Do("axis Vertical 1", "wait 1");
            Assert.InRange(X("Player"), 5.8f, 6.2f);
            // Standing still for 1.5 s at this spot must leave the player in the Crouch state.
            p.Do("axis Vertical 0", "wait 1.5");
            Assert.Equal(TPS_Controls.PlayerStates.Crouch, TPS_Controls.myScript.PlayerState);
            // Walking on for 4 s reaches an obstacle, and the vault logs its line.
            Assert.Contains(p.Do("axis Vertical 0.5", "wait 4"), l => l == "This is Jump Front Obstlce");
            p.Do("axis Vertical -0.5", "wait 0.5", "axis Vertical 0");
            Assert.True(X("Player") < 12.3f);
            // mg_BtnGetup is tapped twice. After the first tap Is_Crouch is still set, and after
            // the second it is cleared. The assault zoom then narrows the view to 25.
            p.Do("tap mg_BtnGetup", "wait 1");
            Assert.True(TPS_Controls.myScript.CharacterAnim.GetBool("Is_Crouch"));
            p.Do("tap mg_BtnGetup", "wait 1", "tap Btn_AssaultZoom", "wait 0.5");
            Assert.False(TPS_Controls.myScript.CharacterAnim.GetBool("Is_Crouch"));
            Assert.Equal(25f, Camera.main.fieldOfView, 1);
            // The pad's move (1 a frame, times its sensitivity 2) times the saved sensitivity, 15 frames.
            float yaw = Find("CameraRig").transform.eulerAngles.y;
            p.Do("stick TouchPad 1 0", "wait 0.5", "stick TouchPad 0 0", "wait 0.2");
            // The change is measured with DeltaAngle, so a yaw that wraps past 360 still reads as
            // 120.
            Assert.Equal(120f, Mathf.DeltaAngle(yaw, Find("CameraRig").transform.eulerAngles.y), 1);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ShotsHitByPartHeadshotsCountAndTheMagazineReloads()
        {
            var p = Level(2);
            // A spine hit is logged by part name and leaves the soldier's bar at 0.60. The head
            // hit that follows kills and counts one headshot.
            var log = p.Do("wait 0.5", "aim L2W1_Soldier1_Spine", "tap JoyStick_Fire");
            Assert.Contains("Hit Name :: PLAYER :: Enemy_Spine", log);
            Assert.Contains("EnemyHealth: fill 0.60", p.Show());
            p.Do("wait 0.5", "aim L2W1_Soldier1_Head", "tap JoyStick_Fire");
            Assert.Equal(1, GameManager.myScript.HeadShotCount);
            Assert.Equal(EnemyStatus.EnemyState.HeadshotDeath, Soldier("L2W1_Soldier1").CurrentEnemyState);
            // Holding fire at the ground for 10 s empties the magazine and starts the reload. Two
            // seconds later, key R logs the manual reload line.
            log = p.Do("aim Ground", "hold F", "wait 10", "release F");
            Assert.Contains("Am Here For-------RELOADING", log);
            Assert.Contains("Reload Here ", p.Do("wait 2", "key R"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void CrosshairTurnsGreenOnABarrel()
        {
            var p = Level(4);
            p.Do("wait 0.5", "aim L4_Barrel1", "wait 0.1");
            Assert.Equal(Color.green, Find("CrossHair").GetComponent<Image>().color);
            p.Do("aim Ground", "wait 0.1");
            Assert.NotEqual(Color.green, Find("CrossHair").GetComponent<Image>().color);
        }

        [Fact]
        public void AGrenadeFliesAndKillsTheSoldierNearItAndNoneLeftThrowsNothing()
        {
            // One grenade and no fire bottles. After the throw the count reads 0, so the later
            // taps of both buttons must spawn nothing.
            var p = Level(5, ("GrenedeCount", 1), ("FireBottle", 0));
            p.Do("wait 0.5", "aim L5W1_Soldier1_Hip", "tap Btn_Grenade", "wait 0.7");
            Assert.Contains("Text_Grenade: \"0\"", p.Show());
            Assert.NotNull(Find("Grenade(Clone)"));
            // The grenade thrown at the soldier's hip kills him within 3 s.
            p.Do("wait 3");
            Assert.True(GameManager.myScript.TotalKills == 1);
            p.Do("tap Btn_Grenade", "tap Btn_FireBottle", "wait 0.7");
            Assert.Null(Find("Grenade(Clone)"));
            Assert.Null(Find("FireBottle(Clone)"));
        }

        [Fact]
        public void SoldiersSpotAlertShootTakeCoverThrowAndDieThenFadeAway()
        {
            var p = Level(3);
            // Nine seconds with no input lets level 3's soldiers spot the player, alert the group,
            // shoot him below 100 and reach their spots. Soldier2 ends up firing while standing at
            // (21, 0, 5).
            var log = p.Do("wait 9");
            Assert.Contains("All Alerted", log);
            Assert.Contains("Player Got Effect", log);
            Assert.True(PlayerManager.myScript.PlayerHealth < 100);
            Assert.Equal(EnemyStatus.EnemyState.G_StndFire, Soldier("L3W1_Soldier2").CurrentEnemyState);
            Assert.Equal(new Vector3(21, 0, 5), Find("L3W1_Soldier2").transform.position);
            p.Do("aim L3W1_Soldier3_Head", "tap JoyStick_Fire", "wait 1");
            // After a head kill the first mesh is hidden and the third is shown. Three seconds
            // later the body is removed.
            var meshes = Soldier("L3W1_Soldier3").EnemyMeshs;
            Assert.True(!meshes[0].activeSelf && meshes[2].activeSelf);
            p.Do("wait 3");
            Assert.Null(Find("L3W1_Soldier3"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ABarrelShotChainsToBarrelsAndMinesAndKillsSoldiersNear()
        {
            var p = Level(4);
            // One shot on Barrel1 sets off the chain within 0.7 s: Barrel3 and LandMine1 are gone
            // and three soldiers are killed.
            p.Do("wait 0.5", "aim L4_Barrel1", "tap JoyStick_Fire", "wait 0.7");
            Assert.Null(Find("L4_Barrel3"));
            Assert.Null(Find("L4_LandMine1"));
            Assert.Equal(3, GameManager.myScript.TotalKills);
        }

        [Fact]
        public void WalkingOntoAMineSetsItOff()
        {
            var p = Level(4);
            // Full forward for 1.6 s, then a stop, puts the player on LandMine2.
            var log = p.Do("axis Vertical 1", "wait 1.6", "axis Vertical 0", "wait 0.7");
            Assert.Contains("This is LandMine Explosion", log);
            Assert.Null(Find("L4_LandMine2"));
        }

        [Fact]
        public void KillingEveryWaveWinsWithStarsKillsRewardsCoinsAndTheNextLevel()
        {
            var p = Level(5, ("UnlockedLevelsA", 5), ("TotalCoinsA", 1000));
            p.Do("wait 0.5", "aim L5W1_Soldier1_Head", "tap JoyStick_Fire", "wait 1");
            // Killing the only wave-1 soldier brings wave 2 in, but not yet wave 3.
            Assert.True(Find("L5W2_Soldier1") != null && Find("L5W3_Soldier1") == null);
            foreach (var s in new[] { "L5W2_Soldier1", "L5W2_Soldier2", "L5W3_Soldier1", "L5W3_Soldier2" })
                p.Do("aim " + s + "_Head", "tap JoyStick_Fire", "wait 0.5");
            // The 10 s wait lets the complete page fill in: five kills, all headshots, and a 1400
            // reward. Coins go from 1000 to 1000 + 1400 = 2400, and unlocked levels go from 5 to
            // 6. Level 5's stars are saved under StarCount30.
            p.Do("wait 10");
            var show = p.Show();
            Assert.Contains("Text_HS: \"5\"", show);
            Assert.Contains("Text_TK: \"5\"", show);
            Assert.Contains("Text_TR2: \"1400\"", show);
            Assert.Equal("101", PlayerPrefs.GetString("StarCount30"));
            Assert.Equal(2400, StaticVariables.mi_TotalCoins);
            Assert.Equal(6, StaticVariables.mi_UnlockedLevels);
        }

        [Fact]
        public void KeyCCountsTargetsMovesThePlayerToTheNextWaveAndEndsInTheCompletePage()
        {
            var p = Level(5);
            // Key C counts one target and moves the player on to the next wave at x 23. Four more
            // presses, 0.1 s apart, count the rest and open the complete page, whose texts begin
            // with a space.
            p.Do("wait 0.5", "key C", "wait 5");
            Assert.Contains("Text_Totaltargets: \"1 / 5\"", p.Show());
            Assert.Equal(23f, X("Player"), 1);
            p.Do("key C", "wait 0.1", "key C", "wait 0.1", "key C", "wait 0.1", "key C", "wait 3");
            var show = p.Show();
            Assert.Contains("Text_TotalKills: \" 5\"", show);
            Assert.Contains("Text_TotalRewards: \" 12750\"", show);
        }

        [Fact]
        public void ZeroHealthOpensReviveAndItsRingEndsInFailUnlessAVideoResumes()
        {
            var p = Level(3);
            p.Do("wait 0.1");
            // A 100-damage hit opens the revive page. Watching the video gives 50 health and
            // restarts the timer. A second lethal hit, left alone, lets the revive ring run out
            // into the fail page within 6 s.
            PlayerManager.myScript.PlayerDamage(100);
            p.Do("wait 1");
            Assert.Equal(GameManager.GameStates.At_Revive, GameManager.myScript.CurrentGameState);
            p.Do("tap Btn_WatchVideotoResume");
            Assert.Equal(50f, PlayerManager.myScript.PlayerHealth);
            Assert.True(TimerScript.myScript.Is_RunTimer);
            PlayerManager.myScript.PlayerDamage(100);
            p.Do("wait 6");
            Assert.Contains("LF_Title: \"Mission failed\"", p.Show());
        }

        [Fact]
        public void TimeRunningOutOpensReviveAndAResumeGivesTheTimeBack()
        {
            var p = Level(6);
            // Level 6 runs out of time within 31 s. Its revive is not health based, and resuming
            // sets the timer to 30 s. Pressing O and waiting 6 s then ends in At_LF.
            p.Do("wait 31");
            Assert.True(Find("mg_Revive") != null && !PlayAreaManager.myScript._isHealthBased);
            p.Do("tap Btn_WatchVideotoResume");
            Assert.Equal(30f, TimerScript.myScript.TimerTimeInSec, 0);
            p.Do("key O", "wait 6");
            Assert.Equal(GameManager.GameStates.At_LF, GameManager.myScript.CurrentGameState);
        }

        [Fact]
        public void AMedKitHealsToFullAndNoneLeftSaysSo()
        {
            var p = Level(2, ("TotalMedKitC", 1));
            // At full health the first tap uses nothing, so the count stays 1. After 40 damage the
            // kit restores 100 and the count drops to 0. A tap with none left logs No Med Kits.
            p.Do("tap Btn_MedKit", "wait 0.1");
            Assert.Contains("Text_MedKitCount: \"1\"", p.Show());
            PlayerManager.myScript.PlayerDamage(40);
            p.Do("tap Btn_MedKit", "wait 0.1");
            Assert.Equal(100f, PlayerManager.myScript.PlayerHealth);
            Assert.Contains("Text_MedKitCount: \"0\"", p.Show());
            Assert.Contains("No Med Kits", p.Do("tap Btn_MedKit"));
        }

        [Fact]
        public void PauseStopsTimeSavesSensitivityRetryFailsAndHomeAndNextGoToTheMenu()
        {
            // Four unlocked levels let the later menu visits open level 4 and, after its win,
            // level 5.
            var p = Level(2, ("UnlockedLevelsA", 4));
            p.Do("wait 0.5", "tap Btn_Pause");
            Assert.Equal(0f, Time.timeScale);
            // The slider's sensitivity is checked after Resume is tapped, when time is back at 1.
            p.Do("slide mslider_Sensitivity 5", "tap Btn_Resume");
            Assert.Equal(5f, StaticVariables._fSensVal);
            Assert.Equal(1f, Time.timeScale);
            p.Do("tap BtnPause_Call");
            Assert.Equal(0f, Time.timeScale);
            // Retry on the pause page ends in the fail state. Retry there sets the level-select
            // flag and loads LoadingScene.
            p.Do("tap BtnPause_CallOut", "tap Btn_Pause", "tap Btn_PauseRetry", "wait 0.5");
            Assert.Equal(GameManager.GameStates.At_LF, GameManager.myScript.CurrentGameState);
            p.Do("tap Btn_LFRetry", "wait 0.2");
            Assert.True(StaticVariables.mb_ShowLevelsel);
            Assert.Equal("LoadingScene", Engine.ActiveScene);
            // GameManager's complete page after a win: Retry replays the level, Next opens level select.
            string[] win = { "wait 0.5", "aim L4W1_Soldier1_Head", "tap JoyStick_Fire", "wait 0.5", "aim L4W1_Soldier2_Head",
                "tap JoyStick_Fire", "wait 0.5", "aim L4W1_Soldier3_Head", "tap JoyStick_Fire", "wait 8" };
            // Because of that flag, the menu opens on level select once loading ends, so level 4
            // can be tapped straight away.
            p.Do("wait 4", "tap Btn_Level4", "wait 0.5", "tap Btn_Play", "wait 4");
            p.Do(win);
            Assert.Contains("---- My Level :::: 4", p.Do("tap BtnRetry_Call", "wait 4"));
            p.Do(win);
            p.Do("tap BtnNext_Call", "wait 4", "tap Btn_Level5", "wait 0.5");
            Assert.Contains("Text_GunName", p.Show());
            // Home from GameManager's pause page reaches the main menu.
            p.Do("tap Btn_Play", "wait 4", "tap BtnPause_Call", "tap BtnHome_Call", "wait 4");
            Assert.Contains("[Btn_Settings]", p.Show());
            // After several scene loads each sound manager must exist exactly once, not once per
            // load.
            Assert.Single(Object.FindObjectsOfType<Sound_Manager>());
            Assert.Single(Object.FindObjectsOfType<SoundsManager>());
        }

        // ---- the rules ----

        [Fact]
        public void BodyPartsTakeTheirDamageAndOnlyAKillingHeadHitIsAHeadshot()
        {
            var p = Level(5);
            p.Do("wait 0.5", "aim L5W1_Soldier1_RightLeg", "tap JoyStick_Fire", "wait 0.5");
            // The hip hit takes 30, from 70 to 40, and the head hit then kills.
            Assert.Equal(70f, Soldier("L5W1_Soldier1").CurrentHealth);
            p.Do("aim L5W1_Soldier1_Hip", "tap JoyStick_Fire", "wait 0.5");
            Assert.Equal(40f, Soldier("L5W1_Soldier1").CurrentHealth);
            p.Do("aim L5W1_Soldier1_Head", "tap JoyStick_Fire", "wait 0.5");
            Assert.Equal(EnemyStatus.EnemyState.HeadshotDeath, Soldier("L5W1_Soldier1").CurrentEnemyState);
            // Only the killing head hit counts, so the count is 1 although three shots landed.
            Assert.Equal(1, GameManager.myScript.HeadShotCount);
        }

        [Fact]
        public void ASoldierWithOnePatrolPointKeepsWaitingThere()
        {
            var p = Level(6);
            var patrol = LevelManager.myScript.LevelObjs[5].GetComponentInChildren<EnemyPatrol>(true);
            // The patrol is cut to its first point before any frame runs, so the soldier starts
            // with a single point.
            patrol.PatrolBetweenPoints = new[] { patrol.PatrolBetweenPoints[0] };
            p.Do("wait 5");
            Assert.Empty(Engine.Exceptions);
            // With one point, the agent's destination stays on that point and no index past the
            // end is used.
            Assert.Equal(patrol.PatrolBetweenPoints[0].position, patrol.Agent.destination);
        }

        [Fact]
        public void SoldiersReachOneOfSeveralCoverPointsAndCoverWithinAStoppingDistance()
        {
            var p = Level(2);
            p.Do("wait 0.5");
            var patrol = Soldier("L2W1_Soldier2").GetComponent<EnemyPatrol>();
            // Soldier2 gets two cover points, its own first one plus another object's transform.
            // Shooting Soldier1 then sends it into cover.
            patrol.CrouchPoints = new[] { patrol.CrouchPoints[0], Find("L2W1_Soldier2_Patrol2").transform };
            var log = p.Do("aim L2W1_Soldier1_Spine", "tap JoyStick_Fire", "wait 8");
            Assert.Contains("CROUCHING", log);
            p = Level(3);
            p.Do("wait 0.1");
            // A 0.5 stopping distance makes the agent halt short of its point. The soldier must
            // still switch to standing fire.
            Find("L3W1_Soldier2").GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance = 0.5f;
            p.Do("wait 9");
            Assert.Equal(EnemyStatus.EnemyState.G_StndFire, Soldier("L3W1_Soldier2").CurrentEnemyState);
        }

        [Fact]
        public void ALevelStartingAtALaterWaveCountsThatWaveOnce()
        {
            var p = Level(5);
            // Setting CurrentWave before the first frame starts the level at wave 2, which holds
            // two soldiers. The list must hold them once, not twice.
            LevelManager.myScript.LevelObjs[4].GetComponent<Level_Info>().CurrentWave = 1;
            p.Do("wait 0.1");
            Assert.Equal(2, Level_Info.myScript.Enemies_in_Wave.Count);
        }

        [Fact]
        public void LevelOneHitsDealTwoAndNoHitLandsWhileTheTimerIsStopped()
        {
            // A 35-damage hit on level 1 leaves 98. With the timer stopped, a second hit takes
            // nothing.
            var p = new Play("1_Mud_Envi", ("SelectedLevelA", 1), ("HelpDone", 1));
            p.Do("wait 0.1");
            PlayerManager.myScript.PlayerDamage(35);
            Assert.Equal(98f, PlayerManager.myScript.PlayerHealth);
            TimerScript.myScript.Is_RunTimer = false;
            PlayerManager.myScript.PlayerDamage(35);
            Assert.Equal(98f, PlayerManager.myScript.PlayerHealth);
        }

        [Fact]
        public void ReviveOpensOnlyFromPlayAndFailOnlyFromPlayOrRevive()
        {
            var p = Level(2);
            p.Do("wait 0.1");
            // From the complete state, both calls must leave the pages closed and the state
            // unchanged.
            GameManager.myScript.CurrentGameState = GameManager.GameStates.At_LC;
            PlayAreaManager.myScript.Call_Revive();
            PlayAreaManager.myScript.Call_LF();
            Assert.Null(Find("mg_Revive"));
            Assert.Null(Find("Obj_LF"));
            Assert.Equal(GameManager.GameStates.At_LC, GameManager.myScript.CurrentGameState);
        }

        [Fact]
        public void SecondStarNeedsHalfTheHeadshotsToReachTheKillsAndThirdNeedsQuarterAccuracy()
        {
            var p = Level(1);
            p.Do("wait 0.1");
            var gm = GameManager.myScript;
            gm.LevelComplete_Obj.SetActive(true);
            // An accuracy of 24.9 sits just under the 25 needed for the third star, so the first
            // save is 110. At exactly 25 the third star is earned. Level 1's stars are saved under
            // StarCount26.
            gm.HeadShotCount = 6; gm.TotalKills = 3; gm.Accuracy = 24.9f;
            gm.LevelComplete_Stuff();
            Assert.Equal("110", PlayerPrefs.GetString("StarCount26"));
            gm.HeadShotCount = 0; gm.Accuracy = 25f;
            gm.LevelComplete_Stuff();
            Assert.Equal("111", PlayerPrefs.GetString("StarCount26"));
        }
    }
}
