// The host's part that the tests share: a fresh run, the managers that the menu scene leaves
// alive, and the objects a scene would hold.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Build
{
    /// <summary>
    /// Scene names become build paths under Assets/Scenes, so build index i matches sceneNames[i].
    /// For example, Reset("Menu", "Level1") lets LoadScene("Level1") find index 1 by file name.
    /// With no names, the scene list stays as Host.Reset left it.
    /// </summary>
    public static void Reset(params string[] sceneNames)
    {
        Host.Reset();
        if (sceneNames.Length > 0)
            Host.SetScenes(System.Array.ConvertAll(sceneNames, name => "Assets/Scenes/" + name + ".unity"));
    }

    /// <summary>
    /// Gives 0 when nothing has been saved under "stars".
    /// </summary>
    public static int Stars => PlayerPrefs.GetInt("stars");

    /// <summary>AdManager, SoundManager and the Star popup, started, with a banner on show.</summary>
    public static SoundManager Managers()
    {
        Make("AdManager").AddComponent<AdManager>();
        GameObject sound = Make("SoundManager");
        SoundManager manager = sound.AddComponent<SoundManager>();
        manager.efxSourceA = sound.AddComponent<AudioSource>();
        manager.efxSourceB = sound.AddComponent<AudioSource>();
        manager.efxSourceC = sound.AddComponent<AudioSource>();
        manager.background = sound.AddComponent<AudioSource>();
        Make("Star").AddComponent<Star>();
        // The step comes before the banner call, which goes through the static AdManager.Instance
        // rather than the component made above.
        Host.Step();
        AdManager.Instance.ShowBannerBottom();
        return manager;
    }

    public static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    public static T Make<T>(string name, string tag = "Untagged", float x = 0, float y = 0) where T : Component =>
        Make(name, tag, x, y).AddComponent<T>();

    public static GameObject Child(GameObject parent, string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject child = Make(name, tag, x, y);
        // SetParent keeps the world position, so x and y are world coordinates, not offsets from
        // the parent. For example, a parent at (2, 0) and x = 0.5 leave the child at world x 0.5,
        // local x -1.5.
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static GameObject Box(string name, string tag = "Untagged", float x = 0, float y = 0, float width = 1, float height = 1)
    {
        GameObject go = Make(name, tag, x, y);
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    /// <summary>
    /// Finds a public or private field declared on the target's own type. A private field of a base
    /// class is not found, and a name that does not match makes GetField return null, so GetValue
    /// throws.
    /// </summary>
    public static object Get(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    /// <summary>Ground on layer 8, the platform player's whatIsGround, with its top at y = -0.5.</summary>
    public static GameObject Ground()
    {
        // A 40 by 1 box at y = -1 spans x from -20 to 20 and y from -1.5 to -0.5.
        GameObject ground = Box("Ground", "Untagged", 0, -1, 40, 1);
        ground.layer = 8;
        return ground;
    }

    /// <summary>A platform player at the origin, its feet at y = -0.5, with no gravity.</summary>
    public static PlatformerPlayer PlatformPlayer(bool canDoubleJump = false)
    {
        // The 1 by 1 box at the origin puts the player's bottom edge at y = -0.5. A gravity scale
        // of 0 keeps it from falling.
        GameObject go = Box("Player", "Player");
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        go.AddComponent<Animator>();
        PlatformerPlayer player = go.AddComponent<PlatformerPlayer>();
        player.canDoubleJump = canDoubleJump;
        Host.Set(player, "movementSpeed", 3f);
        // OverlapCircleAll grows each box by this radius, so feet up to 0.1 above the ground's top
        // at -0.5 still count as grounded.
        Host.Set(player, "groundRadius", 0.1f);
        // The mask 1 << 8 = 256 selects only layer 8, which Ground uses.
        Host.Set(player, "whatIsGround", (LayerMask)(1 << 8));
        player.jumpForce = 300;
        player.hurtCooldownMax = 0.5f;
        player.spellVelocity = 6;
        player.jump = Make("JumpButton");
        player.left = Make("LeftButton");
        player.right = Make("RightButton");
        player.spell = Make("SpellButton");
        player.ChargedToggle = Make<Image>("ChargedToggle");
        player.sparks = Make<ParticleSystem>("Sparks");
        player.blood = Make<ParticleSystem>("Blood");
        player.healthBar = Make<Slider>("HealthBar");
        player.healthBar.maxValue = 10;
        // The spell starts at world x 0.5, the right edge of the player's box.
        player.raycastGo = Child(go, "SpellStart", "Untagged", 0.5f, 0);
        player.spellPart = Make("Spell", "spell");
        player.spellPart.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.coverScar = Make("CoverScar");
        // The single ground point sits at the player's bottom edge, level with the ground's top.
        player.groundPoints = new[] { Child(go, "Feet", "Untagged", 0, -0.5f).transform };
        player.jumpClip = new AudioClip { name = "jump" };
        player.dieClip = new AudioClip { name = "die" };
        return player;
    }
}
