/*
 * Plays levels of the military scene, and the Pieces scene, to check vehicles, aircraft, the drone
 * and helicopter, the mounted gun, the sniper scope, squad bots and scene props. Level loads the
 * scene with the chosen level and gun, fixes the random seed and runs a tenth of a second, so
 * objects exist before a test reads them. Checks read the shared singletons, the show output and
 * the host's printed lines. NoErrors fails if any printed line mentions an exception.
 */
using System.Linq;
using TacticalAI;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

namespace Game.Tests
{
    public class UnitTests
    {
        static Play Level(int level, int gun = 1)
        {
            var p = new Play("2_Military_Envi", ("SelectedLevelA", level), ("SelectedSharkA", gun));
            // Seeding before the first frame keeps random choices the same on every run.
            p.Do("seed 1", "wait 0.1");
            return p;
        }
        static float Health { get { return PlayerManager.myScript.PlayerHealth; } }
        static T One<T>() where T : Object { return Object.FindObjectOfType<T>(); }
        static GameObject Named(string name) { return GameHost.Host.Find(name); }
        static void NoErrors(Play p) { Assert.DoesNotContain(p.Host.Lines, l => l.Contains("Exception")); }

        [Fact]
        public void TankAndTruckShellsHurtAndTheirFallCountsTargets()
        {
            var p = Level(7);
            // Two seconds in, the opening shells have taken 30 of the player's health.
            p.Do("wait 2");
            Assert.Equal(70f, Health);
            // Six seconds of fire on the turret knocks it loose, giving it a Rigidbody, and counts
            // one of the two targets.
            p.Do("aim Turret", "hold F", "wait 6", "release F");
            Assert.Contains("Text_Totaltargets: \"1 / 2\"", p.Show());
            Assert.NotNull(Named("Turret").GetComponent<Rigidbody>());
            float before = Health;
            // Moving forward and waiting must cost exactly one more 20-damage hit.
            p.Do("axis Vertical 0.5", "wait 5", "axis Vertical 0", "wait 4");
            Assert.Equal(before - 20, Health);
            // Firing at the body for 7 s destroys the vehicle, removing Tyre1 and counting the
            // second kill.
            p.Do("aim Body", "hold F", "wait 7", "release F", "wait 3");
            Assert.Contains("Text_TotalKills: \" 2\"", p.Show());
            Assert.Null(Named("Tyre1"));
            NoErrors(p);
        }

        [Fact]
        public void AircraftBombsThePlayerAndCrashesWhenShotDown()
        {
            var p = Level(8);
            var plane = One<AircraftTest>();
            p.Do("wait 9");
            while (Vector3.Distance(plane.transform.position, plane.TargetPoint.transform.position) > 1) p.Do("wait 0.1");
            // Shot down during its one-second wait at the target: the wreck is not sent back to its base.
            p.Do("wait 0.5");
            // The plane is within 1 unit of its target and half a second into its wait there. 100
            // damage gives it a Rigidbody, and within a second it is more than 30 units from its
            // spawn point. It is destroyed 3 s later, which Unity's overloaded == reports as null.
            plane.ApplyDamage(100);
            Assert.NotNull(plane.GetComponent<Rigidbody>());
            p.Do("wait 1");
            Assert.True(Vector3.Distance(plane.transform.position, plane.SpawnPoints.position) > 30);
            Assert.True(Health < 100);
            p.Do("wait 3");
            Assert.True(plane == null);
            Assert.Contains("Text_Totaltargets: \"1 / 1\"", p.Show());
            NoErrors(p);
        }

