/*
 * Plays one whole run of the flyer game: pooled bars, sky and clouds, collectibles and a player
 * wired as in a scene, then checks start on tap, steering, pool reuse, sky wrapping, level up,
 * each power-up and game over with its saved score. Bar builds the seven bar prefabs the pool
 * draws from and Collectible the pick-up prefabs, while Count reports how many objects carry a
 * tag. Each block relies on state left by the ones above it, such as the score built up by the
 * gate triggers and which bars are still active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FlyerTests
{
    /// <summary>A bar prefab: a "bar"-tagged object with RangeBar and newBars over a child collider.</summary>
    static GameObject Bar(int number)
    {
        GameObject bar = Build.Make("bar" + number, "bar");
        RangeBar range = bar.AddComponent<RangeBar>();
        range.min = -1.5f;
        range.max = 1.5f;
        // number % 2 alternates velocity 1 and 0 across bar1 to bar7, so the prefabs are not all
        // alike.
        range.velocity = number % 2;
        bar.AddComponent<newBars>();
        // The collider sits on a child, which is why the wrecker block below sends contact to a
        // found bar's child.
        Build.Child(bar, "BarCollider").AddComponent<BoxCollider2D>();
        return Host.Prefab(bar);
    }

    static GameObject Collectible(string tag)
    {
        GameObject go = Build.Box(tag, tag);
        go.AddComponent<buttonCollect>();
        return Host.Prefab(go);
    }

    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void FlyerRunsFromTheFirstTapToGameOver()
    {
        Build.Reset();
        SoundManager sound = Build.Managers();
        sound.background.Play();
        GameObject managerObject = Build.Make("GameManager", "GameManager");
        ObjectPool pool = managerObject.AddComponent<ObjectPool>();
        // Enumerable.Range(1, 7) yields bar1 to bar7 as the pool's prefabs.
        pool.prefabs = Enumerable.Range(1, 7).Select(Bar).ToArray();
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.pool = pool;
        manager.distanceBars = 2;
        GameObject sky = Build.Box("sky", "sky", 0, 0, 6, 10);
        sky.AddComponent<SpriteRenderer>();
        sky.AddComponent<Invisible>();
        manager.sky = Host.Prefab(sky);
        manager.clouds = Host.Prefab(Build.Make("clouds", "clouds"));
        manager.buttons = Collectible("button");
        manager.PUbar = Collectible("PUbar");
        manager.PUspeed = Collectible("PUspeed");

        GameObject playerObject = Build.Box("Player", "Player");
        Rigidbody2D body = playerObject.AddComponent<Rigidbody2D>();
        player flyer = playerObject.AddComponent<player>();
        flyer.sparks = Build.Make<ParticleSystem>("Sparks");
        flyer.pauseButton = Build.Make("PauseButton");
        flyer.gameOver = Build.Make("GameOver");
        flyer.scoreText = Build.Make<Text>("GameOverScore");
        flyer.PUtext = Build.Make<Text>("PowerUpText");
        flyer.PUTextAnim = Build.Make<Animator>("PowerUpAnim");
        flyer.buttonText = Build.Make<Text>("ButtonText");
        flyer.starText = Build.Make<Text>("StarText");
        flyer.trail = Build.Make<TrailRenderer>("Trail");
        flyer.overSound = new AudioClip();
        CameraManager cameraManager = Build.Make("Camera", "MainCamera").AddComponent<CameraManager>();
        cameraManager.gameObject.AddComponent<Camera>();
        cameraManager.player = playerObject;
        cameraManager.killerSparkle = Build.Make<ParticleSystem>("KillerSparkle");
        cameraManager.PUtext = Build.Make<Text>("LevelText");
        cameraManager.levelSound = new AudioClip();
        GameObject killer = Build.Box("Killer", "killerCollider", 0, -6);
        GameObject gate = Build.Box("Gate", "score");
        Build.Make<StartMarge>("StartMarge");
        Build.Make<ScoreTextMarge>("Score").scoreText = Build.Make<Text>("ScoreText");

        // After thirteen steps the first layout exists while time stands still: 3 skies, 3 clouds,
        // 7 buttons, one of each power-up and 12 bars, all 12 counted as active by the pool.
        Host.Step(13);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { 3, 3, 7, 1, 1, 12 }, new[] { "sky", "clouds", "button", "PUbar", "PUspeed", "bar" }.Select(Count));
        Assert.Equal(12, pool.ActiveCount);
        // The tap passed with the extra true flag leaves timeScale at 0; only the following tap
        // starts time.
        Host.Tap(400, 100, true);
        Assert.Equal(0, Time.timeScale);
        Host.Tap(400, 100);
        Assert.Equal(1, Time.timeScale);

        // Holding a side pushes the player that way.
        Host.Press(400, 100);
        // The press at x = 400 counts as the right side and gives positive x velocity; the one at
        // x = 50 turns it negative within two steps.
        Host.Step();
        Assert.True(body.velocity.x > 0);
        Host.Press(50, 100);
        Host.Step(2);
        Assert.True(body.velocity.x < 0);
        Host.Release();

        // The active bars are remembered before release; once the pool is back to 12, at least one
        // of the same objects is in use again, so released bars are reused.
        var released = new HashSet<GameObject>(GameObject.FindGameObjectsWithTag("bar"));
        foreach (GameObject bar in released)
            bar.GetComponent<newBars>().Release();
        Assert.Equal(0, pool.ActiveCount);
        Host.Step(13);
        Assert.Equal(12, pool.ActiveCount);
        Assert.True(released.Overlaps(GameObject.FindGameObjectsWithTag("bar")));

        float skyY = GameObject.FindGameObjectWithTag("sky").transform.position.y;
        Host.Trigger("Exit", GameObject.FindGameObjectWithTag("sky"), killer);
        // The sky leaving the killer collider moves up by 3 × 0.99 × 10 = 29.7 units, 10 being the
        // sky height given to Build.Box.
        Assert.Equal(skyY + 3 * 0.99f * 10, GameObject.FindGameObjectWithTag("sky").transform.position.y, 3);

        // Fifty gate triggers reach a level up: its text, camera speed 1.35 and level sound show
        // on the next step, and the text is gone 101 steps later.
        for (int i = 0; i < 50; i++)
            Host.Trigger("Enter", playerObject, gate);
        Host.Step();
        Assert.Equal("Level Up", cameraManager.PUtext.text);
        Assert.True(cameraManager.PUtext.enabled);
        Assert.Equal(1.35f, (float)Build.Get(cameraManager, "speedCameraNormal"), 4);
        Assert.Same(cameraManager.levelSound, sound.efxSourceC.clip);
        Host.Step(101);
        Assert.False(cameraManager.PUtext.enabled);

        GameObject button = GameObject.FindGameObjectWithTag("button");
        float buttonY = button.transform.position.y;
        // A collected button adds one to the static button score and is moved up by at least 11.19
        // while staying active.
        Host.Trigger("Enter", playerObject, button);
        Assert.Equal(1, ScoreTextMarge.buttonScore);
        Assert.True(button.activeSelf && button.transform.position.y >= buttonY + 11.19f);

        // Wrecker releases the bars touched until the seventh.
        Host.Trigger("Enter", playerObject, GameObject.FindGameObjectWithTag("PUbar"));
        Host.Step();
        // The red trail marks the bar power-up; each pass touches the collider child of whichever
        // bar is found first.
        Assert.Equal(Color.red, flyer.trail.startColor);
        for (int i = 0; i < 8; i++)
        {
            GameObject bar = GameObject.FindGameObjectWithTag("bar");
            Host.Collide("Stay", playerObject, bar.GetComponentInChildren<BoxCollider2D>().gameObject);
            // i < 7 expects the first seven touched bars to go inactive and the eighth to stay
            // active.
            Assert.Equal(i < 7, !bar.activeSelf);
            if (i == 6) Host.Step();
        }

        // Hasty doubles the speed for six seconds.
        Host.Trigger("Enter", playerObject, GameObject.FindGameObjectWithTag("PUspeed"));
        Host.Step();
        // Background pitch 1.2 and a blue trail mark the speed power-up; after 302 more steps the
        // pitch is back to 1 and PUspeedActive is false.
        Assert.Equal(1.2f, sound.background.pitch);
        Assert.Equal(Color.blue, flyer.trail.startColor);
        Host.Step(302);
        Assert.Equal(1, sound.background.pitch);
        Assert.False(flyer.PUspeedActive);

        // Ten more gate triggers bring the score to 60; hitting the killer then stops the
        // background and plays overSound, and the next step shows game over with time at 0.
        for (int i = 0; i < 10; i++)
            Host.Trigger("Enter", playerObject, gate);
        Host.Trigger("Enter", playerObject, killer);
        Assert.False(sound.background.isPlaying);
        Assert.Same(flyer.overSound, sound.efxSourceC.clip);
        Host.Step();
        Assert.True(flyer.gameOver.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Score: 60\nHighscore: 60", flyer.scoreText.text);
        // Game over credits one star, and a further step with time restarted does not credit a
        // second.
        Assert.Equal(1, Build.Stars);
        Time.timeScale = 1;
        Host.Step();
        Assert.Equal(1, Build.Stars);
        // The high score is read after a scene load, by which point it must be stored under
        // marge_highscore.
        SceneManager.LoadScene(0);
        Assert.Equal(60, PlayerPrefs.GetInt("marge_highscore"));
    }
}
