/*
 * Where a skill comes from, as GestIDTriggerBuffAbility checks it: NormalGest is a gest's own skill.
 */
public static class GestFlag
{
    public const SkillFromFlag NormalGest = SkillFromFlag.Gest;
}
