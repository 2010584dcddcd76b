/*
 * Plays Animation components from one indexed array for exercise layer and point effects. Indices
 * 0 to 2 are the Xuan, Di and Tian layer animations, 3 to 6 the point state animations, and 7 to
 * 10 the point animations. Play ignores any index outside the array.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

public class UIPetAnimationsControl : MonoBehaviour
{
    public Animation[] animations;

    /// <summary>
    /// Stops every animation and makes each one's Image fully transparent. Each entry needs an
    /// Image component on the same object.
    /// </summary>
    public void Init() {
        foreach (Animation animation in animations)
        {
            animation.Stop();
            Image image = animation.GetComponent<Image>();
            image.color = new Color(1f, 1f, 1f, 0);
        }
    }

    public void Play(int index, string name = "")
    {
        if(index >= 0 && index < animations.Length)  {
            // An empty name plays the default clip; otherwise the named clip is played.
            if (string.IsNullOrEmpty(name))
            {
                animations[index].Play();
            }
            else {
                animations[index].Play(name);
            }
        }
    }

    public void PlayPetAnimation(ExerciseLayerEnum petLayer)
    {
        switch (petLayer)
        {
            // The Huang layer plays all four point state animations instead of a layer animation.
            case ExerciseLayerEnum.Huang:
                PlayPointStateAnimation(0);
                PlayPointStateAnimation(1);
                PlayPointStateAnimation(2);
                PlayPointStateAnimation(3);
                break;
            case ExerciseLayerEnum.Xuan:
                Play(0);
                break;
            case ExerciseLayerEnum.Di:
                Play(1);
                break;
            case ExerciseLayerEnum.Tian:
                Play(2);
                break;
            default:
                break;
        }
    }

    public void PlayPetTo(ExerciseLayerEnum petLayer)
    {
        // Relies on the enum order. A target of Di plays Xuan at 0 s and Di at 0.5 s, and a target
        // of Tian adds Tian at 1 s. Targets below Xuan play nothing.
        Sequence sq = DOTween.Sequence();
        if (petLayer >= ExerciseLayerEnum.Xuan)
        {
            sq.InsertCallback(0, () =>
            {
                PlayPetAnimation(ExerciseLayerEnum.Xuan);
            });
        }
        if (petLayer >= ExerciseLayerEnum.Di)
        {
            sq.InsertCallback(0.5f, () =>
            {
                PlayPetAnimation(ExerciseLayerEnum.Di);
            });
        }
        if (petLayer >= ExerciseLayerEnum.Tian)
        {
            sq.InsertCallback(1, () =>
            {
                PlayPetAnimation(ExerciseLayerEnum.Tian);
            });
        }
    }

    public void PlayPointAnimation(int num)
    {
        if(num >= 0 && num < 4) {
            // Point numbers 0 to 3 map to indices 7 to 10; for example, 2 plays index 9.
            var index = 7 + num;
            Play(index);
        }
    }

    public void PlayPointStateAnimation(int num)
    {
        if (num >= 0 && num < 4)
        {
            // Point numbers 0 to 3 map to indices 3 to 6; for example, 1 plays index 4.
            var index = 3 + num;
            Play(index);
        }
    }
}
