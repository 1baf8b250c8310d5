// The start: does the loader's and the engine's part around the plug-in, then prints, job by job, the
// values that its patches left. The game's objects come from the stand-ins in stubs/.
using System;
using System.Collections.Generic;
using System.Linq;
using GameNetcodeStuff;
using HarmonyLib;
using Unity.Netcode;
using UnityEngine;

// As the loader: add the plug-in to a GameObject, which the engine then wakes.
new GameObject().AddComponent<ChaoticCompany.ChaoticCompany>().gameObject.SendMessage("Awake");
// GetAllPatchedMethods counts every method in the process that carries a Harmony patch, so this
// line shows how many the plug-in's Awake applied before any scene object exists.
Console.WriteLine($"Load: {Harmony.GetAllPatchedMethods().Count()} methods patched");

// As the engine: the scene, with plain starting values.
List<GameObject> scene = new List<GameObject>();
// Each object made here is recorded in scene, so the Awake, Start and Update messages sent below
// reach it; prefabs, spawn points and the scan node are made apart and get no lifecycle calls.
T Make<T>() where T : Component, new()
{
    T component = new GameObject().AddComponent<T>();
    scene.Add(component.gameObject);
    return component;
}
// A dropship prefab stays out of scene, so it receives no lifecycle message; it carries a
// NetworkObject because the dropship printout reads IsSpawned on each spawned copy.
GameObject Prefab<T>() where T : GrabbableObject, new()
{
    GameObject prefab = new GameObject();
    prefab.AddComponent<T>();
    prefab.AddComponent<NetworkObject>();
    return prefab;
}

// One SelectableLevel instance is shared by TimeOfDay, StartOfRound and RoundManager, so a change
// made through any of them shows in the others; OutsideEnemies keeps its empty default list.
SelectableLevel level = new SelectableLevel
{
    DaySpeedMultiplier = 1f,
    spawnableMapObjects = new object[] { "mine", "turret", "spikes" },
    spawnableOutsideObjects = new object[] { "tree", "rock" },
    spawnableScrap = new List<object> { "bolt", "cup", "bell", "horn" },
    Enemies = new List<object> { "spider", "bug", "jester" },
};
TimeOfDay time = Make<TimeOfDay>();
time.currentLevel = level;
time.numberOfHours = 18;
// One WeatherEffect per LevelWeatherType value, in the enum's order, so effects[(int)weather]
// finds the effect of that weather; each gets an object of its own, switched off next so that the
// printout shows whether anything turned it on.
time.effects = Enum.GetValues<LevelWeatherType>().Select(_ => new WeatherEffect { effectPermanentObject = new GameObject() }).ToArray();
Array.ForEach(time.effects, effect => effect.effectPermanentObject.SetActive(false));
StartOfRound round = Make<StartOfRound>();
round.currentLevel = level;
round.propsContainer = new GameObject().transform;
RoundManager manager = Make<RoundManager>();
manager.currentLevel = level;
// The chained assignment sets all three multipliers to 1.
manager.scrapValueMultiplier = manager.scrapAmountMultiplier = manager.mapSizeMultiplier = 1f;
manager.minEnemiesToSpawn = 2;
Terminal terminal = Make<Terminal>();
terminal.groupCredits = 60;
// Five prefabs, one per item type; the shovel is at index 0 and the jetpack at index 4.
terminal.buyableItemsList = new[] { Prefab<Shovel>(), Prefab<FlashlightItem>(), Prefab<ExtensionLadderItem>(), Prefab<StunGrenadeItem>(), Prefab<JetpackItem>() }
    .Select(prefab => new Item { spawnPrefab = prefab }).ToArray();
ItemDropship dropship = Make<ItemDropship>();
// Landed with shipDoorsOpened left false, the one state in which the tests expect
// OpenShipDoorsOnServer to spawn the order.
dropship.shipLanded = true;
dropship.itemsToDeliver = new List<int> { 0, 0, 1, 2, 3 };
dropship.terminalScript = terminal;
// Four spawn points at x = 0, 2, 4 and 6. The dropship printout finds each item's point by an
// exact position match, so an item placed anywhere else prints -1, the value Array.FindIndex gives
// when nothing matches.
dropship.itemSpawnPositions = Enumerable.Range(0, 4).Select(i => new GameObject().transform).ToArray();
for (int i = 0; i < 4; i++) dropship.itemSpawnPositions[i].position = new Vector3(i * 2f, 0f, 0f);
dropship.playersManager = round;