        [Fact]
        public void DroneAndHelicopterFlyInShootAndLeaveTheWave()
        {
            var p = Level(9);
            // The wave list is held by reference, so later removals show up in it.
            var wave = Level_Info.myScript.Enemies_in_Wave;
            Assert.Equal(2, wave.Count);
            var drone = One<DroneManager>();
            var heli = One<HelicopterManager>();
            p.Do("wait 8");
            Assert.True(Vector3.Distance(drone.transform.position, PlayerManager.myScript.transform.position) < 15);
            Assert.Contains(p.Host.Lines, l => l.Contains("DRONEEE Shooting Player"));
            // 50 damage downs the drone and drops it from the wave at once.
            drone.ApplyDamage(50);
            Assert.Single(wave);
            p.Do("wait 8");
            Assert.True(Vector3.Distance(heli.transform.position, PlayerManager.myScript.transform.position) < 20);
            // Two hits that down the helicopter must spawn its fire only once. With the wave empty
            // the level completes and the map marker turns off.
            heli.ApplyDamage(60);
            heli.ApplyDamage(20);
            Assert.Single(heli.transform.Cast<Transform>(), t => t.name == "HeliFire(Clone)");
            Assert.Empty(wave);
            Assert.False(heli.GetComponent<MapMarker>().isActive);
            Assert.Equal(GameManager.GameStates.At_LC, GameManager.myScript.CurrentGameState);
            p.Do("wait 4");
            Assert.True(drone == null && heli == null);
            NoErrors(p);
        }

        [Fact]
        public void ATankShellHurtsOnceAndEndsWithTwoPlayerCollidersInItsBlast()
        {
            var p = Level(7);
            // A second Player-tagged collider on the head puts two player colliders in the shell's
            // blast. The shell must still take 30 only once and then be gone.
            var head = new GameObject("PlayerHead") { tag = "Player" };
            head.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
            head.transform.SetParent(Named("Player").transform, false);
            head.transform.localPosition = new Vector3(0, 1.8f, 0);
            p.Do("wait 2");
            Assert.Equal(70f, Health);
            Assert.Null(Named("TankShell(Clone)"));
        }

        [Fact]
        public void ShellsThatHitNothingEndAtTheirRange()
        {
            var p = Level(7);
            var truck = One<VehicleAmmoManager>();
            // The bullet prefabs' range is cut to 5 before anything fires, so shells end far short
            // of the player. The truck's 40 fire range still lets it shoot, and health stays at
            // 100.
            truck.Fire_Range = 40;
            truck.Bullet.GetComponent<VehicleAmmoBullet>().BulletRange = 5;
            One<PanzerManager>().Bullet.GetComponent<PanzerBullet>().BulletRange = 5;
            p.Do("wait 2.5");
            Assert.Contains("VehicleAmmo___SHOOTTT", p.Host.Lines);
            Assert.Null(Named("TruckShell(Clone)"));
            Assert.Null(Named("TankShell(Clone)"));
            Assert.Equal(100f, Health);
        }

        [Fact]
        public void AShotAGrenadeAndAFireBottleHurtATankOnceThroughAColliderOnItsRoot()
        {
            var p = Level(7);
            var tank = One<PanzerManager>();
            // Hull and Turret lose their tags and the root gets a Panzer-tagged box collider, so
            // every hit must reach the tank through the root. A shot takes 5, and a grenade and a
            // fire bottle take 20 to 30 each.
            Named("Hull").tag = Named("Turret").tag = "Untagged";
            tank.gameObject.AddComponent<BoxCollider>().size = new Vector3(3, 2, 5);
            tank.tag = "Panzer";
            p.Do("aim Tank", "tap JoyStick_Fire", "wait 0.3");
            Assert.Equal(95f, tank.Panzer_Health);
            p.Do("aim Tank", "tap Btn_Grenade", "wait 3");
            Assert.InRange(tank.Panzer_Health, 65f, 75f);
            float left = tank.Panzer_Health;
            p.Do("aim Tank", "tap Btn_FireBottle", "wait 3");
            Assert.InRange(left - tank.Panzer_Health, 20f, 30f);
        }

        static VulcanManager Mount(Play p)
        {
            // Walking at half speed for 1.6 s reaches the mounted gun and mounts it. The helper
            // then returns its singleton.
            p.Do("wait 1", "axis Vertical 0.5", "wait 1.6", "axis Vertical 0", "wait 0.5");
            return VulcanManager.myScript;
        }

