using System.Collections.Generic;
using warprotocol;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// 武将数据
/// </summary>
public class Hero
{
    /// <summary>
    /// 修改经验值是必须调用方法
    /// </summary>
    private ObscuredInt _exp = 0;
    /// <summary>
    /// 武将的类型ID
    /// </summary>
    public int id;
    /// <summary>
    /// 修改Lv是必须调用方法
    /// </summary>
    private ObscuredInt _lv = 1;
    /// <summary>
    /// 修改HP值是必须调用方法
    /// </summary>
    private ObscuredFloat _hp = 0;
    /// <summary>
    /// 修改Defense值是必须调用方法
    /// </summary>
    private ObscuredFloat _def = 0;
    /// <summary>
    /// 修改Intelligence值是必须调用方法
    /// </summary>
    private ObscuredFloat _Inte = 0;
    /// <summary>
    /// 修改Attack值是必须调用方法
    /// </summary>
    private ObscuredFloat _atk = 0;
    /// <summary>
    /// 修改FightingCapacity值是必须调用方法
    /// </summary>
    private ObscuredFloat _Fight = 0;
	/// <summary>
	/// 当前星级
	/// </summary>
	public int starid;
	/// <summary>
	/// 当前军衔
	/// </summary>
	public int titleid;
	/// <summary>
	/// 军衔经验
	/// </summary>
	public int titlelv;
	/// <summary>
	/// 军衔总战功
	/// </summary>
	public int titleval;
    /// <summary>
    /// 武将士兵种类型
    /// </summary>
    public int soldiertypeid;
    /// <summary>
    /// 转化士兵数
    /// </summary>
    public int convertnum;
    /// <summary>
    /// 当前武将经验
    /// </summary>
    public int exp {
        // Reading decrypts the obscured field back to a plain int, so callers never handle the
        // obscured form.
        get { return _exp; }
        set {
            // Each write rekeys the obscured field before storing the new value; every stat setter
            // below follows the same order.
            _exp.RandomizeCryptoKey();
            _exp = value;
        }  
    }
    /// <summary>
    /// 下级所需总经验
    /// </summary>
    public int nextExp;
    /// <summary>
    /// 武将等级
    /// </summary>
    public int lv {
        // Starts at 1 through the field initializer, while exp and the float stats start at 0.
        get { return _lv; }
        set {
            _lv.RandomizeCryptoKey();
            _lv = value;
        }
    }
    /// <summary>
    /// 携带士兵最大值
    /// </summary>
    public int TragbarSoldiersNum;
    /// <summary>
    /// 武将HP值
    /// </summary>
    public float HP {
        // The float stats are stored obscured, and only these properties read or write them, so
        // outside code sees plain floats.
        get { return _hp; }
        set {
            _hp.RandomizeCryptoKey();
            _hp = value;
        }
    }
    /// <summary>
    /// 武将防御值
    /// </summary>
    public float Defense {
        get { return _def; }
        set {
            _def.RandomizeCryptoKey();
            _def = value;
        }
    }
    /// <summary>
    /// 武将智力值
    /// </summary>
    public float Intelligence {
        get { return _Inte; }
        set {
            _Inte.RandomizeCryptoKey();
            _Inte = value;
        }
    }
    /// <summary>
    /// 武将攻击力值
    /// </summary>
    public float Attack {
        get { return _atk; }
        set {
            _atk.RandomizeCryptoKey();
            _atk = value;
        }
    }
    /// <summary>
    /// 武将战力值
    /// </summary>
    public float FightingCapacity {
        // Stored rather than derived from Attack, Defense and the other stats, so code that
        // changes those must set this as well.
        get { return _Fight; }
        set {
            _Fight.RandomizeCryptoKey();
            _Fight = value;
        }
    }
    /// <summary>
    /// 是否驻守
    /// </summary>
    public bool IsGarrison;
    /// <summary>
    /// 是否出征(战斗中)0.未出征1.出征中
    /// </summary>
    public int IsBattle;
    /// <summary>
    /// 武将技能
    /// </summary>
    public List<OneHeroSkill> heroskill = new List<OneHeroSkill>();
    /// <summary>
    /// 装备
    /// </summary>
    public List<OneHeroEquip> heroequip = new List<OneHeroEquip>();
}
