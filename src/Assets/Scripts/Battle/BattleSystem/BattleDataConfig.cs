/*
 * Builds lists of resource names and folder paths that a battle will need, so the assets can be
 * loaded ahead of the fight. The constructor first gets the battle data, either from the game
 * manager or by loading it, and then fills four lists in a fixed order: sounds, skill effects,
 * weapon and UI prefabs, and actor models. Skill setup also appends to the sound list, so the
 * sound list must be built before the skill list. Callers read the finished lists through the Load
 * methods, and nothing here loads the assets themselves.
 */
using UnityEngine;
using GameData;
/// <summary>
/// 做战斗加载数据的缓存，可以在战斗场景中提前加载所需的数据，可以尽量减少战斗开始物体加载而导致的卡顿
/// </summary>

public class BattleDataConfig
{
    /// <summary>
    /// Created lazily on the first read of Instance. Assigning null through the setter makes the
    /// next read build a new instance from the battle data that is current at that time.
    /// </summary>
    private static BattleDataConfig instance = null;
    /// <summary>
    /// 战斗音效数据缓存
    /// </summary>
    private BetterList<BattleSystemMachine.AudioSoundProperty> audioSoundList;
    /// <summary>
    /// 战斗技能数据缓存
    /// </summary>
    private BetterList<CacheObjectData> skillList;
    /// <summary>
    /// 战斗武器数据缓存
    /// </summary>
    private BetterList<CacheObjectData> weaponList;
    /// <summary>
    /// 战斗英雄数据缓存
    /// </summary>
    private BetterList<CacheObjectData> actorList;
    /// <summary>
    /// 播放音乐加载路径
    /// </summary>
    private string soundPath = "AudioPrefabs/BattleAudio";

    /// <summary>
    /// Source for every data-driven entry in the lists. It is set once in the constructor and read
    /// by all four Init methods.
    /// </summary>
    private BattleSystemMachine.BattleSystemData battleSystemData;