        [Fact]
        public void VulcanMountsSpinsUpFiresAndLeaves()
        {
            var p = Level(10);
            var v = Mount(p);
            Assert.True(v.Is_VulcanActive);
            Assert.Null(Named("Btn_Grenade"));
            Assert.True(v.Vulcan_Camera.GetComponent<Camera>().enabled);
            // The barrels spin for between 0.3 s and 0.8 s before the first shot is logged. They
            // then turn at 100 degrees a second or faster, negative on z.
            p.Do("down JoyStick_Fire", "wait 0.3");
            Assert.DoesNotContain("---- FIRING VULCAN", p.Host.Lines);
            p.Do("wait 0.5");
            Assert.Contains("---- FIRING VULCAN", p.Host.Lines);
            Assert.True(v.Vulcan_Barrel.GetComponent<AutoMoveAndRotate>().rotateDegreesPerSecond.value.z <= -100);
            p.Do("wait 1", "up JoyStick_Fire");
            Assert.Contains("Text_Totaltargets: \"1 / 2\"", p.Show());
            // After release, HeatTime holds still for a second. Walking off then dismounts and
            // brings the grenade button back.
            float heat = v.HeatTime;
            p.Do("wait 1");
            Assert.Equal(heat, v.HeatTime);
            p.Do("axis Vertical 0.5", "wait 0.5", "axis Vertical 0");
            Assert.False(v.Is_VulcanActive);
            Assert.NotNull(Named("Btn_Grenade"));
            NoErrors(p);
        }

        [Fact]
        public void VulcanOverheatsAfterItsHeatTimeAndCoolsDown()
        {
            var p = Level(10);
            var v = Mount(p);
            // Held fire is still allowed at 14 s and cut off by 17 s, and no shots are logged
            // while overheated. Three seconds after release, firing is allowed again with HeatTime
            // back between 12 and 15.
            p.Do("down JoyStick_Fire", "wait 14");
            Assert.True(v.Is_VulcanCanFire);
            p.Do("wait 3");
            Assert.False(v.Is_VulcanCanFire);
            int shots = p.Host.Lines.Count(l => l == "---- FIRING VULCAN");
            p.Do("wait 2");
            Assert.Equal(shots, p.Host.Lines.Count(l => l == "---- FIRING VULCAN"));
            p.Do("up JoyStick_Fire", "wait 3");
            Assert.True(v.Is_VulcanCanFire);
            Assert.InRange(v.HeatTime, 12f, 15f);
        }

        [Theory]
        [InlineData(1, 95f)]
        [InlineData(11, 50f)]
        public void TankTurretTakesAssaultOrSniperDamage(int gun, float left)
        {
            // For guns above 10 the test taps the sniper button first. Gun 1 takes 5 from the
            // turret, and gun 11 takes 50.
            var p = Level(11, gun);
            if (gun > 10) p.Do("tap Btn_Sniper");
            p.Do("aim Turret", "tap JoyStick_Fire", "wait 0.3");
            Assert.Equal(left, One<PanzerManager>().Panzer_Health);
        }

        [Fact]
        public void SniperScopeShotsAndReloadRing()
        {
            var p = Level(11, 11);
            // Scoping narrows the view to 5, shows the scope and sets the touchpad sensitivity to
            // 0.5. After a shot the reload ring is partly filled, and a second shot after 2 s
            // kills the turret.
            p.Do("tap Btn_Sniper");
            Assert.Equal(5f, Camera.main.fieldOfView);
            Assert.NotNull(Named("SniperScope"));
            Assert.Equal(0.5f, Named("TouchPad").GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity);
            p.Do("aim Turret", "tap JoyStick_Fire", "wait 0.5");
            Assert.True(Named("FireRelaodRing").GetComponent<UnityEngine.UI.Image>().fillAmount > 0);
            p.Do("wait 1.5", "aim Turret", "tap JoyStick_Fire", "wait 1");
            Assert.Contains("Text_Totaltargets: \"1 / 1\"", p.Show());
            p.Do("tap Btn_Sniper");
            Assert.Null(Named("SniperScope"));
            Assert.NotNull(Named("JoyStick_Movement"));
            // Unscoped, key F aimed at the turret must add no Hit Name line within 0.5 s.
            int shots = p.Host.Lines.Count(l => l.StartsWith("Hit Name"));
            p.Do("wait 2", "aim Turret", "key F", "wait 0.5");
            Assert.Equal(shots, p.Host.Lines.Count(l => l.StartsWith("Hit Name")));
            NoErrors(p);
        }

