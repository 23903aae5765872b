// The level scenes (1_Mud_Envi, 2_Military_Envi, 3_City_Envi): HUD and panels, player with the 20 guns,
// camera rig, managers, and levels 1-6 (soldiers, waves, tutorial, cover, vault, barrels, mines).
// Everything faces +x: the player starts at x 0 looking along +x, soldiers stand further along x.
using System;
using System.Collections.Generic;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ES = EnemyStatus.NextState;

namespace GameHost
{
    public static partial class Scenes
    {
        const int GunsLayer = 8, EnemyLayer = 9, BarrierLayer = 10;
        static GameObject muzzleFx, bloodFx, tracerFx, blastFx, fireFx, enGrenade, enPetrol;

        // An effect prefab: a particle system that plays and is left to its spawner.
        static GameObject Effect(string name) { return B.Prefab(() => { var g = B.Obj(name); B.Add<ParticleSystem>(g); return g; }); }
        static GameObject Cached(ref GameObject f, Func<GameObject> make) { if (f == null) f = make(); return f; }

        static GameObject Box(string name, Transform parent, Vector3 pos, Vector3 size, string tag = null, int layer = 0, bool trigger = false)
        {
            var g = B.Obj(name, parent, pos);
            B.Add<BoxCollider>(g, c => { c.size = size; c.isTrigger = trigger; });
            if (tag != null) g.tag = tag;
            g.layer = layer;
            return g;
        }
        static GameObject Ball(string name, Transform parent, Vector3 pos, float r, string tag = null, int layer = 0, bool trigger = false)
        {
            var g = B.Obj(name, parent, pos);
            B.Add<SphereCollider>(g, c => { c.radius = r; c.isTrigger = trigger; });
            if (tag != null) g.tag = tag;
            g.layer = layer;
            return g;
        }
        static GameObject HudBtn(string name, Transform parent, Action click, string label = null, bool active = true)
        {
            var b = B.Button(name, parent, () => click());
            if (label != null) B.Text(name + "_Label", b.transform, label);
            b.gameObject.SetActive(active);
            return b.gameObject;
        }
        static GameObject Panel(string name, Transform parent, bool active = false) { return B.Ui(name, parent, active); }

        /// <summary>A soldier that stands and fires once alerted; patrol and cover points go beside it in parent.</summary>
        public static GameObject Soldier(Transform parent, Vector3 pos, string name) { return Soldier(parent, pos, name, ES.StandandFire, parent, 0); }

