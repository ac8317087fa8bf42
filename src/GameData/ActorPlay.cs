/*
 * Moves one sprite actor around the pass map. The constructor creates the actor under the scene's
 * ScrollView. The owner must call Update every frame: the first call places the actor on the
 * latest pass (UpdateActorState), and later calls step it toward a target set by RunActor, firing
 * the stored callback when it gets close. Facing comes from ComputeDirection, which turns the
 * angle between the actor's up axis and the target into a direction ID; SetActorDirection maps
 * that ID to a clip name suffix and a horizontal flip. CannelActor stops a walk and clears
 * actorUpdateFlag so the next Update places the actor again.
 */
using UnityEngine;
using System;

/// <summary>
/// 副本界面上，自动寻路NPC
/// </summary>
public class ActorPlay
{
    public GameObject heroActorGo;         //副本界面中的NPC
    /// <summary>
    /// Both the placement set by UpdateActorState and the point the actor is snapped back to after
    /// it arrives or is cancelled.
    /// </summary>
    public Vector3 actorCurPass = Vector3.zero;       //上一次角色所在的副本位置
    /// <summary>
    /// While false, the next Update reruns UpdateActorState once and sets it back to true.
    /// </summary>
    public bool actorUpdateFlag;                     //NPC是否需要刷新
    public bool actorMoveFlag;                       //NPC是否需要移动
    /// <summary>
    /// Copied from the placed pass's openBackIds; stays null until a placed pass has any.
    /// </summary>
    public int[] newPassIds;                        //当前最新开启的城池

    /// <summary>
    /// Normalized in RunActor, so each Update step moves a fixed 0.01 along it.
    /// </summary>
    private Vector3 dire = new Vector3();                  //移动方向
    private Action actorHandle;                      //动作处理
    private Vector3 targertPos = new Vector3();      //移动目标位置
    /// <summary>
    /// Last facing chosen by SetActorState; CannelActor reuses it to play idle in the same
    /// direction.
    /// </summary>
    private AISystemControl.ActorDirectionID direId = AISystemControl.ActorDirectionID.Null;  

    public ActorPlay()
    {

        // Runs during construction, so PassUIScene.Instance and its ScrollView child must already
        // exist.
        heroActorGo = CreateActor();
    }

    public void Update()
    {

        if (!actorUpdateFlag)
        {
            actorUpdateFlag = true;
            UpdateActorState();
        }
        if (actorMoveFlag)
        {
            // Translate moves the actor along the actor's own axes by 0.01 each frame, with no
            // time scaling.
            heroActorGo.transform.Translate(dire * 0.01f);
            // A target counts as reached within 10 units of localPosition, which prevents
            // overshooting back and forth across it.
            if (Vector3.Distance(targertPos, heroActorGo.transform.localPosition) <= 10)
            {
                actorMoveFlag = false;
                // The actor is set to actorCurPass here, not to targertPos.
                heroActorGo.transform.localPosition = actorCurPass;
                if (actorHandle != null)
                {
                    actorHandle();
                }
            }
        }
    }

    /// <summary>
    /// 判断是否是新开的副本
    /// </summary>
    /// <param name="copyData"></param>
    public bool IsNewPass(PassData copyData)
    {
        // Linear scan of newPassIds for the pass id; a null array yields false.
        bool a = false;
        if (PassUIScene.Instance.actorPlay.newPassIds != null)
        {
            for (int i = 0; i < PassUIScene.Instance.actorPlay.newPassIds.Length; i++)
            {
                if (PassUIScene.Instance.actorPlay.newPassIds[i] == copyData.id)
                {
                    a = true;
                    break;
                }
            }
        }
        return a;
    }

    /// <summary>
    /// 取消角色移动
    /// </summary>
    public void CannelActor()
    {
        actorMoveFlag = false;
        // Clearing this makes the next Update re-place the actor via UpdateActorState.
        actorUpdateFlag = false;
        Pass.runactorFlag = false;
        heroActorGo.transform.localPosition = actorCurPass;
        // Plays idle facing the last computed direction, since direId is not recomputed here.
        SetActorDirection(direId, heroActorGo, "idle");
    }

