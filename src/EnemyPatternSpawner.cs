/*
 * Spawns timed enemy formations during a game. A line wave picks one random screen edge, shows
 * warnings, waits two seconds, then sends several rows of enemies from that edge across the
 * screen. A tornado wave fires enemies one by one from a random central point, in directions that
 * turn by a fixed angle. Both waves store the stage index that each spawned enemy is initialised
 * with, and their coroutines stop when the game ends or is forced to end.
 */
using System.Collections;
using UnityEngine;

public class EnemyPatternSpawner : MonoBehaviour
{
    private Camera mainCamera = null;
    /// <summary>
    /// Set by MakeLineWave and MakeTornadoWave and passed to Init of every enemy spawned
    /// afterwards.
    /// </summary>
    int currentStageIndex = 1;

    Vector3 firstStartPos = Vector3.zero;
    Vector3 startPos = Vector3.zero;
    Vector3 startPosForRotaion = Vector3.zero;

    Vector3 waringPosOffset = Vector3.zero;
    Vector3 gapBtwEnemy = Vector3.zero;
    /// <summary>
    /// moveDirection and gapBtwEnemy are written by GetRandomEdgePosVectorByIndex and read by
    /// MakeLine, so the edge must be chosen before any line is built.
    /// </summary>
    Vector3 moveDirection = Vector3.zero;

    [SerializeField] float distanceBtwEnemy = 0.3f; // 적간 간격

    // 회오리 모양 관련
    [SerializeField] Transform rotaionAnchorTrs = null; // 내 자식에 원점용 트랜스폼 

    // 워닝 관련
    float waitForWarning = 2f;
    [SerializeField] float delayBtwLine = 0.5f;
    [SerializeField] ObjectPool warningMarkPool = null;
    WaitForSeconds waitForWarningMark;

    private void Start()
    {
        mainCamera = Camera.main;
        waitForWarningMark = new WaitForSeconds(waitForWarning);
        // Ending the game cancels pending waves, including ones still in the warning delay.
        EventManager.Instance.AddListener(ConstValue.EventInGameEnd, new EventData(gameObject, (poster) => { StopAllCoroutines(); }));
        EventManager.Instance.AddListener(ConstValue.EventInGameForcedEnd, new EventData(gameObject, (poster) => { StopAllCoroutines(); }));        
    }

    public void MakeLineWave(int _currentStageIndex, int enemyAmountEachLine = 5, int amountOfLine = 5)
    {
        currentStageIndex = _currentStageIndex;
        StartCoroutine(IeMakeLineWave(amountOfLine, enemyAmountEachLine));
    }

    IEnumerator IeMakeLineWave(int AmountOfEnemyLine, int amountOfEnemyEachLine)
    {
        // The int overload of Random.Range excludes its maximum, hence the + 1 to include left.
        int startDir = Random.Range((int)EStartDirIndex.up, (int)EStartDirIndex.left + 1);
        WaitForSeconds waitForNextLine = new WaitForSeconds(delayBtwLine);
        startPos = GetRandomEdgePosVectorByIndex(startDir); // 시작 위치는 항상 1개만 정해짐
        firstStartPos = startPos;

        // 경고표시
        NewInGameUIManager.Instance.warningBackGroup.ShowWarningBack((WarningBackGroup.EViewDir)startDir, 2.5f);

        Vector3 _moveDir = Vector3.zero;
        switch (startDir)
        {
            case (int)EStartDirIndex.up:
                _moveDir = Vector3.up;
                break;
            case (int)EStartDirIndex.down:
                _moveDir = Vector3.down;
                break;
            case (int)EStartDirIndex.right:
                _moveDir = Vector3.right;
                break;
            case (int)EStartDirIndex.left:
                _moveDir = Vector3.left;
                break;
            default:
                break;
        }
        MonsterSpawnManager.Instance.ShowWarningMark(startPos, _moveDir, Color.green);

        // Enemies appear only after the two-second wait created in Start.
        yield return waitForWarningMark;

        for (int i = 0; i < AmountOfEnemyLine; i++)
        {
            // Every row restarts at the same edge point, so rows follow each other delayBtwLine
            // seconds apart rather than side by side.
            startPos = firstStartPos;
            MakeLine(amountOfEnemyEachLine);
            yield return waitForNextLine;
        }
    }



    public void MakeTornadoWave(int _currentStageIndex, int enemyAmount = 20, int enemyAmounInCircle = 5, float delayEachEnemy = 0.5f)
    {
        currentStageIndex = _currentStageIndex;
        StartCoroutine(IeMakeTornadoWave(enemyAmount, enemyAmounInCircle, delayEachEnemy));
    }