        /// <summary>A soldier with the state it takes once alerted, where its points go, and what it throws (1 grenade, 2 petrol bomb).</summary>
        public static GameObject Soldier(Transform parent, Vector3 pos, string name, ES next, Transform points, int throws)
        {
            var muzzle = Cached(ref muzzleFx, () => Effect("MuzzleFlash"));
            var grenade = Cached(ref enGrenade, () => Thrown("EnemyGrenade"));
            var petrol = Cached(ref enPetrol, () => Thrown("EnemyPetrolBomb"));
            var s = B.Obj(name, parent, pos);
            s.transform.eulerAngles = new Vector3(0, -90, 0);
            s.layer = EnemyLayer;
            B.Add<NavMeshAgent>(s, a => { a.speed = 1.5f; a.angularSpeed = 360; });
            var model = B.Obj(name + "_Model", s.transform);
            B.Add<Animator>(model);
            var meshes = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                meshes[i] = B.Obj(name + "_Mesh" + i, model.transform);
                B.Add<SkinnedMeshRenderer>(meshes[i]).materials = new[] { new Material(), new Material() };
                meshes[i].SetActive(i == 0);
            }
            Ball(name + "_Head", s.transform, new Vector3(0, 1.75f, 0), 0.15f, "Enemy_Head", EnemyLayer);
            var parts = new (string part, Vector3 at, Vector3 size)[]
            {
                ("Spine", new Vector3(0, 1.35f, 0), new Vector3(0.45f, 0.5f, 0.3f)), ("Hip", new Vector3(0, 0.95f, 0), new Vector3(0.4f, 0.3f, 0.3f)),
                ("LeftArm", new Vector3(-0.3f, 1.4f, 0), new Vector3(0.12f, 0.3f, 0.12f)), ("RightArm", new Vector3(0.3f, 1.4f, 0), new Vector3(0.12f, 0.3f, 0.12f)),
                ("LeftForeArm", new Vector3(-0.3f, 1.1f, 0), new Vector3(0.1f, 0.28f, 0.1f)), ("RightForeArm", new Vector3(0.3f, 1.1f, 0), new Vector3(0.1f, 0.28f, 0.1f)),
                ("LeftLeg", new Vector3(-0.12f, 0.45f, 0), new Vector3(0.16f, 0.7f, 0.16f)),
                ("RightUpLeg", new Vector3(0.12f, 0.62f, 0), new Vector3(0.16f, 0.36f, 0.16f)), ("RightLeg", new Vector3(0.12f, 0.27f, 0), new Vector3(0.14f, 0.38f, 0.14f)),
            };
            foreach (var p in parts) Box(name + "_" + p.part, s.transform, p.at, p.size, "Enemy_" + p.part, EnemyLayer);
            var hand = B.Obj(name + "_Hand", s.transform, new Vector3(0.3f, 1.4f, 0.3f));
            var gun = B.Obj(name + "_Gun", hand.transform);
            var bulletPos = B.Obj(name + "_BulletPos", gun.transform, new Vector3(0, 0, 0.6f));
            var p1 = B.Obj(name + "_Patrol1", points, pos);
            var p2 = B.Obj(name + "_Patrol2", points, pos + new Vector3(6, 0, 0));
            var cover = B.Obj(name + "_Cover", points, pos + new Vector3(-3, 0, 2));
            B.Add<EnemyStatus>(s, e =>
            {
                e.EnemyName = name; e.MaxHealth = 90; e.No_of_Bullets = 5; e.BulletDamagePower = 10;
                e.NextEnemyState = next; e.With_Grenade = throws == 1; e.With_PetrolBomb = throws == 2;
                e.EnemyMeshs = meshes; e.EnemyGun = gun;
            });
            B.Add<EnemyPatrol>(s, e =>
            {
                e.PatrolBetweenPoints = new[] { p1.transform, p2.transform }; e.CrouchPoints = new[] { cover.transform };
                e.EnemyWaitTime = 2; e.MinWalkSpeed = 1; e.MaxWalkSpeed = 1.5f; e.MinRunSpeed = 3.5f; e.MaxRunSpeed = 4.5f;
            });
            B.Add<EnemyShooting>(s, e =>
            {
                e.Fire_Particle = muzzle; e.Bullet_Pos = bulletPos.transform; e.Sight_Distance = 35; e.Height_Damp = 1.5f;
                e.ReloadTime = 2; e.CrouchTime = 1; e.AlertTime = 1; e.ShootInitialDelay = 0.5f;
                e.Time_Btwn_Shots_Minval = 0.8f; e.Time_Btwn_Shots_Maxval = 1.2f; e.Throw_Delay = 4; e.Enemy_DetectAngle = 60;
                e.HurtValue = 4; e.Player_Offset = 0.2f; e.Min_ThrowDist = 8; e.Max_ThrowDist = 30; e.DamageHighRange = 10;
            });
            B.Add<Enemy_GranedeManager>(s, g =>
            {
                g.GrenadeObj = grenade; g.PetrolBombObj = petrol; g.GrenadePos = g.PetrolBombPos = g.GrenadeParent = g.PetrolBombParent = hand;
                g.RangeValue = 25;
            });
            return s;
        }

        // A soldier's grenade or petrol bomb: a trail and the blast that hurts the player near it.
        static GameObject Thrown(string name)
        {
            var blast = Cached(ref blastFx, () => Effect("Explosion"));
            var fire = Cached(ref fireFx, () => Effect("FireBlast"));
            return B.Prefab(() =>
            {
                var g = B.Obj(name);
                B.Add<TrailRenderer>(g, t => t.time = 0);
                B.Add<Enemy_GranadeExplosion>(g, e => { e.GrenadeExp_Radius = 4; e.GrenadeExp_Effect = 300; e.GrenadeExp_Lift = 1; e.GrenadeExpParticle = blast; e.PetrolBombExpPartice = fire; });
                return g;
            });
        }

