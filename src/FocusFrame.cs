/// <summary>
/// The pages that have a focus frame; each value is the scene number that Select compares.
/// </summary>
public enum FocusFrame
{
    start = 0,
    ingame = 13,
    storyLevel = 25,
    endlessLevel = 26,
    SWMissionPopup = 27
}

public enum NoFocusFrameStory
{
    level1_story,
    level2_story,
    level3_story,
    level4_story
}

public enum NoFocusFrameEndless
{
    level1_Endless,
    level2_Endless,
    level3_Endless,
    level4_Endless
}

/// <summary>
/// Whether the frame on a level page is in the row of levels or on the title above it.
/// </summary>
public enum LevelUpOrDownFrame
{
    content,
    title
}
