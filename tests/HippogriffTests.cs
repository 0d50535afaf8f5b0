/*
 * Checks the hippogriff score keeper and the looper that moves passing pieces ahead. The first
 * test ties Score.AddPoint to both the static hippogriffFlight.speedScore and the shown text, and
 * expects the high score to be saved once the Score object is destroyed. The second triggers the
 * looper with a tower, a sky and a tile and checks where each one is moved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HippogriffTests
{
    [Fact]
    public void ScoreCountsFeedsTheSpeedAndKeepsTheHighScore()
    {
        Build.Reset();
        // A saved high score of 2 is below the 3 points added, so the text and the saved value
        // must both rise to 3.
        PlayerPrefs.SetInt("hipp_highscore", 2);
        Score score = Build.Make<Score>("Score");
        score.scoreText = Build.Make<Text>("ScoreText");
        Host.Step();
        int speed = hippogriffFlight.speedScore;
        for (int i = 0; i < 3; i++)
            Score.AddPoint();
        Host.Step();
        Assert.Equal(speed + 3, hippogriffFlight.speedScore);
        Assert.Equal("Score: 3\nHighscore: 3", score.scoreText.text);
        Object.Destroy(score.gameObject);
        Assert.Equal(3, PlayerPrefs.GetInt("hipp_highscore"));
    }

    [Fact]
    public void LooperMovesTowersSkyAndTilesAhead()
    {
        Build.Reset();
        GameObject tower = Build.Box("Tower", "towers", 0, 0, 2);
        GameObject sky = Build.Box("Sky", "sky", 0, 0, 2);
        GameObject tile = Build.Box("Tile", "tile", 0, 0, 2);
        GameObject looper = Build.Box("Looper");
        looper.AddComponent<Looper>();
        Host.Step();
        Assert.InRange(tower.transform.position.y, -16.1f, -8.6f);
        foreach (GameObject piece in new[] { tower, sky, tile })
            Host.Trigger("Enter", looper, piece);
        // The tower moves to x = 18, the sky to 2 × 4 × 4.46 = 35.68 and the tile to 2 × 8 − 2 ×
        // 0.14 = 15.72, while the tower's y lies in -16.1 to -8.6 both after placement and after
        // the move.
        Assert.Equal(18, tower.transform.position.x, 3);
        Assert.InRange(tower.transform.position.y, -16.1f, -8.6f);
        Assert.Equal(2 * 4 * 4.46f, sky.transform.position.x, 3);
        Assert.Equal(2 * 8 - 2 * 0.14f, tile.transform.position.x, 3);
    }
}