        [Fact]
        public void SquadSpawnsPatrolsAndTakesHitsThroughHitBoxes()
        {
            // Level 12 spawns three bots, one on the player team. That bot stays put for 2.5 s and
            // has reached its node by 8.5 s.
            var p = Level(12);
            var bots = Object.FindObjectsOfType<AIproperties>();
            Assert.Equal(3, bots.Length);
            var mine = bots.Single(b => b.AIteamtype == AIproperties.Teamtype.Playerteam);
            Assert.Equal("Character5(Clone)", mine.name);
            Assert.Contains("BotName: \"Captain Rex\"", p.Show());
            var start = mine.transform.position;
            p.Do("wait 2.5");
            Assert.Equal(start, mine.transform.position);
            p.Do("wait 6");
            Assert.True(mine._isReachedNode);
            // The foe is the non-player bot whose _Body object is its own child, so the aim names
            // built from its name hit it.
            var foe = bots.First(b => b != mine && Named(b.name.Replace("(Clone)", "_Body")).transform.parent == b.transform);
            var hp = foe._Healthscriptref;
            p.Do("aim " + foe.name.Replace("(Clone)", "_Body"), "tap JoyStick_Fire", "wait 0.3");
            // A body shot leaves 78 health, and a head shot kills and counts a headshot. A barrel
            // shot then kills the other enemy but not the player's bot.
            Assert.Equal(78f, hp.health);
            p.Do("wait 1", "aim " + foe.name.Replace("(Clone)", "_Head"), "tap JoyStick_Fire", "wait 0.3");
            Assert.True(hp.IsDead);
            Assert.Equal(1, PlayAreaManager.myScript._iHeadShotCount);
            var other = bots.Single(b => b != mine && b != foe)._Healthscriptref;
            p.Do("wait 1", "aim Barrel", "tap JoyStick_Fire", "wait 0.3");
            Assert.True(other.IsDead);
            Assert.False(mine._Healthscriptref.IsDead);
            Assert.Same(Named("Captain").GetComponent<CaptainScript>().squadMembers[0], Named("Member1").GetComponent<FormationFollower>());
            NoErrors(p);
        }

        [Fact]
        public void TeamSetupGivesIdsEnemiesHitBoxesAndDamage()
        {
            Level(12);
            foreach (var b in Object.FindObjectsOfType<AIproperties>())
            {
                // Player-team bots get team 2 and treat 1, 0 and 3 as enemies; the others get team
                // 1 and treat 0, 2 and 3 as enemies. Only enemy hit boxes and guns are flagged as
                // AI team, and every gun deals 5.
                bool ours = b.AIteamtype == AIproperties.Teamtype.Playerteam;
                Assert.Equal(ours ? 2 : 1, b._Targetscriptref.myTeamID);
                Assert.Equal(ours ? new[] { 1, 0, 3 } : new[] { 0, 2, 3 }, b._Targetscriptref.enemyTeamsIDs);
                Assert.All(b._Healthscriptref.collidersToEnable, c => Assert.Equal(!ours, c.GetComponent<HitBox>().IsAITeam));
                Assert.Equal(!ours, b._Gunscript.IsAITeam);
                Assert.Equal(5f, b._Gunscript.Applydamagevalue);
            }
        }

        [Theory]
        [InlineData(2f, 40f)]
        [InlineData(5f, 10f)]
        public void AircraftBombHurtsLessFartherOff(float x, float damage)
        {
            var p = Level(8);
            p.Do("wait 0.1");
            // Cancelling DropBomb leaves only the bomb placed here. At x 2 it takes 37 to 40, and
            // at x 5 only 7 to 10.
            One<AircraftTest>().CancelInvoke("DropBomb");
            Object.Instantiate(One<AircraftTest>().Bomb, new Vector3(x, 0.4f, 0), Quaternion.identity);
            p.Do("wait 0.5");
            Assert.InRange(100 - Health, damage - 3, damage);
        }