        static void Level()
        {
            LayerMask.SetLayerName(GunsLayer, "Guns");
            LayerMask.SetLayerName(EnemyLayer, "Enemy");
            LayerMask.SetLayerName(BarrierLayer, "Barrier");
            var world = B.Obj("World").transform;
            B.Add<EventSystem>(B.Obj("EventSystem"), e => EventSystem.current = e);

            // ---- HUD ----
            var canvas = B.Ui("Canvas_PlayArea", null);
            B.Add<Canvas>(canvas);
            var hud = canvas.transform;
            var pam = B.Add<PlayAreaManager>(B.Obj("PlayAreaManager"));
            var play = Panel("mg_PlayArea", hud, true).transform;
            pam.Canvas_PlayArea = canvas; pam.mg_PlayArea = play.gameObject;
            pam.HealthBar = B.Image("HealthBar", play);
            pam.Text_Health = B.Text("Text_Health", play, "Health 100%");
            var timerText = B.Text("Text_Timer", play, "0:00");
            var timer = B.Add<TimerScript>(timerText.gameObject);
            pam.Text_Timer = timerText.gameObject;
            pam.Text_Totaltargets = B.Text("Text_Totaltargets", play, "0 / 0");
            pam.CurrentBulletCount = B.Text("CurrentBulletCount", play);
            var move = B.Ui("JoyStick_Movement", play); B.Add<TCKJoystick>(move);
            var fire = B.Ui("JoyStick_Fire", play); B.Add<TCKJoystick>(fire); B.Add<TCKTouchpad>(fire);
            B.OnPointer(fire, EventTriggerType.PointerDown, () => pam.FireCheck(true));
            B.OnPointer(fire, EventTriggerType.PointerUp, () => pam.FireCheck(false));
            var fire2 = B.Ui("JoyStick_Fire2", play); B.Add<TCKJoystick>(fire2);
            var pad = B.Ui("TouchPad", play); B.Add<TCKTouchpad>(pad, t => t.sensitivity = 2);
            pam.JoyStick_Movement = move; pam.JoyStick_Fire = fire; pam.JoyStick_Fire2 = fire2; pam.TouchPad = pad;
            pam.Btn_Sniper = HudBtn("Btn_Sniper", play, pam.Btn_SniperCall);
            pam.Btn_AssaultZoom = HudBtn("Btn_AssaultZoom", play, pam.Btn_Zoom);
            pam.Btn_Grenade = HudBtn("Btn_Grenade", play, pam.Btn_GrenadeCall);
            pam.Btn_FireBottle = HudBtn("Btn_FireBottle", play, pam.Btn_FireBotttleCall);
            pam.Btn_Bazooka = HudBtn("Btn_Bazooka", play, () => { }, null, false);
            pam.Btn_Reload = HudBtn("Btn_Reload", play, () => pam.Btn_ReloadCall(0));
            pam.mg_BtnGetup = HudBtn("mg_BtnGetup", play, pam.Btn_Getup);
            B.Ui("GetupIcon", pam.mg_BtnGetup.transform);
            var cross = B.Image("CrossHair", play);
            cross.color = new Color(1, 1, 1, 0.8f);
            B.Add<Crosshair>(cross.gameObject);
            pam.CrossHair = cross.gameObject;
            pam.SniperScope = B.Image("SniperScope", play).gameObject;
            pam.FireRelaodRing = B.Image("FireRelaodRing", play, 0).gameObject;
            HudBtn("Btn_Pause", play, () => pam.Call_Pause(true));
            var gm = B.Add<GameManager>(B.Obj("GameManager"));
            HudBtn("BtnPause_Call", play, gm.BtnPause_Call);
            var medkit = B.Add<MedKitManager>(B.Obj("MedKitManager"));
            HudBtn("Btn_MedKit", play, medkit.CheckMedKit);
            medkit.Text_MedKitCount = B.Text("Text_MedKitCount", play, "0");
            gm.Text_Grenade = B.Text("Text_Grenade", pam.Btn_Grenade.transform);
            gm.Text_FireBottle = B.Text("Text_FireBottle", pam.Btn_FireBottle.transform);
            var ehb = B.Add<EnemyHealthBar>(B.Ui("EnemyHealthBar", play));
            ehb.HealthBarBG = B.Image("EnemyHealthBarBG", ehb.transform);
            ehb.HealthBar = B.Image("EnemyHealth", ehb.HealthBarBG.transform, 0);
            ehb.HealthBarBG.enabled = false;

            // The level-complete and level-failed pages, the revive prompt, pause and help.
            var lc = Panel("Obj_LC", hud);
            pam.Obj_LC = B.Add<PageAnimHandler>(lc);
            var lcPanel = B.Add<TweenHandler>(Panel("LC_Panel", lc.transform, true), t => { t.m_EffectType = TweenHandler.e_EffectType.Scale; t.mf_Time = 0.5f; });
            B.Text("LC_Title", lcPanel.transform, "Mission complete");
            pam.Text_TotalKills = B.Text("Text_TotalKills", lcPanel.transform, "0");
            pam.Text_HeadShots = B.Text("Text_HeadShots", lcPanel.transform, "0");
            pam.Text_lvlReward = B.Text("Text_lvlReward", lcPanel.transform, "0");
            pam.Text_TotalRewards = B.Text("Text_TotalRewards", lcPanel.transform, "0");
            HudBtn("Btn_Next", lcPanel.transform, () => pam.OnBtnClick("Btn_Next"));
            HudBtn("Btn_Home", lcPanel.transform, () => pam.OnBtnClick("Btn_Home"));
            var lf = Panel("Obj_LF", hud);
            pam.Obj_LF = B.Add<PageAnimHandler>(lf);
            var lfPanel = B.Add<TweenHandler>(Panel("LF_Panel", lf.transform, true), t => { t.m_EffectType = TweenHandler.e_EffectType.Scale; t.mf_Time = 0.5f; });
            B.Text("LF_Title", lfPanel.transform, "Mission failed");
            HudBtn("Btn_LFRetry", lfPanel.transform, () => pam.OnBtnClick("Btn_LFRetry"));
            HudBtn("Btn_Home", lfPanel.transform, () => pam.OnBtnClick("Btn_Home"));
            pam.mg_Revive = Panel("mg_Revive", hud);
            pam.mg_Revive.transform.localScale = new Vector3(1, 0, 1);
            B.Text("Text_Revive", pam.mg_Revive.transform, "Watch a video to resume");
            pam.im_ReviveFill = B.Image("im_ReviveFill", pam.mg_Revive.transform, 0);
            HudBtn("Btn_WatchVideotoResume", pam.mg_Revive.transform, () => pam.OnBtnClick("Btn_WatchVideotoResume"));
            var popups = B.Add<Tween_VideoPopUp>(B.Ui("Tween_VideoPopUp", hud));
            popups.Panel_TimePopUp = Panel("Panel_TimePopUp", popups.transform, true);
            popups.Panel_LifePopUp = Panel("Panel_LifePopUp", popups.transform, true);
            popups.Panel_TimePopUp.transform.localScale = popups.Panel_LifePopUp.transform.localScale = Vector3.zero;
            pam.mg_Pause = Panel("mg_Pause", hud);
            B.Text("Text_Paused", pam.mg_Pause.transform, "Paused");
            HudBtn("Btn_Resume", pam.mg_Pause.transform, () => pam.Call_Pause(false));
            HudBtn("Btn_PauseRetry", pam.mg_Pause.transform, () => pam.OnBtnClick("Btn_PauseRetry"));
            HudBtn("Btn_Home", pam.mg_Pause.transform, () => pam.OnBtnClick("Btn_Home"));
            pam.mslider_Sensitivity = B.Add<Slider>(B.Ui("mslider_Sensitivity", pam.mg_Pause.transform), s => { s.minValue = 1; s.maxValue = 10; });
            pam.mslider_Sensitivity.onValueChanged.AddListener(_ => pam.SliderCheck());
            pam.mg_Help = Panel("mg_Help", hud);
            B.Text("Text_Help", pam.mg_Help.transform, "Swipe to look, move with the stick, take cover, shoot the enemies");
            HudBtn("Btn_CloseHelp", pam.mg_Help.transform, () => pam.OnBtnClick("Btn_CloseHelp"));
            pam.mg_BtnUnlockAllUpgrades = Panel("mg_BtnUnlockAllUpgrades", hud);
            pam.mg_UnlockAllLevels = Panel("mg_UnlockAllLevels", hud);

            // GameManager's own pages: pause, fail, and the complete screen with its stars and rewards.
            gm.PlayArea_Obj = play.gameObject;
            gm.Pause_Obj = Panel("Pause_Obj", hud);
            HudBtn("BtnPause_CallOut", gm.Pause_Obj.transform, gm.BtnPause_CallOut);
            HudBtn("BtnRetry_Call", gm.Pause_Obj.transform, gm.BtnRetry_Call);
            HudBtn("BtnHome_Call", gm.Pause_Obj.transform, gm.BtnHome_Call);
            gm.LevelFail_Obj = Panel("LevelFail_Obj", hud);
            var textLF = B.Text("Text_LF", gm.LevelFail_Obj.transform);
            HudBtn("BtnRetry_Call", gm.LevelFail_Obj.transform, gm.BtnRetry_Call);
            HudBtn("BtnHome_Call", gm.LevelFail_Obj.transform, gm.BtnHome_Call);
            gm.LevelComplete_Obj = Panel("LevelComplete_Obj", hud);
            var lcT = gm.LevelComplete_Obj.transform;
            var tlc = B.Add<Tween_LC>(gm.LevelComplete_Obj);
            tlc.Bg = B.Image("Bg", lcT).gameObject;
            tlc.Ttl1 = B.Text("Ttl1", lcT, "Level complete").gameObject;
            tlc.CircleObj = Panel("CircleObj", lcT, true);
            var circle = B.Image("Circle", tlc.CircleObj.transform);
            circle.color = new Color(1, 1, 1, 0);
            B.Add<AlphaScript>(circle.gameObject);
            tlc.Circle = circle.gameObject;
            tlc.UpFrame = Panel("UpFrame", lcT, true);
            tlc.DownFrame = Panel("DownFrame", lcT, true);
            tlc.StarsGrey = Enumerable.Range(1, 3).Select(i => Panel("StarGrey" + i, lcT)).ToArray();
            tlc.StarsGold = Enumerable.Range(1, 3).Select(i => { var t = B.Text("StarGold" + i, lcT, "gold star"); t.gameObject.SetActive(false); return t.gameObject; }).ToArray();
            Text RewardPanel(string panel, string text, out GameObject g)
            {
                g = Panel(panel, lcT, true);
                g.transform.localPosition = new Vector3(-1500, 0, 0);
                return B.Text(text, g.transform, "0");
            }
            tlc.Text_HS = RewardPanel("Panel_HS", "Text_HS", out tlc.Panel_HS);
            tlc.Text_Accu = RewardPanel("Panel_Accu", "Text_Accu", out tlc.Panel_Accu);
            tlc.Text_TK = RewardPanel("Panel_TK", "Text_TK", out tlc.Panel_TK);
            tlc.Text_TR1 = RewardPanel("Panel_TR", "Text_TR1", out tlc.Panel_TR);
            tlc.Text_TR2 = B.Text("Text_TR2", tlc.Panel_TR.transform, "0");
            tlc.DownBar = Panel("DownBar", lcT, true);
            HudBtn("BtnNext_Call", tlc.DownBar.transform, gm.BtnNext_Call);
            HudBtn("BtnRetry_Call", tlc.DownBar.transform, gm.BtnRetry_Call);
            HudBtn("BtnHome_Call", tlc.DownBar.transform, gm.BtnHome_Call);
            tlc.Ttl2 = B.Text("Ttl2", lcT, "Rewards").gameObject;
            tlc.Lines = new[] { Panel("Line1", lcT), Panel("Line2", lcT) };

            var sounds = B.Obj("SoundsManager");
            B.Add<SoundsManager>(sounds, s =>
            {
                s.Sound_Bullet = B.Obj("Sound_Bullet", sounds.transform); B.Add<AudioSource>(s.Sound_Bullet, a => a.playOnAwake = false);
                s.Sound_Die = B.Obj("Sound_Die", sounds.transform); B.Add<AudioSource>(s.Sound_Die, a => a.playOnAwake = false);
            });

            // ---- environment, player and camera rig ----
            var envi = B.Obj("Environment");
            Box("Ground", envi.transform, new Vector3(50, -0.5f, 0), new Vector3(200, 1, 200));
            envi.SetActive(false);
            gm.mg_Envi = envi;
            gm.LevelTime = Enumerable.Range(1, 15).Select(l => l == 6 ? 30f : 180f).ToArray();
            gm.mlist_Humans = new List<GameObject> { B.Prefab(() => { var g = B.Obj("SoldierGroup"); Soldier(g.transform, Vector3.zero, "Soldier"); return g; }) };

            var player = Player(world, pam, gm, textLF);
            var parts = new LevelParts { Player = player, Hud = hud, Camera = Camera.main ?? player.GetComponentInChildren<Camera>(true), World = world };

            // ---- managers and the 15 levels ----
            var lm = B.Add<LevelManager>(B.Obj("LevelManager", world));
            var help = B.Add<HelpManager>(B.Obj("HelpManager", world));
            GameObject HelpStep(string name, string text, Action hide) { return HudBtn(name, hud, hide, text, false); }
            help.SwipeToRotateHelpObj = HelpStep("SwipeToRotateHelpObj", "Swipe to look around", help.HideHelp_SwipeRotate);
            help.MoveJoyHelpObj = HelpStep("MoveJoyHelpObj", "Move with the left stick", help.HideHelp_MoveJoy);
            help.CrouchHelpObj = HelpStep("CrouchHelpObj", "Stop on a crouch point to take cover", help.HideHelp_Crouch);
            help.FireHelpObj = HelpStep("FireHelpObj", "Hold the fire stick to shoot", help.HideHelp_Fire);
            B.Add<LevelDetailsManager>(B.Obj("LevelDetailsManager", world), d =>
            {
                d.LevelType = Enumerable.Range(0, 40).Select(i => i % 25 < 15 ? 1 : 0).ToArray();
                d.LevelReward = Enumerable.Range(0, 40).Select(i => new Vector2(1 + i % 25 / 5, 500 + 100 * (i % 25))).ToArray();
            });
            var levels = B.Obj("Levels", world).transform;
            lm.LevelObjs = new GameObject[15];
            lm.LevelPositions = new GameObject[15];
            for (int l = 1; l <= 15; l++)
            {
                var pos = B.Obj("LevelPos" + l, lm.transform, Vector3.zero);
                pos.transform.localEulerAngles = new Vector3(0, 90, 0);
                lm.LevelPositions[l - 1] = pos;
                lm.LevelObjs[l - 1] = LevelObj(levels, l, help);
            }
            parts.Levels = lm.LevelObjs;
            LevelUnits(parts);
        }

