// The host's part of the scene files: each scene the scripts load by name, put together in code with
// the objects, names, tags, components and public-field values of ../shared/scenes.md.
// No game logic lives here; every effect comes from the scripts in src/.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example {
    /// <summary>
    /// AddComponent calls OnEnable at once on an active object, so public fields assigned after it
    /// are still unset inside OnEnable. Start runs later in the same frame, after the whole scene
    /// is built, and sees them.
    /// </summary>
    public static class Scenes {
        public static void RegisterAll() {
            Register("Intro", Intro);
            Register("MainMenu", MainMenu);
            Register("Game", Game);
            Register("GameEnterShip", GameEnterShip);
            Register("Mars", Mars);
            // TheEnd and Youdied share one builder, so both end screens hold the same single Menu
            // button.
            Register("TheEnd", EndScreen);
            Register("Youdied", EndScreen);
        }

        private static void Register(string name, Action build) {
            // SceneManager runs this after clearing every object, so each load prints the scene
            // name and then builds the scene from nothing.
            SceneManager.Register(name, () => {
                Console.WriteLine("scene " + name);
                build();
            });
        }

        private static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null) {
            GameObject o = new GameObject(name) { tag = tag };
            o.transform.position = new Vector2(x, y);
            // The parent is set after the position, and the parent setter keeps the world
            // position, so x and y stay world coordinates even for children.
            if(parent != null) o.transform.parent = parent.transform;
            return o;
        }

        /// <summary>A box collider, a trigger unless it is solid ground or part of the player rig.</summary>
        private static BoxCollider2D Box(GameObject o, float w = 1, float h = 1, bool trigger = true) {
            BoxCollider2D b = o.AddComponent<BoxCollider2D>();
            b.size = new Vector2(w, h);
            b.isTrigger = trigger;
            return b;
        }

        /// <summary>A placeholder text: its object's name, unless told otherwise.</summary>
        private static GameObject Label(string name, float x, float y, string text = null, GameObject parent = null) {
            GameObject o = Obj(name, x, y, parent: parent);
            // An empty string is kept as the text; only null falls back to the name.
            o.AddComponent<TMP_Text>().text = text ?? name;
            return o;
        }

        private static void MainCamera(GameObject target) {
            GameObject cam = Obj("Main Camera", tag: "MainCamera");
            // The camera sits at z -10. CameraBehaviour is added only when there is a target to
            // give it, so Intro and the end screens get a still camera.
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>();
            if(target != null) cam.AddComponent<CameraBehaviour>().target = target;
        }

        private static void Intro() {
            MainCamera(null);
            GameObject intro = Obj("Intro");
            Animator anim = intro.AddComponent<Animator>();
            // The stub Animator reports normalizedTime as elapsed time over clipLength, so
            // ThumbMarsIntro reaches 1 after 3 s, which is 150 frames.
            anim.clipLength = 3;
            anim.Play("ThumbMarsIntro");
            intro.AddComponent<IntroSwitchToScene>().anim = anim;
        }

        private static void MainMenu() {
            GameObject camTarget = Obj("CamTarget", tag: "camTargetMenu");
            MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
            // Each listener is a method of this one MenuManager instance. The buttons are 2 by 0.8
            // and stand one unit apart in y.
            MenuButton("Play", 0, 1, menu.LoadPlayScene, true);
            MenuButton("About", 0, 0, menu.About, true);
            MenuButton("Exit", 0, -1, menu.Exit, true);
            GameObject arrow = Obj("Arrow", -2, 1);
            arrow.AddComponent<SpriteRenderer>().sprite = new Sprite();
            Box(arrow);
            arrow.AddComponent<ArrowSelectBehaviour>();
            GameObject starEnd = Obj("StarEnd", 8, 0);
            Obj("Star", -8, 3).AddComponent<FakeStarAnimation>().end = starEnd;
            // Box returns the collider, so .gameObject reaches the new object and the script is
            // added beside the collider.
            Box(Obj("Back", 26, -3)).gameObject.AddComponent<AboutBack>();
            MainCamera(camTarget);
        }

        private static void MenuButton(string name, float x, float y, Action onClick, bool hoverLabel) {
            GameObject button = Obj(name, x, y);
            Box(button, 2, 0.8f);
            button.AddComponent<Button>().onClick.AddListener(onClick);
            // The label is a child at the button's own position, with the button's name as its
            // text. The end screen passes false and gets no SelectAnim.
            if(hoverLabel) button.AddComponent<SelectAnim>().selectText = Label(name + "Label", x, y, name, button);
        }

        private static void EndScreen() {
            MainCamera(null);
            MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
            MenuButton("Menu", 0, 0, menu.LoadMenu, false);
        }

        private static DialogManager Dialogs(params string[] names) {
            // Builds one manager tagged dialogManager with one child per dialog name. Each child's
            // Dialog takes that name as its content and an empty Text label as its own child.
            GameObject mgr = Obj("DialogManager", tag: "dialogManager");
            DialogManager dm = mgr.AddComponent<DialogManager>();
            foreach(string name in names) {
                GameObject d = Obj(name, parent: mgr);
                Dialog dialog = d.AddComponent<Dialog>();
                dialog.dialogContent = name;
                dialog.dialogText = Label("Text", 0, 0, "", d);
            }
            return dm;
        }

        private static void Game() {
            DialogManager dm = Dialogs("helloWelcome", "WhoIAm", "So", "ToDo");
            Obj("DialogSequence").AddComponent<DialogTriggerScene1>().dialogMgr = dm;
            DialogTrigger sign = Box(Obj("Sign", 5, 0.5f)).gameObject.AddComponent<DialogTrigger>();
            sign.dManager = dm;
            sign.dialogName = "ToDo";
            // LadderTop is 5.5 units above the ladder. The portal below moves the player 10 units
            // right, to PortalExit.
            TeleportAreas ladder = Box(Obj("Ladder", -5, 0.5f)).gameObject.AddComponent<TeleportAreas>();
            ladder.tpWhenClicked = true;
            ladder.location = Obj("LadderTop", -5, 6);
            TeleportAreas portal = Box(Obj("Portal", 10, 0.5f)).gameObject.AddComponent<TeleportAreas>();
            portal.hardTeleport = true;
            portal.setAsActiveWhenTp = true;
            portal.location = Obj("PortalExit", 20, 0.5f);
            Box(Obj("Door", 25, 0.5f)).gameObject.AddComponent<scene1TransitionScene2>();
            PlayerRig();
        }

        private static void GameEnterShip() {
            Dialogs("EnterShip");
            Obj("Intercom").AddComponent<DialogTriggerScene2>();
            // shipHitUI is handed to both ShipScript and sceneEnterShip, so both scripts refer to
            // the one label object.
            GameObject alarm = Label("Alarm", 0, 3), shipHitUI = Label("ShipHitUI", 0, 4);
            ShipScript ship = Obj("Ship", tag: "ship").AddComponent<ShipScript>();
            ship.alarm = alarm;
            ship.shipHitUI = shipHitUI;
            Obj("ShipStart").AddComponent<sceneEnterShip>().shipHit = shipHitUI;
            AsteroidSpawner spawner = Obj("Spawner").AddComponent<AsteroidSpawner>();
            spawner.poolContainer = Obj("Asteroids");
            // Builds three pooled asteroids, Asteroid1 to Asteroid3, at x 30, 32 and 34 (28 + 2i)
            // as children of the Asteroids container. Each gets its own box as coll2d.
            for(int i = 1; i <= 3; i++) {
                GameObject a = Obj("Asteroid" + i, 28 + 2 * i, 2, parent: spawner.poolContainer);
                BoxCollider2D coll = Box(a);
                a.AddComponent<SpriteRenderer>().sprite = new Sprite();
                a.AddComponent<AsteroidScript>().coll2d = coll;
            }
            Obj("ScreenControl").AddComponent<ScreenScript>().screenCursor = Obj("Cursor", 32, 0, "screenCursor");
            GameObject screen = Obj("Screen", 8, 1.5f);
            Box(screen);
            screen.AddComponent<CamLookableAt>().selectText = Label("ScreenLabel", 8, 1.5f);
            GameObject seat = Obj("Seat", -4, 0.5f);
            Box(seat);
            // The seat carries both a BoxCollider2D and a separate Collider component.
            seat.AddComponent<Collider>();
            seat.AddComponent<CanSit>();
            Obj("SitPos", -4, 1, parent: seat);
            Box(Obj("ReactorPart", 3, 0.5f)).gameObject.AddComponent<GetPartToFix>().ItemId = 0;
            Box(Obj("OrbiterPart", 5, 0.5f)).gameObject.AddComponent<GetPartToFix>().ItemId = 1;
            Box(Obj("Hull", -8, 0.5f)).gameObject.AddComponent<ShipOutFix>();
            Box(Obj("ZeroG", 14, 2), 4, 4).gameObject.AddComponent<AreaWithoutGravity>();
            GameObject blow = Obj("Blow", 0, 8);
            // CircleBlow is added first, because the left side is evaluated before the right. Its
            // OnEnable therefore runs while sanim is still unset.
            blow.AddComponent<CircleBlow>().sanim = blow.AddComponent<ScriptAnimator>();
            Box(Obj("Airlock", 18, 0.5f)).gameObject.AddComponent<LoadSceneOnTouch>().sceneName = "Mars";
            PlayerRig();
        }

        private static void Mars() {
            collectableMarsLandplace land = Box(Obj("Landplace", 4, 0.5f)).gameObject.AddComponent<collectableMarsLandplace>();
            MarsShipGoTo marsShip = Box(Obj("MarsShip", -4, 0.5f)).gameObject.AddComponent<MarsShipGoTo>();
            // One chained assignment gives both scripts the same Inventory from the player rig.
            land.playerInv = marsShip.playerInv = PlayerRig();
        }

        /// <summary>
        /// The player, the ground, the health bar, the inventory and the following camera. It is built
        /// last, so that the camera moves after every other script has read the pointer in a frame.
        /// </summary>
        private static Inventory PlayerRig() {
            // The ground is solid, 80 wide and has no Rigidbody2D: the kind of collider that the
            // physics step keeps a dynamic body from moving into vertically.
            Box(Obj("Ground", 0, -0.5f), 80, 1, false);
            // HealthFull's Image starts at fillAmount 1.
            Obj("HealthFull", tag: "healthFullUI").AddComponent<Image>();
            Inventory inv = Obj("Inventory", tag: "playerInv").AddComponent<Inventory>();
            // Within the rig, only the player gets a Rigidbody2D, and its box is solid.
            GameObject player = Obj("Player", 0, 0.5f, "Player");
            player.AddComponent<Rigidbody2D>();
            Box(player, trigger: false);
            player.AddComponent<PlayerController>().jumpForce = 5;
            GameObject skeleton = Obj("PlayerSkeleton", 0, 0.5f, parent: player);
            skeleton.AddComponent<Animator>();
            player.AddComponent<Player>().PlayerSkeleton = skeleton;
            GameObject feet = Obj("Feet", parent: player);
            // Set after parenting, so the feet stay 0.5 below the player as it moves; they start
            // at world (0, 0).
            feet.transform.localPosition = new Vector2(0, -0.5f);
            Box(feet, 0.8f, 0.1f, false);
            // A thin solid box under the player, whose script is pointed back at the Player
            // object.
            feet.AddComponent<PlayerControllerCheckGround>().player = player;
            MainCamera(player);
            return inv;
        }
    }
}
