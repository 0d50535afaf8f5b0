/*
 * Checks the small level pieces one test at a time: a lift turning between low and high points, a
 * plank breaking under the player, a key revealing a portal, a fake wall that fades while the
 * player is inside, decorative movers and a forward ray looking for ground. Each test builds only
 * the objects its piece reads, steps the scene and compares positions, body types, colours,
 * sorting orders or flags.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class LevelPieceTests
{
    [Fact]
    public void MovingPlatformTurnsAndBrokenPlatformFallsThenGoes()
    {
        Build.Reset();
        movingPlatform lift = Build.Make<Rigidbody2D>("Lift").gameObject.AddComponent<movingPlatform>();
        lift.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        lift.low = Build.Make("Low").transform;
        lift.high = Build.Make("High", "Untagged", 0, 2).transform;
        // The lift runs between y = 0 and y = 2 at velocity 1, so its body's y velocity flips sign
        // at each end.
        lift.velocity = 1;
        GameObject holder = Build.Make("Holder");
        // The test checks Holder for destruction, so the break removes the plank's parent and not
        // only the plank.
        GameObject plank = Build.Child(holder, "Plank", "Untagged", 5, 0);
        Rigidbody2D plankBody = plank.AddComponent<Rigidbody2D>();
        BrokenPlatform broken = plank.AddComponent<BrokenPlatform>();
        broken.platfAnim = plank.AddComponent<Animator>();
        broken.timerMax = 0.5f;
        broken.timeToBreak = 0.2f;
        broken.timeToDestroy = 0.5f;
        GameObject player = Build.Box("Player", "Player");
        Host.Step();
        Assert.Equal(1, lift.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(RigidbodyType2D.Static, plankBody.bodyType);

        // One Stay contact starts the countdown: the plank stays Static for twenty steps, is
        // Dynamic and falling straight down at x = 5 twenty steps later, and thirty steps after
        // that Holder is gone.
        Host.Collide("Stay", plank, player);
        Host.Step(20);
        Assert.Equal(RigidbodyType2D.Static, plankBody.bodyType);
        Host.Step(20);
        Assert.Equal(RigidbodyType2D.Dynamic, plankBody.bodyType);
        Assert.True(plank.transform.position.y < 0);
        Assert.Equal(5, plank.transform.position.x);
        Host.Step(30);
        Assert.True(holder == null);

        // By now the lift has turned at High and moves down; a hundred steps later it is moving up
        // again.
        Host.Step(50);
        Assert.Equal(-1, lift.GetComponent<Rigidbody2D>().velocity.y);
        Host.Step(100);
        Assert.Equal(1, lift.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void KeyShowsThePortalAndFakeBaseFadesWhileThePlayerIsInside()
    {
        Build.Reset();
        Build.Managers();
        keyHP key = Build.Box("Key").AddComponent<keyHP>();
        key.portal = Build.Make("Portal");
        GameObject wall = Build.Box("FakeWall");
        wall.AddComponent<Tilemap>();
        TilemapRenderer renderer = wall.AddComponent<TilemapRenderer>();
        fakeBase fake = wall.AddComponent<fakeBase>();
        fake.normal = Color.white;
        fake.active = Color.red;
        GameObject player = Build.Box("Player", "Player");
        Host.Step();
        Assert.False(key.portal.activeSelf);
        // Sorting order 6 is the wall's resting value, and -5 together with the active colour
        // marks the player inside.
        Assert.Equal(6, renderer.sortingOrder);

        Host.Trigger("Enter", player, key.gameObject);
        Assert.True(key.portal.activeSelf);
        // Taking the key shows the portal and hides the key itself.
        Assert.False(key.gameObject.activeSelf);
        Host.Trigger("Enter", player, wall);
        Assert.Equal(Color.red, wall.GetComponent<Tilemap>().color);
        Assert.Equal(-5, renderer.sortingOrder);
        Host.Trigger("Exit", player, wall);
        Assert.Equal(Color.white, wall.GetComponent<Tilemap>().color);
        Assert.Equal(6, renderer.sortingOrder);
    }

    [Fact]
    public void PiecesBobPulseAndSway()
    {
        Build.Reset();
        // The candle starts at y = 1 with vel 2 and distance 0.5, and after twenty steps is
        // expected at 1.8.
        candle candle = Build.Make<candle>("Candle", "Untagged", 0, 1);
        candle.vel = 2;
        candle.distance = 0.5f;
        HatEffect hat = Build.Make<HatEffect>("Hat");
        MovingStar star = Build.Make<MovingStar>("Star");
        skyWindow window = Build.Make<SpriteRenderer>("Window").gameObject.AddComponent<skyWindow>();
        window.colorA = new Color32(0, 0, 0, 255);
        window.colorB = new Color32(255, 255, 255, 255);
        Host.Step(20);
        // At 0.4 s the hat and the star are at the top of their swings.
        Assert.Equal(1.8f, candle.transform.position.y, 3);
        Assert.Equal(1.7f, hat.transform.localScale.x, 3);
        Assert.Equal(Quaternion.Euler(new Vector3(0, 0, -20)).z, star.transform.rotation.z, 3);
        Assert.Equal(0.12f, window.GetComponent<SpriteRenderer>().color.r, 2);
    }

    [Fact]
    public void RaycastForwardSeesGroundAhead()
    {
        Build.Reset();
        RaycastForward ray = Build.Make<RaycastForward>("Eyes");
        // The ray points along +x and reaches 2 units, finding the ground box at x = 1.5; turned
        // 180 degrees it points away and finds nothing.
        ray.rayVector = new Vector3(1, 0, 0);
        ray.maxDistance = 2;
        GameObject ground = Build.Box("Ground", "Untagged", 1.5f, 0);
        Host.Step();
        Assert.True(ray.isGrounded);
        ray.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        Host.Step();
        Assert.False(ray.isGrounded);
    }
}
