using UnityEngine;

public static class ConstValue
{
    /// <summary>
    /// Event ids used with the EventManager; each must stay unique, or listeners for one event
    /// would receive another.
    /// </summary>
    public const int EventInGameStart = 1;
    public const int EventInGameEnd = 2;
    public const int EventInGameForcedEnd = 3;

    public const int EventBossDestory = 4;
    public const int EventEnemyDestory = 5;
    public const int EventTankDestory = 6;

    public const int EventItemEquip = 7;
    public const int EventItemUnequip = 8;

    public const int EventMainDragStart = 9;
    public const int EventMainDragEnd = 10;

    public const int EventDragableItemOn = 11;
    public const int EventDragableItemOff = 12;
    public const int EventDragableItemDestoryedForSure = 13;

    public const int EventCoinChanged = 14;

    public const int EventSkidMark = 15;
    public const int EventPushBullet = 16;
    public const int EventPushItemAll = 17;
    public const int EventEnemyPushed = 18;

    public const int EventTabClick = 19;
    public const int EventTutorialClear = 20;

    public const int EventNewWeaponBtnSelect = 21;
    public const int EventClickOther = 22;
    public const int EventSaveData = 23;

    public const int EventBossPushed = 24;
    public const int EventLastBossKilled = 25;
    public const int EventChangedMountingTank = 26;
    public const int EventWeaponBtnNeedToUpdate = 27;
    public const int EventQuestRewardUpdate = 28;
    public const int EventLotteryRewardPicked = 29;

    // 트리거들 이름
    public const string TriggerTankDamaged = "Damaged";

    // 페이드
    public const int FadeFirstCanvasIndex = 0;
    /// <summary>
    /// These indexes must match the order of the fade canvases wherever they are registered.
    /// </summary>
    public const int FadeSelectGameMenuCanvasIndex = 1;
    public const int FadeMainCanvasIndex = 2;
    public const int FadeInGameCanvasIndex = 3;
    public const int FadeGameOverCanvasIndex = 4;

    // 포맷 
    public const string Number0Form = "N0";
    public const int ItemMaxLevel = 20;
    public const int TankMaxLevel = 50;

    // 가격
    public const int LotteryPrice = 80;
    public const string MaxLevelText = "Max Level";

    // PlayerPref 사용 키들
    public const string USER_GPGS_LOGIN_AGREE = "USER_GPGS_LOGIN_AGREE";
    public const string USER_REVIEWED = "USER_REVIEWED";

    // 강화 수치 설정
    public const float tankUpgradeHpAmount = 1.05f;
    public const float lotteryUniqueLuckTime = 5f; // 강운 시간         

    //몬스터 스폰 HP 증가 관련 수치
    public const int goal_destroy_number = 100;  // 이 값만큼 부딪혀야 감소(혹은 증가)

    // 가치 수치
    public const float WeaponUpgradePowerRate = 1.1f;
    /// <summary>
    /// Price multiplier per item upgrade; a price of 100 becomes 125, then 156 after truncation, if
    /// the result is cast to int.
    /// </summary>
    public const float ItemUpgradePriceUpRate = 1.25f;
    public const float ItemBuyPriceUpRate = 0.5f;

    // 수치 한계치
    public const int maxGoodValue = 99999999;

    // UI 텍스트들
    public static string buyStr = AlsaVo.Language.Instance.Get(PopupTag, buyKey);
    public static string upgradeStr = AlsaVo.Language.Instance.Get(PopupTag, upgradeKey);
    public static string rewardStr = AlsaVo.Language.Instance.Get(PopupTag, rewardKey);
    public const string coinTitleStr = "코인";
    public const string diaTitleStr = "다이아";
    public const string adsToDiaDetailStrFormat = "광고보고 {0} 다이아 얻기";
    public const string adsToDiaPriceFormat = "광고 {0}회 시청";

    public const string normalZombieKillCountFormat = "처치한 좀비 수 : {0}";
    /// <summary>
    /// Takes two format arguments: {0} is the normal kill count and {1} is the boss kill count.
    /// </summary>
    public const string normalAndBossZombieKillCountFormat = "처치한 좀비 수 : {0}" + "       <color=red>보스</color> 좀비 : {1} 처치";


