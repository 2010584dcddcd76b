/*
 * Groups UI references for a hero panel and a monster panel, and pairs a Transform with a HudInfo;
 * none of the classes hold logic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// [Serializable] lets Unity store these references, and show them in the Inspector, when a
/// component has a field of this type.
/// </summary>
[Serializable]
public class HeroPanel
{
    public Image Iocn;
    public Text Lv;
    public HudSlider QXSld1;
    public HudSlider QXSld2;
    public HudSlider HDSld;
    public HudSlider ZQSld;
    public BuffItemGird BuffGird;
    public List<SkillItem> SkillItems;
    public List<ExerciseItem> ExItems;
    public Transform EffectHeadPos;
    public Transform EffectBodyPos;
    public Transform EffectOtherPos;
    public EffectComponent EffCompt;
    public Text GestName;
    public CanvasGroup GestCp;
}
/// <summary>
/// Same fields as HeroPanel, plus a Name text.
/// </summary>
[Serializable]
public class MonsterPanel
{
    public Image Iocn;
    public Text Lv;
    public Text Name;
    public Text GestName;
    public CanvasGroup GestCp;
    public HudSlider QXSld1;
    public HudSlider QXSld2;
    public HudSlider HDSld;
    public HudSlider ZQSld;
    public BuffItemGird BuffGird;
    public List<SkillItem> SkillItems;
    public List<ExerciseItem> ExItems;

    public Transform EffectHeadPos;
    public Transform EffectBodyPos;
    public Transform EffectOtherPos;
    public EffectComponent EffCompt;
}
/// <summary>
/// Without [Serializable], Unity does not store these fields, so values come through the
/// constructor.
/// </summary>
public class HudInfo2
{
    public HudInfo info;
    public Transform trans;
    public HudInfo2(Transform t, HudInfo h)
    {
        trans = t;
        info = h;
    }
}
