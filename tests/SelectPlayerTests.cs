/*
 * Tests the player frame that numbers place on a button: which button it marks, what confirm and
 * the down keys release, and which of the four sdk flags each key leaves set.
 */
using UnityEngine;
using Xunit;

public class SelectPlayerTests : SceneTest
{
    [Fact]
    public void PlayerFrameSitsOnAButtonConfirmsItAndPressesTheFixedButtons()
    {
        Build();
        Select_Player frame = Find<Select_Player>("PlayerFrame");
        GameObject mark = frame.transform.Find("JiaoDianKuang").gameObject;
        // Number 12 moves the frame under Button12 and shows its mark, while 20 further down hides
        // the mark.
        frame.Receive(12);
        Assert.Equal("Button12", frame.transform.parent.name);
        Assert.True(mark.activeSelf);

        frame.KeyCode_confirm();
        Assert.Contains("released Button12", output.ToString());
        // The down keys release fixed buttons, 10 for left and 11 for right, whatever button the
        // frame is on. Each key leaves only its own flag set.
        frame.KeyCode_leftDown();
        Assert.Contains("released Button10", output.ToString());
        Assert.Equal(new[] { true, false, false, false }, Flags());
        frame.KeyCode_rightDown();
        Assert.Contains("released Button11", output.ToString());
        Assert.Equal(new[] { false, false, true, false }, Flags());
        frame.KeyCode_leftUp();
        Assert.Equal(new[] { false, true, false, false }, Flags());
        frame.KeyCode_rightUp();
        Assert.Equal(new[] { false, false, false, true }, Flags());

        frame.Receive(20);
        Assert.False(mark.activeSelf);
    }

    [Fact]
    public void NumbersUnderTenAndTheUnclickableOnesIgnoreTheDownKeys()
    {
        Build();
        Select_Player frame = Find<Select_Player>("PlayerFrame");
        foreach (int number in new[] { 9, 16 })
        {
            frame.Receive(number);
            frame.KeyCode_leftDown();
            frame.KeyCode_rightDown();
        }
        Assert.DoesNotContain("released", output.ToString());
        Assert.Equal(new[] { false, false, false, false }, Flags());
    }
}
