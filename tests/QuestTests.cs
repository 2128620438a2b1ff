/*
 * Each test builds a small quest scene, advances it with Run (ten frames per second of simulated
 * time), moves the player or sets a health value, and then checks the scripts' states. Quest
 * outcomes are gathered through GTAQuestSystem.OnQuestCompleted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class QuestTests : GameTest
{
    /// <summary>
    /// Holds every value passed to OnQuestCompleted, in order. The tests expect true when a quest
    /// completes and false when it fails.
    /// </summary>
    readonly List<bool> results = new List<bool>();

    public QuestTests()
    {
        // Subscribed after GameTest's constructor has reset the scene, and the list is new for
        // each test, so it only receives values reported during this test.
        GTAQuestSystem.OnQuestCompleted += results.Add;
    }

    /// <summary>
    /// Builds the start trigger at z=5, the goal trigger at z=12 and a Spawn capsule, all under one
    /// quest object. It also registers the NPC as a prefab in NpcAsset.
    /// </summary>
    FireQuestHelper FireQuest()
    {
        new GameObject("MiniMap", typeof(RectTransform), typeof(MiniMapSpriteController)).GetComponent<MiniMapSpriteController>().ImageRect = new GameObject("Image", typeof(RectTransform)).GetComponent<RectTransform>();
        var npc = new GameObject("Npc", typeof(AIChar), typeof(AICharacter), typeof(GTAThirdPersonCharacter), typeof(CharLife), typeof(CapsuleCollider));
        Host.MakePrefab(npc);
        NpcAsset.Instance.npcs.Add(npc.GetComponent<AIChar>());
        var quest = new GameObject("Quest", typeof(BaseQuest)).transform;
        var start = Make("Start", new Vector3(0, 0, 5), typeof(BoxCollider), typeof(IndicateObjOnMap), typeof(FireStartPoint));
        var goal = Make("Goal", new Vector3(0, 0, 12), typeof(BoxCollider), typeof(IndicateObjOnMap), typeof(FireQuestHelper));
        var helper = goal.GetComponent<FireQuestHelper>();
        helper.markBasePoint = start.GetComponent<IndicateObjOnMap>();
        helper.markEndPoint = goal.GetComponent<IndicateObjOnMap>();
        start.GetComponent<FireStartPoint>().fireQuestHelper = helper;
        foreach (var go in new[] { start, goal, Make("Spawn", new Vector3(2, 0, 5), typeof(CapsuleCollider)) })
            go.transform.SetParent(quest);
        // The start box keeps size 1, so its extents are 0.5. With the player at the origin, |0-5|
        // >= 0.5+0.5, so the two do not overlap until the player is moved onto z=5.
        start.GetComponent<BoxCollider>().isTrigger = goal.GetComponent<BoxCollider>().isTrigger = true;
        // Extents become 3 along z. A capsule's extent along z is its radius of 0.5, so anything
        // within 3.5 of z=12 overlaps the goal.
        goal.GetComponent<BoxCollider>().size = new Vector3(6, 4, 6);
        return helper;
    }

    [Fact]
    public void FireQuestCompletesWhenTheFollowingNpcReachesTheGoal()
    {
        var helper = FireQuest();
        Run(1);
        // The NPC exists only as a prefab, and nothing is spawned while the player is away from
        // the start point.
        Assert.Null(Object.FindObjectOfType<AIChar>());
        Assert.True(helper.markBasePoint.enabled);

        // In the next physics step the player's capsule overlaps the start trigger, and one NPC is
        // spawned that follows the player.
        player.transform.position = new Vector3(0, 0, 5);
        Run(0.5f);
        var npc = Object.FindObjectOfType<FollowToPlayerNPC>();
        Assert.Equal(FollowToPlayerNPC.STAGE.FOLLOW, npc.stageNPC);
        Assert.False(helper.markBasePoint.enabled);
        Assert.True(helper.markEndPoint.enabled);
        Assert.NotNull(npc.GetComponent<IndicateObjOnMap>());
        Assert.NotNull(npc.GetComponent<JoinArrow>());

        player.transform.position = new Vector3(0, 0, 12);
        Run(4);
        // Destroyed objects convert to false, so both the NPC and the quest helper must be gone
        // once the NPC reaches the goal box.
        Assert.False(npc);
        Assert.False(helper);
        Assert.Equal(new[] { true }, results);
    }

    [Fact]
    public void FireQuestFailsWhenASpawnedNpcDies()
    {
        FireQuest();
        Run(1);
        player.transform.position = new Vector3(0, 0, 5);
        Run(0.5f);
        var npc = Object.FindObjectOfType<CharLife>();
        // Zero health on the spawned NPC must fail the quest, giving exactly one false result.
        npc.CurrentHealth = 0;
        Run(0.5f);
        Assert.Equal(new[] { false }, results);
        Assert.False(npc);
    }

    [Fact]
    public void NpcFollowsThePlayerWithinItsRadiusAndIsLostOutside()
    {
        // Starts 20 units from the player at the origin. The first two seconds check that it
        // neither moves nor changes stage at that distance.
        var npc = Make("Npc", new Vector3(20, 0, 0), typeof(AICharacter), typeof(GTAThirdPersonCharacter), typeof(FollowToPlayerNPC));
        var follow = npc.GetComponent<FollowToPlayerNPC>();
        var found = new List<GameObject>();
        var lost = new List<GameObject>();
        follow.OnTargetToMainPlayer = new FollowToPlayerNPC.EventTargetPlayer();
        follow.OnLostTargetToMainPlayer = new FollowToPlayerNPC.EventTargetPlayer();
        // These are added as persistent (inspector-style) listeners rather than through
        // AddListener.
        Host.AddPersistentListener(follow.OnTargetToMainPlayer, (UnityAction<GameObject>)found.Add);
        Host.AddPersistentListener(follow.OnLostTargetToMainPlayer, (UnityAction<GameObject>)lost.Add);
        Run(2);
        Assert.Equal(FollowToPlayerNPC.STAGE.NONE, follow.stageNPC);
        Assert.Equal(20, npc.transform.position.x);

        player.transform.position = new Vector3(12, 0, 0);
        Run(6);
        Assert.Equal(FollowToPlayerNPC.STAGE.FOLLOW, follow.stageNPC);
        // The player is at x=12, so the NPC walks from x=20 and stops about 1.3 to 1.6 units short
        // of the player.
        Assert.InRange(npc.transform.position.x, 13.3f, 13.6f);
        Assert.Equal(new[] { npc }, found);

        // The player is now about 26.5 units from the NPC standing near x=13.5, which must switch
        // its stage to LOST.
        player.transform.position = new Vector3(40, 0, 0);
        Run(2);
        Assert.Equal(FollowToPlayerNPC.STAGE.LOST, follow.stageNPC);
        Assert.Equal(new[] { npc }, lost);

        player.transform.position = new Vector3(20, 0, 0);
        Run(2.5f);
        Assert.Equal(FollowToPlayerNPC.STAGE.FOLLOW, follow.stageNPC);
        // Coming back within range fires the found event a second time.
        Assert.Equal(2, found.Count);
    }

    [Fact]
    public void DeathFailsItsQuestOnceAndAnyCompletionRemovesTheWatchers()
    {
        var car = new GameObject("Car", typeof(CarLife), typeof(IsDieThenQuestFail));
        car.GetComponent<IsDieThenQuestFail>().baseQuest = new GameObject("CarQuest", typeof(BaseQuest)).GetComponent<BaseQuest>();
        var passenger = new GameObject("Passenger", typeof(CharLife), typeof(IsDieThenQuestFail));
        passenger.GetComponent<IsDieThenQuestFail>().baseQuest = new GameObject("PassengerQuest", typeof(BaseQuest)).GetComponent<BaseQuest>();
        Run(0.5f);
        Assert.Empty(results);

        car.GetComponent<CarLife>().CurrentHealth = 0;
        Run(0.5f);
        Assert.Equal(new[] { false }, results);
        // After the car's quest fails, the passenger no longer has its watcher. A later death of
        // the passenger therefore adds no second result.
        Assert.Null(passenger.GetComponent<IsDieThenQuestFail>());
        passenger.GetComponent<CharLife>().CurrentHealth = -1;
        Run(0.5f);
        Assert.Single(results);
    }

    [Fact]
    public void EscapeQuestCompletesOnceThePlayerIsFarEnough()
    {
        var dialog = new GameObject("Dialog");
        new GameObject("Slider", typeof(Slider)).transform.SetParent(dialog.transform);
        // The dialog becomes a prefab, so the Slider found after the first frame belongs to the
        // copy that the escape script creates.
        Host.MakePrefab(dialog);
        var quest = new GameObject("Quest", typeof(BaseQuest));
        var car = new GameObject("Car", typeof(RCC_CarControllerV3), typeof(RCC_AICarController), typeof(BreakAwayFromPersecution));
        car.transform.SetParent(quest.transform);
        var escape = car.GetComponent<BreakAwayFromPersecution>();
        escape.dialogWindow = dialog.transform;
        escape.distanceToEscape = 30;
        escape.offset = new Vector3(0, 0, 10);
        Run(0.1f);
        var slider = Object.FindObjectOfType<Slider>();
        // The car stands at the player's position minus the offset: (0,0,0) - (0,0,10).
        Assert.Equal(new Vector3(0, 0, -10), car.transform.position);
        Assert.Equal(cameraTransform, car.GetComponent<RCC_AICarController>().target);
        Assert.Equal(30, slider.maxValue);
        // The value is the car-to-player distance: 0 - (-10) = 10. Later, with the player at z=15,
        // it is 15 - (-10) = 25.
        Assert.Equal(10, slider.value);
        Run(1);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().engineRunning);

        player.transform.position = new Vector3(0, 0, 15);
        Run(0.1f);
        Assert.Equal(25, slider.value);
        Assert.Empty(results);
        // At z=25 the distance is 35, which is more than the 30 needed, so the quest completes and
        // destroys the slider and the quest object.
        player.transform.position = new Vector3(0, 0, 25);
        Run(1);
        Assert.False(slider);
        Assert.False(quest);
        Assert.Equal(new[] { true }, results);
    }
}
