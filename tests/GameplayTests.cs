using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
    [Fact]
    public void CloudScrollsRightAndWrapsFromTenToMinusTen()
    {
        Build();
        Transform cloud = Find("Level/Cloud").transform;
        float x = cloud.position.x;
        Frames(1);
        Assert.Equal(x + 0.1f, cloud.position.x, 4);
        while (cloud.position.x > 0)
            Frames(1);
        Assert.Equal(new Vector3(-10, 4, 50), cloud.position);
    }
}