    /// <summary>
    /// 刷新角色位置
    /// </summary>
    void UpdateActorState()
    {
        PassData info = null;
        // With no visited pass recorded, the first entry of the list for the current pass type is
        // used.
        if (PassUIScene.Instance.currentListCopy.Count == 0)
        {
            switch (PassUIScene.passType)
            {
                case (int)PassUIScene.Type.LevelCopy:
                    info = DataManager.Instanta.listCopyDataOneWorld[0];
                    break;

                case (int)PassUIScene.Type.Cateran:
                    info = DataManager.Instanta.listCopyDataCateran[0];
                    break;

                case (int)PassUIScene.Type.IndependenceCopy:
                    info = DataManager.Instanta.listCopyDataWorldOuter[0];
                    break;
            }
        }
        else
        {
            // Otherwise the most recent entry of currentListCopy is looked up by id in the
            // combined pass list.
            info = DataManager.Instanta.AnyListCopyData.Find(p => p.id == PassUIScene.Instance.currentListCopy[PassUIScene.Instance.currentListCopy.Count - 1].id);
        }
        heroActorGo.transform.localPosition = info.pos;
        actorCurPass = info.pos;
        // Only passes that open further passes update newPassIds and turn the actor toward the
        // first of them.
        if (info.openBackIds.Length != 0)
        {
            newPassIds = info.openBackIds;
            PassData temPdata = DataManager.Instanta.AnyListCopyData.Find(p => p.id == info.openBackIds[0]);
            AISystemControl.ActorDirectionID direId = ComputeDirection(temPdata.pos, heroActorGo.transform);
            // Plays the idle clip facing the first newly opened pass.
            SetActorState(temPdata.pos, "idle");
        }
    }

    /// <summary>
    /// 生成角色
    /// </summary>
    /// <returns></returns>
    GameObject CreateActor()
    {
        // The prefab is parented under the scene's ScrollView child, so it scrolls with the map
        // content.
        GameObject parent = Global.FindChild(PassUIScene.Instance.transform, "ScrollView");
        GameObject preGo = Resources.Load("Prefabs/BattleSystem/Hero/Actor110003") as GameObject;
        GameObject go = NGUITools.AddChild(parent, preGo);
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        // A negative sorting order and the sprite/transform scales fit the 2D sprite into the NGUI
        // map's units.
        sprite.SortingOrder = -10;
        sprite.scale = new Vector3(100, 100, 1.0f);
        go.transform.localScale = Vector3.one * 0.8f;
        return go;
    }

    /// <summary>
    /// 角色移动，并响应handler
    /// </summary>
    public void RunActor(Vector3 pos, Action handler)
    {
        // Facing is computed from the current position before movement starts.
        SetActorState(pos, "run");

        // Direction is taken from the current local position to the target and normalized for the
        // per-frame step in Update.
        dire = pos - heroActorGo.transform.localPosition;
        dire.Normalize();
        actorHandle = handler;
        actorMoveFlag = true;
        targertPos = pos;
    }

    public void SetActorState(Vector3 pos, string animalName)
    {
        // Stores the facing in direId so CannelActor can reuse it.
        direId = ComputeDirection(pos, heroActorGo.transform);
        SetActorDirection(direId, heroActorGo, animalName);
    }


