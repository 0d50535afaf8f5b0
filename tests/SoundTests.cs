/*
 * Checks that the jump and key-pickup sounds play at the same time on separate sources, and that
 * dying while muted leaves source B with no clip and not playing.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void EachSoundPlaysOnItsOwnSourceAndNothingPlaysWhileMuted()
    {
        Build.Reset();
        SoundManager sound = Build.Managers();
        Build.Ground();
        PlatformerPlayer player = Build.PlatformPlayer();
        keyHP key = Build.Box("Key", "key", 3, 0).AddComponent<keyHP>();
        key.portal = Build.Make("Portal");
        key.keyClip = new AudioClip();
        Host.Step();

        player.Jump();
        Host.Step();
        Assert.Same(player.jumpClip, sound.efxSourceA.clip);
        // The jump sound is still playing when the key sound starts.
        Host.Trigger("Enter", player.gameObject, key.gameObject);
        Assert.Same(key.keyClip, sound.efxSourceC.clip);
        Assert.True(sound.efxSourceC.isPlaying);
        Assert.True(sound.efxSourceA.isPlaying);

        sound.muted = true;
        // Emptying the health bar makes the player die on the next step.
        player.healthBar.value = 0;
        Host.Step();
        Assert.True(player.dead);
        Assert.Null(sound.efxSourceB.clip);
        Assert.False(sound.efxSourceB.isPlaying);
    }
}
