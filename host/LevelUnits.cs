// The level scene's units built apart: tanks, gun trucks, aircraft, drones, helicopters, the vulcan
// gun, the AI squad and the scene pieces, laid into levels 7 to 15.
using System.Collections.Generic;
using System.Linq;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// Delegates all of the level units' construction to Units.Build, handing on the same level
        /// parts.
        /// </summary>
        static void LevelUnits(LevelParts parts) { Units.Build(parts); }
    }

    static class Units
    {
        /// <summary>
        /// Makes a child of p at pos with a BoxCollider of the given size. The tag is assigned only
        /// when one is passed, so a null tag leaves the object's tag as it was. The trigger flag is
        /// used by the vulcan point, the door and the crouch cover.
        /// </summary>
        static GameObject Box(string n, Transform p, Vector3 pos, Vector3 size, string tag = null, bool trigger = false)
        {
            var g = B.Obj(n, p, pos);
            var c = g.AddComponent<BoxCollider>();
            c.size = size; c.isTrigger = trigger;
            if (tag != null) g.tag = tag;
            return g;
        }
        /// <summary>
        /// Sets the world position and replaces the whole rotation with a turn about the vertical
        /// axis only. It returns the same object so a call can be wrapped around a constructor.
        /// </summary>
        static GameObject At(GameObject g, Vector3 pos, float yaw = 0)
        {
            g.transform.position = pos; g.transform.rotation = Quaternion.Euler(0, yaw, 0);
            return g;
        }
        // An effect that plays once and removes itself.
        static GameObject Fx(string n, float life = 0.5f, bool check = false)
        {
            // Looping is off, and duration and start lifetime both equal life, so the default
            // effect lasts 0.5 seconds. Passing check adds Checkexplosion; only the vehicle,
            // aircraft, bomb and barrel blasts pass it.
            return B.Prefab(() =>
            {
                var g = new GameObject(n);
                var ps = g.AddComponent<ParticleSystem>();
                ps.loop = false; ps.duration = ps.startLifetime = life;
                g.AddComponent<WFX_AutoDestructShuriken>();
                if (check) g.AddComponent<Checkexplosion>();
                return g;
            });
        }
        /// <summary>
        /// The projectile gets a sphere collider of radius r and a Rigidbody with gravity off, so
        /// nothing pulls it down in flight. Its component T is set up by init.
        /// </summary>
        static GameObject Shell<T>(string n, float r, System.Action<T> init) where T : MonoBehaviour
        {
            return B.Prefab(() =>
            {
                var s = new GameObject(n);
                s.AddComponent<SphereCollider>().radius = r;
                s.AddComponent<Rigidbody>().useGravity = false;
                B.Add(s, init);
                return s;
            });
        }
        static void Air(GameObject level, params GameObject[] flyers)
        {
            // Replaces Level_Info's wave list with a single wave named "Air". With no flyers its
            // enemy array is empty, which is how Wave clears the list.
            level.GetComponent<Level_Info>().Total_Waves = new[] { new Level_Info.Waves { WaveName = "Air", Enemies = flyers } };
        }
        /// <summary>
        /// A two-key curve from a at time 0 to b at time 1. For example, Curve(0, 1) rises from 0
        /// to 1 and Curve(1, 1) stays at 1.
        /// </summary>
        static AnimationCurve Curve(float a, float b) { return new AnimationCurve(new Keyframe(0, a), new Keyframe(1, b)); }

        // A level's one wave: its enemies object sits at the world origin, so local and world positions agree.
        static Transform Wave(GameObject level)
        {
            // The children are copied to a list first, so the loop is not walking the transform's
            // children while it destroys them. Everything under the level goes, so Wave must run
            // before anything else is built into that level.
            foreach (Transform c in level.transform.Cast<Transform>().ToList()) Object.DestroyImmediate(c.gameObject);
            // Called with no flyers, so Level_Info is left with one empty "Air" wave.
            Air(level);
            var li = level.GetComponent<LevelInfo>();
            var wave = B.Obj("Wave1", level.transform);
            var en = At(B.Obj("Enemies", wave.transform), Vector3.zero);
            // LevelInfo gets exactly one wave, whose enemy list starts empty. Pieces relies on
            // this entry being index 0 when it appends a second wave.
            li.m_LevelData.m_Waves = new[] { new LevelInfo.Waves { mg_WaveObj = wave, mg_EnemyObj = en, mlist_Enemies = new List<GameObject>() } };
            return en.transform;
        }

        static GameObject Tank(Transform p, Vector3 pos, float yaw)
        {
            var g = At(B.Obj("Tank", p), pos, yaw);
            // The hull box is 1.5 high and centred 0.8 up, so it spans about 0.05 to 1.55 above
            // the tank's root.
            Box("Hull", g.transform, new Vector3(0, 0.8f, 0), new Vector3(3, 1.5f, 5), "Panzer");
            var tur = Box("Turret", g.transform, new Vector3(0, 1.1f, 0), new Vector3(2, 0.8f, 2), "Panzer");
            // This collider centre is added to the turret's own 1.1 local height, so the turret
            // box sits around 2.2 above the root, spanning 1.8 to 2.6.
            tur.GetComponent<BoxCollider>().center = new Vector3(0, 1.1f, 0);
            var can = B.Obj("Canon", tur.transform, new Vector3(0, 1.1f, 1));
            var mz = B.Obj("Bullet_Pos", can.transform, new Vector3(0, 0, 2));
            mz.transform.localRotation = Quaternion.Euler(0, 180, 0);
            B.Add<PanzerManager>(g, t =>
            {
                t.Turret = tur; t.Canon = can; t.Bullet_Pos = mz;
                t.Bullet = Shell<PanzerBullet>("TankShell", 0.3f, b => { b.BulletSpeed = 30; b.BulletRange = 300; b.Explosion_Part = Fx("ShellBlast", 1); b.Exp_Radius = 4; });
                t.Muzzle_Effect = Fx("TankMuzzle"); t.PanzerBlast_Particle = Fx("TankBlast", 2, true);
                // With a fire range of 40, a tank placed farther than 40 from its target is out of
                // range. Levels 10 and 11 rely on this.
                t.Fire_Range = 40; t.Panzer_Health = 100; t.PanzerFire_Delay = 5; t.Panzer_Speed = 2;
            });
            return g;
        }

        static GameObject Truck(Transform p, Vector3 pos, float yaw)
        {
            var g = At(B.Obj("GunTruck", p), pos, yaw);
            Box("Body", g.transform, new Vector3(0, 1.05f, 0), new Vector3(2.2f, 1.4f, 5), "GunTruck_Ammo");
            var tyres = new GameObject[4];
            // Tyre i goes left when i is even and to the front when i is below 2. So Tyre1 is at
            // (-1.1, 0.5, 1.6), Tyre2 at (1.1, 0.5, 1.6), Tyre3 at (-1.1, 0.5, -1.6) and Tyre4 at
            // (1.1, 0.5, -1.6).
            for (int i = 0; i < 4; i++) tyres[i] = B.Obj("Tyre" + (i + 1), g.transform, new Vector3(i % 2 == 0 ? -1.1f : 1.1f, 0.5f, i < 2 ? 1.6f : -1.6f));
            var gp = B.Obj("GunParent", g.transform, new Vector3(0, 2, -1));
            var gun = B.Obj("Gun", gp.transform, new Vector3(0, -0.7f, 0));
            // The gun hangs 0.7 below GunParent, so the muzzle ends up at local height 2 - 0.7 +
            // 1.1 = 2.4 and 0.5 forward of the truck's centre.
            var mz = B.Obj("Bullet_Pos", gun.transform, new Vector3(0, 1.1f, 1.5f));
            B.Add<VehicleAmmoManager>(g, t =>
            {
                // Part_Pos and GunParent are the same object.
                t.VehicleTyres = tyres; t.GunParent = gp; t.Gun = gun; t.Bullet_Pos = mz; t.Part_Pos = gp;
                t.Bullet = Shell<VehicleAmmoBullet>("TruckShell", 0.15f, b => { b.BulletSpeed = 20; b.BulletRange = 300; b.Explosion_Part = Fx("ShellBlast", 1); b.Exp_Radius = 2; });
                t.Muzzle_Effect = Fx("TruckMuzzle"); t.VehicleBlast_Particle = Fx("TruckBlast", 2, true);
                t.Fire_Range = 40; t.Vehicle_Health = 100; t.VehicleFire_Delay = 5; t.TyreRotation_Speed = 200;
            });
            return g;
        }

        static GameObject Aircraft(Transform p, Transform points, Vector3 o, Vector3 fwd)
        {
            // The route runs along fwd. The aircraft starts 60 behind o and 15 up, and heads for a
            // point 3 past o at the same height. Since sp.forward is a unit vector, these are
            // world distances.
            var spawn = At(B.Obj("AircraftBase", points), o - fwd * 60 + Vector3.up * 15);
            var target = At(B.Obj("AircraftTarget", points), o + fwd * 3 + Vector3.up * 15);
            // The aircraft starts at the spawn point's position; the spawn and target points are
            // kept under the separate points transform.
            var g = At(Box("Aircraft", p, Vector3.zero, new Vector3(6, 1.5f, 6), "AirCraft"), spawn.transform.position);
            B.Add<AircraftTest>(g, a =>
            {
                a.SpawnPoints = spawn.transform; a.TargetPoint = target;
                a.Bomb = B.Prefab(() =>
                {
                    var b = new GameObject("Bomb");
                    b.AddComponent<SphereCollider>().radius = 0.3f;
                    // Unlike the shells, the bomb's Rigidbody keeps its default gravity, so
                    // dropped bombs fall.
                    b.AddComponent<Rigidbody>();
                    B.Add<DisableAirCraftBomb>(b, d => { d.ExplosionPrefab = Fx("BombBlast", 1, true); d.BombExp_Radius = 6; d.BombExp_Effect = 10; d.Bomb_ExpLift = 1; d.Disable_Delay = 3; });
                    return b;
                });
                a.CrashParticle = Fx("AircraftFire", 3); a.ExplosionPrefab = Fx("AircraftBlast", 2, true);
                a.Plane_Health = 100; a.Bomb_Delay = 1; a.Aircraft_Speed = 0.2f; a.Start_Delay = 1;
            });
            return g;
        }

        static GameObject Bullet()
        {
            // The flyer bullet carries only rocketLifetime, with no collider or Rigidbody. Both
            // the drone and the helicopter fire it.
            return B.Prefab(() => { var b = new GameObject("FlyerBullet"); b.AddComponent<rocketLifetime>(); return b; });
        }

        // A drone: DroneManager reads its body, tail and wings as children 1, 2 and 10.
        static GameObject Drone(Transform p, Vector3 pos)
        {
            var g = At(Box("Drone", p, Vector3.zero, new Vector3(2, 0.6f, 2), "Drone"), pos);
            GameObject[] c = new GameObject[11];
            string[] names = { "Bullet_Pos1", "Body", "Tail", "Bullet_Pos2", "Rotor1", "Rotor2", "Rotor3", "Rotor4", "Camera", "Lights", "Wings" };
            // Children are made in the order of names, which fixes their child indices. The z
            // offset cycles -0.8, 0, 0.8 with i % 3. So Bullet_Pos1 (i = 0) lands at (-0.5, -0.2,
            // -0.8) and Bullet_Pos2 (i = 3) at (0.5, -0.2, -0.8).
            for (int i = 0; i < 11; i++) c[i] = B.Obj(names[i], g.transform, new Vector3(i == 0 ? -0.5f : i == 3 ? 0.5f : 0, -0.2f, 0.8f * (i % 3 - 1)));
            g.AddComponent<MapMarker>();
            var d = B.Add<DroneManager>(g, m =>
            {
                m.Bullet = Bullet(); m.Bullet_Pos1 = c[0]; m.Bullet_Pos2 = c[3];
                m.Muzzle_Effect = Fx("DroneMuzzle"); m.CrashParticle = Fx("DroneFire", 3);
                m.DroneHealth = 50; m.Dronespeed = 0.005f; m.OffsetDistance = 12; m.ShootHoverspeed = 1;
                m.SideHoverMovementOffset = 4; m.ForwardHoverMovementOffset = 1; m.DroneStartDelay = 1;
            });
            // The curves and the Drone transform are assigned by member name, apart from the
            // configuration lambda. The first curve rises from 0 to 1; the second holds at 1.
            B.Set(d, "mAnimationCurves", new[] { Curve(0, 1), Curve(1, 1) });
            B.Set(d, "Drone", g.transform);
            return g;
        }

        static GameObject Helicopter(Transform p, Vector3 pos)
        {
            var g = At(Box("Helicopter", p, Vector3.zero, new Vector3(3, 2, 8), "Helicopter"), pos);
            var m1 = B.Obj("Bullet_Pos1", g.transform, new Vector3(-1.5f, -0.5f, 2));
            var m2 = B.Obj("Bullet_Pos2", g.transform, new Vector3(1.5f, -0.5f, 2));
            // The rotor turns 720 degrees a second about its vertical axis, which is two turns per
            // second.
            B.Add<AutoMoveAndRotate>(B.Obj("Rotor", g.transform, new Vector3(0, 1.2f, 0)), r => r.rotateDegreesPerSecond.value = new Vector3(0, 720, 0));
            g.AddComponent<MapMarker>();
            var h = B.Add<HelicopterManager>(g, m =>
            {
                m.Bullet = Bullet(); m.Bullet_Pos1 = m1; m.Bullet_Pos2 = m2;
                m.Muzzle_Effect = Fx("HeliMuzzle"); m.CrashParticle = Fx("HeliFire", 3);
                m.HelicopterHealth = 60; m.Helicopterspeed = 0.004f; m.OffsetDistance = 15; m.ShootHoverspeed = 1;
                m.SideHoverMovementOffset = 6; m.ForwardHoverMovementOffset = 2; m.HelicopterStartDelay = 8;
            });
            // Unlike the drone's, the first curve here falls from 0 to -1.
            B.Set(h, "mAnimationCurves", new[] { Curve(0, -1), Curve(1, 1) });
            B.Set(h, "Helicopter", g.transform);
            return g;
        }

        // A gun as the player's are built: WeaponManger with its muzzle, impacts and tracer.
        static WeaponManger Gun(GameObject g, int magazine, float delay)
        {
            var mz = B.Obj("Muzzle", g.transform, new Vector3(0, 0, 1));
            var w = B.Add<WeaponManger>(g, x =>
            {
                x.Is_ReadyToFire = true; x.MagazineSize = magazine; x.BulletDelay = delay; x.MuzzleSplashPos = mz;
                // All four surface impacts share one effect. Blood gets six separate effects,
                // named Blood0 to Blood5.
                x.MuzzleSplash = Fx("VulcanFlash", 0.1f); x.Imapact_SoftBody = x.Imapact_Iron = x.Imapact_Wood = x.Imapact_Concrete = Fx("Impact");
                x.Impacts_Blood = new GameObject[6]; for (int i = 0; i < 6; i++) x.Impacts_Blood[i] = Fx("Blood" + i);
                x.BulletLine = Fx("Tracer", 0.1f); x._fDamageval = 20;
            });
            // The Animator is added after the WeaponManger has been configured.
            g.AddComponent<Animator>();
            return w;
        }

        static GameObject Vulcan(Transform p, Vector3 pos, float yaw)
        {
            var g = At(B.Obj("VulcanGun", p), pos, yaw);
            // The trigger box is the first child made under the vulcan root. Level 10 reads
            // GetChild(0) as the vulcan position, so it must stay first.
            Box("VulcanGun_Point", g.transform, Vector3.zero, new Vector3(1.5f, 2, 1.5f), "VulcanGun_Point", true);
            var stand = B.Obj("Stand", g.transform, new Vector3(0, 1.2f, 1));
            var barrel = B.Obj("Vulcan_Barrel", stand.transform, new Vector3(0, 0, 0.8f));
            barrel.AddComponent<AutoMoveAndRotate>();
            var dummy = B.Obj("Vulcan_GunDummy", stand.transform);
            var gun = B.Obj("Vulcan_Gun", stand.transform);
            // The gun has 1000 rounds with no delay between bullets. It starts inactive, next to
            // an empty dummy under the same stand, and VulcanManager is handed both.
            Gun(gun, 1000, 0);
            gun.SetActive(false);
            var cam = B.Obj("Vulcan_Camera", g.transform, new Vector3(0, 2.2f, -0.5f));
            cam.tag = "MainCamera";
            // The vulcan camera is tagged MainCamera but starts disabled.
            cam.AddComponent<Camera>().enabled = false;
            B.Add<VulcanManager>(g, v =>
            {
                v.Vulcan_Barrel = barrel; v.Vulcan_Gun = gun; v.Vulcan_GunDummy = dummy; v.Vulcan_Camera = cam;
                // The gun heats over 15 and cools down over 5.
                v.HeatTime = 15; v.CoolDownTime = 5; v.Is_VulcanCanFire = true;
            });
            return g;
        }

        /// <summary>
        /// A bot's index in this array is its kind. Character5 is kind 0 and AIPlayer4 is kind 4.
        /// </summary>
        static readonly string[] BotNames = { "Character5", "AIPlayer1", "AIPlayer2", "AIPlayer3", "AIPlayer4" };

        // A Tactical Shooter AI bot as its prefab holds it: brain, parts, health with hit boxes, AIproperties.
        static GameObject Bot(string name, int kind)
        {
            return B.Prefab(() =>
            {
                var g = new GameObject(name);
                var agent = g.AddComponent<UnityEngine.AI.NavMeshAgent>();
                agent.speed = 3.5f;
                var brain = g.AddComponent<BaseScript>();
                brain.patrolNodes = new Transform[1]; brain.myIdleBehaviour = BaseScript.IdleBehaviour.Search;
                g.AddComponent<RotateToAimGunScript>(); g.AddComponent<SoundScript>(); g.AddComponent<CoverFinderScript>();
                g.AddComponent<GunScript>(); g.AddComponent<AnimationScript>(); g.AddComponent<TargetScript>();
                var hp = g.AddComponent<HealthScript>();
                var model = B.Obj("Model", g.transform);
                // Head, body and legs boxes sit at heights 1.7, 1.0 and 0.3 and are tagged HitBox.
                // Each HitBox reports to the one HealthScript, and only the head is flagged.
                var head = Box(name + "_Head", g.transform, new Vector3(0, 1.7f, 0), new Vector3(0.3f, 0.3f, 0.3f), "HitBox");
                var body = Box(name + "_Body", g.transform, new Vector3(0, 1.0f, 0), new Vector3(0.6f, 1.1f, 0.4f), "HitBox");
                var legs = Box(name + "_Legs", g.transform, new Vector3(0, 0.3f, 0), new Vector3(0.5f, 0.6f, 0.3f), "HitBox");
                B.Add<HitBox>(head, h => { h.myScript = hp; h.IsHead = true; });
                B.Add<HitBox>(body, h => h.myScript = hp);
                B.Add<HitBox>(legs, h => h.myScript = hp);
                // collidersToEnable lists the same three hit box colliders.
                hp.collidersToEnable = new Collider[] { head.GetComponent<Collider>(), body.GetComponent<Collider>(), legs.GetComponent<Collider>() };
                B.Add<AIproperties>(g, a =>
                {
                    // Character5 is named "Captain Rex"; the others become "Raider 1" to "Raider
                    // 4" by kind.
                    a.AIanim = model.AddComponent<Animator>(); a.IsHuman = true; a.PlayerName = name == "Character5" ? "Captain Rex" : "Raider " + kind;
                    // The bullet type is kind * 2, so kinds 0 to 4 map to enum values 0, 2, 4, 6
                    // and 8.
                    a.PlayerImage = new Sprite { name = name }; a._Currentbullettype = (AIproperties.Bullettype)(kind * 2);
                    a.Guneffects = B.Obj("GunEffects", g.transform); a.Botdeadparticle = Fx("BotDead"); a.Stopingdistance = 1;
                });
                return g;
            });
        }

        static GameObject Spawner(Transform p, string n, Vector3 pos, Vector3 node, bool playerTeam)
        {
            // The patrol node is a sibling of the spawner under p, not its child.
            var nd = At(B.Obj(n + "_Node", p), node);
            return B.Add<CreateAIplayer>(At(B.Obj(n, p), pos), c =>
            {
                // The player team spawns followers; the AI team spawns tactical players.
                c.Patrolingnode = nd; c._Currentplayerteamtype = playerTeam ? CreateAIplayer.PlayerTeam.PlayerTeam : CreateAIplayer.PlayerTeam.AIplayerTeam;
                c.Currentplayertype = playerTeam ? CreateAIplayer.AItype.Followplayer : CreateAIplayer.AItype.Tacticalplayer;
            }).gameObject;
        }

        static GameObject Barrel(Transform p, Vector3 pos)
        {
            var g = At(Box("Barrel", p, Vector3.zero, new Vector3(0.8f, 1.2f, 0.8f), "Barrel_Exp"), pos);
            // Barrels blast with radius 6 and health 100, and are tagged Barrel_Exp.
            B.Add<BarrelManager>(g, b => { b.BarrelExp_Radius = 6; b.BarrelExp_Effect = 10; b.BarrelExp_Lift = 1; b.BarrelExpParticle = Fx("BarrelBlast", 1, true); b.Barrel_Health = 100; });
            return g;
        }

        /// <summary>
        /// Offsets are given in sp's own frame, rotated by sp.rotation and added to its position.
        /// For example, if sp faces world +x (yaw 90), Ahead(sp, 0, 0, 10) is 10 along +x from it.
        /// </summary>
        static Vector3 Ahead(Transform sp, float right, float up, float fwd) { return sp.position + sp.rotation * new Vector3(right, up, fwd); }

        public static void Build(LevelParts parts)
        {
            var lm = Object.FindObjectOfType<LevelManager>();
            // Uses LevelManager's LevelPositions[n - 1] only when a LevelManager exists, the array
            // holds at least n entries and that entry is set. Otherwise it falls back to the level
            // object itself.
            System.Func<int, Transform> spawn = n => lm != null && lm.LevelPositions.Length >= n && lm.LevelPositions[n - 1] != null ? lm.LevelPositions[n - 1].transform : parts.Levels[n - 1].transform;
            System.Func<int, Transform> level = n => parts.Levels[n - 1].transform;
            // Each bot is registered under its own name, with its array index as its kind.
            foreach (var n in BotNames) Engine.RegisterResource(n, Bot(n, System.Array.IndexOf(BotNames, n)));
            // Build expects a PlayAreaManager in the scene; without one this line throws.
            var lf = Object.FindObjectOfType<PlayAreaManager>().Obj_LF.transform;
            B.Add<Tween_LF>(lf.gameObject, t =>
            {
                // The LF_Panel/LF_Title path must exist under Obj_LF. The title starts at zero
                // scale and the down panel starts at (-800, -200).
                t.Ttl = lf.Find("LF_Panel/LF_Title").gameObject; t.Ttl.transform.localScale = Vector3.zero;
                t.DownPanel = B.Ui("LF_DownPanel", lf); t.DownPanel.transform.localPosition = new Vector3(-800, -200, 0);
                t.Mask_LF = B.Ui("Mask_LF", lf);
            });

            // Level 7: a tank and a gun truck.
            var sp = spawn(7); float yaw = sp.eulerAngles.y;
            var en = Wave(level(7).gameObject);
            Tank(en, Ahead(sp, -8, 0.05f, 25), yaw + 180);
            // The truck is sqrt(8² + 38²) ≈ 38.8 from the spawn. Its range is cut to 30, so it
            // starts out of range, while the tank at ≈ 26.2 starts within 40.
            Truck(en, Ahead(sp, 8, 0.05f, 38), yaw + 180).GetComponent<VehicleAmmoManager>().Fire_Range = 30;

            // Level 8: an aircraft.
            sp = spawn(8);
            en = Wave(level(8).gameObject);
            // AirRoute sits at the world origin, so the route points' local and world positions
            // agree.
            Aircraft(en, At(B.Obj("AirRoute", level(8)), Vector3.zero).transform, sp.position, sp.forward);

            // Level 9: a drone and a helicopter, the wave of its Level_Info.
            sp = spawn(9);
            // Level 9's LevelInfo wave stays empty. Its flyers go under Flyers and into the
            // Level_Info "Air" wave.
            Wave(level(9).gameObject);
            var fl = B.Obj("Flyers", level(9)).transform;
            Air(level(9).gameObject, Drone(fl, Ahead(sp, -10, 20, 60)), Helicopter(fl, Ahead(sp, 12, 25, 70)));

            // Level 10: the vulcan gun, a tank out of its range in the line of fire, a soldier far off.
            sp = spawn(10); yaw = sp.eulerAngles.y;
            en = Wave(level(10).gameObject);
            // The vulcan is parented to the level, not to the wave's enemies.
            var vg = Vulcan(level(10), Ahead(sp, 0, 0, 4), yaw);
            // The tank is 50 ahead and the vulcan 4 ahead on the same line, 46 apart, which is
            // beyond the tank's fire range of 40.
            Tank(en, Ahead(sp, 0, 0.05f, 50), yaw + 180);
            // The soldier is sqrt(30² + 90²) ≈ 94.9 from the spawn.
            Scenes.Soldier(en, Ahead(sp, 30, 0, 90), "L10_Soldier", EnemyStatus.NextState.StandandFire, level(10), 0);
            var l10 = level(10).GetComponent<LevelInfo>();
            l10.mb_VulcanNeed = true; l10.mg_VulcanGun = vg; l10._tVulcanPos = vg.transform.GetChild(0);

            // Level 12: the AI squad.
            sp = spawn(12);
            Wave(level(12).gameObject);
            var sq = B.Obj("Squad", level(12));
            // The squad's HUD panel is built on parts.Hud and is the only entry in SquadHud's
            // EnableAI list.
            var hud = B.Ui("SquadPanel", parts.Hud, false);
            B.Add<UIcontrol>(hud, u => { u.PlayerTeamImages = new[] { B.Image("BotImage", hud.transform) }; u.PlayerTeamNames = new[] { B.Text("BotName", hud.transform) }; });
            B.Add<EnableAI>(B.Obj("SquadHud", sq.transform), e => e.mlist_AI = new List<GameObject> { hud });
            // The player team spawns 2 ahead, with its node at 10. The two AI teams spawn 40
            // ahead, 6 to each side, with nodes at 20. The barrel sits between them, at 20.
            Spawner(sq.transform, "SpawnPlayerTeam", Ahead(sp, 2, 0, 2), Ahead(sp, 2, 0, 10), true);
            Spawner(sq.transform, "SpawnAITeam1", Ahead(sp, -6, 0, 40), Ahead(sp, -3, 0, 20), false);
            Spawner(sq.transform, "SpawnAITeam2", Ahead(sp, 6, 0, 40), Ahead(sp, 3, 0, 20), false);
            Barrel(sq.transform, Ahead(sp, 0, 0, 20));
            var cap = B.Obj("Captain", sq.transform).AddComponent<CaptainScript>();
            // The captain leads two formation followers, each on its own child object.
            B.Add<SquadMemberSetter>(cap.gameObject, s => { s.captain = cap; s.squadMembers = new[] { B.Obj("Member1", sq.transform).AddComponent<FormationFollower>(), B.Obj("Member2", sq.transform).AddComponent<FormationFollower>() }; });
            // The flanking route runs along the left side, 10 out, from 15 to 30 ahead.
            B.Add<FlankingRoute>(B.Obj("FlankRoute", sq.transform), f => f.route = new[] { At(B.Obj("Flank1", sq.transform), Ahead(sp, -10, 0, 15)).transform, At(B.Obj("Flank2", sq.transform), Ahead(sp, -10, 0, 30)).transform });

            // Level 11: a sniper range, a tank far off.
            sp = spawn(11);
            // At 60 ahead, the tank starts well outside its fire range of 40.
            Tank(Wave(level(11).gameObject), Ahead(sp, 0, 0.05f, 60), sp.eulerAngles.y + 180);

            // Level 13: scene pieces.
            Pieces(level(13), spawn(13));

            // Level 14: a tank, a gun truck and an aircraft at once; level 15: a lone drone.
            sp = spawn(14); yaw = sp.eulerAngles.y;
            en = Wave(level(14).gameObject);
            Tank(en, Ahead(sp, -10, 0.05f, 35), yaw + 180);
            Truck(en, Ahead(sp, 10, 0.05f, 30), yaw + 180);
            Aircraft(en, At(B.Obj("AirRoute", level(14)), Vector3.zero).transform, sp.position, sp.forward);
            sp = spawn(15);
            Wave(level(15).gameObject);
            fl = B.Obj("Flyers", level(15)).transform;
            // As in level 9, the drone goes into Level_Info's "Air" wave rather than LevelInfo's.
            Air(level(15).gameObject, Drone(fl, Ahead(sp, 0, 20, 60)));
        }

        static void Pieces(Transform lv, Transform sp)
        {
            // Wave must run first: it clears the level and creates the wave that becomes index 0
            // of the final wave list.
            var en = Wave(lv.gameObject);
            var door = Box("DoorTrigger", lv, Vector3.zero, new Vector3(3, 3, 2), null, true);
            At(door, Ahead(sp, 0, 1.5f, 3), sp.eulerAngles.y);
            // The leaf sits 1.5 left of centre, at the edge of the 3-wide trigger, and DoorRotate
            // turns it.
            var leaf = B.Obj("Door", door.transform, new Vector3(-1.5f, 0, 0));
            B.Add<DoorRotate>(door, d => d.Rotate_obj = leaf);
            B.Add<RotateObject>(At(B.Obj("RadarDish", lv), Ahead(sp, -6, 3, 12)), r => r.RoteationSpeed = 90);
            B.Add<Disableit>(At(B.Obj("Flare", lv), Ahead(sp, 3, 2, 10)), d => d.Timedelay = 3);
            B.Add<DestroyAfter>(At(B.Obj("Smoke", lv), Ahead(sp, -3, 1, 10)), d => d.destroyAfter = 5);
            var fire = At(B.Obj("Campfire", lv), Ahead(sp, 5, 0, 8));
            // The campfire has its own particle system, lasting 2 with particles living 1, and
            // auto-destructs like the Fx effects.
            var ps = fire.AddComponent<ParticleSystem>(); ps.loop = false; ps.duration = 2; ps.startLifetime = 1;
            fire.AddComponent<WFX_AutoDestructShuriken>();
            var shake = At(B.Obj("QuakeCam", lv), Ahead(sp, 0, 2, -2));
            // The shake camera starts disabled and shakes within 0.2 on each axis.
            shake.AddComponent<Camera>().enabled = false;
            B.Add<ShakeCamera>(shake, c => { c.positionShakeSpeed = 20; c.positionShakeRange = new Vector3(0.2f, 0.2f, 0.2f); });
            // The crouch cover is a trigger tagged CrouchPoint, placed under Covers at the origin
            // and then moved to its spot.
            var cp = Box("CrouchCover", At(B.Obj("Covers", lv), Vector3.zero).transform, Vector3.zero, new Vector3(1.5f, 2, 1.5f), "CrouchPoint", true);
            At(cp, Ahead(sp, -4, 0, 8));
            for (int i = 0; i < 2; i++) B.Obj("Glow" + i, cp.transform).AddComponent<ParticleSystem>();
            B.Add<CrouchPointsManager>(cp, c => c.DistanceMax = 10);
            Tank(en, Ahead(sp, 6, 0.05f, 40), sp.eulerAngles.y + 180);
            var crates = new[] { At(B.Obj("Crate1", lv), Ahead(sp, 2, 0, 20)), At(B.Obj("Crate2", lv), Ahead(sp, -2, 0, 20)) };
            var w2 = B.Obj("Wave2", lv);
            // Wave2 and its spawner both start inactive. EnableAI on Wave2 lists the spawner, and
            // DestroyGameObject on Wave2 is given the two crates.
            w2.SetActive(false);
            var en2 = At(B.Obj("Enemies", w2.transform), Vector3.zero);
            var spawner = B.Add<EnemyCreate>(At(B.Obj("EnemySpawn", en2.transform), Ahead(sp, 4, 0, 30), sp.eulerAngles.y + 180), e => e.m_AIType = EnemyCreate.e_AIType.Human).gameObject;
            spawner.SetActive(false);
            B.Add<EnableAI>(w2, e => e.mlist_AI = new List<GameObject> { spawner });
            B.Add<DestroyGameObject>(w2, d => d.DelObj = crates);
            var li = lv.GetComponent<LevelInfo>();
            // The wave list is rebuilt, keeping Wave's first entry and appending Wave2. Wave2 has
            // an empty enemy list and a player position 16 ahead.
            li.m_LevelData.m_Waves = new[] { li.m_LevelData.m_Waves[0], new LevelInfo.Waves { mg_WaveObj = w2, mg_EnemyObj = en2, mlist_Enemies = new List<GameObject>(), mt_PlayerPos = At(B.Obj("Wave2_PlayerPos", lv), Ahead(sp, 0, 0, 16)).transform } };
        }
    }
}
