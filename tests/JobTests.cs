/*
 * Checks, field by field, that the plug-in's patches leave game objects within set ranges. Each
 * test makes objects through Game.Make, which first loads the plug-in once for the whole run. It
 * then puts the fields outside the expected range, sends Awake, Start or Update as the engine
 * would, or calls the game method directly, and asserts the new values. The tests share one static
 * TimeOfDay and the static Time.deltaTime, which some tests set and none resets, so they depend on
 * the assembly-wide setting that runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameNetcodeStuff;
using Unity.Netcode;
using UnityEngine;
using Xunit;

namespace ChaoticCompany.Tests
{
    /// <summary>
    /// One test a job, each field starting outside the range that its patch gives, then the rules
    /// that the jobs rest on.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The game has one TimeOfDay, which StartOfRound finds and openingDoorsSequence reads.
        /// </summary>
        private static readonly TimeOfDay time = Game.Make<TimeOfDay>();

        /// <summary>
        /// Start and then one Update; the values of -1 lie outside every expected range, so an
        /// untouched field fails. The sprint multiplier bound of 20/7 is about 2.857.
        /// </summary>
        [Fact]
        public void PlayerStatsAreRolledAtStartAndTheMultiplierSetEachUpdate()
        {
            PlayerControllerB player = Game.Make<PlayerControllerB>();
            player.sprintTime = player.jumpForce = player.sprintMultiplier = -1f;
            player.health = -1;
            player.gameObject.SendMessage("Start");
            player.gameObject.SendMessage("Update");
            Assert.InRange(player.sprintTime, 0f, 14f);
            Assert.InRange(player.jumpForce, 5f, 49.9f);
            Assert.InRange(player.health, 0, 199);
            Assert.InRange(player.sprintMultiplier, 0f, 20 / 7f);
        }

        [Fact]
        public void DayIsRolledAndDustCloudsSwitchOnWhenTheDoorsOpen()
        {
            // The weather -1 is not a defined member, because enum casts do not check their value,
            // so only a roll can make it DustClouds. DustClouds is the enum's only member, which
            // is why a single effect at index 0 is enough.
            SelectableLevel level = new SelectableLevel { currentWeather = (LevelWeatherType)(-1), DaySpeedMultiplier = 100f };
            time.currentLevel = level;
            time.numberOfHours = 100;
            time.effects = new[] { new WeatherEffect { effectPermanentObject = new GameObject() } };
            time.effects[0].effectPermanentObject.SetActive(false);
            // Awake makes this the TimeOfDay.Instance before Start runs.
            time.gameObject.SendMessage("Awake");
            time.gameObject.SendMessage("Start");
            Assert.InRange(level.DaySpeedMultiplier, 0.5f, 2.5f);
            Assert.InRange(time.numberOfHours, 1, 14);
            Assert.Equal(LevelWeatherType.DustClouds, level.currentWeather);

            StartOfRound round = Game.Make<StartOfRound>();
            round.currentLevel = level;
            // The iterator is not enumerated; the test expects the call alone to switch the dust
            // clouds on.
            round.openingDoorsSequence();
            Assert.True(time.effects[0].effectEnabled);
            Assert.True(time.effects[0].effectPermanentObject.activeSelf);
        }

        [Fact]
        public void QuotaIsRolledInAwakeAndAgainWhenTheRoundStarts()
        {
            static QuotaSettings OutOfRange() => new QuotaSettings { deadlineDaysAmount = 100, baseIncrease = 10001, increaseSteepness = 100, startingQuota = 10000 };
            // Deadline 1..6, with baseIncrease a whole multiple of it and the per-day share
            // -50..49. For example, a deadline of 4 with a base of 120 passes: 120 % 4 is 0 and
            // 120 / 4 is 30.
            static void AssertRolled(QuotaSettings quota)
            {
                Assert.InRange(quota.deadlineDaysAmount, 1, 6);
                Assert.Equal(0, quota.baseIncrease % quota.deadlineDaysAmount);
                Assert.InRange(quota.baseIncrease / quota.deadlineDaysAmount, -50, 49);
                Assert.InRange(quota.increaseSteepness, 0, 9);
            }
            // A fresh out-of-range object before each roll, so the second check cannot pass on the
            // first roll's values.
            time.quotaVariables = OutOfRange();
            time.gameObject.SendMessage("Awake");
            AssertRolled(time.quotaVariables);

            time.quotaVariables = OutOfRange();
            Game.Make<StartOfRound>().gameObject.SendMessage("Start");
            AssertRolled(time.quotaVariables);
            // The starting quota is only checked after the round's Start.
            Assert.InRange(time.quotaVariables.startingQuota, 0, 499);
        }

        [Fact]
        public void LevelIsRolledAndEachSpawnRateIndexStaysInItsList()
        {
            RoundManager manager = Game.Make<RoundManager>();
            manager.scrapValueMultiplier = manager.scrapAmountMultiplier = manager.mapSizeMultiplier = 100f;
            manager.minEnemiesToSpawn = 100;
            manager.LoadNewLevel();
            // 1/3..8/3 is about 0.333..2.667.
            Assert.InRange(manager.scrapValueMultiplier, 1 / 3f, 8 / 3f);
            Assert.InRange(manager.scrapAmountMultiplier, 1 / 3f, 8 / 3f);
            Assert.InRange(manager.mapSizeMultiplier, 0.2f, 2.8f);
            Assert.InRange(manager.minEnemiesToSpawn, 1, 4);

            // Lists of two entries each, then an empty level, whose indexes are all 0.
            foreach (int count in new[] { 2, 0 })
            {
                // With two entries per list every index must be 0 or 1; with none, Math.Max(-1, 0)
                // makes the range exactly 0.
                manager.currentLevel = new SelectableLevel
                {
                    spawnableMapObjects = new object[count],
                    spawnableOutsideObjects = new object[count],
                    spawnableScrap = new List<object>(new object[count]),
                    Enemies = new List<object>(new object[count]),
                    OutsideEnemies = new List<object>(new object[count]),
                };
                // Reset to 100 before each Awake, so a value left from the previous pass fails.
                manager.increasedMapHazardSpawnRateIndex = manager.increasedMapPropSpawnRateIndex = manager.increasedInsideEnemySpawnRateIndex =
                    manager.increasedOutsideEnemySpawnRateIndex = manager.increasedScrapSpawnRateIndex = 100;
                manager.gameObject.SendMessage("Awake");
                Assert.All(new[] { manager.increasedMapHazardSpawnRateIndex, manager.increasedMapPropSpawnRateIndex, manager.increasedInsideEnemySpawnRateIndex,
                    manager.increasedOutsideEnemySpawnRateIndex, manager.increasedScrapSpawnRateIndex }, index => Assert.InRange(index, 0, Math.Max(count - 1, 0)));
            }

            // Ten outside objects and one outside enemy: the outside enemy index follows the enemies.
            manager.currentLevel = new SelectableLevel { spawnableOutsideObjects = new object[10], OutsideEnemies = new List<object> { "giant" } };
            for (int roll = 0; roll < 20; roll++)
            {
                manager.gameObject.SendMessage("Awake");
                // If the index were drawn evenly from the ten outside objects, twenty zeros in a
                // row would come with a chance of 0.1^20, so passing shows it comes from the one
                // outside enemy.
                Assert.Equal(0, manager.increasedOutsideEnemySpawnRateIndex);
            }
        }

        [Fact]
        public void CreditsAreRolledAtStart()
        {
            Terminal terminal = Game.Make<Terminal>();
            terminal.groupCredits = 10000;
            terminal.gameObject.SendMessage("Start");
            // The range -100..499 allows debt.
            Assert.InRange(terminal.groupCredits, -100, 499);
        }

        /// <summary>
        /// A dropship with five items ordered, three buyable items (told apart by their scrap
        /// values 1, 2 and 3) and four spawn points at x = 0, 1, 2 and 3.
        /// </summary>
        private static ItemDropship Dropship(bool landed, bool doorsOpened)
        {
            ItemDropship ship = Game.Make<ItemDropship>();
            ship.shipLanded = landed;
            ship.shipDoorsOpened = doorsOpened;
            // Five orders. Each entry is 0, but the spawned items are expected to differ, so the
            // test tells them apart by scrap value.
            ship.itemsToDeliver = new List<int> { 0, 0, 0, 0, 0 };
            ship.terminalScript = Game.Make<Terminal>();
            // The three prefabs carry scrap values 1, 2 and 3 and a fallTime of 5, so the test can
            // see fallTime reset on the copies; each also has a NetworkObject for the spawn check.
            ship.terminalScript.buyableItemsList = Enumerable.Range(1, 3).Select(value =>
            {
                GameObject prefab = new GameObject();
                prefab.AddComponent<GrabbableObject>().scrapValue = value;
                prefab.GetComponent<GrabbableObject>().fallTime = 5f;
                prefab.AddComponent<NetworkObject>();
                return new Item { spawnPrefab = prefab };
            }).ToArray();
            ship.itemSpawnPositions = Enumerable.Range(0, 4).Select(x => new GameObject().transform).ToArray();
            for (int x = 0; x < 4; x++) ship.itemSpawnPositions[x].position = new Vector3(x, 0f, 0f);
            ship.playersManager = Game.Make<StartOfRound>();
            // A new container, so childCount starts at 0 and counts only this ship's items.
            ship.playersManager.propsContainer = new GameObject().transform;
            return ship;
        }

        [Fact]
        public void LandedDropshipSpawnsRandomBuyableItemsAtTheSpawnPointsInTurn()
        {
            ItemDropship ship = Dropship(landed: true, doorsOpened: false);
            ship.OpenShipDoorsOnServer();
            Transform props = ship.playersManager.propsContainer;
            Assert.Equal(5, props.childCount);
            for (int i = 0; i < 5; i++)
            {
                GameObject item = props.GetChild(i).gameObject;
                // Five items over four points: the fifth wraps back to the first point, at x = 0.
                Assert.Equal(new[] { 0f, 1f, 2f, 3f, 0f }[i], item.transform.position.x);
                // A value of 1..3 shows the item was copied from one of the buyable prefabs.
                Assert.InRange(item.GetComponent<GrabbableObject>().scrapValue, 1, 3);
                // The prefab's 5 must come out as 0 on each copy.
                Assert.Equal(0f, item.GetComponent<GrabbableObject>().fallTime);
                Assert.True(item.GetComponent<NetworkObject>().IsSpawned);
            }
            // The order list is emptied once delivered.
            Assert.Empty(ship.itemsToDeliver);
        }

        [Fact]
        public void DropshipSpawnsNothingUnlessLandedWithDoorsClosed()
        {
            // One ship not landed, one landed with its doors already open: for both, nothing is
            // spawned and all five orders remain.
            foreach (ItemDropship ship in new[] { Dropship(landed: false, doorsOpened: false), Dropship(landed: true, doorsOpened: true) })
            {
                ship.OpenShipDoorsOnServer();
                Assert.Equal(0, ship.playersManager.propsContainer.childCount);
                Assert.Equal(5, ship.itemsToDeliver.Count);
            }
        }

        [Fact]
        public void ScrapValueIsRolledAndShownOnTheScanNode()
        {
            GrabbableObject scrap = Game.Make<GrabbableObject>();
            GameObject node = new GameObject();
            node.transform.parent = scrap.transform;
            ScanNodeProperties scan = node.AddComponent<ScanNodeProperties>();
            scrap.SetScrapValue(1000);
            // From 1000 the value lands in -100..224; for example 57 shows as "Value: $57", and
            // -30 as "Value: $-30".
            Assert.InRange(scrap.scrapValue, -100, 224);
            Assert.Equal("Value: $" + scrap.scrapValue, scan.subText);
            Assert.Equal(scrap.scrapValue, scan.scrapValue);
        }

        [Fact]
        public void ToolsAreRolled()
        {
            ExtensionLadderItem ladder = Game.Make<ExtensionLadderItem>();
            ladder.extendAmount = -1f;
            ladder.LadderAnimation();
            Assert.InRange(ladder.extendAmount, 1f, 359f);

            FlashlightItem flashlight = Game.Make<FlashlightItem>();
            flashlight.initialIntensity = -1f;
            flashlight.gameObject.SendMessage("Start");
            Assert.InRange(flashlight.initialIntensity, 0f, 179f);

            Shovel shovel = Game.Make<Shovel>();
            shovel.shovelHitForce = -1;
            shovel.ItemActivate();
            Assert.InRange(shovel.shovelHitForce, 0, 9);

            StunGrenadeItem grenade = Game.Make<StunGrenadeItem>();
            grenade.TimeToExplode = grenade.flashSeverityDistanceRolloff = -1f;
            grenade.ItemActivate();
            grenade.StunExplosion();
            // 0..9.99 s for the fuse and 0..1.99 for the rolloff.
            Assert.InRange(grenade.TimeToExplode, 0f, 9.99f);
            Assert.InRange(grenade.flashSeverityDistanceRolloff, 0f, 1.99f);
        }

        [Fact]
        public void JetpackEasesItsForcesTowardTheRolledThrustAndAddsThemToTheHolder()
        {
            JetpackItem jetpack = Game.Make<JetpackItem>();
            jetpack.playerHeldBy = Game.Make<PlayerControllerB>();
            jetpack.jetpackPower = 30f;
            // With deltaTime 0.5, the test expects each Update to move the forces half way to
            // their target.
            Time.deltaTime = 0.5f;
            // A multiplier of 0 gives no force; roll again until it is not.
            for (int roll = 0; roll < 50 && jetpack.forces.y == 0f; roll++)
            {
                // Start rolls the multiplier again; while it is 0, Update adds nothing, so forces
                // and externalForces both stay at 0 until a roll is nonzero.
                jetpack.gameObject.SendMessage("Start");
                jetpack.gameObject.SendMessage("Update");
            }
            // Half way from no force to up * 30 * multiplier, the multiplier a third of -10..9.
            Assert.NotEqual(0f, jetpack.forces.y);
            // A first Update gives forces.y = 0.5 × 30 × m = 15m, with m = k/3 for a whole k in
            // -10..9, so y / 15 × 3 gives back k. For example k = 6 gives m = 2, a target of 60
            // and y = 30.
            float thirds = jetpack.forces.y / 15f * 3f;
            Assert.InRange(thirds, -10.001f, 9.001f);
            Assert.Equal(Math.Round(thirds), thirds, 3);
            Assert.Equal(jetpack.forces.y, jetpack.playerHeldBy.externalForces.y);

            float first = jetpack.forces.y;
            jetpack.gameObject.SendMessage("Update");
            // Half way from y to the target 2y gives 1.5y; the holder has now received y + 1.5y =
            // 2.5y.
            Assert.Equal(first * 1.5f, jetpack.forces.y, 3);
            Assert.Equal(first * 2.5f, jetpack.playerHeldBy.externalForces.y, 3);
            // The thrust lies along up, (0, 1, 0), so x stays 0.
            Assert.Equal(0f, jetpack.forces.x);

            // A jetpack lying in the level, held by no one, runs its Update too.
            JetpackItem lying = Game.Make<JetpackItem>();
            // With playerHeldBy null, Update must complete; SendMessage does not wrap exceptions,
            // so a throw would surface as the test's own failure.
            lying.gameObject.SendMessage("Update");
            Assert.Equal(0f, lying.forces.y);
        }

        [Fact]
        public void MovingCreaturesGetANewSpeedEachUpdateAndStoppedOnesStayStopped()
        {
            Func<EnemyAI>[] creatures =
            {
                Game.Make<BaboonBirdAI>, Game.Make<CrawlerAI>, Game.Make<DressGirlAI>, Game.Make<FlowermanAI>, Game.Make<HoarderBugAI>,
                Game.Make<JesterAI>, Game.Make<MouthDogAI>, Game.Make<NutcrackerEnemyAI>, Game.Make<PufferAI>, Game.Make<RedLocustBees>,
                Game.Make<SandSpiderAI>, Game.Make<SandWormAI>, Game.Make<SpringManAI>,
            };
            foreach (Func<EnemyAI> make in creatures)
            {
                // Two of each kind: the moving one starts at 100 and must be rerolled into 1..19,
                // while the stopped one starts at speed 0 and must stay there.
                EnemyAI moving = make();
                EnemyAI stopped = make();
                moving.agent.speed = 100f;
                moving.gameObject.SendMessage("Update");
                stopped.gameObject.SendMessage("Update");
                Assert.InRange(moving.agent.speed, 1f, 19f);
                Assert.Equal(0f, stopped.agent.speed);
            }
        }

        [Fact]
        public void CreatureSpecialsAreRolled()
        {
            BlobAI blob = Game.Make<BlobAI>();
            blob.agent.speed = 50f;
            blob.slimeJiggleDensity = blob.slimeJiggleAmplitude = 100f;
            // With one-second frames, each lerp covers its whole rate in a single Update.
            Time.deltaTime = 1f;
            blob.gameObject.SendMessage("Start");
            blob.gameObject.SendMessage("Update");
            // The stub's Material.GetFloat throws on a name never set, so these reads also prove
            // that the name was written.
            Assert.InRange(blob.thisSlimeMaterial.GetFloat("_Frequency"), 0f, 9f);
            // A lerp rate of 1 or more reaches the target in a second; a rate of 0 leaves it.
            Assert.True(blob.slimeJiggleDensity < 3.91f || blob.slimeJiggleDensity == 100f);
            Assert.True(blob.slimeJiggleAmplitude < 0.91f || blob.slimeJiggleAmplitude == 100f);
            Assert.Equal(blob.slimeJiggleDensity, blob.thisSlimeMaterial.GetFloat("_Ripple_Density"));
            Assert.Equal(blob.slimeJiggleAmplitude, blob.thisSlimeMaterial.GetFloat("_Amplitude"));
            // 0.7 of the way from 50 toward 0..9.9.
            Assert.InRange(blob.agent.speed, 14.99f, 21.94f);
            // The stopping distance is expected to be exactly 5.
            Assert.Equal(5f, blob.agent.stoppingDistance);

            CentipedeAI centipede = Game.Make<CentipedeAI>();
            centipede.BaseAcceleration = centipede.SpeedAccelerationEffect = centipede.SpeedIncreaseRate = -1f;
            centipede.gameObject.SendMessage("Start");
            // Each of the three fields starts at -1, below its range.
            Assert.InRange(centipede.BaseAcceleration, 1f, 109f);
            Assert.InRange(centipede.SpeedAccelerationEffect, 1f, 3f);
            Assert.InRange(centipede.SpeedIncreaseRate, 1f, 9f);

            DoublewingAI doublewing = Game.Make<DoublewingAI>();
            doublewing.glideTime = -1f;
            doublewing.agent.speed = 5f;
            doublewing.gameObject.SendMessage("Start");
            doublewing.gameObject.SendMessage("Update");
            Assert.InRange(doublewing.creatureAnimator.GetFloat("speedMultiplier"), 20f, 50.3f);
            Assert.InRange(doublewing.glideTime, 0f, 10.3f);
            // The speed is expected to go from 5 to exactly 20, with no randomness.
            Assert.Equal(20f, doublewing.agent.speed);

            JesterAI jester = Game.Make<JesterAI>();
            jester.popUpTimer = jester.beginCrankingTimer = -1f;
            jester.SetJesterInitialValues();
            // The two timers have separate ranges, and the crank speed must have been written to
            // the animator.
            Assert.InRange(jester.popUpTimer, 2f, 50f);
            Assert.InRange(jester.beginCrankingTimer, 2f, 52f);
            Assert.InRange(jester.creatureAnimator.GetFloat("CrankSpeedMultiplier"), 0.1f, 3f);

            MouthDogAI dog = Game.Make<MouthDogAI>();
            dog.suspicionThreshold = dog.alertThreshold = dog.maxSuspicionLevel = dog.noiseApproximation = -1f;
            dog.gameObject.SendMessage("Start");
            dog.SearchForPreviouslyHeardSound();
            // All four values start at -1 and must end up in 0..41.
            Assert.All(new[] { dog.suspicionThreshold, dog.alertThreshold, dog.maxSuspicionLevel, dog.noiseApproximation }, value => Assert.InRange(value, 0f, 41f));

            PufferAI puffer = Game.Make<PufferAI>();
            puffer.smokePrefab = new GameObject();
            // Every axis starts at 100 and must end up in 0.1..3.9.
            puffer.smokePrefab.transform.localScale = new Vector3(100f, 100f, 100f);
            puffer.gameObject.SendMessage("Start");
            Vector3 scale = puffer.smokePrefab.transform.localScale;
            Assert.All(new[] { scale.x, scale.y, scale.z }, axis => Assert.InRange(axis, 0.1f, 3.9f));

            RedLocustBees bees = Game.Make<RedLocustBees>();
            bees.defenseDistance = -1;
            bees.DoAIInterval();
            // The distance starts at -1 and must end up in 1..99.
            Assert.InRange(bees.defenseDistance, 1, 99);

            Turret turret = Game.Make<Turret>();
            turret.rotationRange = turret.rotationSpeed = -1f;
            turret.gameObject.SendMessage("Start");
            Assert.InRange(turret.rotationRange, 1f, 359f);
            // The range starts at -1 and must end up in 1..359 degrees; the speed in 1..39.
            Assert.InRange(turret.rotationSpeed, 1f, 39f);
        }

        [Fact]
        public void SandSpiderWebLimitIsOneToNineOrFifty()
        {
            HashSet<int> limits = new HashSet<int>();
            // Each spider is new, so each Start rolls once.
            for (int spider = 0; spider < 200; spider++)
            {
                SandSpiderAI sandSpider = Game.Make<SandSpiderAI>();
                sandSpider.maxWebTrapsToPlace = -1;
                sandSpider.gameObject.SendMessage("Start");
                limits.Add(sandSpider.maxWebTrapsToPlace);
            }
            // A roll of 10 comes about one time in ten: two hundred spiders all but surely see it.
            Assert.Subset(new HashSet<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 50 }, limits);
            // Missing a one-in-ten roll two hundred times in a row has a chance of 0.9^200, about
            // 7 × 10^-10.
            Assert.Contains(50, limits);
        }

        [Fact]
        public void ForestGiantOnlyGetsItsSpeedWhenNearStill()
        {
            ForestGiantAI still = Game.Make<ForestGiantAI>();
            ForestGiantAI walking = Game.Make<ForestGiantAI>();
            // Only the near-still giant at 0.05 gets Start; the walking one at 50 gets Update
            // alone and must keep its speed.
            still.agent.speed = 0.05f;
            walking.agent.speed = 50f;
            still.gameObject.SendMessage("Start");
            still.gameObject.SendMessage("Update");
            walking.gameObject.SendMessage("Update");
            Assert.InRange(still.agent.speed, 1f, 9f);
            Assert.Equal(50f, walking.agent.speed);
        }
    }
}
