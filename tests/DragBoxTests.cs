/*
 * Sets up the managers, a main camera, a platform player and a room. The room holds a 4 by 4 area
 * with boxArea and a draggable box. When the player enters the area, the charged button appears,
 * and pressing it turns on the area's sprite and the sparkle. While charged, a drag toward a point
 * outside the area leaves the box on the area's right edge, inside its height. After uncharging
 * and leaving, a leftward push no longer moves the box sideways, and it comes to rest at the
 * area's bottom edge.
 */
using UnityEngine;
using Xunit;

public class DragBoxTests
{
    [Fact]
    public void ChargedBoxFollowsThePointerInsideItsAreaAndUnchargedOnlyFalls()
    {
        Build.Reset();
        Build.Managers();
        Build.Make<Camera>("Camera", "MainCamera");
        PlatformerPlayer player = Build.PlatformPlayer();
        GameObject room = Build.Make("Room");
        GameObject area = Build.Child(room, "Area");
        area.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
        area.AddComponent<SpriteRenderer>();
        boxArea boxArea = area.AddComponent<boxArea>();
        GameObject box = Build.Child(Build.Child(room, "Boxes"), "Box", "Untagged", 0, 1);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<Draggable>();
        chargedButton button = Build.Make<chargedButton>("ChargedButton");
        chargedSparkle sparkle = Build.Make<chargedSparkle>("ChargedSparkle");
        Host.Step();
        // Both start inactive once the first step has run.
        Assert.False(button.gameObject.activeSelf || sparkle.gameObject.activeSelf);

        Host.Trigger("Enter", player.gameObject, area);
        Assert.True(button.gameObject.activeSelf);
        button.ChargedSpell(true);
        Assert.True(area.GetComponent<SpriteRenderer>().enabled && sparkle.gameObject.activeSelf);
        player.chargedSpell();

        // The pointer at the screen's top right is outside the area: the box stops at its corner.
        Host.Send(box, "OnMouseDown");
        // The camera at the origin with size 5 sees 3 units to each side on a 480 by 800 screen.
        // So (480, 700) maps to world (3, 3.75), outside the area's x range of -2 to 2.
        Host.Press(Screen.width, 700);
        Host.Step(3);
        Assert.Equal(2, box.transform.position.x);
        Assert.InRange(box.transform.position.y, boxArea.yMin, boxArea.yMax);
        Host.Release();
        Host.Send(box, "OnMouseUp");

        player.chargedSpell();
        Host.Trigger("Exit", player.gameObject, area);
        Assert.False(button.gameObject.activeSelf);
        box.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 0);
        // 60 steps of 0.02 s last 1.2 s. A free body at -5 x speed would end near x = -4, so a box
        // still at x = 2 shows the sideways push had no effect.
        Host.Step(60);
        Assert.Equal(2, box.transform.position.x);
        Assert.Equal(-2, box.transform.position.y);
    }
}