    /// <summary>
    /// 计算角色的方位
    /// </summary>
    AISystemControl.ActorDirectionID ComputeDirection(Vector3 Pos, Transform actor)
    {
        // Example with up = (0,1): a target 100 right and 100 above gives an angle of 45, which
        // falls in the 20–70 band; cross.z equals dir.x = 100 > 0, so the result is RightUp.
        Vector2 dir = Pos - actor.localPosition;
        float angel = Vector2.Angle(actor.up, dir);
        Vector3 cross = Vector3.Cross(dir, actor.up).normalized;
        // Mathf.Sign returns 1 for zero, so a target directly ahead or behind resolves to the
        // right-hand variant.
        float value = Mathf.Sign(cross.z);
        float dis = Vector2.Dot(dir, actor.up);
        AISystemControl.ActorDirectionID actorDire = AISystemControl.ActorDirectionID.Null;
        // The five bands together cover every angle from 0 to 180, and each band splits into left
        // and right by the cross-product sign.
        if (angel > 20 && angel < 70)
        {
            if (value > 0)
            {
                actorDire = AISystemControl.ActorDirectionID.RightUp;
            }
            else if (value < 0)
            {
                actorDire = AISystemControl.ActorDirectionID.LeftUp;
            }
        }
        else if (angel >= 0 && angel <= 20)
        {
            if (value > 0)
            {
                actorDire = AISystemControl.ActorDirectionID.UpRight;
            }
            else if (value < 0)
            {
                actorDire = AISystemControl.ActorDirectionID.UpLeft;
            }
        }
        else if (angel >= 70 && angel <= 110)
        {
            if (value > 0)
            {
                actorDire = AISystemControl.ActorDirectionID.Right;
            }
            else if (value < 0)
            {
                actorDire = AISystemControl.ActorDirectionID.Left;
            }
        }
        else if (angel > 110 && angel < 160)
        {
            if (value > 0)
            {
                actorDire = AISystemControl.ActorDirectionID.RightDown;
            }
            else if (value < 0)
            {
                actorDire = AISystemControl.ActorDirectionID.LeftDown;
            }
        }
        else if (angel >= 160 && angel <= 180)
        {
            if (value > 0)
            {
                actorDire = AISystemControl.ActorDirectionID.DownRight;
            }
            else if (value < 0)
            {
                actorDire = AISystemControl.ActorDirectionID.DownLeft;
            }
        }
        return actorDire;
    }


    void SetActorDirection(AISystemControl.ActorDirectionID actorDirectionId, GameObject heroGo, String animalNanme)
    {
        // Mirrored directions share one clip named by the animation prefix plus a suffix and
        // differ only in the sprite's FlipX.
        switch (actorDirectionId)
        {
            case AISystemControl.ActorDirectionID.DownLeft:
                SetActorAnimal(heroGo, animalNanme + "down", false);
                break;
            case AISystemControl.ActorDirectionID.DownRight:
                SetActorAnimal(heroGo, animalNanme + "down", true);
                break;
            case AISystemControl.ActorDirectionID.Left:
                SetActorAnimal(heroGo, animalNanme + "180", false);
                break;
            case AISystemControl.ActorDirectionID.LeftDown:
                SetActorAnimal(heroGo, animalNanme + "45-down", false);
                break;
            case AISystemControl.ActorDirectionID.LeftUp:
                SetActorAnimal(heroGo, animalNanme + "45-up", false);
                break;
            case AISystemControl.ActorDirectionID.Right:
                SetActorAnimal(heroGo, animalNanme + "180", true);
                break;
            case AISystemControl.ActorDirectionID.RightDown:
                SetActorAnimal(heroGo, animalNanme + "45-down", true);
                break;
            case AISystemControl.ActorDirectionID.RightUp:
                SetActorAnimal(heroGo, animalNanme + "45-up", true);
                break;
            case AISystemControl.ActorDirectionID.UpLeft:
                SetActorAnimal(heroGo, animalNanme + "up", true);
                break;
            case AISystemControl.ActorDirectionID.UpRight:
                SetActorAnimal(heroGo, animalNanme + "up", false);
                break;
            // Null or unlisted IDs leave the current animation unchanged.
            default:    
                break;
        }
    }

    private void SetActorAnimal(GameObject heroGo, string animalName, bool flipX)
    {
        tk2dSpriteAnimator ato = heroGo.GetComponent<tk2dSpriteAnimator>();
        tk2dSprite ts = heroGo.GetComponent<tk2dSprite>();
        ts.FlipX = flipX;
        // The clip is switched to looping before playing, so idle and run repeat until replaced.
        ato.GetClipByName(animalName).wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
        ato.Play(animalName);
    }

}
