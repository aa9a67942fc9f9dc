/*
 * Tests the key-driven focus frames. A frame ignores keys until Controller_Select hands its page
 * control; it then moves along the scene's button links, marks where it sits and releases that
 * button on confirm. Helpers fetch a frame, name the button it sits under and read whether its
 * mark is shown.
 */
using UnityEngine;
using Xunit;

public class SelectTests : SceneTest
{
    static Select Frame(string name)
    {
        return Find<Select>(name);
    }

    static string On(Select frame)
    {
        return frame.transform.parent.name;
    }

    static bool Shown(Component frame)
    {
        return frame.transform.Find("JiaoDianKuang").gameObject.activeSelf;
    }

    static void Control(string page)
    {
        Controller_Select.Instance.GetSelectControl(page);
    }

    [Fact]
    public void LevelFrameTakesTheKeysOnItsPageAndWalksTheRowAndTitle()
    {
        Build();
        Select frame = Frame("LevelFrame");
        // Before its page gets control, the frame does not move from its place under LevelMenu.
        frame.KeyCode_right();
        Assert.Equal("LevelMenu", On(frame));

        Control("storyLevel");
        Assert.Equal("Level1", On(frame));
        Assert.True(Shown(frame));
        Assert.False(Shown(Frame("EndlessFrame")));
        Assert.False(Shown(Frame("PopupFrame")));
        Assert.Contains("over Level1", output.ToString());

        frame.KeyCode_right();
        frame.KeyCode_right();
        Assert.Equal("Level3", On(frame));
        Assert.Contains("over Level3", output.ToString());
        frame.KeyCode_left();
        Assert.Equal("Level2", On(frame));
        frame.KeyCode_up();
        // Up from Level2 goes to Title, right there keeps the frame in place, and down returns it
        // to Level2.
        Assert.Equal("Title", On(frame));
        frame.KeyCode_right();
        Assert.Equal("Title", On(frame));
        frame.KeyCode_down();
        Assert.Equal("Level2", On(frame));

        // Number 1 hides the mark, and the frame then ignores keys until number 2 shows it again.
        frame.Receive(1);
        Assert.False(Shown(frame));
        frame.KeyCode_right();
        Assert.Equal("Level2", On(frame));
        frame.Receive(2);
        Assert.True(Shown(frame));
    }

    [Fact]
    public void RowEdgesHoldTheFrameOnTheFirstAndLastLevel()
    {
        Build();
        Select frame = Frame("EndlessFrame");
        Control("endlessLevel");
        frame.KeyCode_left();
        Assert.Equal("Level1", On(frame));
        // Four rights from Level1 stop at Level4, the last in the row, and set the endless
        // no-focus value to level 4.
        for (int i = 0; i < 4; i++)
            frame.KeyCode_right();
        Assert.Equal("Level4", On(frame));
        Assert.Equal(NoFocusFrameEndless.level4_Endless, frame.noFocusFrameEndless);
        frame.KeyCode_up();
        frame.KeyCode_down();
        Assert.Equal("Level4", On(frame));
    }

    [Fact]
    public void ControlReturnsToTheLastButtonUnlessIsResetFocus()
    {
        Build();
        Select frame = Frame("LevelFrame");
        Control("storyLevel");
        frame.KeyCode_right();
        // Giving control to another page hides this frame's mark. Coming back puts the frame on
        // Level2, the button it left.
        Control("ingame");
        Assert.False(Shown(frame));
        Control("storyLevel");
        Assert.Equal("Level2", On(frame));

        // With isResetFocus set, control restarts the frame on Level1.
        frame.isResetFocus = true;
        Control("storyLevel");
        Assert.Equal("Level1", On(frame));
        Assert.Equal(NoFocusFrameStory.level1_story, frame.noFocusFrameStory);
    }

    [Fact]
    public void ConfirmReleasesTheButtonUnderTheFrameAFrameLaterAndCancelTheReturnButton()
    {
        Build();
        Select frame = Frame("PopupFrame");
        Control("SWMissionPopup");
        Assert.Equal("tabMain", On(frame));
        frame.KeyCode_right();
        Assert.Equal("tabDaily", On(frame));

        frame.KeyCode_confirm();
        // The release happens on the next frame, so the daily content is found only after one
        // step.
        Assert.Null(Find("UI/SWMissionPopup/content/daily"));
        Frames(1);
        Assert.NotNull(Find("UI/SWMissionPopup/content/daily"));
        Assert.Null(Find("UI/SWMissionPopup/content/main"));

        frame.KeyCode_cancel();
        Assert.Contains("released buttonReturn", output.ToString());
    }

    [Fact]
    public void LinksOfTheSceneSkipInactiveButtons()
    {
        PlayerPrefs.SetInt("mission_main_1_progress", 3);
        Build();
        Select frame = Frame("PopupFrame");
        Control("SWMissionPopup");
        // Down from tabMain lands on whichever of buttonFinish or buttonUnfinish is active:
        // progress 3 shows the first and progress 0 the second.
        frame.KeyCode_down();
        Assert.Equal("buttonFinish", On(frame));
        frame.KeyCode_up();
        Assert.Equal("tabMain", On(frame));

        PlayerPrefs.SetInt("mission_main_1_progress", 0);
        Engine.Clear();
        Build();
        frame = Frame("PopupFrame");
        Control("SWMissionPopup");
        frame.KeyCode_down();
        Assert.Equal("buttonUnfinish", On(frame));
        frame.KeyCode_confirm();
        Frames(1);
        Assert.NotNull(Find("UI/SWMissionPopup/content/main"));
    }

    [Fact]
    public void DirectionKeysLeaveExactlyOneSdkFlag()
    {
        Build();
        Select ingame = Frame("IngameFrame");
        ingame.KeyCode_left();
        // Before the ingame page gets control, left sets no flag.
        Assert.Equal(new[] { false, false, false, false }, Flags());

        Control("ingame");
        ingame.KeyCode_left();
        Assert.Equal(new[] { true, false, false, false }, Flags());
        ingame.KeyCode_right();
        Assert.Equal(new[] { false, false, true, false }, Flags());
        // The direction keys set flags without moving the ingame frame off Button0.
        Assert.Equal("Button0", On(ingame));

        // Key-up calls set their flag even on frames whose page has no control.
        Frame("LevelFrame").KeyCode_left_up();
        Assert.Equal(new[] { false, true, false, false }, Flags());
        Frame("PopupFrame").KeyCode_right_up();
        Assert.Equal(new[] { false, false, false, true }, Flags());
    }
}
