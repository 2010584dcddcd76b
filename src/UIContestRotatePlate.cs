/*
 * A spinning plate that picks one hidden ball for each round. StartRandom picks a target index,
 * spins the plate, reshuffles where the balls sit and reveals the chosen sprite. It then waits for
 * OnClick or for the countdown to run out. The CanvasGroup's blocksRaycasts flag also marks when a
 * choice is awaited: it becomes true only after the spin and becomes false in ReturnResault. As a
 * result, only the first click or timeout in a round reports a result through OnReturnResault.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.Events;

public class UIContestRotatePlate : MonoBehaviour
{
    public UnityEngine.UI.Image ball;
    public UnityEngine.UI.Image centerLight;
    public UnityEngine.UI.Image plateLight;
    public RectTransform rotateCenter;

    private CanvasGroup canvasGroup;
    public Sprite[] ballSprites;
    public PlateEvent OnReturnResault;


    /// <summary>
    /// These are the four anchor points at the bottom, right, top and left of rotateCenter.
    /// RandomBall reads ballPos[i] for every ball index, so ballCount must be at most 4.
    /// </summary>
    private List<Vector2> ballPos = new List<Vector2>() { new Vector2(0.5f, 0f), new Vector2(1f, 0.5f),
        new Vector2(0.5f, 1f), new Vector2(0f, 0.5f)};

    private int randomNum;
    private int ballCount;
    private Coroutine countDownRoutine;

    [System.Serializable]
    public class PlateEvent : UnityEvent<int> { }

    void Awake()
    {
        canvasGroup = gameObject.AddComponent<CanvasGroup>();
        canvasGroup.blocksRaycasts = false;
    }

    void Start()
    {
        // ballCount comes from the ball sprites. rotateCenter needs at least that many children,
        // because RandomBall places its children by index.
        ballCount = ballSprites.Length;
    }

    public void Init()
    {
        ball.color = new Color(1, 1, 1, 0);
        centerLight.color = new Color(1, 1, 1, 0);
        plateLight.color = new Color(1, 1, 1, 0);
        canvasGroup.alpha = 0;
    }


    public void StartShow()
    {
        (transform as RectTransform).DOScale(new Vector3(2, 2, 2), 0.5f).SetEase(Ease.InCubic).From();
        canvasGroup.DOFade(1, 1.5f);
    }


    public void StartHide()
    {
        canvasGroup.DOFade(0, 0.2f);
    }

    public void StartRandom(int millionSecond)
    {
        // Converts milliseconds to seconds, for example 5000 becomes 5.0s for the countdown.
        float time = millionSecond * 1f / 1000f;
        canvasGroup.blocksRaycasts = false;
        HideBoll();
        randomNum = Random.Range(0, ballCount);
        Sequence seq = DOTween.Sequence();
        // The plate turns 1800 degrees (five full turns) relative to its current angle over 3s.
        // The balls are reshuffled at 1s and the chosen ball appears at 2s.
        seq.Append(rotateCenter.DORotate(new Vector3(0, 0, 1800), 3, RotateMode.FastBeyond360).SetRelative().SetEase(Ease.OutSine));
        seq.InsertCallback(1f, delegate
        {
            RandomBall();
        });
        seq.InsertCallback(2f, delegate 
        {
            ShowBoll(randomNum);
        });
        seq.OnComplete(delegate
        {
            canvasGroup.blocksRaycasts = true;
            if (countDownRoutine != null)
            {
                // Any countdown still running from an earlier round is stopped so it cannot report
                // against this round.
                StopCoroutine(countDownRoutine);
            }
            countDownRoutine = StartCoroutine(CountDown(time));
        });
    }


    public void OnClick(int index)
    {
        ReturnResault(GetResault(index, randomNum));
    }

    IEnumerator CountDown(float time)
    {
        yield return new WaitForSeconds(time);
        // The timeout counts as a loss only if no click has already cleared the flag.
        if (canvasGroup.blocksRaycasts)
        {
            ReturnResault(-1);
        }
    }

    void ReturnResault(int resault)
    {
        canvasGroup.blocksRaycasts = false;
        // A shake happens on every -1, whether it came from a losing pick or from the timeout.
        if (resault == -1)
        {
            Shake();
        }
        OnReturnResault.Invoke(resault);
    }


    void Shake()
    {
        transform.DOShakePosition(0.4f, 20, 30, 90, false, false);
    }

    void ShowBoll(int index)
    {
        // The center light, then the ball and then the plate light fade in, each 0.5s after the
        // one before. HideBoll fades them out in the reverse order.
        ball.sprite = ballSprites[index];
        centerLight.DOFade(1, 0.5f);
        ball.DOFade(1, 0.5f).SetDelay(0.5f);
        plateLight.DOFade(1, 0.5f).SetDelay(1f);
    }


    void HideBoll()
    {
        plateLight.DOFade(0, 0.5f);
        centerLight.DOFade(0, 0.5f).SetDelay(0.5f);
        ball.DOFade(0, 0.5f).SetDelay(1f);
    }

    int GetResault(int myNum, int enemyNum)
    {
        // Neighbours wrap around the circle. With 4 balls and enemyNum 0, prevNum is 3 and nextNum
        // is 1. Picking 3 returns 1, picking 1 returns -1, and picking 0 or 2 returns 0.
        int prevNum = enemyNum-1;
        if (prevNum == -1)
        {
            prevNum = ballCount-1;
        }
        int nextNum = enemyNum+1;
        if (nextNum == ballCount)
        {
            nextNum = 0;
        }

        if (myNum == prevNum)
        {
            return 1;
        }
        else if (myNum == nextNum)
        {
            return -1;
        }
        return 0;
    }

    void RandomBall()
    {
        var indexList = new List<int>();
        for (int i = 0; i < ballCount; i++)
        {
            indexList.Add(i);
        }
        indexList = RandomList(indexList);

        for (int i = 0; i < indexList.Count; i++)
        {
            // The child at the i-th shuffled index is pinned to the i-th anchor point, which gives
            // the balls a new layout each round.
            RectTransform trans = rotateCenter.GetChild(indexList[i]).transform as RectTransform;
            trans.anchorMin = ballPos[i];
            trans.anchorMax = ballPos[i];
        }
    }

    /// <summary>
    /// Draws elements one at a time at random without replacement into a new list. The input list
    /// is left unchanged.
    /// </summary>
    List<T> RandomList<T>(List<T> list)
    {
        var backList = new List<T>(list);
        var newList = new List<T>();
        while (backList.Count > 0)
        {
            int index = Random.Range(0, backList.Count);
            newList.Add(backList[index]);
            backList.RemoveAt(index);
        }
        return newList;
    }
}
