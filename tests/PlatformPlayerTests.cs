/*
 * Checks the platform player: moving with on-screen buttons, casting, jumping and double jumping,
 * the charged-spell mode, health from enemies, stars and kill zones, the camera limits, the start
 * screen and HarryDouble's death. Build.PlatformPlayer supplies the wired player, and ButtonP,
 * HealthBar, CameraSmooth and StartScreen are added beside it as a scene would. Each test runs its
 * stages in order and reads state earlier stages left, such as the facing direction used when
 * casting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlatformPlayerTests
{
    [Fact]
    public void PlayerMovesJumpsCastsAndSwapsControls()
    {
        Build.Reset();
        Build.Managers();
        Build.Ground();
        PlatformerPlayer player = Build.PlatformPlayer();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        ButtonP right = Build.Make<ButtonP>("Right");
        right.horizontal = 1;
        ButtonP left = Build.Make<ButtonP>("Left");
        left.horizontal = -1;
        // charged is static, so it is cleared before the player starts and the toggle check below
        // begins from false.
        Draggable.charged = false;
        Host.Step();

        // Holding a button gives its horizontal value times 3 as x velocity: 1 gives 3, -1 gives
        // -3, and releasing both brings it back to 0.
        Host.PointerDown(right.gameObject);
        Host.Step(2);
        Assert.Equal(3, body.velocity.x);
        Host.PointerUp(right.gameObject);
        Host.PointerDown(left.gameObject);
        Host.Step(2);
        Assert.Equal(-3, body.velocity.x);
        // Facing left flips localScale.x negative and shows coverScar.
        Assert.True(player.transform.localScale.x < 0 && player.coverScar.activeSelf);
        Host.PointerUp(left.gameObject);
        Host.Step();
        Assert.Equal(0, body.velocity.x);

        // The spell leaves the way the player faces, and not while the spell animation plays.
        player.HandleInput();
        Host.Step();
        Assert.True(player.spellPart.activeSelf);
        // The player was last facing left, so the spell body moves at -6.
        Assert.Equal(-6, player.spellPart.GetComponent<Rigidbody2D>().velocity.x);
        player.spellPart.GetComponent<Rigidbody2D>().velocity = new Vector2();
        // With the animator in the spell state, a second cast leaves the zeroed velocity
        // unchanged.
        Host.SetState(player.GetComponent<Animator>(), "cast", "spell");
        player.HandleInput();
        Host.Step();
        Assert.Equal(0, player.spellPart.GetComponent<Rigidbody2D>().velocity.x);

        // A grounded jump sets y velocity 6, and the player is airborne ten steps later.
        player.Jump();
        Host.Step();
        Assert.Equal(6, body.velocity.y, 3);
        Host.Step(10);
        Assert.False(player.isGrounded);
        player.Jump();
        Host.Step();
        Assert.Equal(6, body.velocity.y, 3);
        player.canDoubleJump = true;
        player.Jump();
        player.Jump();
        // With canDoubleJump set, two calls in a row leave y velocity at 4.8.
        Assert.Equal(4.8f, body.velocity.y, 3);

        // chargedSpell toggles the static charged flag, hiding the jump, move and spell buttons
        // while it is on and showing jump and spell again when it is off.
        player.chargedSpell();
        Assert.True(Draggable.charged);
        Assert.False(player.jump.activeSelf || player.left.activeSelf || player.right.activeSelf || player.spell.activeSelf);
        player.chargedSpell();
        Assert.False(Draggable.charged);
        Assert.True(player.jump.activeSelf && player.spell.activeSelf);
    }

    [Fact]
    public void StarsHealEnemiesHurtOncePerCooldownAndAKillZoneKills()
    {
        Build.Reset();
        SoundManager sound = Build.Managers();
        PlatformerPlayer player = Build.PlatformPlayer();
        HealthBar fill = Build.Make<Image>("Fill").gameObject.AddComponent<HealthBar>();
        fill.healthBar = player.healthBar;
        fill.colorA = Color.red;
        fill.colorB = Color.green;
        GameObject enemy = Build.Box("Enemy", "enemy");
        GameObject star = Build.Box("Star", "star");
        GameObject kill = Build.Box("Kill", "kill");
        Host.Step();

        // Enter takes health to 9 at once; sixty steps of Stay cost only two more points, so Stay
        // damage waits out a cooldown between hits.
        Host.Collide("Enter", player.gameObject, enemy);
        Assert.Equal(9, player.healthBar.value);
        for (int i = 0; i < 60; i++)
        {
            Host.Step();
            Host.Collide("Stay", player.gameObject, enemy);
        }
        Assert.Equal(7, player.healthBar.value);
        Host.Collide("Exit", player.gameObject, enemy);
        // A star heals 0.5 and is hidden; the fill colour lerped by 0.75 for a health of 7.5 fits
        // a maximum of 10.
        Host.Trigger("Enter", player.gameObject, star);
        Assert.Equal(7.5f, player.healthBar.value);
        Assert.False(star.activeSelf);
        Host.Step();
        Assert.Equal(Color.Lerp(Color.red, Color.green, 0.75f), fill.GetComponent<Image>().color);

        // Forty-five steps inside the kill zone are not yet fatal and ten more are; the die clip
        // goes to efxSourceB once, so clearing it keeps it clear for five more steps.
        for (int i = 0; i < 45; i++)
        {
            Host.Step();
            Host.Trigger("Stay", player.gameObject, kill);
        }
        Assert.False(player.dead);
        for (int i = 0; i < 10; i++)
        {
            Host.Step();
            Host.Trigger("Stay", player.gameObject, kill);
        }
        Host.Step();
        Assert.True(player.dead);
        Assert.Same(player.dieClip, sound.efxSourceB.clip);
        sound.efxSourceB.clip = null;
        Host.Step(5);
        Assert.Null(sound.efxSourceB.clip);
    }

    [Fact]
    public void CameraStaysInsideTheCornersAndTimeWaitsForTheFirstTap()
    {
        Build.Reset();
        Build.Managers();
        PlatformerPlayer player = Build.PlatformPlayer();
        CameraSmooth follow = Build.Make<Camera>("Camera", "MainCamera").gameObject.AddComponent<CameraSmooth>();
        follow.player = player;
        follow.corner1 = Build.Make("Corner1", "Untagged", -10, -5).transform;
        follow.corner2 = Build.Make("Corner2", "Untagged", 30, 20).transform;
        StartScreen start = Build.Make<SpriteRenderer>("StartScreen").gameObject.AddComponent<StartScreen>();
        // The start screen holds time at 0 until a tap without the extra flag, then hides its
        // sprite.
        Host.Step();
        Assert.Equal(0, Time.timeScale);
        Host.Tap(10, 10, true);
        Assert.Equal(0, Time.timeScale);
        Host.Tap(10, 10);
        Assert.Equal(1, Time.timeScale);
        Assert.False(start.GetComponent<SpriteRenderer>().enabled);

        // The view is 6 by 10 units: the camera keeps 3 and 5 units inside the corners.
        player.transform.position = new Vector3(-50, -50, 0);
        Host.Step();
        // Pulled toward (-50, -50), the camera stops at -10 + 3 = -7 and -5 + 5 = 0; at x = 50 it
        // stops at 30 − 3 = 27.
        Assert.Equal(new Vector3(-7, 0, 0), follow.transform.position);
        player.transform.position = new Vector3(50, 0, 0);
        Host.Step();
        Assert.Equal(27, follow.transform.position.x);

        // HarryDouble's death stops time.
        GameObject other = Build.Make("Harry");
        Rigidbody2D body = other.AddComponent<Rigidbody2D>();
        other.AddComponent<Animator>();
        HarryDouble harry = other.AddComponent<HarryDouble>();
        harry.healthBar = Build.Make<Slider>("HarryHealth");
        harry.spellPart = Build.Make("HarrySpell");
        // An empty groundPoints array is enough for HarryDouble to run; once its health is 0, the
        // next step stops time and turns its body Static.
        harry.groundPoints = new Transform[0];
        Host.Step();
        harry.healthBar.value = 0;
        Host.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
    }
}
