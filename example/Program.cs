// The host's part: builds the scene, runs frames, delivers the user's taps and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Scene scene = Scene.Build();
Console.WriteLine($"[no-ads] before load: {(scene.noAdsBtn.gameObject.activeSelf ? "shown" : "hidden")}");
Scene.Run(1f);

// Lobby
Console.WriteLine($"[counters] coin {TextOf(scene.coinViews[0], "coinText")}, inactive coin view '{TextOf(scene.coinViews[1], "coinText")}', gem {TextOf(scene.diaViews[0], "coinText")}");
scene.coinViewManager.UpdateCoinViews(-20);
Scene.Run(1f);
Console.WriteLine($"[counters] UpdateCoinViews(-20) -> {TextOf(scene.coinViews[0], "coinText")}");
Console.WriteLine($"[no-ads] after load: {(scene.noAdsBtn.gameObject.activeSelf ? "shown" : "hidden")}");

void PrintMute(string when)
{
    foreach (var mute in scene.muteControls)
    {
        int key = Scene.Get<int>(mute, "muteKey");
        Console.WriteLine($"[mute] {when}: key {key} saved mute {mute.IsMute}, source muted {scene.audioSources[key].mute}, "
            + $"on {Scene.Get<GameObject>(mute, "soundOnObj").activeSelf}, off {Scene.Get<GameObject>(mute, "soundOffObj").activeSelf}");
    }
}
PrintMute("start");
scene.muteControls[0].OnClickBtn();
Scene.Run(0.1f);
PrintMute("after a click on key 0");
Console.WriteLine($"[mute] playerprefs.txt: {string.Join(" ", System.IO.File.ReadAllLines("playerprefs.txt"))}");
scene.muteControls[0].OnClickBtn();
Scene.Run(0.1f);
PrintMute("after a second click");

