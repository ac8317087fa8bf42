using System;
/// <summary>
/// 当前已建造的建筑
/// </summary>
public class Building
{
    private int id;
    /// <summary>
    /// 消耗资源的类型
    /// </summary>
    public String ConsumeType;
    /// <summary>
    /// Kind of building, separate from Id, which identifies this one building.
    /// </summary>
    private Int32 type;
    private Int32 uptime;
    /// <summary>
    /// Kept as a float while the upgrade countdown is an int, so mixing the two needs a conversion.
    /// </summary>
    private float collecttime;
    private Int32 lv;

    /// <summary>
    /// 建筑ID
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 建筑种类ID
    /// </summary>
    public Int32 Type
    {
        get { return type; }
        set { type = value; }
    }
    /// <summary>
    /// 升级倒计时
    /// </summary>
    public int Uptime
    {
        get { return uptime; }
        set { uptime = value; }
    }
    /// <summary>
    /// 一级建筑倒计时
    /// </summary>
    public float Collecttime
    {
        get { return collecttime; }
        set { collecttime = value; }
    }
    /// <summary>
    /// 建筑等级
    /// </summary>
    public int Lv
    {
        get { return lv; }
        set { lv = value; }
    }
}
