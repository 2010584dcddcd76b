/*
 * Creates one private static handler for DataConfig itself and one for each table type, 81 in all.
 * Each is built from the Deserialize overload that C# overload resolution picks for that type's
 * handler signature. The fields are set during DataConfig's static initialization, so other code
 * in the class can pass a ready handler wherever a DeserializeHandler<T> is expected instead of
 * building one per call. The fields share no state, and none of these initializers reads another,
 * so their order within this part does not matter.
 */
using Google.Protobuf;
using Table;
using tabtoy;

namespace cfg
{
    public partial class DataConfig
    {
        #region Deserialize

        /// <summary>
        /// The handler for the container type itself. The bare name Deserialize is resolved among
        /// every overload declared in DataConfig, so this line compiles only if exactly one of them
        /// fits DeserializeHandler&lt;DataConfig&gt;. Two fitting overloads make the binding
        /// ambiguous, and none makes it fail.
        /// </summary>
        private static DeserializeHandler<DataConfig> DataConfigDeserializeHandler = new DeserializeHandler<DataConfig>(Deserialize);
        /// <summary>
        /// Every later line follows the same rule. Adding a table type means first adding a
        /// Deserialize overload that fits its handler type, because the method group gives the
        /// compiler nothing else to bind. The field name is never checked against the generic
        /// argument, so only the type argument decides which overload is used.
        /// </summary>
        private static DeserializeHandler<ActorsDefine> ActorsDefineDeserializeHandler = new DeserializeHandler<ActorsDefine>(Deserialize);
        private static DeserializeHandler<BuffsDefine> BuffsDefineDeserializeHandler = new DeserializeHandler<BuffsDefine>(Deserialize);
        private static DeserializeHandler<MapsDefine> MapsDefineDeserializeHandler = new DeserializeHandler<MapsDefine>(Deserialize);
        private static DeserializeHandler<NodesDefine> NodesDefineDeserializeHandler = new DeserializeHandler<NodesDefine>(Deserialize);
        private static DeserializeHandler<GlobalDefine> GlobalDefineDeserializeHandler = new DeserializeHandler<GlobalDefine>(Deserialize);
        private static DeserializeHandler<RandomNameDefine> RandomNameDefineDeserializeHandler = new DeserializeHandler<RandomNameDefine>(Deserialize);
        /// <summary>
        /// EquipDefine resolves to cfg.EquipDefine because members of the enclosing cfg namespace
        /// are looked up before the types imported by the using directives above. A same-named type
        /// in Table or tabtoy would therefore not be picked here.
        /// </summary>
        private static DeserializeHandler<EquipDefine> EquipDefineDeserializeHandler = new DeserializeHandler<EquipDefine>(Deserialize);
        private static DeserializeHandler<EquipDecomDefine> EquipDecomDefineDeserializeHandler = new DeserializeHandler<EquipDecomDefine>(Deserialize);
        private static DeserializeHandler<EquipLevRateDefine> EquipLevRateDefineDeserializeHandler = new DeserializeHandler<EquipLevRateDefine>(Deserialize);
        private static DeserializeHandler<EquipRandomAttrDefine> EquipRandomAttrDefineDeserializeHandler = new DeserializeHandler<EquipRandomAttrDefine>(Deserialize);
        private static DeserializeHandler<EquipExtAttrDefine> EquipExtAttrDefineDeserializeHandler = new DeserializeHandler<EquipExtAttrDefine>(Deserialize);
        private static DeserializeHandler<ItemDefine> ItemDefineDeserializeHandler = new DeserializeHandler<ItemDefine>(Deserialize);
        private static DeserializeHandler<EquipRandomAttrCostDefine> EquipRandomAttrCostDefineDeserializeHandler = new DeserializeHandler<EquipRandomAttrCostDefine>(Deserialize);
        private static DeserializeHandler<EquipStageCostDefine> EquipStageCostDefineDeserializeHandler = new DeserializeHandler<EquipStageCostDefine>(Deserialize);
        /// <summary>
        /// As with EquipDefine, this binds to cfg.HeroDefine. Its attribute getters build and keep
        /// their lists from the field values present at their first call, so a HeroDefine must have
        /// its fields set before either getter runs.
        /// </summary>
        private static DeserializeHandler<HeroDefine> HeroDefineDeserializeHandler = new DeserializeHandler<HeroDefine>(Deserialize);
        private static DeserializeHandler<GestDefine> GestDefineDeserializeHandler = new DeserializeHandler<GestDefine>(Deserialize);
        private static DeserializeHandler<HeroLevDefine> HeroLevDefineDeserializeHandler = new DeserializeHandler<HeroLevDefine>(Deserialize);
        private static DeserializeHandler<HeroXiSuiDefine> HeroXiSuiDefineDeserializeHandler = new DeserializeHandler<HeroXiSuiDefine>(Deserialize);
        private static DeserializeHandler<GestPhaseDefine> GestPhaseDefineDeserializeHandler = new DeserializeHandler<GestPhaseDefine>(Deserialize);
        private static DeserializeHandler<GestPhaseLevDefine> GestPhaseLevDefineDeserializeHandler = new DeserializeHandler<GestPhaseLevDefine>(Deserialize);
        /// <summary>
        /// Names such as AbilitysDefine must match the declared type exactly as spelled. Keeping
        /// the field name equal to the type name plus the suffix is what lets each type's handler
        /// be found by name in the rest of the class.
        /// </summary>
        private static DeserializeHandler<AbilitysDefine> AbilitysDefineDeserializeHandler = new DeserializeHandler<AbilitysDefine>(Deserialize);
        private static DeserializeHandler<PassiveTemplatesDefine> PassiveTemplatesDefineDeserializeHandler = new DeserializeHandler<PassiveTemplatesDefine>(Deserialize);
        private static DeserializeHandler<SkillTemplatesDefine> SkillTemplatesDefineDeserializeHandler = new DeserializeHandler<SkillTemplatesDefine>(Deserialize);
        private static DeserializeHandler<GestLayerCostDefine> GestLayerCostDefineDeserializeHandler = new DeserializeHandler<GestLayerCostDefine>(Deserialize);
        private static DeserializeHandler<ExerciseDefine> ExerciseDefineDeserializeHandler = new DeserializeHandler<ExerciseDefine>(Deserialize);
        private static DeserializeHandler<GestUpLevDefine> GestUpLevDefineDeserializeHandler = new DeserializeHandler<GestUpLevDefine>(Deserialize);
        private static DeserializeHandler<ExerciseLayerCostDefine> ExerciseLayerCostDefineDeserializeHandler = new DeserializeHandler<ExerciseLayerCostDefine>(Deserialize);
        private static DeserializeHandler<ExerciseLevCostDefine> ExerciseLevCostDefineDeserializeHandler = new DeserializeHandler<ExerciseLevCostDefine>(Deserialize);
        private static DeserializeHandler<ZonesSceneDefine> ZonesSceneDefineDeserializeHandler = new DeserializeHandler<ZonesSceneDefine>(Deserialize);
        private static DeserializeHandler<ZonesPlaceDefine> ZonesPlaceDefineDeserializeHandler = new DeserializeHandler<ZonesPlaceDefine>(Deserialize);
        private static DeserializeHandler<ZonesNpcDefine> ZonesNpcDefineDeserializeHandler = new DeserializeHandler<ZonesNpcDefine>(Deserialize);
        private static DeserializeHandler<ZonesMapDefine> ZonesMapDefineDeserializeHandler = new DeserializeHandler<ZonesMapDefine>(Deserialize);
        private static DeserializeHandler<ZonesItemDefine> ZonesItemDefineDeserializeHandler = new DeserializeHandler<ZonesItemDefine>(Deserialize);
        private static DeserializeHandler<RewardDefine> RewardDefineDeserializeHandler = new DeserializeHandler<RewardDefine>(Deserialize);
        private static DeserializeHandler<DialogGroupDefine> DialogGroupDefineDeserializeHandler = new DeserializeHandler<DialogGroupDefine>(Deserialize);
        private static DeserializeHandler<ConditionDefine> ConditionDefineDeserializeHandler = new DeserializeHandler<ConditionDefine>(Deserialize);
        private static DeserializeHandler<BattleEffectsDefine> BattleEffectsDefineDeserializeHandler = new DeserializeHandler<BattleEffectsDefine>(Deserialize);
        /// <summary>
        /// Each field is private, so only code inside DataConfig, in any of its partial files, can
        /// reach it. None is readonly, so an assignment elsewhere in the class would replace that
        /// type's handler for every later use.
        /// </summary>
        private static DeserializeHandler<InstanceZonesDefine> InstanceZonesDefineDeserializeHandler = new DeserializeHandler<InstanceZonesDefine>(Deserialize);
        private static DeserializeHandler<ZoneStageDefine> ZoneStageDefineDeserializeHandler = new DeserializeHandler<ZoneStageDefine>(Deserialize);
        private static DeserializeHandler<ResourcePointDefine> ResourcePointDefineDeserializeHandler = new DeserializeHandler<ResourcePointDefine>(Deserialize);
        private static DeserializeHandler<ResourcePointProduceDefine> ResourcePointProduceDefineDeserializeHandler = new DeserializeHandler<ResourcePointProduceDefine>(Deserialize);
        private static DeserializeHandler<QuestDefine> QuestDefineDeserializeHandler = new DeserializeHandler<QuestDefine>(Deserialize);
        private static DeserializeHandler<StoryDefine> StoryDefineDeserializeHandler = new DeserializeHandler<StoryDefine>(Deserialize);
        /// <summary>
        /// Base and level pairs such as FriendDefine and FriendLvDefine, or HomelandDefine and
        /// HomelandLevDefine, get independent handlers. A missing overload for either one stops the
        /// whole class from compiling, not just that one line.
        /// </summary>
        private static DeserializeHandler<FriendDefine> FriendDefineDeserializeHandler = new DeserializeHandler<FriendDefine>(Deserialize);
        private static DeserializeHandler<FriendLvDefine> FriendLvDefineDeserializeHandler = new DeserializeHandler<FriendLvDefine>(Deserialize);
        private static DeserializeHandler<NpcShopDefine> NpcShopDefineDeserializeHandler = new DeserializeHandler<NpcShopDefine>(Deserialize);
        private static DeserializeHandler<ArenaRewardDefine> ArenaRewardDefineDeserializeHandler = new DeserializeHandler<ArenaRewardDefine>(Deserialize);
        private static DeserializeHandler<ArenaRobotDefine> ArenaRobotDefineDeserializeHandler = new DeserializeHandler<ArenaRobotDefine>(Deserialize);
        private static DeserializeHandler<ZonesExploreDefine> ZonesExploreDefineDeserializeHandler = new DeserializeHandler<ZonesExploreDefine>(Deserialize);
        private static DeserializeHandler<ZonesExploreRewardsDefine> ZonesExploreRewardsDefineDeserializeHandler = new DeserializeHandler<ZonesExploreRewardsDefine>(Deserialize);
        private static DeserializeHandler<TalentDefine> TalentDefineDeserializeHandler = new DeserializeHandler<TalentDefine>(Deserialize);
        private static DeserializeHandler<TalentPointDefine> TalentPointDefineDeserializeHandler = new DeserializeHandler<TalentPointDefine>(Deserialize);
        private static DeserializeHandler<EquipIdentifyDefine> EquipIdentifyDefineDeserializeHandler = new DeserializeHandler<EquipIdentifyDefine>(Deserialize);
        /// <summary>
        /// Types that pair a main table with a reward or cost table, such as TowerDefine and
        /// TowerBreakRewardDefine, are still separate fields bound to separate overloads, and
        /// nothing here links one to the other.
        /// </summary>
        private static DeserializeHandler<TowerDefine> TowerDefineDeserializeHandler = new DeserializeHandler<TowerDefine>(Deserialize);
        private static DeserializeHandler<TowerBreakRewardDefine> TowerBreakRewardDefineDeserializeHandler = new DeserializeHandler<TowerBreakRewardDefine>(Deserialize);
        private static DeserializeHandler<ZonesMovePointDefine> ZonesMovePointDefineDeserializeHandler = new DeserializeHandler<ZonesMovePointDefine>(Deserialize);
        private static DeserializeHandler<GuideDefine> GuideDefineDeserializeHandler = new DeserializeHandler<GuideDefine>(Deserialize);
        private static DeserializeHandler<ComposeDefine> ComposeDefineDeserializeHandler = new DeserializeHandler<ComposeDefine>(Deserialize);
        private static DeserializeHandler<FurnitureDefine> FurnitureDefineDeserializeHandler = new DeserializeHandler<FurnitureDefine>(Deserialize);
        private static DeserializeHandler<HerbalGardenDefine> HerbalGardenDefineDeserializeHandler = new DeserializeHandler<HerbalGardenDefine>(Deserialize);
        private static DeserializeHandler<HomelandDefine> HomelandDefineDeserializeHandler = new DeserializeHandler<HomelandDefine>(Deserialize);
        private static DeserializeHandler<HomelandLevDefine> HomelandLevDefineDeserializeHandler = new DeserializeHandler<HomelandLevDefine>(Deserialize);
        private static DeserializeHandler<SmelterDefine> SmelterDefineDeserializeHandler = new DeserializeHandler<SmelterDefine>(Deserialize);
        private static DeserializeHandler<TrainingRoomDefine> TrainingRoomDefineDeserializeHandler = new DeserializeHandler<TrainingRoomDefine>(Deserialize);
        private static DeserializeHandler<FishPondDefine> FishPondDefineDeserializeHandler = new DeserializeHandler<FishPondDefine>(Deserialize);
        private static DeserializeHandler<WantedDefine> WantedDefineDeserializeHandler = new DeserializeHandler<WantedDefine>(Deserialize);
        private static DeserializeHandler<ContestDefine> ContestDefineDeserializeHandler = new DeserializeHandler<ContestDefine>(Deserialize);
        private static DeserializeHandler<ExploreZoneDefine> ExploreZoneDefineDeserializeHandler = new DeserializeHandler<ExploreZoneDefine>(Deserialize);
        private static DeserializeHandler<ExploreZoneLevDefine> ExploreZoneLevDefineDeserializeHandler = new DeserializeHandler<ExploreZoneLevDefine>(Deserialize);
        private static DeserializeHandler<ExploreZoneEventDefine> ExploreZoneEventDefineDeserializeHandler = new DeserializeHandler<ExploreZoneEventDefine>(Deserialize);
        private static DeserializeHandler<PublicPitDefine> PublicPitDefineDeserializeHandler = new DeserializeHandler<PublicPitDefine>(Deserialize);
        private static DeserializeHandler<InspectConfigDefine> InspectConfigDefineDeserializeHandler = new DeserializeHandler<InspectConfigDefine>(Deserialize);
        private static DeserializeHandler<LotteryDefine> LotteryDefineDeserializeHandler = new DeserializeHandler<LotteryDefine>(Deserialize);
        private static DeserializeHandler<LoadingTipsDefine> LoadingTipsDefineDeserializeHandler = new DeserializeHandler<LoadingTipsDefine>(Deserialize);
        private static DeserializeHandler<CreateRoleDefine> CreateRoleDefineDeserializeHandler = new DeserializeHandler<CreateRoleDefine>(Deserialize);
        /// <summary>
        /// Every initializer runs during type initialization whether or not the program ever reads
        /// that table, so all 81 handler objects are created together rather than on demand.
        /// </summary>
        private static DeserializeHandler<DropItemDefine> DropItemDefineDeserializeHandler = new DeserializeHandler<DropItemDefine>(Deserialize);
        private static DeserializeHandler<DropItemCompensateDefine> DropItemCompensateDefineDeserializeHandler = new DeserializeHandler<DropItemCompensateDefine>(Deserialize);
        private static DeserializeHandler<ZonesStageStarRewardsDefine> ZonesStageStarRewardsDefineDeserializeHandler = new DeserializeHandler<ZonesStageStarRewardsDefine>(Deserialize);
        private static DeserializeHandler<NewGuideDefine> NewGuideDefineDeserializeHandler = new DeserializeHandler<NewGuideDefine>(Deserialize);
        /// <summary>
        /// Within one partial declaration, static field initializers run in textual order. The
        /// order between partial declarations of the same class is left unspecified by the
        /// language, so a static initializer in another part of DataConfig must not read these
        /// fields and expect them to be set.
        /// </summary>
        private static DeserializeHandler<IntroductionDefine> IntroductionDefineDeserializeHandler = new DeserializeHandler<IntroductionDefine>(Deserialize);

        #endregion

    }
}
