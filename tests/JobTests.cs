/*
 * Plays each job of the game end to end. Every test starts from a fresh host through Play's
 * constructor, loads a scene and drives it with text commands such as click, point, press, release
 * and wait. It then checks objects found by name, their components and the lines printed to the
 * captured console. Scene changes are checked through printed "scene" lines. Timing is checked
 * through Time.time and through Until, which gives up after 50 frames for each second asked for.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of ../shared/jobs.md, played through the example's scenes.</summary>
public class JobTests : Play {
    [Fact]
    public void IntroPlaysItsAnimationThenLoadsTheMenu() {
        Assert.True(Get<Animator>("Intro").GetCurrentAnimatorStateInfo(0).IsName("ThumbMarsIntro"));
        // The two waits bracket the switch: no menu line at 2.9 s, one by 3.1 s, so the intro
        // hands over about 3 s in.
        Do("wait 2.9");
        Assert.False(Printed("scene MainMenu"));
        Do("wait 0.2");
        Assert.True(Printed("scene MainMenu"));
    }

    [Fact]
    public void MenuButtonsPlayShowAboutGoBackQuitAndReturn() {
        Load("MainMenu");
        Do("click 0 1", "wait 0.02");
        Assert.True(Printed("scene Game"));
        Load("MainMenu");
        // The button at (0, 0) sends the camera target to x 26, and the camera gets there within 2
        // s; the one at (26, -3) brings both back to 0.
        Do("click 0 0", "wait 2");
        Assert.Equal(new Vector3(26, 0, 0), Find("CamTarget").transform.position);
        Assert.Equal(26, Find("Main Camera").transform.position.x, 1);
        Do("click 26 -3", "wait 2");
        Assert.Equal(new Vector3(0, 0, 0), Find("CamTarget").transform.position);
        Assert.Equal(0, Find("Main Camera").transform.position.x, 1);
        Load("TheEnd");
        Do("click 0 0", "wait 0.02");
        // Counted, not just found: the two Load calls above put the same line out, so a third
        // proves TheEnd's button goes back to the menu.
        Assert.Equal(3, output.ToString().Split('\n').Count(l => l.Trim() == "scene MainMenu"));
        Do("click 0 -1", "wait 1");
        Assert.True(Application.hasQuit);
        Assert.True(Printed("quit"));
    }

    [Fact]
    public void MenuHoverShowsTheLabelAndTheArrow() {
        Load("MainMenu");
        GameObject label = Find("PlayLabel"), arrow = Find("Arrow");
        // Hovering shows the label and lifts it to between 1.2 and 1.9; leaving hides it at once,
        // and a second later it rests at y 1 again.
        Do("point 0 1", "wait 0.5");
        Assert.True(label.activeSelf);
        Assert.InRange(label.transform.position.y, 1.2f, 1.9f);
        Do("point 5 -4");
        Assert.False(label.activeSelf);
        Do("wait 1");
        Assert.Equal(1, label.transform.position.y, 2);
        Assert.Null(arrow.GetComponent<SpriteRenderer>().sprite);
        List<float> xs = new List<float>();
        // The pointer follows the arrow's current x before each reading so it stays on the arrow
        // while it swings; the 60 readings must reach both -3 and -2.
        Do($"point {arrow.transform.position.x} 1");
        for(int i = 0; i < 60; i++) {
            Do($"point {arrow.transform.position.x} 1");
            xs.Add(arrow.transform.position.x);
            Assert.NotNull(arrow.GetComponent<SpriteRenderer>().sprite);
        }
        Assert.Equal(-3, xs.Min(), 2);
        Assert.Equal(-2, xs.Max(), 2);
        Do("point 5 -4", "wait 0.1");
        Assert.Null(arrow.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void StarDriftsRightAndJumpsBackAtTheEnd() {
        Load("MainMenu");
        Transform star = Find("Star").transform;
        float last = star.position.x;
        // A drop in x between two frames is the jump back; it must come between 30 and 36 s and
        // land at x -8.
        Assert.True(Until(() => {
            bool jumped = star.position.x < last;
            last = star.position.x;
            return jumped;
        }, 40));
        Assert.Equal(-8, star.position.x, 1);
        Assert.InRange(Time.time, 30, 36);
    }

    [Fact]
    public void PlayerWalksTurnsJumpsAndLands() {
        Load("Game");
        Transform player = Find("Player").transform;
        Animator anim = Get<Animator>("PlayerSkeleton");
        PlayerController controller = Get<PlayerController>("Player");
        // Holding d for 0.2 s walks the player to x 3 and turns it to 180 degrees about y; a short
        // press of a turns it back to 0.
        Do("press d", "wait 0.2", "release d");
        Assert.Equal(3, player.position.x, 1);
        Assert.Equal(180, player.eulerAngles.y);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("PlayerWalk"));
        Do("press a", "wait 0.1", "release a", "wait 0.1");
        Assert.Equal(0, player.eulerAngles.y);
        Assert.True(controller.isOnGround);
        Do("press space", "wait 0.2", "release space");
        Assert.True(player.position.y > 1);
        Assert.False(controller.isOnGround);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("PlayerJump"));
        Do("wait 1.5");
        Assert.True(controller.isOnGround);
        Assert.InRange(player.position.y, 0.5f, 0.6f);
    }

    [Fact]
    public void HealthBarFollowsDamageAndDeathLoadsYoudied() {
        Load("Game");
        Player player = Get<Player>("Player");
        // 0.75 fits 5 damage out of a full health of 20, as (20 - 5) / 20; further damage past
        // what is left stops health at 0.
        player.DealDamage(5);
        Do("wait 0.02");
        Assert.Equal(0.75f, Get<Image>("HealthFull").fillAmount);
        player.DealDamage(100);
        Assert.Equal(0, player.health);
        Do("wait 0.04");
        Assert.True(Printed("scene Youdied"));
    }

    [Fact]
    public void CameraFollowsAndLooksAtTheScreenWithZoom() {
        Load("GameEnterShip");
        Camera cam = Get<Camera>("Main Camera");
        // Clicking the screen at (8, 1.5) zooms to size 3 and centres the camera on it; a second
        // click restores size 5.
        Do("point 8 1.5");
        Assert.True(Find("ScreenLabel").activeSelf);
        Do("click 8 1.5", "wait 1.5");
        Assert.Equal(3, cam.orthographicSize);
        Assert.Equal(8, cam.transform.position.x, 1);
        Assert.Equal(1.5f, cam.transform.position.y, 1);
        Do("click 8 1.5");
        Assert.Equal(5, cam.orthographicSize);
        Do("press a", "wait 0.3", "release a", "wait 2");
        Assert.Equal(Find("Player").transform.position.x, cam.transform.position.x, 1);
    }

    [Fact]
    public void DialogsShowInTurnTypedUnderThePlayer() {
        Load("Game");
        string[] names = {"helloWelcome", "WhoIAm", "So", "ToDo"};
        Dictionary<string, List<(int frame, string text)>> seen = names.ToDictionary(n => n, n => new List<(int, string)>());
        Transform player = Find("Player").transform;
        // 250 frames cover all four dialogs, since each starts 50 frames after the one before.
        for(int frame = 0; frame < 250; frame++) {
            Engine.Frame();
            foreach(string n in names.Where(n => Find(n).activeSelf)) {
                string text = Find(n).GetComponent<Dialog>().dialogText.GetComponent<TMP_Text>().text;
                // In the frame it is shown, a dialog has not run yet: no text, not yet under the player.
                if(text == "") continue;
                Assert.Equal(player.position.y - 1.83f, Find(n).transform.position.y, 3);
                seen[n].Add((frame, text));
            }
        }
        for(int i = 0; i < names.Length; i++) {
            List<(int frame, string text)> shown = seen[names[i]];
            // Text must grow one character per frame through every prefix of the name, e.g. "So"
            // shows "S" then "So"; a frame span of count - 1 rules out skipped frames.
            Assert.Equal(Enumerable.Range(1, names[i].Length).Select(k => names[i].Substring(0, k)), shown.Select(s => s.text));
            Assert.Equal(shown.Count - 1, shown.Last().frame - shown[0].frame);
            // Each dialog first shows text exactly 50 frames after the previous one did.
            if(i > 0) Assert.Equal(50, shown[0].frame - seen[names[i - 1]][0].frame);
        }
        Do("press d");
        Assert.True(Until(() => Find("ToDo").activeSelf, 1));
        Do("release d");
        Load("GameEnterShip");
        // On the ship scene, EnterShip appears between 0.9 and 1.1 s after the load.
        Do("wait 0.9");
        Assert.False(Find("EnterShip").activeSelf);
        Do("wait 0.2");
        Assert.True(Find("EnterShip").activeSelf);
    }

    [Fact]
    public void SeatTakesThePlayerAndLetsItGo() {
        Load("GameEnterShip");
        Transform player = Find("Player").transform;
        // The seat at (-4, 0.5) puts the player at (-4, 1) in the same step, plays the sit state
        // and turns off the seat's collider.
        Do("click -4 0.5");
        Assert.Equal(new Vector2(-4, 1), (Vector2) player.position);
        Assert.True(Get<Animator>("PlayerSkeleton").GetCurrentAnimatorStateInfo(0).IsName("PlayerSit"));
        Assert.False(Get<Collider>("Seat").enabled);
        Do("wait 0.5");
        Assert.Equal(new Vector2(-4, 1), (Vector2) player.position);
        Do("click -4 0.5", "press d", "wait 0.5", "release d");
        Assert.True(player.position.x > 0);
    }

    [Fact]
    public void LadderAndPortalTeleportThePlayer() {
        Load("Game");
        Transform player = Find("Player").transform;
        Do("click -5 0.5");
        Assert.Equal(new Vector3(-5, 6, 0), player.position);
        Do("wait 2");
        GameObject exit = Find("PortalExit");
        Assert.False(exit.activeSelf);
        // The portal is reached within 4 s of walking right; player and camera both end at exactly
        // x 20.
        Do("press d");
        Assert.True(Until(() => exit.activeSelf, 4));
        Do("release d");
        Assert.Equal(20, player.position.x);
        Assert.Equal(20, Find("Main Camera").transform.position.x);
    }

    [Fact]
    public void DoorAndAirlockChangeScenes() {
        Load("Game");
        // The door at x 25 loads the ship scene, whose hit UI starts hidden; 2 s further right,
        // Mars is loaded.
        Do("click 25 0.5", "wait 0.02");
        Assert.True(Printed("scene GameEnterShip"));
        Assert.False(Find("ShipHitUI").activeSelf);
        Do("press d", "wait 2", "release d");
        Assert.True(Printed("scene Mars"));
    }

    [Fact]
    public void ZeroGravityAreaMakesThePlayerKinematic() {
        Load("GameEnterShip");
        Transform player = Find("Player").transform;
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        Do("press d");
        // Past x 13.5 a jump makes the body kinematic and keeps y at 0.5; back below x 10 it is
        // dynamic again and can jump.
        Assert.True(Until(() => player.position.x > 13.5f, 2));
        Do("release d", "press space", "wait 0.3", "release space");
        Assert.True(body.isKinematic);
        Assert.Equal(0.5f, player.position.y, 3);
        Do("press a");
        Assert.True(Until(() => player.position.x < 10, 2));
        Do("release a", "wait 0.1");
        Assert.False(body.isKinematic);
        Do("press space", "wait 0.2", "release space");
        Assert.True(player.position.y > 1);
    }

    [Fact]
    public void AsteroidsAppearGrowHitTheShipAndFallToTheCursor() {
        Load("GameEnterShip");
        List<GameObject> pool = Get<AsteroidSpawner>("Spawner").pool;
        ShipScript ship = Get<ShipScript>("Ship");
        GameObject first = pool.Single(a => a.activeSelf);
        Do("wait 1");
        Assert.True(first.transform.localScale.x > 1.04f);
        // The asteroid hits the ship between 5 and 5.1 s, then is hidden with its scale set back
        // to 1.
        Assert.True(Until(() => ship.shipIsHit, 5.1f));
        Assert.InRange(Time.time, 5, 5.1f);
        Assert.False(first.activeSelf);
        Assert.Equal(1, first.transform.localScale.x);

        Assert.True(Until(() => pool.Any(a => a.activeSelf), 5.1f));
        Assert.InRange(Time.time, 5, 10.1f);
        GameObject target = pool.First(a => a.activeSelf);
        Transform cursor = Find("Cursor").transform;
        // The cursor starts at x 32 and moves 0.1 per frame while a key is held, so a target at x
        // 33.5 needs 15 frames of right.
        int steps = (int) System.Math.Round(System.Math.Abs(target.transform.position.x - 32) / 0.1f);
        string key = target.transform.position.x > 32 ? "right" : "left";
        Do("press " + key);
        Frames(steps);
        Do("release " + key, "press up", "wait 0.4");
        Assert.Equal(target.transform.position.x, cursor.position.x, 3);
        Assert.Equal(2, cursor.position.y, 3);
        Assert.False(target.activeSelf);
        Assert.Equal(1, target.transform.localScale.x, 2);

        // Shown again from the pool, an asteroid lives out its time once more and hits the ship.
        Load("GameEnterShip");
        pool = Get<AsteroidSpawner>("Spawner").pool;
        // Dropping the hidden ones leaves pool[0] as the asteroid shown at the start, which must
        // hit the ship again when reshown.
        pool.RemoveAll(a => !a.activeSelf);
        ship = Get<ShipScript>("Ship");
        Assert.True(Until(() => !pool[0].activeSelf, 5.1f));
        ship.shipIsHit = false;
        Assert.True(Until(() => pool[0].activeSelf, 5.1f));
        Assert.True(Until(() => !pool[0].activeSelf, 5.1f));
        Assert.True(ship.shipIsHit);
    }

    [Fact]
    public void HitShipAlarmsShakesHurtsAndMarsComesAtHundredSeconds() {
        Load("GameEnterShip");
        ShipScript ship = Get<ShipScript>("Ship");
        Transform cam = Find("Main Camera").transform;
        Assert.True(Until(() => ship.shipIsHit, 6));
        List<float> xs = new List<float>();
        for(int i = 0; i < 5; i++) {
            Engine.Frame();
            xs.Add(cam.position.x);
        }
        Assert.True(Find("Alarm").activeSelf && Find("ShipHitUI").activeSelf);
        Assert.Contains(xs, x => System.Math.Abs(x) > 0.001f);
        Player player = Get<Player>("Player");
        // The first reading below 20 is already 0, so the hurt comes in one step, between 20 and
        // 20.1 s.
        Assert.True(Until(() => player.health < 20, 15));
        Assert.Equal(0, player.health);
        Assert.InRange(Time.time, 20, 20.1f);
        Do("wait 0.04");
        Assert.True(Printed("scene Youdied"));

        for(int run = 0; run < 2; run++) {
            Load("GameEnterShip");
            ship = Get<ShipScript>("Ship");
            // The condition clears the hit flag every frame and never holds, so each run plays the
            // full 100.1 s.
            Until(() => { ship.shipIsHit = false; return false; }, 100.1f);
        }
        // Two runs but one Mars line, with isInMars left true: the static flag outlives Load, and
        // Play's constructor clears it before each test.
        Assert.Equal(1, output.ToString().Split('\n').Count(l => l.Trim() == "scene Mars"));
        Assert.True(ShipScript.isInMars);
    }

    [Fact]
    public void PartsFillTheInventoryAndRepairTheHitShip() {
        Load("GameEnterShip");
        ShipScript ship = Get<ShipScript>("Ship");
        // The control at (-8, 0.5) does nothing before a hit; after one, it prints Fixing but
        // repairs only once both parts are held.
        Do("click -8 0.5", "wait 0.02");
        Assert.False(Printed("Fixing"));
        Assert.True(Until(() => ship.shipIsHit, 6));
        Do("click -8 0.5");
        Assert.True(Printed("Fixing"));
        Assert.True(ship.shipIsHit);
        Do("click 3 0.5", "click 5 0.5", "wait 0.02");
        Assert.Equal("A part of the reactor A part of the Orbiter ", Get<Inventory>("Inventory").itemsToStr);
        Do("click -8 0.5");
        Assert.False(ship.shipIsHit);
        Do("wait 0.02");
        Assert.Equal("", Get<Inventory>("Inventory").itemsToStr);
    }

    [Fact]
    public void MarsLandLetsTheShipLaunchToTheEnd() {
        Load("Mars");
        // Clicking the ship does nothing until the land at (4, 0.5) is in the inventory; then it
        // loads TheEnd.
        Do("click -4 0.5", "wait 0.1");
        Assert.False(Printed("Launching back"));
        Do("click 4 0.5", "wait 0.02");
        Assert.Equal("Mars land ", Get<Inventory>("Inventory").itemsToStr);
        Do("click -4 0.5", "wait 0.02");
        Assert.True(Printed("Launching back"));
        Assert.True(Printed("scene TheEnd"));
    }

    [Fact]
    public void BlowMovesDownGrowsAndStops() {
        Load("GameEnterShip");
        Transform blow = Find("Blow").transform;
        Do("wait 1");
        // After 1 s the blow sits at (0, 3) with its keyframes used up; another 0.5 s leaves its
        // scale unchanged.
        Assert.Equal(new Vector2(0, 3), (Vector2) blow.position);
        Assert.InRange(blow.localScale.x, 2, 20);
        Assert.True(Printed("End of keyframes"));
        Vector3 scale = blow.localScale;
        Do("wait 0.5");
        Assert.Equal(scale, blow.localScale);
    }
}
