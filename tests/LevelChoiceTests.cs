/*
 * Checks the two level-choice screens: the platform selector that steps through levels one at a
 * time, and the portal list that builds one button per level beside a selector, both unlocking a
 * level by spending stars. Selector fills the shared fields by name so either selector type is
 * built the same way. Each test registers its scene names with Build.Reset, seeds PlayerPrefs with
 * saved stars or a maximum level, then browses, buys and loads in that order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelChoiceTests
{
    /// <summary>PlatformSelector and PortalSelectNumber hold the same fields, set as the scene would.</summary>
    static T Selector<T>() where T : MonoBehaviour
    {
        T selector = Build.Make<T>("Selector");
        Host.Set(selector, "lvlNumber", Build.Make<Text>("LvlNumber"));
        Host.Set(selector, "playbuy", Build.Make<Button>("PlayBuy"));
        Host.Set(selector, "playbuyText", Build.Make<Text>("PlayBuyText"));
        Host.Set(selector, "stars", new[] { Build.Make("Star1"), Build.Make("Star2"), Build.Make("Star3") });
        Host.Set(selector, "portal", Build.Make<Image>("Portal"));
        // starCost 5 is the price in both tests: seven stars won leave 2, and five won leave 0.
        Host.Set(selector, "starCost", 5);
        Host.Set(selector, "buttonClip", new AudioClip());
        return selector;
    }

    [Fact]
    public void PlatformLevelsAreBrowsedShownAndBoughtWithStars()
    {
        // With platform1, 2, 3 and 5 registered, the selector reports lastLevel 3 and NextLevel
        // stops there.
        Build.Reset("menu", "platform1", "platform2", "platform3", "platform5");
        SoundManager sound = Build.Managers();
        // Two saved stars for platform1 light the first two of the three star objects.
        PlayerPrefs.SetInt("platform1", 2);
        PlatformSelector selector = Selector<PlatformSelector>();
        Host.Step();
        Assert.Equal(3, selector.lastLevel);
        Assert.Equal("1", selector.lvlNumber.text);
        Assert.Equal("Play", selector.playbuyText.text);
        Assert.Equal(new[] { true, true, false }, selector.stars.Select(s => s.activeSelf));

        // PreviousLevel at level 1 stays at 1, just as NextLevel at level 3 stays at 3 below.
        selector.PreviousLevel();
        Assert.Equal(1, selector.currentLevel);
        selector.NextLevel();
        // Level 2 is one above the saved maximum of 1, so it offers Get, stays interactable and
        // plays the button clip; level 3 is two above and cannot be bought.
        Assert.Equal("Get", selector.playbuyText.text);
        Assert.True(selector.playbuy.interactable);
        Assert.Same(selector.buttonClip, sound.efxSourceA.clip);
        Assert.DoesNotContain(selector.stars, s => s.activeSelf);
        selector.NextLevel();
        Assert.False(selector.playbuy.interactable);
        selector.NextLevel();
        Assert.Equal(3, selector.currentLevel);
        selector.PreviousLevel();

        // Refused for want of stars: the popup opens and the maximum stays.
        selector.LoadPlatformScene();
        Assert.True(Star.instance.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PlatformMaxLvl", 1));

        // With seven stars the purchase goes through: the maximum rises to 2, five stars are spent
        // and the button turns to Play, so the next call loads platform2.
        Star.instance.WonStar(7);
        selector.LoadPlatformScene();
        Assert.Equal(2, PlayerPrefs.GetInt("PlatformMaxLvl"));
        Assert.Equal(2, Build.Stars);
        Assert.Equal("Play", selector.playbuyText.text);
        selector.LoadPlatformScene();
        Assert.Equal("platform2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PortalLevelsAreListedLockedAboveTheMaximumAndBought()
    {
        Build.Reset("menu", "portal1", "portal2", "portal3", "portal5");
        Build.Managers();
        // PortalMaxLvl 2 leaves only the third button locked, and three saved stars for portal2
        // light all of its stars while portal1 shows none.
        PlayerPrefs.SetInt("PortalMaxLvl", 2);
        PlayerPrefs.SetInt("portal2", 3);
        GameObject button = Build.Make("LvlButton", "lvlButton");
        button.AddComponent<Button>();
        portalLvlButton prefab = button.AddComponent<portalLvlButton>();
        Build.Child(button, "Number").AddComponent<Text>();
        for (int i = 0; i < 3; i++)
        {
            prefab.stars[i] = Build.Child(button, "Star" + i);
            // The stars start inactive on the prefab so the test sees which ones the list turns
            // on.
            prefab.stars[i].SetActive(false);
        }
        portalSelector list = Build.Make<portalSelector>("LevelList");
        list.prefabLvl = Host.Prefab(button);
        list.parent = Build.Make("Content").transform;
        PortalSelectNumber selector = Selector<PortalSelectNumber>();
        Host.Step(2);

        portalLvlButton[] buttons = GameObject.FindGameObjectsWithTag("lvlButton").Select(b => b.GetComponent<portalLvlButton>()).ToArray();
        Assert.Equal(new[] { "1", "2", "3" }, buttons.Select(b => b.uiText.text));
        Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.GetComponent<Button>().interactable));
        Assert.All(buttons[1].stars, s => Assert.True(s.activeSelf));
        Assert.DoesNotContain(buttons[0].stars, s => s.activeSelf);

        // The selector opens at the saved maximum; the next level costs five stars, exactly what
        // is won, leaving 0 and raising the maximum to 3.
        Assert.Equal(2, selector.currentLevel);
        selector.NextLevel();
        Assert.Equal("Get", selector.playbuyText.text);
        Star.instance.WonStar(5);
        selector.LoadPortalScene();
        Assert.Equal(3, PlayerPrefs.GetInt("PortalMaxLvl"));
        Assert.Equal(0, Build.Stars);

        // A list button loads the scene of its own level number.
        buttons[1].LoadPortalScene();
        Assert.Equal("portal2", SceneManager.GetActiveScene().name);
    }
}