        static GameObject Player(Transform world, PlayAreaManager pam, GameManager gm, Text textLF)
        {
            var p = B.Obj("Player");
            p.transform.eulerAngles = new Vector3(0, 90, 0);
            var pt = p.transform;
            B.Add<Rigidbody>(p, r => r.freezeRotation = true);
            var agent = B.Add<NavMeshAgent>(p, a => { a.speed = 6; a.angularSpeed = 720; });
            var col = Box("PlayerCollider", pt, Vector3.zero, new Vector3(0.6f, 2, 0.6f), "Player", GunsLayer);
            col.GetComponent<BoxCollider>().center = new Vector3(0, 1.05f, 0);
            var model = B.Obj("PlayerModel", pt);
            var anim = B.Add<Animator>(model);
            var meshes = new[] { "Body", "Head", "Gear" }.Select(n => { var m = B.Obj("Player" + n, model.transform); B.Add<SkinnedMeshRenderer>(m); return m; }).ToArray();
            var spine = B.Obj("SpineBone", model.transform, new Vector3(0, 1.3f, 0));
            var hand = B.Obj("RightHand", spine.transform, new Vector3(0.3f, 0.1f, 0.3f));

            // The camera rig: yaw on the rig, pitch on its pivot, the camera over the right shoulder.
            var rig = B.Obj("CameraRig", pt);
            var pivot = B.Obj("CameraPivot", rig.transform, new Vector3(0, 1.91f, 0.555f));
            var camObj = B.Obj("MainCamera", pivot.transform, new Vector3(0.7f, 0, -2.8f));
            camObj.tag = "MainCamera";
            B.Add<Camera>(camObj, c => c.fieldOfView = 45);
            var look = B.Add<FreeCameraLook>(rig, f => f.Swipe_JoyStick2 = pam.TouchPad);
            var runPos = B.Obj("RunPos", pt, new Vector3(0, 0, -0.5f));
            var shootPos = B.Obj("ShootPos", pt);

            // The 20 guns of the store, all off until TPS_Controls shows the selected one.
            var muzzle = Cached(ref muzzleFx, () => Effect("MuzzleFlash"));
            var blood = Cached(ref bloodFx, () => Effect("BloodSplash"));
            var tracer = Cached(ref tracerFx, () => Effect("BulletLine"));
            var impacts = new[] { "Impact_SoftBody", "Impact_Iron", "Impact_Wood", "Impact_Concrete" }.Select(Effect).ToArray();
            var guns = new GameObject[20];
            for (int i = 1; i <= 20; i++)
            {
                var g = B.Obj("Gun" + i, hand.transform);
                var mz = B.Obj("Gun" + i + "_Muzzle", g.transform, new Vector3(0, 0, 0.8f));
                bool sniper = i > 10;
                var w = B.Add<WeaponManger>(g, m =>
                {
                    m.Is_ReadyToFire = true; m.Is_Sniper = sniper;
                    m.MagazineSize = sniper ? 5 : 20 + 2 * i; m.BulletDelay = sniper ? 1.5f : 0.2f - 0.01f * i; m.WeaponType = sniper ? 2 : 0;
                    m._fDamageval = sniper ? 100 : 20 + 2 * i;
                    m.MuzzleSplash = muzzle; m.MuzzleSplashPos = mz; m.BulletLine = tracer;
                    m.Imapact_SoftBody = impacts[0]; m.Imapact_Iron = impacts[1]; m.Imapact_Wood = impacts[2]; m.Imapact_Concrete = impacts[3];
                    m.Impacts_Blood = Enumerable.Repeat(blood, 6).ToArray();
                });
                if (sniper) B.Add<SniperManager>(g, s => s.SniperGun = g);
                g.SetActive(false);
                guns[i - 1] = g;
            }

            var grenadeBlast = Cached(ref blastFx, () => Effect("Explosion"));
            var fireBlast = Cached(ref fireFx, () => Effect("FireBlast"));
            B.Add<GrenadeManager>(p, g =>
            {
                g.Is_GrenadeReady = true; g.GrenadePos = g.GrenadeParent = hand; g.RangeValue = 25;
                g.GrenadeObj = B.Prefab(() =>
                {
                    var o = B.Obj("Grenade"); B.Add<TrailRenderer>(o, t => t.time = 0);
                    B.Add<GrenadeExposion>(o, e => { e.GrenadeExp_Radius = 5; e.GrenadeExp_Effect = 300; e.GrenadeExp_Lift = 1; e.GrenadeExpParticle = grenadeBlast; });
                    return o;
                });
            });
            B.Add<FireBottleManager>(p, f =>
            {
                f.Is_FireBottleReady = true; f.FireBottlePos = f.FireBottleParent = hand; f.RangeValue = 25;
                f.FireBottleObj = B.Prefab(() =>
                {
                    var o = B.Obj("FireBottle"); B.Add<TrailRenderer>(o, t => t.time = 0);
                    B.Add<FireBottleExposion>(o, e => { e.FireBottleExp_Radius = 4; e.FireBottleExp_Effect = 200; e.FireBottleExp_Lift = 1; e.FireBottleExpParticle = fireBlast; });
                    return o;
                });
            });
            B.Add<PlayerManager>(p, m => { m.CameraHolderP = rig; m.PlayerName = "Player"; m.Text_LF = textLF; });
            B.Add<TPS_Controls>(p, t =>
            {
                t.m_Agent = agent; t.Character = p; t.CharCollider = col; t.SpineBone = spine; t.CameraPivot = pivot; t.PlayerCamera = camObj;
                t.CameraHolder = rig; t.CharacterAnim = anim; t.Move_JoyStick = pam.JoyStick_Movement; t.Fire_JoyStick = pam.JoyStick_Fire;
                t.SwipeJoyStick = pam.TouchPad; t.MoveSpeed = 4;
                t.Value_InputMagnitude = "InputMagnitude"; t.Value_Input_H = "Input_H"; t.Value_Input_V = "Input_V";
                t.Value_AimInput_H = "AimInput_H"; t.Value_AimInput_V = "AimInput_V"; t.IsVault = "IsVault"; t.IsVault_Back = "IsVault_Back";
                t.Is_Crouch = "Is_Crouch"; t.Is_Grenade = "Is_Grenade"; t.Is_Shoot = "Is_Shoot"; t.Is_Reload = "Is_Reload";
                t.Is_Hit1 = "Is_Hit1"; t.Is_Hit2 = "Is_Hit2"; t.Value_WeaponNumber = "WeaponNumber"; t.Is_Dead = "Is_Dead";
                t.PlayerMesh = meshes; t.Guns = guns; t.AssaultGuns = guns.Take(10).ToArray(); t.SniperGuns = guns.Skip(10).ToArray();
                t._fFixedLookAngle = 90; t._tRunPos = runPos.transform; t._tShootPos = shootPos.transform;
            });
            gm.Player = p;
            return p;
        }

