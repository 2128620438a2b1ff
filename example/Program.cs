// The host's part for one level: Unity would load the scene and call the scripts; here the scene is
// built in code from the game's classes on the engine stand-in (blank placeholders for art), and a
// player's input is played frame by frame. All that is printed comes from the scripts' own state.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

static class Program
{
    /// <summary>
    /// Seconds of one frame before Time.timeScale is applied; WalkTo's stride is 1.5 × Step = 0.15
    /// units a frame.
    /// </summary>
    const float Step = 0.1f;
    static CharParameters_Kostil player;

    static void Main()
    {
        // Subscribed before anything is built, so a quest completed in any later frame gets
        // printed; GTAQuestSystem calls nothing while no handler is attached.
        GTAQuestSystem.OnQuestCompleted += result => Console.WriteLine("  quest completed: " + result);

        var playerGo = new GameObject("Player", typeof(CharParameters_Kostil), typeof(CapsuleCollider));
        playerGo.tag = "Player";
        // The GameObject constructor has already sent Awake, so CharParameters_Kostil.inst points
        // at this component, which Weapon reads to take stamina.
        player = playerGo.GetComponent<CharParameters_Kostil>();
        player.Money = 250;
        var cameraGo = new GameObject("Camera", typeof(Camera));
        // Camera.main returns the first active Camera whose object carries this tag.
        cameraGo.tag = "MainCamera";
        // SetParent keeps the camera's world origin; the next line then places it 2 up and 4
        // behind, in the player's frame.
        cameraGo.transform.SetParent(playerGo.transform);
        cameraGo.transform.localPosition = new Vector3(0, 2, -4);
        // Started now so that the check after the comic can find it by name and read isPlaying.
        new GameObject("MMusic", typeof(AudioSource)).GetComponent<AudioSource>().Play();

        var comixGo = new GameObject("Comix", typeof(Image), typeof(Text), typeof(ComixScript));
        // The scripts' Awake and OnEnable ran inside the constructor; deactivating now sends
        // OnDisable, so the fields set below are in place before the object is next enabled.
        comixGo.SetActive(false);
        var comix = comixGo.GetComponent<ComixScript>();
        comix.comixImage = comixGo.GetComponent<Image>();
        comix.comixText = comixGo.GetComponent<Text>();
        comix.comixSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
        comix.comixTexts = new[] { "comix_1", "comix_2", "comix_3" };
        new GameObject("ComixShower", typeof(ComixShower)).GetComponent<ComixShower>().comix = comixGo;

        // Built before any IndicateObjOnMap: that script's OnEnable runs inside the GameObject
        // constructor and parents its mark under MiniMapSpriteController.inst, which this object's
        // Awake sets.
        var map = new GameObject("MiniMap", typeof(RectTransform), typeof(MiniMapSpriteController));
        ((RectTransform)map.transform).rect = new Rect(0, 0, 200, 200);
        var mapImage = new GameObject("MapImage", typeof(RectTransform));
        mapImage.transform.SetParent(map.transform);
        mapImage.transform.localScale = new Vector3(2, 2, 2);
        map.GetComponent<MiniMapSpriteController>().ImageRect = (RectTransform)mapImage.transform;

        var weapons = new GameObject("Weapons", typeof(OnBuySomeWeapons)).GetComponent<OnBuySomeWeapons>();
        // Registers a printing call as a persistent listener of the weapon-bought event, in place
        // of one wired in the scene.
        Host.AddPersistentListener(weapons.unityActionBuySomeWeapon, (UnityEngine.Events.UnityAction)(() => Console.WriteLine("  a weapon was bought")));
        var shop = new GameObject("ShopKnife", typeof(Image), typeof(Button), typeof(ShopBuyKnife));

        var npc = new GameObject("Passenger", typeof(AIChar), typeof(AICharacter), typeof(GTAThirdPersonCharacter), typeof(CharLife), typeof(CapsuleCollider));
        // The constructor has already awoken and enabled its scripts; MakePrefab then sends
        // OnDisable and hides the object from Find, FindObjectOfType and frame messages. Copies
        // made by Instantiate start unawoken and get Awake and OnEnable afresh.
        Host.MakePrefab(npc);
        // npcType stays at its default, footPassangers, so GetRandomNpc(footPassangers) can return
        // this prefab.
        NpcAsset.Instance.npcs.Add(npc.GetComponent<AIChar>());
        var fireQuest = new GameObject("FireQuest", typeof(BaseQuest));
        // Child sets the parent before the position, so these are world positions: the start at z
        // 10, the goal at z 40, the spawn point beside the start.
        var start = Child(fireQuest, "FireStartPoint", new Vector3(0, 0, 10), typeof(BoxCollider), typeof(IndicateObjOnMap), typeof(FireStartPoint));
        Child(fireQuest, "SpawnPoint", new Vector3(4, 0, 12), typeof(CapsuleCollider));
        var goal = Child(fireQuest, "FireGoal", new Vector3(0, 0, 40), typeof(BoxCollider), typeof(IndicateObjOnMap), typeof(FireQuestHelper));
        var helper = goal.GetComponent<FireQuestHelper>();
        helper.markBasePoint = start.GetComponent<IndicateObjOnMap>();
        helper.markEndPoint = goal.GetComponent<IndicateObjOnMap>();
        start.GetComponent<FireStartPoint>().fireQuestHelper = helper;
        // Both markers become trigger boxes 6 wide, 4 high and 6 deep.
        foreach (var trigger in new[] { start, goal })
        {
            trigger.GetComponent<BoxCollider>().isTrigger = true;
            trigger.GetComponent<BoxCollider>().size = new Vector3(6, 4, 6);
        }

        var dialog = new GameObject("EscapeDialog");
        new GameObject("Slider", typeof(Slider)).transform.SetParent(dialog.transform);
        // The Slider child is hidden with its parent, so a later FindObjectOfType<Slider> can only
        // find a copy placed in the scene.
        Host.MakePrefab(dialog);
        var chaseQuest = new GameObject("EscapeQuest", typeof(BaseQuest));
        // The car starts at the origin, where the player also stands.
        var car = Child(chaseQuest, "ChaseCar", Vector3.zero, typeof(RCC_CarControllerV3), typeof(RCC_AICarController), typeof(BreakAwayFromPersecution));
        var escape = car.GetComponent<BreakAwayFromPersecution>();
        escape.dialogWindow = dialog.transform;
        escape.distanceToEscape = 80;
        escape.offset = new Vector3(0, 0, 20);

        Console.WriteLine("== the level starts");
        // This first frame sends Start to every enabled script before its first Update.
        Frames(1);
        Console.WriteLine("  chase car at " + car.transform.position + ", engine running: " + car.GetComponent<RCC_CarControllerV3>().engineRunning);
        Console.WriteLine("== clicks through the comic");
        if (!comix)
            Console.WriteLine("  seen in an earlier run, so it ended at once");
        // Ends once the ComixScript component is destroyed: its bool conversion turns false after
        // the frame flushes its pending destroys.
        while (comix)
        {
            Console.WriteLine("  comic: \"" + comix.comixText.text + "\", time scale " + Time.timeScale + "; click");
            // Press queues button 0; the next Frame moves it into Input.down, so
            // GetMouseButtonDown(0) is true during that one frame only.
            Host.Press(0);
            Frames(1);
        }
        Console.WriteLine("  comic ended: time scale " + Time.timeScale + ", music playing: " + GameObject.Find("MMusic").GetComponent<AudioSource>().isPlaying);

        Console.WriteLine("== buys the knife");
        Inventory();
        // Calls the button's click listeners directly, as a click would.
        shop.GetComponent<Button>().onClick.Invoke();
        Frames(1);
        Inventory();
        Console.WriteLine("  shop button shown: " + shop.GetComponent<Image>().enabled);

        Console.WriteLine("== walks into the fire quest's start point");
        WalkTo(playerGo.transform, new Vector3(0, 0, 10));
        Frames(5);
        var passenger = UnityEngine.Object.FindObjectOfType<FollowToPlayerNPC>();
        Console.WriteLine("  a passenger is at " + passenger.transform.position + ", " + passenger.stageNPC + "; goal shown on the map: " + helper.markEndPoint.enabled);
        Console.WriteLine("== leads the passenger to the goal");
        WalkTo(playerGo.transform, new Vector3(0, 0, 40));
        // 20 frames of 0.1 s each, scaled by whatever Time.timeScale the comic left behind.
        Frames(20);
        // A destroyed object converts to false, so true here means the passenger is gone, and
        // false means the quest object is.
        Console.WriteLine("  passenger delivered: " + !passenger + ", fire quest left: " + (bool)fireQuest);

        Console.WriteLine("== gets away from the chase car");
        Console.WriteLine("  chase car engine running: " + car.GetComponent<RCC_CarControllerV3>().engineRunning + ", chasing " + car.GetComponent<RCC_AICarController>().target.name);
        // The first active Slider, which can only be a copy of the prefab's child.
        var slider = UnityEngine.Object.FindObjectOfType<Slider>();
        Console.WriteLine("  distance " + slider.value + " of " + slider.maxValue);
        // 30 units at 0.15 a frame: 200 frames.
        WalkTo(playerGo.transform, new Vector3(0, 0, 70));
        Frames(1);
        // Both conversions turn false once the quest object and the dialog's slider have been
        // destroyed.
        Console.WriteLine("  escape quest left: " + (bool)chaseQuest + ", dialog shown: " + (bool)slider);
    }

    /// <summary>
    /// Components are added, and so awoken and enabled, before the parent is set; the position is
    /// then taken as a world position.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 position, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent.transform);
        go.transform.position = position;
        return go;
    }

    static void Frames(int count)
    {
        // Each Host.Frame advances Time.time by Step × Time.timeScale.
        for (int i = 0; i < count; i++) Host.Frame(Step);
    }

    // The player walks at 1.5 units a second, one frame at a time.
    static void WalkTo(Transform walker, Vector3 target)
    {
        // Stops within 0.01 of the target.
        while (Vector3.Distance(walker.position, target) > 0.01f)
        {
            var way = target - walker.position;
            // Strides 0.15 units until no more than that is left, then steps the rest: from the
            // origin to z 10 that is 66 strides to 9.9 plus one of 0.1, 67 frames.
            walker.position += way.magnitude > 1.5f * Step ? way.normalized * 1.5f * Step : way;
            Frames(1);
        }
    }

    static void Inventory()
    {
        Console.WriteLine("  money " + player.Money + ", knife " + player.InventarKnife + ", pistol " + player.InventarDEgal);
    }
}
