/*
 * Shows one hero's party entry as animated tk2d actors inside a storage slot and lets the player
 * click, drag and drop that entry between slots. Init either builds the hero actor, its name panel
 * and a soldier formation from the data, or, given null, hides the panel and destroys the actors.
 * Every spawned actor is tracked in ActorList so that DestroyAllActor can remove it. Dragging
 * moves the slot's data into the static mDraggedItem shared with other slots, and dropping runs a
 * HeroAddBehavior for this slot index. Clicking an occupied slot opens the hero menu, whose
 * callback runs HeroExitBehavior and clears the slot's visuals.
 */
using System;
using UnityEngine;

public class UIHeroStorageSlot : UIItemSlot
{

    UISprite icon;
    public int slot; // slot position in the storage
    public UIHeroStorage storage; // parent

    [HideInInspector]
    public UIHeroPartyData heroPartyData;

    /// <summary>
    /// Created the first time a hero is shown and reused afterwards; an emptied slot hides it
    /// rather than destroying it.
    /// </summary>
    GameObject namePanel;

    // Soldier相对于武将的偏移
    Vector2 PlayerSoliderOffset = new Vector2(-120f, 12f);

    // 间隔偏移
    Vector2 SpaceOffset = new Vector2(25f, -15f);
    // 横向间隔偏移
    Vector2 HorOffset = new Vector2(-35f, -15f);

    // Actor
    BetterList<GameObject> ActorList = new BetterList<GameObject>();

    /// <summary>
    /// Hooks the click, drag and drop handlers once, on this slot's own object.
    /// </summary>
    void Awake()
    {
        RegisterDragEvent();
    }

    void OnDestroy()
    {
        icon = null;
        storage = null;

        // Detaches the data from this slot's transform so that it stops pointing at an object
        // being destroyed.
        if (heroPartyData != null)
        {
            heroPartyData.parent = null;
        }

        heroPartyData = null;
        // The list is static, so this clears it for every slot, not only this one.
        UIItemSlot.occlusionMaskArea = null;

        // DestroyImmediate with allowDestroyingAssets set to true removes the spawned actors at
        // once instead of at the end of the frame.
        for (int i = 0; i < ActorList.size; i++)
        {
            if (ActorList[i] != null)
            {
                DestroyImmediate(ActorList[i], true);
            }
            ActorList[i] = null;
        }
        ActorList.Release();
        ActorList = null;

        namePanel = null;
    }

    /// <summary>
    /// Set the contents of this slot.
    /// </summary>
    public void Init(UIHeroPartyData herodata)
    {
        heroPartyData = herodata;

        // Null empties the slot. Otherwise the hero is built first because InitHeroActor destroys
        // all existing actors; soldiers spawned before it would be wiped out.
        if (herodata != null)
        {
            heroPartyData.parent = transform;
            InitHeroActor(herodata);
            // SoldierId 6 uses the fixed-position layout of InitThrowerSoldierActor instead of the
            // five-column grid.
            if (herodata.SoldierId != 6)
            {
                InitSoldierActor(herodata);
            }
            else
            {
                // 投石军
                InitThrowerSoldierActor(herodata);

            }
        }
        else
        {
            // namePanel stays null until a hero has been shown in this slot at least once.
            if (namePanel != null)
            {
                namePanel.SetActive(false);
            }

            DestroyAllActor();
        }
    }

    // Register all events
    void RegisterDragEvent()
    {
        // UIEventListener.Get adds the listener component only if it is absent, so all three
        // handlers share one listener.
        UIEventListener.Get(gameObject).onClick = OnClickEvent;
        UIEventListener.Get(gameObject).onDrag = OnDragEvent;
        UIEventListener.Get(gameObject).onDrop = OnDropEvent;

    }

    void OnClickEvent(GameObject go)
    {
        // A click made while a hero from any slot is being dragged counts as a drop onto this
        // slot.
        if (mDraggedItem != null)
        {
            OnDropEvent(null, null);
        }
        else if (observedItem != null)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);

            // Passed to InitHeroFunction. When invoked it ignores its argument, runs
            // HeroExitBehavior on this slot's data, and clears the drag, cursor, actors and name
            // panel.
            Action<UIHeroPartyData> callBack = (a) =>
            {
                UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.None;
                SetItemBehavior(new HeroExitBehavior(observedItem));
                ExcuterBehavior();
                mDraggedItem = null;
                UpdateCursor();
                DestroyAllActor();
                namePanel.SetActive(false);
            };

