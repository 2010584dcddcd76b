/*
 * A practice-entry slot that shows a pet-style icon built from the given ID, level and layer
 * values, and can play a short scale pulse.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Data;
using DG.Tweening;

public class ExerciseItem : MonoBehaviour
{
    public ItemCell Icon;
    public Image Bg;
    public int ExerciseUID;

    public DG.Tweening.DOTweenAnimation Animation;
    public void InitExerciseItem(int exid, string icon, int lv, ExerciseLayerEnum ly, ExerciseLayerLvEnum lly)
    {
        ExerciseUID = exid;
        // The layer enums are passed as ints; the other arguments are fixed constants.
        var data = PetData.Create(11, exid, lv, (int)ly, (int)lly, 0);
        Icon.SetData(data);
    }

    public void PlayAnimation()
    {
        Debug.Log("PlayAnimation");
        // Scales up to 1.2 over 0.3 s, then snaps back to scale 1 rather than tweening back.
        transform.DOScale(1.2f, 0.3f).OnComplete(()=> {
            this.transform.localScale = Vector3.one;
        });
    }

}
