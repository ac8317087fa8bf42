/*
 * Holds one map cloud's position, rotation and icon name as public fields.
 */
using UnityEngine;

/// <summary>
/// 关卡地图上的一朵云：位置、旋转与图标
/// </summary>
public class Cloud
{
    public Vector3 pos;
    public Vector3 Rotation;
    public string cloudIcon;
}
