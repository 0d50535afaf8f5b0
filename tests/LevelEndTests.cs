/*
 * Checks what happens when a platform or portal level ends: collected orbs become the level's
 * saved stars, a star total is credited, the end text appears and a tap leaves the level. EndText,
 * Orbs and PlatformLevel build the pieces a level manager reads, with the end text hidden until
 * the level ends. The platform test plays the same level twice and then loses it, so later passes
 * depend on what earlier ones saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests
{
    static GameObject EndText()
    {
        GameObject text = Build.Make("EndText");
        text.AddComponent<Text>();
        // Starting hidden lets the tests check that ending the level is what shows it.
        text.SetActive(false);
        return text;
    }

    /// <summary>The pieces both kinds of level hold: the orb sparkle and the orbs.</summary>
    static GameObject[] Orbs(int count)
    {
        Build.Make<ParticleSystem>("OrbSparkle").gameObject.AddComponent<orbSparkle>();
        var orbs = new GameObject[count];
        for (int i = 0; i < count; i++)
            (orbs[i] = Build.Box("Orb" + i, "Star", i + 1, 0)).AddComponent<orb>();
        return orbs;
    }

    static PlatformManager PlatformLevel()
    {
        PlatformManager manager = Build.Make<PlatformManager>("LevelManager");
        manager.endGo = Build.Box("End").AddComponent<PlatformEnd>();
        manager.pauseB = Build.Make("PauseButton");
        manager.textUI = EndText();
        manager.button1i = Build.Make<Image>("Button1");
        manager.button2i = Build.Make<Image>("Button2");
        manager.button3i = Build.Make<Image>("Button3");
        manager.button4i = Build.Make<Image>("Button4");
        manager.button5i = Build.Make<Image>("Button5");
        manager.toggle1 = Build.Make("Toggle");
        manager.health1 = Build.Make("Health");
        return manager;
    }

    [Fact]
    public void PlatformLevelSavesItsOrbsAsStarsAndALostLevelReloads()
    {
        Build.Reset("menu", "platform0", "platform1");
        Build.Managers();
        // The first pass collects two orbs and saves 2; the second collects one, yet platform1
        // stays at 2 and the star total stays 2, so a worse result neither lowers the save nor
        // adds stars.
        for (int orbs = 2; orbs >= 1; orbs--)
        {
            SceneManager.LoadScene("platform1");
            PlatformManager manager = PlatformLevel();
            GameObject player = Build.Box("Player", "Player");
            GameObject[] orbObjects = Orbs(orbs);
            Host.Step();
            foreach (GameObject orbObject in orbObjects)
                Host.Trigger("Enter", player, orbObject);
            Host.Trigger("Enter", player, manager.endGo.gameObject);
            Host.Step();
            Assert.Equal("Yay! Congratulations!", manager.textUI.GetComponent<Text>().text);
            Assert.True(manager.textUI.activeSelf);
            Assert.Equal(2, PlayerPrefs.GetInt("platform1"));
            Assert.Equal(2, Build.Stars);
            // The tap after a win loads platform0.
            Host.Tap(10, 10);
            Assert.Equal("platform0", SceneManager.GetActiveScene().name);
        }

        SceneManager.LoadScene("platform1");
        PlatformManager lost = PlatformLevel();
        PlatformerPlayer platformPlayer = Build.PlatformPlayer();
        Host.Step();
        // Draining health by 100 loses the level: the end text reads Try again and the pause
        // button hides, and the tap then reloads platform1, destroying the old manager.
        platformPlayer.HealthBar(-100);
        Host.Step(2);
        Assert.Equal("Try again!", lost.textUI.GetComponent<Text>().text);
        Assert.False(lost.pauseB.activeSelf);
        Host.Tap(10, 10);
        Assert.True(lost == null);
        Assert.Equal("platform1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PortalLevelWonWithOneOrbSavesOneStarInTheSavedLanguage()
    {
        Build.Reset("menu", "portal0", "portal1");
        Build.Managers();
        SceneManager.LoadScene("portal1");
        // language 1 is saved after the scene load and before the manager exists, and it picks the
        // language of the end text.
        PlayerPrefs.SetInt("language", 1);
        portalManager manager = Build.Make<portalManager>("LevelManager");
        manager.portalGo = Build.Box("Portal").AddComponent<portal>();
        manager.pauseB = Build.Make("PauseButton");
        manager.textUI = EndText();
        manager.button1i = Build.Make<Image>("Button1");
        manager.button2i = Build.Make<Image>("Button2");
        manager.button3i = Build.Make<Image>("Button3");
        GameObject player = Build.Box("Player", "Player");
        GameObject orbObject = Orbs(1)[0];
        Host.Step();
        Host.Trigger("Enter", player, orbObject);
        Host.Trigger("Enter", player, manager.portalGo.gameObject);
        Host.Step();
        Assert.Equal("Yay! Você encontrou!", manager.textUI.GetComponent<Text>().text);
        // One orb saves 1 for portal1 and credits one star.
        Assert.Equal(1, PlayerPrefs.GetInt("portal1"));
        Assert.Equal(1, Build.Stars);
        Host.Tap(10, 10);
        Assert.Equal("portal0", SceneManager.GetActiveScene().name);
    }
}