        // What levels 1-6 hold; levels 7-15 start with one soldier until LevelUnits fills them.
        // Each wave: its soldiers as (state once alerted, throws, x, z); the last entry serves levels 7-15.
        static readonly (ES next, int throws, float x, float z)[][][] Waves =
        {
            new[] { new[] { (ES.StandandFire, 0, 38f, -2f), (ES.StandandFire, 0, 40f, 3f) } },
            new[] { new[] { (ES.StandandFire, 0, 40f, -2f), (ES.Run, 0, 42f, 3f) }, new[] { (ES.StandandFire, 0, 55f, -2f), (ES.G_Run, 1, 58f, 3f) } },
            new[] { new[] { (ES.G_Run, 1, 24f, -3f), (ES.G_Run, 2, 24f, 3f), (ES.StandandFire, 0, 28f, 0f) } },
            new[] { new[] { (ES.StandandFire, 0, 26f, -4f), (ES.StandandFire, 0, 26f, 0f), (ES.StandandFire, 0, 26f, 4f) } },
            new[] { new[] { (ES.StandandFire, 0, 25f, 0f) }, new[] { (ES.StandandFire, 0, 45f, -2f), (ES.StandandFire, 0, 45f, 2f) }, new[] { (ES.Run, 0, 65f, -2f), (ES.StandandFire, 0, 66f, 2f) } },
            new[] { new[] { (ES.StandandFire, 0, 45f, 0f) } },
            new[] { new[] { (ES.StandandFire, 0, 30f, 0f) } },
        };