            UIHeroPartyModel.Instance.InitHeroFunction(transform, true, observedItem, callBack, null);
        }
    }


    /// <summary>
    /// Handle the dragging of items.
    /// </summary>

    void OnDragEvent(GameObject go, Vector2 delta)
    {
        // A drag starts only once per gesture, because later drag events see mDraggedItem already
        // set; an empty slot cannot be dragged at all.
        if (mDraggedItem == null && observedItem != null)
        {
            // BasedOnDelta lets NGUI still report a click when the drag moved only a little.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            UIHeroCursor.instance.mUICursorBehavior = UIHeroCursor.UICursorBehaviorType.ExitBehavior;
            // Replace returns this slot's own data, so that data becomes the dragged item;
            // heroPartyData stays set, and only the visuals are removed.
            mDraggedItem = Replace(null);
            UpdateCursor();
            DestroyAllActor();

            UIHeroPartyModel.Instance.InitHeroFunction(transform, false, null, null, null);
            namePanel.SetActive(false);
            UIHeroPartyModel.Instance.InActiveButton();
        }
    }

    void OnDropEvent(GameObject go, GameObject draggedObject)
    {
        // Does nothing unless a drag is in progress.
        if (mDraggedItem != null)
        {
            // The data is re-parented to this slot before HeroAddBehavior runs with this slot's
            // index.
            mDraggedItem.parent = transform;

            SetItemBehavior(new HeroAddBehavior(mDraggedItem, slot));
            ExcuterBehavior();

            mDraggedItem = null;
            UpdateCursor();

            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);

            UIHeroPartyModel.Instance.ActiveButton();
        }
    }

    // The object we're observing needs to be implemented by derived classes
    override protected UIHeroPartyData observedItem
    {
        // Null when the slot is empty; the click and drag handlers use this to ignore empty slots.
        get
        {
            return heroPartyData != null ? heroPartyData : null;
        }
    }

    override protected UIHeroPartyData Replace(UIHeroPartyData item)
    {
        // Ignores item and hands back the current data.
        return observedItem;
    }

    override protected Transform Parent
    {
        get
        {
            // The slot's grandparent; UpdateCursor parents the drag cursor here.
            return transform.parent.parent;
        }
    }

    private void InitHeroActor(UIHeroPartyData herodata)
    {
        // Removes every previous actor, soldiers included, before the hero is spawned.
        DestroyAllActor();

        // The prefab path ends in HeroModelID, so a HeroModelID of 3 loads
        // Prefabs/BattleSystem/Hero/Actor3.
        GameObject heroPrefab = (GameObject)Resources.Load("Prefabs/BattleSystem/Hero/Actor" + herodata.HeroModelID) as GameObject;

        GameObject hero = GameObject.Instantiate(heroPrefab) as GameObject;

        hero.transform.parent = transform;
        // Raises the hero 40 units above the slot origin. The following line sets world z to world
        // y / 10, so a world y of -2 gives a z of -0.2 and lower actors get smaller z.
        hero.transform.localPosition = new Vector3(0f, 40f, 0f);
        // Z值根据Y值计算
        hero.transform.position = new Vector3(hero.transform.position.x, hero.transform.position.y, hero.transform.position.y / 10f);
        hero.layer = gameObject.layer;

        // Add Boxcoilder
        BoxCollider boxCol = hero.AddComponent<BoxCollider>();
        // Multiplies the default collider size by 100 on every axis. As a trigger, the collider
        // takes touches without a physical collision response.
        boxCol.size = new Vector3(boxCol.size.x * 100, boxCol.size.y * 100, boxCol.size.z * 100);
        boxCol.isTrigger = true;
        boxCol = null;


        tk2dSpriteAnimator herospriteanimator = hero.GetComponent<tk2dSpriteAnimator>();
        tk2dSprite herosprite = hero.GetComponent<tk2dSprite>();
        // The sprite itself is scaled by 100 in x and y and flipped horizontally, while the
        // transform keeps a scale of one.
        herosprite.SortingOrder = 1;
        herosprite.scale = new Vector3(100,100,1);
        herosprite.FlipX = true;
        hero.transform.localScale = Vector3.one;

        // Forces the idle clip to loop before playing it.
        herospriteanimator.GetClipByName("idle45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
        herospriteanimator.Play("idle45-up");

        ActorList.Add(hero);



        heroPrefab = null;
        herospriteanimator = null;
        herosprite = null;
        hero = null;



        // Built once per slot from the NamePanel prefab and centred on the slot.
        if (namePanel == null)
        {
            namePanel = Instantiate(Resources.Load("Prefabs/TeamPanel/NamePanel")) as GameObject;
            namePanel.transform.parent = this.transform;
            namePanel.transform.localPosition = Vector3.zero;
            namePanel.transform.localScale = Vector3.one;
        }

        namePanel.SetActive(true);

        Color color = Color.white;
        Color gradientTop = Color.white;
        Color gradientBottom = Color.white;

        // Qulity values 1 to 6 pick the label colour, and only 6 also sets a gradient. Any other
        // value leaves the colour and both gradient ends white.
        switch (herodata.Qulity)
        {
            case 1:
                color = new Color(0.62f, 0.925f, 0.364f, 1);
                break;
            case 2:
                color = new Color(0.2745f, 0.7686f, 1f, 1);
                break;
            case 3:
                color = new Color(0.894f, 0.4784f, 1f, 1f);
                break;
            case 4:
                color = new Color(1f, 0.6980f, 0.3764f, 1f);
                break;
            case 5:
                color = new Color(1, 0, 0f, 1);
                break;
            case 6:
                color = new Color(1, 1, 1, 1);
                gradientTop = new Color(1, 0, 0.68235296f, 1);
                gradientBottom = new Color(1f, 0.972549f, 0, 1);
                break;
        }

        // Expects the NamePanel prefab to hold a UILabel at bg/Name.
        UILabel label = namePanel.transform.Find("bg/Name").GetComponent<UILabel>();
        label.text = herodata.Name;
        label.color = color;
        label.gradientTop = gradientTop;
        label.gradientBottom = gradientBottom;
    }


    private void InitSoldierActor(UIHeroPartyData herodata)
    {
        // Returns without spawning anything for null data.
        if (herodata == null)
        {
            return;
        }


        GameObject soldierPrefab = (GameObject)Resources.Load("Prefabs/BattleSystem/Soldier/Actor" + herodata.SoldierModelID) as GameObject;


        Vector3 solPos = Vector3.zero;
        for (int i = 0; i < herodata.SoldierNum; ++i)
        {
            // Soldiers fill rows of five. Each column steps by SpaceOffset (25, -15) and each row
            // by HorOffset (-35, -15), starting from PlayerSoliderOffset (-120, 12). Soldier 7 has
            // col 2 and row 1, which gives (-120 - 35 + 50, 12 - 15 - 30) = (-105, -33).
            int col = i % 5;
            int row = i / 5;
            solPos = new Vector3(PlayerSoliderOffset.x + row * HorOffset.x + col * SpaceOffset.x,
                            PlayerSoliderOffset.y + row * HorOffset.y + col * SpaceOffset.y, 0);
            GameObject solider = GameObject.Instantiate(soldierPrefab) as GameObject;
            solider.transform.parent = this.transform;
            solider.transform.localPosition = Vector3.zero;
            solider.transform.localPosition = solPos;
            // Z值根据Y值计算
            solider.transform.position = new Vector3(solider.transform.position.x, solider.transform.position.y, solider.transform.position.y / 10f);
            solider.layer = gameObject.layer;
            // Named Soldier0, Soldier1 and so on, in spawn order.
            solider.name = "Soldier" + i;

            tk2dSpriteAnimator soldierspriteanimator = solider.GetComponent<tk2dSpriteAnimator>();
            tk2dSprite soldiersprite = solider.GetComponent<tk2dSprite>();
            soldiersprite.SortingOrder = 1;
            soldiersprite.scale = new Vector3(100, 100, 1);
            soldiersprite.FlipX = true;
            solider.transform.localScale = Vector3.one;

            soldierspriteanimator.GetClipByName("idle45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
            soldierspriteanimator.Play("idle45-up");

            ActorList.Add(solider);
        }

    }

    void InitThrowerSoldierActor(UIHeroPartyData herodata)
    {
        // Positions depend on the count: one soldier takes the middle spot, two take the outer
        // spots, and any other count gets all three spots.
        Vector3[] posArray = new Vector3[herodata.SoldierNum];

        if (herodata.SoldierNum == 1)
        {
            posArray = new Vector3[] { new Vector3(-40f, -30f, 0) };
        }
        else if (herodata.SoldierNum == 2)
        {
            posArray = new Vector3[] { new Vector3(-91f, 6f, 0), new Vector3(15f, -70f, 0) };
        }
        else
        {
            posArray = new Vector3[] { new Vector3(-91f, 6f, 0), new Vector3(-40f, -30f, 0), new Vector3(15f, -70f, 0) };
        }

        GameObject soldierPrefab = (GameObject)Resources.Load("Prefabs/BattleSystem/Soldier/Actor" + herodata.SoldierModelID) as GameObject;


        Vector3 solPos = Vector3.zero;
        for (int i = 0; i < herodata.SoldierNum; ++i)
        {
            solPos = posArray[i];
            GameObject solider = GameObject.Instantiate(soldierPrefab) as GameObject;
            solider.transform.parent = this.transform;
            solider.transform.localPosition = Vector3.zero;
            solider.transform.localPosition = solPos;
            // Z值根据Y值计算
            solider.transform.position = new Vector3(solider.transform.position.x, solider.transform.position.y, solider.transform.position.y / 10f);
            solider.layer = gameObject.layer;
            solider.name = "Soldier" + i;

            tk2dSpriteAnimator soldierspriteanimator = solider.GetComponent<tk2dSpriteAnimator>();
            tk2dSprite soldiersprite = solider.GetComponent<tk2dSprite>();
            soldiersprite.SortingOrder = 1;
            soldiersprite.scale = new Vector3(100, 100, 1);
            soldiersprite.FlipX = true;
            solider.transform.localScale = Vector3.one;

            // Plays the idle clip without changing its wrap mode.
            soldierspriteanimator.Play("idle45-up");

            ActorList.Add(solider);
        }
    }


    void DestroyAllActor()
    {

        // Destroys each tracked actor at once. Release then empties the list, so the next Add
        // starts again at index 0.
        for (int i = 0; i < ActorList.size; i++)
        {
            DestroyImmediate(ActorList[i]);
            ActorList[i] = null;
        }
        ActorList.Release();
    }
}