PlayerControllerB player = Make<PlayerControllerB>();
player.sprintTime = 11f;
player.jumpForce = 13f;
player.health = 100;
player.sprintMultiplier = 1f;
JetpackItem jetpack = Make<JetpackItem>();
// The jetpack is held by the player, so its forces and the player's externalForces can both be
// printed.
jetpack.playerHeldBy = player;
jetpack.jetpackPower = 30f;
ExtensionLadderItem ladder = Make<ExtensionLadderItem>();
FlashlightItem flashlight = Make<FlashlightItem>();
Shovel shovel = Make<Shovel>();
StunGrenadeItem grenade = Make<StunGrenadeItem>();
GrabbableObject scrap = Make<GrabbableObject>();
// The scan node is a child of the scrap's transform and is not in scene; it can only be reached
// through the scrap's children.
GameObject scanNode = new GameObject();
scanNode.transform.parent = scrap.transform;
ScanNodeProperties scan = scanNode.AddComponent<ScanNodeProperties>();

// The order matters: indexes 5, 6, 8, 9 and 10 are cast below to JesterAI, MouthDogAI, PufferAI,
// RedLocustBees and SandSpiderAI, and reordering would throw InvalidCastException.
EnemyAI[] movers =
{
    Make<BaboonBirdAI>(), Make<CrawlerAI>(), Make<DressGirlAI>(), Make<FlowermanAI>(), Make<HoarderBugAI>(),
    Make<JesterAI>(), Make<MouthDogAI>(), Make<NutcrackerEnemyAI>(), Make<PufferAI>(), Make<RedLocustBees>(),
    Make<SandSpiderAI>(), Make<SandWormAI>(), Make<SpringManAI>(),
};
foreach (EnemyAI creature in movers) creature.agent.speed = 3.5f;
// This SpringManAI keeps the default speed of 0, the stopped case set against the movers.
SpringManAI stopped = Make<SpringManAI>();
BlobAI blob = Make<BlobAI>();
blob.agent.speed = 3.5f;
CentipedeAI centipede = Make<CentipedeAI>();
// Not kept in a variable; it only takes part through the lifecycle messages sent to scene.
Make<DocileLocustBeesAI>();
DoublewingAI doublewing = Make<DoublewingAI>();
doublewing.agent.speed = 3.5f;
ForestGiantAI giant = Make<ForestGiantAI>();
JesterAI jester = (JesterAI)movers[5];
MouthDogAI dog = (MouthDogAI)movers[6];
PufferAI puffer = (PufferAI)movers[8];
// The puffer gets a smoke object of its own, because its localScale is printed; the scale starts
// at (1, 1, 1).
puffer.smokePrefab = new GameObject();
RedLocustBees bees = (RedLocustBees)movers[9];
SandSpiderAI spider = (SandSpiderAI)movers[10];
Turret turret = Make<Turret>();

// The lifecycle in the engine's order, then the game's other calls.
scene.ForEach(gameObject => gameObject.SendMessage("Awake"));
// Every object is sent Awake before any is sent Start, as the engine does, so Start code can rely
// on TimeOfDay.Instance set in Awake.
scene.ForEach(gameObject => gameObject.SendMessage("Start"));
// Three Update frames, each taken as 0.02 s.
Time.deltaTime = 0.02f;
for (int frame = 0; frame < 3; frame++) scene.ForEach(gameObject => gameObject.SendMessage("Update"));
manager.LoadNewLevel();
// The returned iterator is never enumerated, so its body does not run; only a patch on the call
// itself has an effect.
round.openingDoorsSequence();
dropship.OpenShipDoorsOnServer();
scrap.SetScrapValue(40);
ladder.LadderAnimation();
shovel.ItemActivate();
grenade.ItemActivate();
grenade.StunExplosion();
jester.SetJesterInitialValues();
dog.SearchForPreviouslyHeardSound();
bees.DoAIInterval();

// What the patches left, a line a job.
QuotaSettings quota = time.quotaVariables;
// The effect is picked by the enum value, matching the order in which effects was built.
WeatherEffect dust = time.effects[(int)LevelWeatherType.DustClouds];
// Lazy: the query runs only when string.Join reads it for the dropship line, after every call
// above has been made.
IEnumerable<string> spawned = Enumerable.Range(0, round.propsContainer.childCount).Select(i => round.propsContainer.GetChild(i)).Select(item =>
    $"{item.gameObject.GetComponent<GrabbableObject>().GetType().Name} at point {Array.FindIndex(dropship.itemSpawnPositions, point => point.position.Equals(item.position))}" +
    $" (fallTime {item.gameObject.GetComponent<GrabbableObject>().fallTime}, spawned {item.gameObject.GetComponent<NetworkObject>().IsSpawned})");
