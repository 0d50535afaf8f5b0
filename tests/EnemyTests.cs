/*
 * Drives the enemy behaviours through fixed numbers of simulated steps and checks positions, flags
 * and destruction after each stage. The theory runs one patrol, contact and kill script over three
 * walker types, patching their fields by name through Host.Set and adding type-specific references
 * only where a type takes them. The facts each build a spider, a dementor and pixie pair, or a
 * shooter and wardrobe from fresh objects after Build.Reset. Each assertion reads state left by
 * the steps before it, so changing a step count or a field value shifts every later expectation.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Theory]
    [InlineData(typeof(enemy))]
    [InlineData(typeof(troll))]
    [InlineData(typeof(spiderWalk))]
    public void WalkersPatrolStopForThePlayerAndDieAfterMaxHit(Type type)
    {
        Build.Reset();
        GameObject walker = Build.Box("Walker", "enemy");
        Animator anim = walker.AddComponent<Animator>();
        // AddComponent<T> is invoked through reflection because the walker type comes from the
        // theory data at run time; the cast to MonoBehaviour is what Host.Set needs to patch
        // fields on it.
        var behaviour = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(walker, null);
        Host.Set(behaviour, "point1", Build.Make("Point1").transform);
        // The patrol runs between x = 0 and x = 2 on the same row, so each later check on
        // position.x reads how far along that segment the walker is.
        Host.Set(behaviour, "point2", Build.Make("Point2", "Untagged", 2, 0).transform);
        Host.Set(behaviour, "delayMax", 0.5f);
        Host.Set(behaviour, "velocity", 1f);
        Host.Set(behaviour, "maxHit", 2);
        // Only enemy is given no anim, and only troll gets a bat collider, so the set of patched
        // fields differs per type.
        if (type != typeof(enemy)) Host.Set(behaviour, "anim", anim);
        if (type == typeof(troll)) Host.Set(behaviour, "bat", Build.Box("Bat").GetComponent<BoxCollider2D>());
        GameObject player = Build.Box("Player", "Player");
        GameObject spell = Build.Box("Spell", "spell");

        // The step counts put the walker about halfway along, then at point2, then back at point1,
        // then still at point1, then moving off again; changing delayMax or velocity moves every
        // one of these checkpoints.
        Host.Step(26);
        Assert.InRange(walker.transform.position.x, 0.9f, 1.1f);
        Host.Step(25);
        Assert.Equal(2, walker.transform.position.x, 3);
        Host.Step(50);
        Assert.Equal(0, walker.transform.position.x, 3);
        Host.Step(20);
        Assert.Equal(0, walker.transform.position.x, 3);
        Host.Step(20);
        // x records where the walker stands before the player touches it, so the contact block can
        // check that it has not moved.
        float x = walker.transform.position.x;
        Assert.True(x > 0);

        // Enter followed by a Stay on every step keeps the contact alive, and the walker must hold
        // still for all ten steps.
        Host.Collide("Enter", player, walker);
        for (int i = 0; i < 10; i++)
        {
            Host.Step();
            Host.Collide("Stay", player, walker);
        }
        Assert.Equal(x, walker.transform.position.x);
        // After Exit the walker resumes its patrol, and five steps are enough to carry it past x.
        Host.Collide("Exit", player, walker);
        Host.Step(5);
        Assert.True(walker.transform.position.x > x);

        // Killed while touching the player, a walker stays put once the contact ends.
        Host.Collide("Enter", player, walker);
        // maxHit is 2: the first spell leaves the walker alive, the second reaches the limit.
        Host.Trigger("Enter", walker, spell);
        Assert.True(walker != null);
        Host.Trigger("Enter", walker, spell);
        // enemy is destroyed outright, and Unity's overloaded equality reports a destroyed object
        // as null, so the test ends there; troll and spiderWalk keep their object with the
        // collider disabled.
        if (type == typeof(enemy))
        {
            Assert.True(walker == null);
            return;
        }
        Assert.False(walker.GetComponent<BoxCollider2D>().enabled);
        Host.Collide("Exit", player, walker);
        x = walker.transform.position.x;
        Host.Step(5);
        Assert.Equal(x, walker.transform.position.x);
    }

    [Fact]
    public void SpiderDropsAndClimbsBackAfterItsDelay()
    {
        Build.Reset();
        Spider spider = Build.Make<Spider>("Spider");
        // The spider hangs between Top at y = 3 and Bottom at y = 0 and starts at Top, so y falls
        // from 3 toward 0 and rises back.
        spider.point1 = Build.Make("Top", "Untagged", 0, 3).transform;
        spider.point2 = Build.Make("Bottom").transform;
        spider.delayMax = 0.5f;
        spider.velocity = 1;
        // After twenty steps it has not left the top; it then passes through y 1 to 2 and 0 to 1
        // on the way down, and fifty steps later has climbed back to exactly 3.
        Host.Step(20);
        Assert.Equal(3, spider.transform.position.y);
        Host.Step(30);
        Assert.InRange(spider.transform.position.y, 1, 2);
        Host.Step(30);
        Assert.InRange(spider.transform.position.y, 0, 1);
        Host.Step(50);
        Assert.Equal(3, spider.transform.position.y, 3);
    }

    [Fact]
    public void DementorWakesPullsAndChasesAndPixieFollows()
    {
        Build.Reset();
        Build.Managers();
        // win is a static field, so it keeps whatever an earlier test left in it unless it is set
        // before the enemies run.
        portalManager.win = false;
        PlatformerPlayer player = Build.PlatformPlayer();
        dementor dementor = Build.Box("Dementor", "enemy", 5, 0).AddComponent<dementor>();
        dementor.trail = Build.Make<TrailRenderer>("Trail").gameObject;
        dementor.mouth = Build.Child(dementor.gameObject, "Mouth", "Untagged", 4.5f, 0).transform;
        // Moving the player to x = 2.5 puts it 2.5 units from the dementor at x = 5, inside
        // activateRadius 3, and 7.5 units from the pixie at x = -5, still outside it.
        dementor.activateRadius = 3;
        dementor.followRadius = dementor.maxRadius = 10;
        dementor.killCount = 1;
        dementor.hurtVelocity = 1;
        dementor.speedFly = 2;
        pixie pixie = Build.Make<pixie>("Pixie", "enemy", -5, 0);
        pixie.activateRadius = 3;
        pixie.followRadius = 10;
        pixie.speed = 1;
        Host.Step(2);
        Assert.False(dementor.activated || pixie.activated);
        Assert.False(dementor.trail.activeSelf);

        player.transform.position = new Vector3(2.5f, 0, 0);
        Host.Step(2);
        Assert.True(dementor.activated && dementor.trail.activeSelf);
        Host.Step(20);
        // The trail is found between x = 0.5 and x = 3.5, from the mouth toward the player, while
        // following turns true only after more steps, once the dementor itself has moved below x =
        // 5.
        Assert.InRange(dementor.trail.transform.position.x, 0.5f, 3.5f);
        Assert.False(dementor.following);
        Host.Step(40);
        Assert.True(dementor.following);
        Assert.True(dementor.transform.position.x < 5);

        // Contact with the player freezes the dementor: its x must not change over ten steps.
        Host.Collide("Enter", player.gameObject, dementor.gameObject);
        float x = dementor.transform.position.x;
        Host.Step(10);
        Assert.Equal(x, dementor.transform.position.x);

        // x = -2.5 is 2.5 units from the pixie, inside its activateRadius, and the one step that
        // activates it must add no movement to the count below.
        player.transform.position = new Vector3(-2.5f, 0, 0);
        Host.Step();
        Assert.True(pixie.activated);
        // The start distance sqrt(6.25 + 1) is about 2.693, so about 2.493 is expected.
        Host.Step(10);
        // Ten steps of 0.02 units toward one unit above the player.
        Assert.Equal(System.Math.Sqrt(2.5 * 2.5 + 1) - 0.2, Vector2.Distance(pixie.transform.position, new Vector2(-2.5f, 1)), 3);
    }

    [Fact]
    public void ShotFiresAfterItsDelayAndWardrobeShowsItsEnemyLater()
    {
        Build.Reset();
        SoundManager sound = Build.Managers();
        shot shooter = Build.Make<shot>("Shooter");
        // With a z rotation of 90 the shooter reports horizontal, and its spell travels along x
        // from 0 toward End at x = 4.
        shooter.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        shooter.spell = Build.Make<ParticleSystem>("Ball").gameObject;
        shooter.spell.AddComponent<spell>();
        shooter.end = Build.Make("End", "Untagged", 4, 0).transform;
        shooter.velocity = 1;
        shooter.delayMax = 0.5f;
        shooter.shootAnim = Build.Make<Animator>("ShotAnim");
        shooter.shootClip = new AudioClip();
        GameObject closet = Build.Box("Wardrobe");
        closet.AddComponent<Animator>();
        wardrobe wardrobe = closet.AddComponent<wardrobe>();
        wardrobe.enemy = Build.Make("Hidden");
        wardrobe.timeToWait = 1;
        GameObject player = Build.Box("Player", "Player");
        // For twenty steps the spell stays at x = 0 and the hidden enemy stays inactive; thirty
        // steps later the shot clip is on efxSourceC and the ball is in flight, reaching End
        // thirty steps after that.
        Host.Step(20);
        Assert.True(shooter.horizontal);
        Assert.Equal(0, shooter.spell.transform.position.x);
        Assert.False(wardrobe.enemy.activeSelf);
        Host.Step(30);
        Assert.Same(shooter.shootClip, sound.efxSourceC.clip);
        Assert.InRange(shooter.spell.transform.position.x, 0.5f, 3.5f);
        Host.Step(30);
        Assert.Equal(4, shooter.spell.transform.position.x, 3);

        // The hidden enemy appears only after timeToWait: still hidden 45 steps after the player
        // enters, shown 10 steps later.
        Host.Trigger("Enter", closet, player);
        Host.Step(45);
        Assert.False(wardrobe.enemy.activeSelf);
        Host.Step(10);
        Assert.True(wardrobe.enemy.activeSelf);

        shooter.spell.GetComponent<ParticleSystem>().Play();
        // Hitting the shown enemy hides the spell and stops its particles.
        Host.Trigger("Enter", shooter.spell, wardrobe.enemy);
        Assert.False(shooter.spell.activeSelf || shooter.spell.GetComponent<ParticleSystem>().isPlaying);
        // The next shot brings the spell back.
        Host.Step(50);
        Assert.True(shooter.spell.activeSelf && shooter.spell.GetComponent<ParticleSystem>().isPlaying);
    }
}