    // 재화 사용 실패 메시지
    // 공통
    public const string notEnoughCoinMsg = "코인이 부족합니다.";
    public const string notEnoughDiaMsg = "다이아가 부족합니다.";
    public const string noMoreAdsMsg = "광고가 소진되었습니다.";

    // 업그레이드 시
    public const string alreadyMaxLevelMsg = "이미 최대 레벨에 도달했습니다.";

    // 드롭결과 획득시
    public const string maxObtainCountMsg = "더 이상 아이템을 구매할 수 없습니다.";

    // 광고를 활용한 게임 속도 업 메시지
    public const string speedBoostWithAdsMsg = "광고 보고 이전 최고 웨이브까지 좀비소환 속도 2배하기";
    public const string watchAdsMsg = "광고 보기";
    public const string ingnoreAdsMsg = "무시하고 시작";

    // 게임 시작 후 드론 무기 외 장비가 아무것도 없을 시
    public const string alertAtLeastOneWeaponMsg = "드론을 제외한 무기를 1개 이상 장착해야 시작할 수 있습니다.";

    // 크라우드 방식으로 소환 속도 업 후 버프 중단
    public const string slowMsg = "느려짐";

    // 게임 진행 중 업데이트 데이터가 왔을 때(구버전)
    public const string waitForUpdateMsg = "업데이트를 기다려주세요.";

    // 선행 행성 완료를 하지 않고 다음 행성 선택시
    public const string clearPrevPlanetMsg = "이전 행성을 완료해주세요.";

    // 광고 시청 완료 보고
    public const string adsRewardMsg = "광고 보상이 지급되었습니다.";

    // 뽑기 결과 도중 스킵시
    public const string exitAfterUseLotteryAllMsg = "아직 복권을 다 긁지 않았습니다.";

    // 이미 당첨된 복권에 대한 접근 시
    public const string tryOtherLotteryMsg = "이미 상품을 받은 복권입니다.";

    // 복권 재구매 여부 물어보기
    public const string lotteryRebuyMsg = "복권을 재구매 하시겠습니까\n(보석 80개 소모)";
    public const string rebuyMsg = "재구매";
    public const string clostMsg = "닫기";

    // 룰렛 작동 중에 닫으려 할시
    public const string waitForEndOfRollingRouletteMsg = "현재 진행 중인 룰렛이 종료 된 후 이용해주세요.";

    // 종료 물어보기
    public const string exitTryMsg = "진짜 종료하시겠습니까? ㅠㅜ";
    public const string cancelExit = "계속 플레이하기";
    public const string stillWantToExit = "나가기";

    // 포멧
    public const string levelFormat = "레벨  :  {0} / {1}";
    public const string maxlevelFormat = "최대 레벨  :  {0}";
    public const string delayFormat = "{0}초";
    public const string speedFormat = "x{0}";
    public const string upgradeInfoFormat = "{0} + {1}";
    public const string obtainInfoFormat = "{0} / {1}";
    public const string soldOutString = "매 진";
    public const string maxLevelString = "최대 레벨";
    public const string previewString = "미리 보기";
    public const string waveFormat = "WAVE : {0} / {1}";
    public const string rewardGetFormat = "{0} 이 당첨되셨습니다.";


    // 팝업 종류(에디터 블록에 따라 구분)
    public const string MainUiTag = "mainUi";
    public const string RouletteTag = "roulette";
    public const string PopupTag = "popup";
    public const string InfoGuideTag = "infoGuide";
    public const string ItemTypeTag = "itemType";

    // string table 키
    // popup
    const string buyKey = "buy";
    const string upgradeKey = "upgrade";
    const string rewardKey = "reward";

    // main
    // 보스 좀비 기분상태
    public const string bossAlmostMadStateMsg = "화난 상태";
    public const string bossMadStateMsg = "매우 화남";

    // 광고보고 몬스터 소환시간 업하기 남은 시간
    public const string leftHourFormat = "{0}시간 {1}분";
    public const string leftMinFormat = "{0}분";
    public const string leftSecondsFormat = "약 1분";

    // 룰렛 가이드 메시지
    public const string rouletteGuideMsg = "우측 하단의 버튼을 통해 룰렛 머신을 작동시킨 후 사용해주세요.";

    // 데이터 로딩 중 문구
    public const string loadingTextFormat = "데이터 로딩 중{0}";
}