// The format 0.## prints at most two decimals.
Console.WriteLine($"Player: sprintTime {player.sprintTime}, jumpForce {player.jumpForce}, health {player.health}, sprintMultiplier {player.sprintMultiplier:0.##}");
Console.WriteLine($"Day and weather: day speed {level.DaySpeedMultiplier}, {time.numberOfHours} hours, weather {level.currentWeather}, dust-cloud effect enabled {dust.effectEnabled}, its object active {dust.effectPermanentObject.activeSelf}");
Console.WriteLine($"Quota: deadline {quota.deadlineDaysAmount} days, base increase {quota.baseIncrease}, steepness {quota.increaseSteepness}, starting quota {quota.startingQuota}");
Console.WriteLine($"Level: scrap value x{manager.scrapValueMultiplier:0.##}, scrap amount x{manager.scrapAmountMultiplier:0.##}, map size x{manager.mapSizeMultiplier:0.##}, min enemies {manager.minEnemiesToSpawn};" +
    $" spawn-rate indexes: hazard {manager.increasedMapHazardSpawnRateIndex}, prop {manager.increasedMapPropSpawnRateIndex}, inside enemy {manager.increasedInsideEnemySpawnRateIndex}, outside enemy {manager.increasedOutsideEnemySpawnRateIndex}, scrap {manager.increasedScrapSpawnRateIndex}");
Console.WriteLine($"Credits: {terminal.groupCredits}");
Console.WriteLine($"Dropship: {string.Join(", ", spawned)}; order now empty: {dropship.itemsToDeliver.Count == 0}");
Console.WriteLine($"Scrap value: {scrap.scrapValue}, scan node \"{scan.subText}\"");
Console.WriteLine($"Tools: ladder extend {ladder.extendAmount}, flashlight intensity {flashlight.initialIntensity}, shovel force {shovel.shovelHitForce}, stun fuse {grenade.TimeToExplode} s, falloff {grenade.flashSeverityDistanceRolloff};" +
    $" jetpack forces y {jetpack.forces.y:0.###}, holder's external forces y {player.externalForces.y:0.###}");
// The stopped SpringManAI is printed apart from the movers, to show its speed next to theirs.
Console.WriteLine($"Creature speed: {string.Join(", ", movers.Select(creature => $"{creature.GetType().Name} {creature.agent.speed}"))}; stopped {stopped.GetType().Name} {stopped.agent.speed}");
Console.WriteLine($"Creature specials: blob frequency {blob.thisSlimeMaterial.GetFloat("_Frequency")}, jiggle density {blob.slimeJiggleDensity:0.###}, amplitude {blob.slimeJiggleAmplitude:0.###}, speed {blob.agent.speed:0.##}, stopping distance {blob.agent.stoppingDistance};" +
    $" centipede acceleration {centipede.BaseAcceleration}, effect {centipede.SpeedAccelerationEffect}, rate {centipede.SpeedIncreaseRate};" +
    $" doublewing animator speed {doublewing.creatureAnimator.GetFloat("speedMultiplier"):0.##}, glide {doublewing.glideTime:0.##} s, speed {doublewing.agent.speed};" +
    $" forest giant speed {giant.agent.speed}; jester pop-up {jester.popUpTimer:0.##} s, cranking {jester.beginCrankingTimer:0.##} s, crank speed {jester.creatureAnimator.GetFloat("CrankSpeedMultiplier"):0.##};" +
    $" mouth dog suspicion {dog.suspicionThreshold}, alert {dog.alertThreshold}, max {dog.maxSuspicionLevel}, noise approximation {dog.noiseApproximation};" +
    $" puffer smoke scale ({puffer.smokePrefab.transform.localScale.x}, {puffer.smokePrefab.transform.localScale.y}, {puffer.smokePrefab.transform.localScale.z});" +
    $" red locust defense distance {bees.defenseDistance}; sand spider web limit {spider.maxWebTrapsToPlace}; turret rotation range {turret.rotationRange}, speed {turret.rotationSpeed}");