    IEnumerator IeMakeTornadoWave(int enemyAmount = 20, int enemyAmounInCircle = 5, float delayEachEnemy = 0.5f)
    {
        WaitForSeconds waitForNextEnemy = new WaitForSeconds(delayEachEnemy);
        // Resetting the rotation makes the first enemy of each wave leave along the anchor's
        // unrotated up.
        rotaionAnchorTrs.localRotation = Quaternion.Euler(Vector3.zero);
        startPosForRotaion = GetRandomAreaPosVector();
        rotaionAnchorTrs.position = startPosForRotaion;

        for (int i = 0; i < enemyAmount; i++)
        {
            MakeWalker(startPosForRotaion, rotaionAnchorTrs.up);
            // Turns the anchor by 360 / enemyAmounInCircle degrees using integer division: 5 gives
            // 72, so 20 enemies make four full turns. A value of 0 throws DivideByZeroException.
            rotaionAnchorTrs.Rotate(Vector3.forward * (360 / enemyAmounInCircle));
            yield return waitForNextEnemy;
        }
    }


    void MakeLine(int amountOfEnemy)
    {
        for (int i = 0; i < amountOfEnemy; i++)
        {
            MakeWalker(startPos, moveDirection);
            // Each enemy is shifted distanceBtwEnemy along the edge, so 5 enemies at 0.3 span 1.2
            // world units.
            startPos += gapBtwEnemy;
        }
    }

    void MakeWalker(Vector3 startPos, Vector3 _moveDirection)
    {
        IngameEnemy enemy = ResourceManager.Instance.GetEnemyFromPool((int)EPoolIndex.Enemy);
        enemy.transform.position = startPos;
        // Position and direction are set before Init, and the enemy is added to the list that
        // MonsterSpawnManager keeps.
        enemy.SetMoveDirection(_moveDirection); // 처음에는 정해진 방향대로 움직이기
        enemy.Init(currentStageIndex);
        MonsterSpawnManager.Instance.ingameEnemies.Add(enemy);
    }

    Vector3 GetRandomEdgePosVectorByIndex(int index = 0)
    {
        Vector3 result = Vector3.zero;
        switch (index)
        {
            case (int)EStartDirIndex.up: // y = 1 => 위쪽에서 시작
                // x is drawn from 0.1 to 0.7 of the viewport width. Enemies then move down, and
                // each next one in the row sits further right.
                result = new Vector3(Random.Range(0.1f, 0.7f), 1f, 0f);
                moveDirection = Vector3.down;
                gapBtwEnemy = Vector3.right * distanceBtwEnemy;
                waringPosOffset = Vector3.down;
                break;
            case (int)EStartDirIndex.down: // y = 0 => 아래쪽에서 시작
                result = new Vector3(Random.Range(0.1f, 0.7f), 0, 0f);
                moveDirection = Vector3.up;
                gapBtwEnemy = Vector3.right * distanceBtwEnemy;
                waringPosOffset = Vector3.up;
                break;
            case (int)EStartDirIndex.right: // x = 1 => 오른쪽에서 시작
                result = new Vector3(1f, Random.Range(0.1f, 0.7f), 0);
                moveDirection = Vector3.left;
                gapBtwEnemy = Vector3.up * distanceBtwEnemy;
                waringPosOffset = Vector3.left;
                break;
            case (int)EStartDirIndex.left: // x = 0 => 왼쪽에서 시작
                result = new Vector3(0, Random.Range(0.1f, 0.7f), 0);
                moveDirection = Vector3.right;
                gapBtwEnemy = Vector3.up * distanceBtwEnemy;
                waringPosOffset = Vector3.right;
                break;
            default:
                result = new Vector3(Random.Range(0.1f, 0.7f), 1f, 0f);
                moveDirection = Vector3.down;
                gapBtwEnemy = Vector3.right * distanceBtwEnemy;
                waringPosOffset = Vector3.down;
                break;
        }

        // Converts to world space and drops z so enemies sit on the 2D plane.
        result = mainCamera.ViewportToWorldPoint(result);
        result.z = 0f;
        return result;
    }

    Vector3 GetRandomAreaPosVector()
    {
        // Picks a point in the middle half of the screen on both axes.
        Vector3 result = new Vector3(Random.Range(0.25f, 0.75f), Random.Range(0.25f, 0.75f), 0);

        result = mainCamera.ViewportToWorldPoint(result);
        result.z = 0f;
        return result;
    }
}