DataItemManager items = scene.dataItemManager;
foreach (var pair in items.weaponItemDic)
    Console.WriteLine($"[catalogue] {pair.Key}: {string.Join(", ", pair.Value.Select(i => $"#{i.itemIndex} {i.itemName}{(i.isHave ? " (owned)" : "")}"))}");
foreach (var pair in items.treasureItemDic)
    Console.WriteLine($"[catalogue] treasure {pair.Key}: {string.Join(", ", pair.Value.Select(i => $"#{i.itemIndex}"))}");
Console.WriteLine($"[catalogue] GetWeaponDataItemByTypeAndIndex(MainGun, 1) = {items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 1).itemName}");
Console.WriteLine($"[catalogue] GetRouletteItemByType(Coin) = {string.Join(", ", items.GetRouletteItemByType(ItemType.Coin).Select(i => $"{i.name} #{i.itemIndex}"))}");
Console.WriteLine($"[catalogue] ObtainWeaponKindAmount = {items.ObtainWeaponKindAmount}");

Viewer viewer = scene.viewer;
void ShowViewer(string mode, Action<DataWeaponItem, Color> update, DataWeaponItem item)
{
    update(item, ColorSetting.weaponBackgroundColor);
    Scene.Run(0.6f);
    string button = viewer.btnObjs[0].activeSelf
        ? $"price {viewer.btnPriceText.text} ({viewer.goodsImg.sprite.name}, {(viewer.btnPriceText.color.Equals(Color.red) ? "red" : "white")})"
        : $"disabled '{viewer.UnableBtnText.text}'";
    Console.WriteLine($"[item panel] {mode} {item.itemName}: '{viewer.titleViewer.text}' '{viewer.levelViewer.text}' button '{viewer.btnTitleText.text}' "
        + $"'{viewer.btnExpectedValueText.text}' {button}, rank icon {viewer.imageRankIcon.sprite.name}");
    foreach (var row in viewer.attributeViewer.Where(r => r.gameObject.activeSelf))
        Console.WriteLine($"[item panel]     {TextOf(row, "titleText")} {TextOf(row, "valueText")}: bar {Scene.Get<Image>(row, "currentBar").fillAmount:F2}, next {Scene.Get<Image>(row, "nextLevelBar").fillAmount:F2}");
}
DataWeaponItem gun = items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 0);
DataWeaponItem laser = items.GetWeaponDataItemByTypeAndIndex(ItemType.MainGun, 1);
DataWeaponItem sub = items.GetWeaponDataItemByTypeAndIndex(ItemType.Sub1, 0);
ShowViewer("lobby", viewer.UpdateViewerForWeaponBtnInLobby, gun);
ShowViewer("lobby", viewer.UpdateViewerForWeaponBtnInLobby, sub);
ShowViewer("shop", viewer.UpdateViewerForShop, laser);
ShowViewer("shop", viewer.UpdateViewerForShop, sub);
ShowViewer("shop", viewer.UpdateViewerForShop, gun);
ShowViewer("preview", viewer.UpdateViewerForPreview, laser);
ShowViewer("lobby", viewer.UpdateViewerForWeaponBtnInLobby, items.GetWeaponDataItemByTypeAndIndex(ItemType.Tank, 0));

object dragged = null;
EventManager.Instance.AddListener(ConstValue.EventDragableItemOn, new EventData(scene.draggableItemBtn.gameObject, poster => dragged = poster));
object clicked = null;
EventManager.Instance.AddListener(ConstValue.EventClickOther, new EventData(scene.draggableItemBtn.gameObject, poster => clicked = poster));
void Press(string what, float x, float y, bool click)
{
    dragged = clicked = null;
    scene.draggableRectBtn.OnPointerDown(new PointerEventData { position = new Vector2(100, 100) });
    if (click)
        scene.draggableRectBtn.OnPointerClick(new PointerEventData { position = new Vector2(100, 100) });
    scene.draggableRectBtn.OnPointerExit(new PointerEventData { position = new Vector2(x, y) });
    Scene.Run(0.1f);
    Console.WriteLine($"[drag button] {what}: click posted {(clicked as GameObject)?.name}, item drag {(dragged == null ? "not started" : "started with " + ((GameObject)dragged).name)}");
}
Press("press at (100,100), leave at (110,150)", 110, 150, false);
Press("leave sideways at (200,110)", 200, 110, false);
Press("leave downward at (110,50)", 110, 50, false);
Press("click, then leave at (110,150)", 110, 150, true);
Console.WriteLine($"[drone slot] slotType {Scene.Get<ItemType>(scene.dronSlot, "slotType")}; deviceIsIphoneX {DeviceManager.deviceIsIphoneX}");

// Planet select
void PrintPlanet(string when)
{
    Console.WriteLine($"[planet] {when}: index {scene.swiper.CurrentIndex} '{scene.planetTitle.text}' '{scene.planetTop.text}' '{scene.planetBottom.text}', "
        + $"TitlePlanet '{scene.titlePlanet.text}', WaveInfoPlanet '{scene.waveInfoPlanet.text}', PlanetInfo '{scene.planetInfo.text}', panel {(scene.planetManager.IsPlanetPanelOn ? "open" : "closed")}");
}
void Tap()
{
    if (scene.Tap() is string alert)
        Console.WriteLine($"[planet] alert: {alert}");
}
var lists = Scene.Get<System.Collections.Generic.List<PlanetList>>(scene.planetManager, "planetLists");
Console.WriteLine($"[planet] {lists.Count} planets, locked: {string.Join(", ", lists.Select(l => l.IsLocked))}");
PrintPlanet("after load");
scene.Swipe(-200);
PrintPlanet("swipe left");
Tap();
PrintPlanet("tap");
scene.Swipe(-200);
PrintPlanet("swipe left past the end");
scene.Swipe(200);
scene.Swipe(200);
PrintPlanet("two swipes right");
Tap();
scene.Swipe(200);
PrintPlanet("swipe right past the start");
scene.Swipe(-200);
Tap();
PrintPlanet("back on planet 1, tap");
scene.planetManager.SetActiveCanvas(true);
PrintPlanet("SetActiveCanvas(true)");
scene.planetManager.OnClickBackBtn();
PrintPlanet("OnClickBackBtn");

// In game
var enemies = MonsterSpawnManager.Instance.ingameEnemies;
string[] sides = { "up", "down", "right", "left" };
scene.spawner.MakeLineWave(3, 5, 5);
var mark = scene.markPool.transform.GetChild(0).GetComponent<EffectController>();
Console.WriteLine($"[line wave] warning back {sides[Array.FindIndex(scene.warningBacks, b => b.activeSelf)]}; mark at {mark.transform.position} facing {mark.transform.up}, "
    + $"colour {mark.GetComponent<SpriteRenderer>().color}");
Scene.Run(1.9f);
Console.WriteLine($"[line wave] enemies after 1.9 s: {enemies.Count}");
Scene.Run(0.1f);
Console.WriteLine($"[line wave] after 2 s: mark back in its pool {!mark.gameObject.activeSelf}; first line "
    + string.Join(" ", enemies.Select(e => $"{e.transform.position}->{Scene.Get<Vector3>(e, "moveDirection")}")));
Scene.Run(0.5f);
Console.WriteLine($"[line wave] warning backs shown after 2.5 s: {scene.warningBacks.Count(b => b.activeSelf)}");
Scene.Run(2f);
Console.WriteLine($"[line wave] enemies after 4.5 s: {enemies.Count}");

int before = enemies.Count;
scene.spawner.MakeTornadoWave(3, 10, 5, 0.5f);
Scene.Run(5f);
var tornado = enemies.Skip(before).ToList();
Console.WriteLine($"[tornado wave] {tornado.Count} enemies from {Scene.Get<Transform>(scene.spawner, "rotaionAnchorTrs").position}, facing (deg) "
    + string.Join(" ", tornado.Select(e => Scene.Get<Vector3>(e, "moveDirection")).Select(d => $"{(Math.Atan2(d.y, d.x) * 180 / Math.PI + 360) % 360:F0}")));

scene.spawner.MakeLineWave(3, 5, 5);
Console.WriteLine($"[game end] a second line wave reuses the mark: {mark.gameObject.activeSelf}");
EventManager.Instance.EventPost(ConstValue.EventInGameEnd, null);
before = enemies.Count;
Scene.Run(5f);
Console.WriteLine($"[game end] enemies {before} when the game ended during the wave's warning, {enemies.Count} 5 s later");

scene.devilBullet.ShootTo(new Vector2(1, 0), new Vector2(0, -2));
Scene.Run(1f);
Console.WriteLine($"[devil bullet] trigger {Scene.Get<string>(scene.devilBullet.GetComponent<Animator>(), "trigger")}, at {scene.devilBullet.transform.position} after 1 s");
IngameEnemy enemy = tornado[0];
float Speed()
{
    Vector3 from = enemy.transform.position;
    Engine.Frame(1f / 60);
    Vector3 d = enemy.transform.position - from;
    return MathF.Sqrt(d.x * d.x + d.y * d.y) * 60;
}
Console.WriteLine($"[devil bullet] enemy hp {Scene.Get<int>(enemy, "hp")}, speed {Speed():F2}");
scene.devilBullet.gameObject.SendMessage("OnTriggerStay2D", enemy.GetComponent<Collider2D>());
Console.WriteLine($"[devil bullet] after a hit: hp {Scene.Get<int>(enemy, "hp")}, speed {Speed():F2}");
Scene.Run(3f);
Console.WriteLine($"[devil bullet] 3 s later: speed {Speed():F2}");
while (enemy.gameObject.activeSelf)
    scene.devilBullet.gameObject.SendMessage("OnTriggerStay2D", enemy.GetComponent<Collider2D>());
Console.WriteLine($"[devil bullet] at no hp: in ingameEnemies {enemies.Contains(enemy)}, back in its pool {!enemy.gameObject.activeSelf}");
var wall = new GameObject("Wall", typeof(Collider2D)).GetComponent<Collider2D>();
scene.devilBullet.gameObject.SendMessage("OnTriggerStay2D", wall);
scene.devilBullet.gameObject.SendMessage("OnTriggerStay2D", wall);
Console.WriteLine("[devil bullet] two stays on a wall: nothing happens");

string TextOf(Component c, string field) => Scene.Get<Text>(c, field).text;