        static GameObject LevelObj(Transform levels, int l, HelpManager help)
        {
            var lv = B.Obj("Level" + l, levels);
            var t = lv.transform;
            var waves = Waves[Math.Min(l, Waves.Length) - 1];
            var info = new LevelInfo.Waves[waves.Length];
            var total = new Level_Info.Waves[waves.Length];
            for (int w = 0; w < waves.Length; w++)
            {
                var holder = B.Obj("L" + l + "_Wave" + (w + 1), t);
                var soldiers = waves[w].Select((s, i) => Soldier(holder.transform, new Vector3(s.x, 0, s.z), "L" + l + "W" + (w + 1) + "_Soldier" + (i + 1), s.next, t, s.throws)).ToArray();
                Transform stand = w == 0 ? null : B.Obj("L" + l + "_Wave" + (w + 1) + "_PlayerPos", t, new Vector3(waves[w].Min(s => s.x) - 22, 0, 0)).transform;
                info[w] = new LevelInfo.Waves { mg_WaveObj = holder, mg_EnemyObj = holder, mlist_Enemies = new List<GameObject>(), mt_PlayerPos = stand };
                total[w] = new Level_Info.Waves { WaveName = "Wave" + (w + 1), Enemies = soldiers };
                holder.SetActive(w == 0);
            }
            B.Add<LevelInfo>(lv, i => i.m_LevelData = new LevelInfo.LevelData { m_Waves = info });
            B.Add<Level_Info>(lv, i => { i.Total_Waves = total; i.Enemies_in_Wave = new List<GameObject>(); });
            GameObject Barrel(string name, float x, float z) =>
                B.Add<BarrelManager>(Box(name, t, new Vector3(x, 0.6f, z), new Vector3(0.8f, 1.2f, 0.8f), "Barrel_Exp"), b =>
                { b.BarrelExp_Radius = 5; b.BarrelExp_Effect = 500; b.BarrelExp_Lift = 2; b.Barrel_Health = 100; b.BarrelExpParticle = blastFx; }).gameObject;
            GameObject Mine(string name, float x, float z)
            {
                var m = Box(name, t, new Vector3(x, 0.1f, z), new Vector3(0.5f, 0.15f, 0.5f), "LandMine_Exp");
                B.Add<Rigidbody>(m);
                B.Add<LandMineManager>(m, b => { b.LandMineExp_Radius = 4; b.LandMineExp_Effect = 500; b.LandMineExp_Lift = 2; b.LandMine_Health = 100; b.LandMineExpParticle = blastFx; });
                return m;
            }
            GameObject Crouch(string name, float x, float z)
            {
                var c = Ball(name, t, new Vector3(x, 0, z), 0.6f, "CrouchPoint", 0, true);
                B.Add<ParticleSystem>(B.Obj(name + "_Glow", c.transform));
                B.Add<CrouchPointsManager>(c, m => m.DistanceMax = 8);
                return c;
            }
            switch (l)
            {
                case 1:
                    Crouch("L1_CrouchPoint", 6, 0);
                    help.ColliderObj = Box("ColliderObj", t, new Vector3(20, 1.5f, 0), new Vector3(0.5f, 3, 20), null, BarrierLayer);
                    break;
                case 2:
                    Crouch("L2_CrouchPoint", 6, 0);
                    var vault = Box("L2_VaultObstacle", t, new Vector3(12, 0.51f, 0), new Vector3(0.4f, 1, 4), "Vault_Front", BarrierLayer);
                    B.Add<Rigidbody>(vault, r => r.useGravity = false);
                    break;
                case 4:
                    Barrel("L4_Barrel1", 22, -2); Barrel("L4_Barrel2", 22, 2); Barrel("L4_Barrel3", 24.5f, 5);
                    Mine("L4_LandMine1", 24, -5); Mine("L4_LandMine2", 6, 0);
                    break;
                case 6:
                    Crouch("L6_CrouchPoint", 8, 0);
                    break;
            }
            lv.SetActive(false);
            return lv;
        }
    }
}
