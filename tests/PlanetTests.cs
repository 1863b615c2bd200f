/*
 * Walks the planet select screen through swipes and taps, checking which planet is centred, its
 * title and state texts, the lock flags, and whether the planet panel opens. The default save puts
 * best and current planet at index 1, so Earth starts centred and in progress. Index 0 is complete
 * and index 2 is locked, and swiping past either end leaves the index unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PlanetTests : SceneTest
{
    [Fact]
    public void PlanetSelectShowsEachPlanetsStateAndOnlyTheCurrentOneEnters()
    {
        Start();
        var lists = Scene.Get<List<PlanetList>>(scene.planetManager, "planetLists");
        Assert.Equal(3, scene.swiper.transform.childCount);
        Assert.Equal(new[] { false, false, true }, lists.Select(l => l.IsLocked));
        Assert.Equal(1, scene.swiper.CurrentIndex);
        Assert.Equal(new[] { "EARTH", "5 / 20", "정복 중", "Earth", "LOCKED", "1" },
            new[] { scene.planetTitle, scene.planetTop, scene.planetBottom, scene.titlePlanet, scene.waveInfoPlanet, scene.planetInfo }.Select(t => t.text));

        // A -200 swipe moves to the next planet; a +200 swipe moves back.
        scene.Swipe(-200);
        Assert.Equal(new[] { "FIRO", "잠 김" }, new[] { scene.planetTitle.text, scene.planetBottom.text });
        // Tapping a locked or completed planet returns a message and leaves the panel open.
        Assert.Equal("이전 행성을 완료해주세요.", scene.Tap());
        Assert.True(scene.planetManager.IsPlanetPanelOn);
        scene.Swipe(-200);
        Assert.Equal(2, scene.swiper.CurrentIndex);

        scene.Swipe(200);
        scene.Swipe(200);
        Assert.Equal("정복 완료", scene.planetBottom.text);
        Assert.Equal("업데이트를 기다려주세요.", scene.Tap());
        scene.Swipe(200);
        Assert.Equal(0, scene.swiper.CurrentIndex);

        scene.Swipe(-200);
        // Tapping the current planet gives no message and closes the planet panel;
        // SetActiveCanvas(true) reopens it and the back button closes it again.
        Assert.Null(scene.Tap());
        Assert.False(scene.planetManager.IsPlanetPanelOn);
        scene.planetManager.SetActiveCanvas(true);
        Assert.True(scene.planetManager.IsPlanetPanelOn);
        scene.planetManager.OnClickBackBtn();
        Assert.False(scene.planetManager.IsPlanetPanelOn);

        // Marking the current planet as waiting for an update changes its bottom text once
        // UpdateTextUI runs.
        Scene.Get<List<PlanetData>>(scene.planetManager, "planetDatas")[1].IsNeedToWaitUpdate = true;
        scene.planetManager.UpdateTextUI();
        Assert.Equal("업데이트를 기다리세요", scene.planetBottom.text);
    }
}