        [Fact]
        public void ScenePiecesShowHideTurnAndSpawn()
        {
            var p = Level(13);
            // After 3.5 s the dish has turned and the quake camera has moved. Flare and Campfire
            // are gone and Smoke is shown.
            var dish = Named("RadarDish").transform.eulerAngles.y;
            var cam = Named("QuakeCam").transform.position;
            p.Do("wait 3.5");
            Assert.NotEqual(dish, Named("RadarDish").transform.eulerAngles.y);
            Assert.NotEqual(cam, Named("QuakeCam").transform.position);
            Assert.Null(Named("Flare"));
            Assert.Null(Named("Campfire"));
            Assert.NotNull(Named("Smoke"));
            // Walking for 5 s opens the door to 280 on z and clears Smoke. Key C then removes
            // Crate1, spawns Soldier and puts the player at (16, 0, 0).
            p.Do("axis Vertical 0.5", "wait 5", "axis Vertical 0", "wait 1");
            Assert.Equal(280f, Named("Door").transform.eulerAngles.z, 1);
            Assert.Null(Named("Smoke"));
            Assert.Null(Named("Soldier"));
            p.Do("key C", "wait 2");
            Assert.Null(Named("Crate1"));
            Assert.NotNull(Named("Soldier"));
            Assert.True(Vector3.Distance(new Vector3(16, 0, 0), PlayerManager.myScript.transform.position) < 0.01f);
            NoErrors(p);
        }

        [Fact]
        public void CrouchPointGlowGrowsNearAndVanishesOnTop()
        {
            var p = Level(13);
            var glow = Named("Glow0").GetComponent<ParticleSystem>();
            // Far off, the glow size is 0; near the point at (4, 0, 4) it is 0.15; at (8, 0, 4) it
            // is 0 again.
            Named("Player").transform.position = new Vector3(-20, 0, 0);
            p.Do("wait 0.1");
            Assert.Equal(0f, glow.startSize);
            Named("Player").transform.position = new Vector3(4, 0, 4);
            p.Do("wait 0.1");
            Assert.Equal(0.15f, glow.startSize);
            Named("Player").transform.position = new Vector3(8, 0, 4);
            p.Do("wait 0.1");
            Assert.Equal(0f, glow.startSize);
        }

        [Fact]
        public void PiecesSceneCarDrivesAndTwoDGunFiresRockets()
        {
            // The Pieces scene takes no prefs. Full throttle moves the car 5 units on z in a
            // second, and the steering stick turns it past 20 degrees.
            var p = new Play("Pieces");
            p.Do("axis Vertical 1", "wait 1");
            Assert.Equal(5f, Named("Car").transform.position.z, 1);
            Named("steeringWheel").GetComponent<TouchControlsKit.TCKJoystick>().Move(1, 0);
            p.Do("wait 1");
            Assert.True(Named("Car").transform.eulerAngles.y > 20);
            p.Do("axis Vertical 0", "tap shootButton");
            // The rocket flies toward +x and is destroyed within a second.
            var rocket = Named("Rocket(Clone)");
            Assert.True(rocket.GetComponent<Rigidbody2D>().velocity.x > 0);
            p.Do("wait 1");
            Assert.True(rocket == null);
            Assert.NotNull(TouchControlsKit.Utils.GuiCamera.m_Camera);
            Engine.SetTouches(new Touch { fingerId = 1, position = new Vector2(100, 100), phase = TouchPhase.Began });
            p.Do("wait 0.04");
            // A drag of half the screen width between the two touches reads as 90 on the touch
            // value.
            Engine.SetTouches(new Touch { fingerId = 1, position = new Vector2(100 + Screen.width / 2f, 100), phase = TouchPhase.Moved });
            p.Do("wait 0.04");
            Assert.Equal(90f, CamTouchInput.myScript.TocuhValue.x, 2);
            NoErrors(p);
        }

        [Fact]
        public void LevelFailPageTweensItsTitleAndPanelIn()
        {
            var p = Level(7);
            // Pressing O and waiting 14 s lets the fail page finish its tweens: title at scale 1,
            // panel at x 0 and mask at height 400.
            p.Do("key O", "wait 14");
            Assert.Equal(1f, Named("LF_Title").transform.localScale.x, 2);
            Assert.Equal(0f, Named("LF_DownPanel").transform.localPosition.x, 2);
            Assert.Equal(400f, Named("Mask_LF").GetComponent<RectTransform>().sizeDelta.y, 1);
        }
    }
}