    public static BattleDataConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleDataConfig();
            }
            return instance;
        }
        set
        {
            instance = value;
        }
    }

    private BattleDataConfig()
    {
        // When a game manager exists, its battle data is reused. Otherwise the data is loaded
        // through BattleSystemControl, so the lists can still be built without the game manager.
        if (GameManager.Instance != null)
        {
            battleSystemData = GameManager.Instance.battleSystemData;
        }
        else
        {
            battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
        }

        // Order matters here. InitSkillCache adds skill sounds to audioSoundList, which would
        // still be null if the sound cache were not built first. The weapon and actor caches have
        // no such dependency.
        InitAudioSoundCache();
        InitSkillCache();
        InitWeaponCache();
        InitActorCache();
    }

    /// <summary>
    /// Hands back the list held in the field. By the end of construction it holds both the fixed
    /// battle sounds and the skill sounds that InitSkillCache appended.
    /// </summary>
    public BetterList<BattleSystemMachine.AudioSoundProperty> LoadBattleSoundList()
    {
        return audioSoundList;
    }

    public BetterList<CacheObjectData> LoadSkillList()
    {
        return skillList;
    }

    public BetterList<CacheObjectData> LoadWeaponList()
    {
        return weaponList;
    }


    /// <summary>
    /// 初始化音效文件路径
    /// </summary>
    private void InitAudioSoundCache()
    {
        // An existing list is emptied and reused, so a repeated call rebuilds the entries instead
        // of appending to old ones.
        if (audioSoundList == null)
        {
            audioSoundList = new BetterList<BattleSystemMachine.AudioSoundProperty>();
        }
        else
        {
            audioSoundList.Clear();
        }
        
        // The fixed battle sounds come first, all under the same sound folder. Actor death sounds
        // follow them.
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleBJ1, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleBJ2, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleBJ3, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleStart, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleWin, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleFail, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.HeroAttk, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.TDAttk, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.TDDie, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BowAttk, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.ThrowAttk, Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = Battle.Audio.AudioName.BattleClick, Path = soundPath });
        // Each player actor adds its hero's death sound with no duplicate check, so two heroes
        // that share a sound give two entries.
        foreach (BattleSystemMachine.ActorProperty item in battleSystemData.PlayerActorProperty)
        {
            audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.HeroProperty.DeadSound, Path = soundPath });
        }

        // Enemy actors are stored as a list of groups. Every actor in every group adds its hero's
        // death sound in the same way as the player actors.
        for (int PlayerIndex = 0; PlayerIndex < battleSystemData.EnemyActorProperty.Count; PlayerIndex++)
        {
            foreach (BattleSystemMachine.ActorProperty item in battleSystemData.EnemyActorProperty[PlayerIndex])
            {
                audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.HeroProperty.DeadSound, Path = soundPath });
            }
        }

    }

    /// <summary>
    /// 初始化技能
    /// </summary>
    private void InitSkillCache()
    {
        if (skillList == null)
        {
            skillList = new BetterList<CacheObjectData>();
        }
        else
        {
            skillList.Clear();
        }
        
        // Two fixed effect prefabs and two fixed sounds are always cached before the data-driven
        // entries. The two sounds go into audioSoundList, not skillList.
        skillList.Add(new CacheObjectData() { name = "UI_01", path = "SkillPrefabs" });
        skillList.Add(new CacheObjectData() { name = "baodian01", path = "SkillPrefabs" });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = "baoza", Path = soundPath });
        audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = "appear", Path = soundPath });
        // Each passive damage skill of a player hero adds one effect name to skillList and one
        // sound name to audioSoundList. Both names come from calling ToString on the skill's
        // values.
        foreach (BattleSystemMachine.ActorProperty actor in battleSystemData.PlayerActorProperty)
        {
            for (int i = 0; i < actor.HeroProperty.HeroPassiveDamageSkillList.Count; i++)
            {
                skillList.Add(new CacheObjectData() { name = actor.HeroProperty.HeroPassiveDamageSkillList[i].effects.ToString(), path = "SkillPrefabs" });
                audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = actor.HeroProperty.HeroPassiveDamageSkillList[i].SkillSound.ToString(), Path = soundPath });
            }
        }
        // Enemy heroes in every group add their passive damage skills in the same way as the
        // player heroes.
        for (int PlayerIndex = 0; PlayerIndex < battleSystemData.EnemyActorProperty.Count; PlayerIndex++)
        {
            foreach (BattleSystemMachine.ActorProperty item in battleSystemData.EnemyActorProperty[PlayerIndex])
            {
                for (int i = 0; i < item.HeroProperty.HeroPassiveDamageSkillList.Count; i++)
                {
                    skillList.Add(new CacheObjectData() { name = item.HeroProperty.HeroPassiveDamageSkillList[i].effects.ToString(), path = "SkillPrefabs" });
                    audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.HeroProperty.HeroPassiveDamageSkillList[i].SkillSound.ToString(), Path = soundPath });
                }
            }
        }

        // Player hero skills add two effect entries each: the effect name, and the same name with
        // _zt appended. For example, an effect named X also caches X_zt. Lucky skills and both
        // enemy skill lists add only the plain name.
        foreach (PBSkillProperty item in battleSystemData.PlayerSkillData.HeroSkillList)
        {
            skillList.Add(new CacheObjectData() { name = item.effects.ToString(), path = "SkillPrefabs" });
            skillList.Add(new CacheObjectData() { name = string.Format("{0}_zt", item.effects.ToString()), path = "SkillPrefabs" });
            audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.SkillSound.ToString(), Path = soundPath });
        }

        foreach (PBSkillProperty item in battleSystemData.PlayerSkillData.LuckSkillList)
        {
            skillList.Add(new CacheObjectData() { name = item.effects.ToString(), path = "SkillPrefabs" });
            audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.SkillSound.ToString(), Path = soundPath });
        }

        foreach (PBSkillProperty item in battleSystemData.EnemySkillData.HeroSkillList)
        {
            skillList.Add(new CacheObjectData() { name = item.effects.ToString(), path = "SkillPrefabs" });
            audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.SkillSound.ToString(), Path = soundPath });
        }

        foreach (PBSkillProperty item in battleSystemData.EnemySkillData.LuckSkillList)
        {
            skillList.Add(new CacheObjectData() { name = item.effects.ToString(), path = "SkillPrefabs" });
            audioSoundList.Add(new BattleSystemMachine.AudioSoundProperty() { Name = item.SkillSound.ToString(), Path = soundPath });
        }
    }

    private void InitWeaponCache()
    {
        if (weaponList == null)
        {
            weaponList = new BetterList<CacheObjectData>();
        }
        else
        {
            weaponList.Clear();
        }
        
        // Weapon and UI prefabs are the same fixed set for every battle and do not depend on
        // battleSystemData. HUDText is the only entry taken from the UI folder.
        weaponList.Add(new CacheObjectData() { name = "WeaponHotSphere", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "HotSphereBoomPoint", path = "Prefabs/BattleSystem/Weapon" });     
        weaponList.Add(new CacheObjectData() { name = "ActorBoomPoint", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "WeaponActor", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "WeaponBow", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "WeaponBow2", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "WeaponAmmo", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "AmmoBoomPoint", path = "Prefabs/BattleSystem/Weapon" });
        weaponList.Add(new CacheObjectData() { name = "HUDText", path = "Prefabs/BattleSystem/UI" });
    }

    public BetterList<CacheObjectData> LoadActorList()
    {
        return actorList;
    }

    private void InitActorCache()
    {
        if (actorList == null)
        {
            actorList = new BetterList<CacheObjectData>();
        }
        else
        {
            actorList.Clear();
        }
        
        // Three fixed effect prefabs come first, regardless of the battle data.
        actorList.Add(new CacheObjectData() { name = "fazhen_hong", path = "Prefabs/BattleSystem/Effect" });
        actorList.Add(new CacheObjectData() { name = "fazhen_lan", path = "Prefabs/BattleSystem/Effect" });
        actorList.Add(new CacheObjectData() { name = "boss_huoquan", path = "Prefabs/BattleSystem/Effect" });
        // Every player actor adds its hero model and its soldier model, each named Actor plus the
        // model ID; for example, ModelID 1001 gives Actor1001. Player heroes always use the Hero
        // folder, and the soldier is added without checking the soldier count.
        foreach (BattleSystemMachine.ActorProperty actor in battleSystemData.PlayerActorProperty)
        {
            actorList.Add(new CacheObjectData() { name = string.Format("Actor{0}", actor.HeroProperty.ModelID), path = "Prefabs/BattleSystem/Hero" });
            actorList.Add(new CacheObjectData() { name = string.Format("Actor{0}", actor.SoliderProperty.ModelID), path = "Prefabs/BattleSystem/Soldier" });
        }
        // path is reassigned for every enemy hero, so a value chosen for one enemy never carries
        // over to the next one.
        string path = "Prefabs/BattleSystem/Hero";
        for (int PlayerIndex = 0; PlayerIndex < battleSystemData.EnemyActorProperty.Count; PlayerIndex++)
        {
            foreach (BattleSystemMachine.ActorProperty item in battleSystemData.EnemyActorProperty[PlayerIndex])
            {
                // Both bounds are exclusive. An ID of 250000 selects Hero1, while 210000 or 400000
                // fall back to Hero. Only enemy heroes are checked against this range.
                if (item.HeroProperty.ModelID > 210000 && item.HeroProperty.ModelID < 400000)
                {
                    path = "Prefabs/BattleSystem/Hero1";
                }
                else
                {
                    path = "Prefabs/BattleSystem/Hero";
                }
                actorList.Add(new CacheObjectData() { name = string.Format("Actor{0}", item.HeroProperty.ModelID), path = path });
                // An enemy soldier model is cached only when a soldier property exists and its
                // count is above zero, unlike the player soldiers above.
                if (item.SoliderProperty != null && item.SoliderProperty.SoliderNum > 0)
                {
                    actorList.Add(new CacheObjectData() { name = string.Format("Actor{0}", item.SoliderProperty.ModelID), path = "Prefabs/BattleSystem/Soldier" });
                }
            }
        }
        // TD data is optional. When it is present, each entry adds a model named TD plus its model
        // ID, taken from the TD folder.
        if (battleSystemData.TDData != null)
        {
            foreach (BattleSystemMachine.TDData item in battleSystemData.TDData)
            {
                actorList.Add(new CacheObjectData() { name = string.Format("TD{0}", item.ModelID), path = "Prefabs/BattleSystem/TD" });
            }
        }
    }

}
