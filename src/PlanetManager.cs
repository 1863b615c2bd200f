/*
 * After player data loads, builds one swiper entry per PlanetData and locks every planet past
 * TankManager's best index. It keeps the title and state texts in step with the swiper's current
 * index. A click on the current entry is refused for a locked planet, closes the panel for the
 * current planet, and shows a wait message for any other unlocked one. The panel is shown and
 * hidden by enabling the root canvas, not by deactivating objects.
 */
using System.Collections;
using System.Collections.Generic;
using AlsaVo;
using UnityEngine;
using UnityEngine.UI;

public class PlanetManager : MonoBehaviour
{
    private static PlanetManager instance = null;

    public SwiperWrapper swiperWrapper;

    [SerializeField]
    private Canvas rootCanvas;

    [SerializeField]
    private Transform rootTrs;

    [SerializeField]
    private PlanetList planetListPrefab;

    [SerializeField]
    private List<PlanetData> planetDatas;
    private List<PlanetList> planetLists;

    [SerializeField]
    private Text planetTitleText;

    [SerializeField]
    private Text planetStateTopText;

    [SerializeField]
    private Text planetStateBottomText;

    private const string topStateFormat = "{0} / {1}";

    // 잠김, 완료, 진행중
    private string[] botStateStrs = { "정복 중", "정복 완료", "잠 김", "업데이트를 기다리세요" };

    public static PlanetManager Instance {
        get {
            return instance;
        }
    }

    private void Awake()
    {
        // do not overlap instance.
        if(instance) {
            DestroyImmediate(gameObject);
            return;
        }

        instance = this;

        // Removed again in OnDestroy. The OnChangeIndex handler is added later, in InitSwiper.
        swiperWrapper.OnClickCurrentIndex += OnClickEnter;
    }

    private IEnumerator Start() {
        // Waits for player data to load before building entries and jumping the swiper to
        // TankManager's current planet.
        yield return new WaitUntil(()=> PlayerDataSaveManager.Instance.IsLoadAll);
        
        InitSwiper();
        OnChanged();
        swiperWrapper.Go(TankManager.Instance.CurrentPlanetIndex);
    }

    void InitSwiper() {
        planetLists = new List<PlanetList>();

        for (int i = 0; i < planetDatas.Count; ++i) {
            var planet = Instantiate(planetListPrefab, rootTrs);
            // For example, a best index of 1 leaves planets 0 and 1 unlocked and locks planet 2
            // onward.
            planet.SetLock(i > TankManager.Instance.BestPlanetIndex);
            planet.SetPlanetSprite(planetDatas[i].PlanetSprite);
            planetLists.Add(planet);
        }

        swiperWrapper.Init(0);

        swiperWrapper.OnChangeIndex += OnChanged;
        OnChanged();
    }

    public void UpdateLockUI() {
        for(int i = 0; i < planetLists.Count; ++i) {
            planetLists[i].SetLock(i > TankManager.Instance.BestPlanetIndex);
        }
    }

    public void UpdateTextUI() {
        int lastCompletedPlanetIdx = TankManager.Instance.BestPlanetIndex;
        int currentSelectedPlanetIdx = swiperWrapper.CurrentIndex;
        int planetStateIdx = 0;

        var planetData = planetDatas[currentSelectedPlanetIdx];

        // With a best index of 2, selecting 1 gives complete, and selecting 3 gives locked.
        // Selecting 2 gives in progress, or the wait text if IsNeedToWaitUpdate is set.
        if(currentSelectedPlanetIdx < lastCompletedPlanetIdx ) {
            planetStateIdx = 1; //complete
        }
        else if(currentSelectedPlanetIdx == lastCompletedPlanetIdx) {
            planetStateIdx = planetData.IsNeedToWaitUpdate ? 3 : 0; // conquering
        }
        else {
            planetStateIdx = 2; // lock
        }

        planetTitleText.text = planetData.PlanetName;

        // Produces text such as "5 / 20" from CurrentBestStage and LastStage.
        planetStateTopText.text = string.Format(topStateFormat, planetData.CurrentBestStage, planetData.LastStage);
        planetStateBottomText.text = botStateStrs[planetStateIdx];
    }

    private void OnDestroy()
    {
        swiperWrapper.OnClickCurrentIndex -= OnClickEnter;
        swiperWrapper.OnChangeIndex -= OnChanged;
    }

    private void OnClickEnter()
    {
        // Only the planet equal to CurrentPlanetIndex closes the panel. Any other unlocked planet
        // falls through to the wait message.
        if(swiperWrapper.CurrentIndex > TankManager.Instance.BestPlanetIndex) {
            AlertManager.Instance.MsgAlert(ConstValue.clearPrevPlanetMsg);
            return;
        }
        else if(swiperWrapper.CurrentIndex == TankManager.Instance.CurrentPlanetIndex) {
            SetActiveCanvas(false);
            return;
        }

        AlertManager.Instance.MsgAlert(ConstValue.waitForUpdateMsg);
    }

    public void OnClickBackBtn()
    {
        SetActiveCanvas(false);
    }

    public void SetActiveCanvas(bool IsActive)
    {
        rootCanvas.enabled = IsActive;
    }

    public bool IsPlanetPanelOn => rootCanvas.enabled;

    private void OnChanged()
    {
        UpdateTextUI();
    }
}
