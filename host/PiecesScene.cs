// Scene "Pieces": the small parts that stand apart from the levels: the touch-kit GUI camera, touch
// drag input, the UI handler, the car driven by the axes and touch controls, a retry button, a
// pivot camera rig, the prefs holders and the 2D gun example.
using Examples;
using TouchControlsKit;
using TouchControlsKit.Utils;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameHost
{
    public static partial class Scenes
    {
        static void Pieces()
        {
            // Unity UI buttons such as Btn_Retry get their clicks only through an EventSystem in
            // the scene.
            B.Obj("EventSystem").AddComponent<EventSystem>();
            // The MainCamera tag is what lets Camera.main find this camera.
            var cam = B.Obj("Main Camera", null, new Vector3(0, 3, -10));
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            cam.AddComponent<CamTouchInput>();
            var gui = B.Obj("GuiCamera");
            gui.AddComponent<Camera>().orthographic = true;
            gui.AddComponent<GuiCamera>();
            var ui = B.Ui("UI", null);
            ui.AddComponent<UIHandler>();
            // These controls have no identifier, so TCKInput finds them by GameObject name;
            // TwoDPlayerControl reads "moveJoystick".
            foreach (var n in new[] { "steeringWheel", "moveJoystick" }) B.Ui(n, ui.transform).AddComponent<TCKJoystick>();
            B.Ui("shootButton", ui.transform).AddComponent<TCKButton>();
            // The ground is 1 unit thick and centred at y = -0.5, so its top is at y = 0.
            B.Obj("Ground", null, new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
            var car = B.Obj("Car", null, new Vector3(0, 1.05f, 0));
            // With height 2 and the default centre, the controller's bottom sits at 1.05 - 1 =
            // 0.05, just above the ground.
            car.AddComponent<CharacterController>().height = 2;
            car.AddComponent<CarMove>();
            var hero = B.Obj("TwoDPlayer", null, new Vector3(0, 0, 20));
            hero.AddComponent<Animator>();
            hero.AddComponent<TwoDPlayerControl>();
            var rocket = B.Prefab(() =>
            {
                var r = new GameObject("Rocket");
                r.AddComponent<rocketLifetime>();
                // A gravity scale of 0 keeps the rocket from falling under 2D gravity.
                r.AddComponent<Rigidbody2D>().gravityScale = 0;
                return r;
            }).GetComponent<Rigidbody2D>();
            var retry = B.Obj("Retry").AddComponent<RetryCS>();
            B.Button("Btn_Retry", ui.transform, retry.LoadScene);
            var rig = B.Obj("PivotRig", null, new Vector3(0, 2, -6));
            rig.AddComponent<Pivot>();
            // The nested camera is disabled, so it renders nothing.
            B.Obj("PivotCam", B.Obj("Pivot", rig.transform).transform).AddComponent<Camera>().enabled = false;
            var prefs = B.Obj("GamePrefs");
            prefs.AddComponent<StaticVariables>();
            prefs.AddComponent<MyGamePrefs>();
            // As a child of the 2D player, the gun is mirrored along with it when its x scale
            // flips, and it fires the rocket body built above.
            B.Add<TwoDGun>(B.Obj("Gun", hero.transform, new Vector3(0.5f, 0.2f, 0)), g => g.rocket = rocket);
        }
    }
}
