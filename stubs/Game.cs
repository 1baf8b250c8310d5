// Stand-in for the host game: the types that src/ patches, each declaring the methods that its patch
// names and the fields that its ___name parameters read. Bodies are plain; the patches compute every
// result. Items are in Items.cs and creatures in Creatures.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameNetcodeStuff
{
    public class PlayerControllerB : MonoBehaviour
    {
        public float sprintTime;
        public float jumpForce;
        public float sprintMultiplier;
        public int health;
        public Vector3 externalForces;

        private void Start() { }
        private void Update() { }
    }
}

public enum LevelWeatherType
{
    DustClouds
}

public class SelectableLevel
{
    public LevelWeatherType currentWeather;
    public float DaySpeedMultiplier;
    public object[] spawnableMapObjects = Array.Empty<object>();
    public object[] spawnableOutsideObjects = Array.Empty<object>();
    public List<object> spawnableScrap = new List<object>();
    public List<object> Enemies = new List<object>();
    public List<object> OutsideEnemies = new List<object>();
}

public class QuotaSettings
{
    public int deadlineDaysAmount;
    public int baseIncrease;
    public int increaseSteepness;
    public int startingQuota;
}

public class WeatherEffect
{
    public bool effectEnabled;
    public GameObject effectPermanentObject;
}

public class TimeOfDay : MonoBehaviour
{
    public static TimeOfDay Instance;
    public SelectableLevel currentLevel;
    public int numberOfHours;
    public QuotaSettings quotaVariables = new QuotaSettings();
    /// <summary>
    /// One effect for each LevelWeatherType, in the enum's order.
    /// </summary>
    public WeatherEffect[] effects;

    private void Awake()
    {
        Instance = this;
    }

    private void Start() { }
}

public class StartOfRound : MonoBehaviour
{
    public SelectableLevel currentLevel;
    public Transform propsContainer;
    public int defaultPlanet;

    private void Start() { }

    /// <summary>
    /// Here the body ends at once, unlike the game's sequence; calling it without enumerating runs
    /// no body anyway, and Harmony patches on the method run at the call.
    /// </summary>
    public IEnumerator openingDoorsSequence()
    {
        yield break;
    }
}

public class RoundManager : MonoBehaviour
{
    public float scrapValueMultiplier;
    public float scrapAmountMultiplier;
    public float mapSizeMultiplier;
    public int minEnemiesToSpawn;
    public SelectableLevel currentLevel;
    public int increasedMapHazardSpawnRateIndex;
    public int increasedMapPropSpawnRateIndex;
    public int increasedInsideEnemySpawnRateIndex;
    public int increasedOutsideEnemySpawnRateIndex;
    public int increasedScrapSpawnRateIndex;

    private void Awake() { }

    public void LoadNewLevel() { }
}

public class Item
{
    public GameObject spawnPrefab;
}

public class Terminal : MonoBehaviour
{
    public int groupCredits;
    public Item[] buyableItemsList;

    private void Start() { }
}

public class ItemDropship : MonoBehaviour
{
    public bool shipLanded;
    public bool shipDoorsOpened;
    public List<int> itemsToDeliver = new List<int>();
    public Terminal terminalScript;
    public Transform[] itemSpawnPositions;
    public StartOfRound playersManager;

    public void OpenShipDoorsOnServer() { }
}
