/*
 * Builds the lobby scene from save text and checks the coin counters, the no-ads button, the mute
 * toggles, the item catalogue, the item viewer panel, the drag button and the device flag. Start
 * writes the given text to playerprefs.txt as key=value lines before building, so every expected
 * value follows from those lines; the default save holds Coin 1500 and Dia 30. TextOf reads
 * private Text fields by name through Scene.Get, so a field rename breaks these tests without a
 * compile error.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LobbyTests : SceneTest
{
    static string TextOf(object o, string field) => Scene.Get<Text>(o, field).text;

    [Fact]
    public void CountersShowTheSavedTotals()
    {
        Start();
        // The first coin view formats 1500 with a thousands separator, while the second coin view
        // stays empty.
        Assert.Equal("1,500", TextOf(scene.coinViews[0], "coinText"));
        Assert.Equal("30", TextOf(scene.diaViews[0], "coinText"));
        Assert.Equal("", TextOf(scene.coinViews[1], "coinText"));

        scene.coinViewManager.UpdateCoinViews(-20);
        Scene.Run(1f);
        Assert.Equal("0", TextOf(scene.coinViews[0], "coinText"));
    }

    [Fact]
    public void NoAdsButtonHidesOnceLoadedWhenAdsAreRemoved()
    {
        // The save holds only IsCleanAds and the scene runs for one 60 Hz frame, so the button is
        // still visible; within 0.1 s more it hides.
        Start("IsCleanAds=1\n", 1f / 60);
        Assert.True(scene.noAdsBtn.gameObject.activeSelf);
        Scene.Run(0.1f);
        Assert.False(scene.noAdsBtn.gameObject.activeSelf);
    }

    [Fact]
    public void MuteShowsTheSavedStateAndAClickFlipsIt()
    {
        // Key 1 holds the effects mute flag and key 0 the music flag, stored as 1 or 0; here
        // effects start muted and music does not.
        Start("1=1\n");
        MuteControl music = scene.muteControls[0], effects = scene.muteControls[1];
        Assert.True(scene.audioSources[1].mute);
        Assert.True(Scene.Get<GameObject>(effects, "soundOffObj").activeSelf);
        Assert.False(Scene.Get<GameObject>(effects, "soundOnObj").activeSelf);
        Assert.False(scene.audioSources[0].mute);

        music.OnClickBtn();
        Scene.Run(0.1f);
        // Each click writes the flipped music flag back to the save file, then the matching source
        // and on/off icons follow.
        Assert.Contains("0=1", File.ReadAllLines("playerprefs.txt"));
        Assert.True(scene.audioSources[0].mute);
        Assert.True(Scene.Get<GameObject>(music, "soundOffObj").activeSelf);
        Assert.False(Scene.Get<GameObject>(music, "soundOnObj").activeSelf);

        music.OnClickBtn();
        Scene.Run(0.1f);
        Assert.Contains("0=0", File.ReadAllLines("playerprefs.txt"));
        Assert.False(scene.audioSources[0].mute);
        Assert.True(Scene.Get<GameObject>(music, "soundOnObj").activeSelf);
    }

    [Fact]
    public void CatalogueGroupsEveryItemFolder()
    {
        Start();
        DataItemManager items = scene.dataItemManager;
        // The catalogue holds exactly these four weapon kinds, in this key order.
        Assert.Equal(new[] { ItemType.Tank, ItemType.MainGun, ItemType.Sub1, ItemType.Drone }, items.weaponItemDic.Keys);
        Assert.IsType<DataTankAsItem>(items.GetWeaponItemByType(ItemType.Tank)[0]);
        Assert.Equal("레이저", items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 1).itemName);
        // An index past the end of a kind gives null, as does a roulette lookup for a kind with no
        // roulette items.
        Assert.Null(items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 9));
        Assert.Equal(ItemType.Cash, items.GetTreasureItemDataByTypeAndIndex(ItemType.Cash, 0).itemType);
        Assert.Equal("roulette0", Assert.Single(items.GetRouletteItemByType(ItemType.Coin)).name);
        Assert.Null(items.GetRouletteItemByType(ItemType.Tank));
        Assert.Equal(3, items.ObtainWeaponKindAmount);
    }

    [Fact]
    public void ItemPanelShowsUpgradesAndTheirPriceByTheSavedCoin()
    {
        // Coin 700 is below this upgrade's price of 1000, so the price is drawn red; the 500 tank
        // price later in the test is white.
        Start("Coin=700\n");
        Viewer viewer = scene.viewer;
        DataItemManager items = scene.dataItemManager;
        DataWeaponItem gun = items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 0);

        viewer.UpdateViewerForWeaponBtnInLobby(gun, Color.white);
        // Panel checks are made after 0.6 s.
        Scene.Run(0.6f);
        Assert.Equal("기관총", viewer.titleViewer.text);
        Assert.Equal("레벨  :  3 / 20", viewer.levelViewer.text);
        Assert.Equal("강화", viewer.btnTitleText.text);
        // The shown gain is the difference of truncated 10·1.1^n values: level 3 uses n = 3,
        // giving 13, and level 2 gives 12, so the text reads "공격력 + 1".
        Assert.Equal($"공격력 + {(int)(10 * System.MathF.Pow(1.1f, 3)) - (int)(10 * System.MathF.Pow(1.1f, 2))}", viewer.btnExpectedValueText.text);
        Assert.Equal("1,000", viewer.btnPriceText.text);
        Assert.Equal(Color.red, viewer.btnPriceText.color);
        Assert.Equal("1", viewer.imageRankIcon.sprite.name);
        Assert.Equal(new[] { "공격력", "발사 주기", }, viewer.attributeViewer.Where(r => r.gameObject.activeSelf).Select(r => TextOf(r, "titleText")));
        // The bars are scaled by the value at max level 20, 10·1.1^19 ≈ 61.16, which truncates to
        // 61: the current level gives 12/61 and the next gives 13/61.
        Assert.Equal(12f / 61f, Scene.Get<Image>(viewer.attributeViewer[0], "currentBar").fillAmount, 3);
        Assert.Equal(13f / 61f, Scene.Get<Image>(viewer.attributeViewer[0], "nextLevelBar").fillAmount, 3);
        Assert.Equal("0.5초", TextOf(viewer.attributeViewer[1], "valueText"));

        // This Sub1 item is at max level, so the upgrade button hides, the unable text reads max
        // level, and the second attribute row is hidden.
        viewer.UpdateViewerForWeaponBtnInLobby(items.GetWeaponDataItemByTypeAndIndex(ItemType.Sub1, 0), Color.white);
        Assert.False(viewer.btnObjs[0].activeSelf);
        Assert.Equal("최대 레벨", viewer.UnableBtnText.text);
        Assert.False(viewer.attributeViewer[1].gameObject.activeSelf);

        viewer.UpdateViewerForWeaponBtnInLobby(items.GetWeaponDataItemByTypeAndIndex(ItemType.Tank, 0), Color.white);
        Scene.Run(0.6f);
        Assert.Equal("500", viewer.btnPriceText.text);
        Assert.Equal(Color.white, viewer.btnPriceText.color);
        Assert.Equal(new[] { "체력", "속도", "공격력" }, viewer.attributeViewer.Select(r => TextOf(r, "titleText")));
        // The third tank value is 5·1.1^19 ≈ 30.58, which truncates to 30.
        Assert.Equal(new[] { "104", "x1.5", ((int)(5 * System.MathF.Pow(1.1f, 19))).ToString() }, viewer.attributeViewer.Select(r => TextOf(r, "valueText")));
    }

    [Fact]
    public void ItemPanelShowsShopPricesSoldOutAndPreview()
    {
        // With Coin 100 and Dia 30, the 20-price item is drawn white and the 300-price item red,
        // each with its own goods sprite.
        Start("Coin=100\nDia=30\n");
        Viewer viewer = scene.viewer;
        DataItemManager items = scene.dataItemManager;

        viewer.UpdateViewerForShop(items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 1), Color.white);
        Scene.Run(0.6f);
        Assert.Equal("구매", viewer.btnTitleText.text);
        Assert.Equal("0 / 1", viewer.btnExpectedValueText.text);
        Assert.Same(viewer.goodsSprites[1], viewer.goodsImg.sprite);
        Assert.Equal("20", viewer.btnPriceText.text);
        Assert.Equal(Color.white, viewer.btnPriceText.color);

        viewer.UpdateViewerForShop(items.GetWeaponDataItemByTypeAndIndex(ItemType.Sub1, 0), Color.white);
        Scene.Run(0.6f);
        Assert.Same(viewer.goodsSprites[0], viewer.goodsImg.sprite);
        Assert.Equal("300", viewer.btnPriceText.text);
        Assert.Equal(Color.red, viewer.btnPriceText.color);

        // MainGun 0 is already owned ("1 / 1"), so the unable button shows the sold-out text.
        viewer.UpdateViewerForShop(items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 0), Color.white);
        Assert.Equal("1 / 1", viewer.btnExpectedValueText.text);
        Assert.True(viewer.btnObjs[1].activeSelf);
        Assert.Equal("매 진", viewer.UnableBtnText.text);

        // The preview shows the max level instead of the current one.
        viewer.UpdateViewerForPreview(items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 1), Color.white);
        Assert.Equal("미리 보기", viewer.UnableBtnText.text);
        Assert.Equal("최대 레벨  :  20", viewer.levelViewer.text);
    }

    [Fact]
    public void DragButtonStartsTheItemDragOnlyWhenLeavingUpward()
    {
        Start();
        object clicked = null, dragged = null;
        GameObject listener = scene.draggableItemBtn.gameObject;
        // Both listeners sit on the draggable item button's object and record the poster of each
        // event.
        EventManager.Instance.AddListener(ConstValue.EventClickOther, new EventData(listener, poster => clicked = poster));
        EventManager.Instance.AddListener(ConstValue.EventDragableItemOn, new EventData(listener, poster => dragged = poster));
        DraggableRectBtn btn = scene.draggableRectBtn;
        // Each press starts at (100, 100) and exits at (x, y), optionally with a click in between;
        // it returns what the drag listener received within 0.1 s.
        object Press(float x, float y, bool click)
        {
            dragged = null;
            btn.OnPointerDown(new PointerEventData { position = new Vector2(100, 100) });
            if (click)
                btn.OnPointerClick(new PointerEventData());
            btn.OnPointerExit(new PointerEventData { position = new Vector2(x, y) });
            Scene.Run(0.1f);
            return dragged;
        }

        // Leaving upward to (110, 150) starts the drag with the linked button and also posts the
        // click-other event; leaving right, leaving downward, or clicking first starts nothing.
        Assert.Same(scene.draggableItemBtn.linkedBtn, Press(110, 150, false));
        Assert.Same(scene.draggableItemBtn.linkedBtn, clicked);
        Assert.Null(Press(200, 110, false));
        Assert.Null(Press(110, 50, false));
        Assert.Null(Press(110, 150, true));
    }

    [Fact]
    public void DroneSlotIsADroneSlotAndTheDeviceIsNoIphoneX()
    {
        // The flag is set before Start, and building the scene clears it.
        DeviceManager.deviceIsIphoneX = true;
        Start();
        Assert.Equal(ItemType.Drone, Scene.Get<ItemType>(scene.dronSlot, "slotType"));
        Assert.False(DeviceManager.deviceIsIphoneX);
    }
}
