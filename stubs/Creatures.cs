// Stand-in for the host game's creatures and turret that src/ patches (see Game.cs). Bodies are plain.
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Here the agent and animator are made with the field, so every creature has both from
/// construction; in Unity both are components and cannot be made with new.
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public NavMeshAgent agent = new NavMeshAgent();
    public Animator creatureAnimator = new Animator();
}

public class BaboonBirdAI : EnemyAI { private void Update() { } }
public class CrawlerAI : EnemyAI { private void Update() { } }
public class DressGirlAI : EnemyAI { private void Update() { } }
public class FlowermanAI : EnemyAI { private void Update() { } }
public class HoarderBugAI : EnemyAI { private void Update() { } }
public class NutcrackerEnemyAI : EnemyAI { private void Update() { } }
public class SandWormAI : EnemyAI { private void Update() { } }
public class SpringManAI : EnemyAI { private void Update() { } }
public class DocileLocustBeesAI : EnemyAI { private void Start() { } }

public class BlobAI : EnemyAI
{
    public float slimeJiggleAmplitude;
    public float slimeJiggleDensity;
    public Material thisSlimeMaterial = new Material();

    private void Start() { }
    private void Update() { }
}

public class CentipedeAI : EnemyAI
{
    public float BaseAcceleration;
    public float SpeedAccelerationEffect;
    public float SpeedIncreaseRate;

    private void Start() { }
}

public class DoublewingAI : EnemyAI
{
    public float glideTime;

    private void Start() { }
    private void Update() { }
}

public class ForestGiantAI : EnemyAI
{
    private void Start() { }
    private void Update() { }
}

public class JesterAI : EnemyAI
{
    public float popUpTimer;
    public float beginCrankingTimer;

    private void Update() { }
    public void SetJesterInitialValues() { }
}

public class MouthDogAI : EnemyAI
{
    public float noiseApproximation;
    public float suspicionThreshold;
    public float alertThreshold;
    public float maxSuspicionLevel;

    private void Start() { }
    private void Update() { }
    public void SearchForPreviouslyHeardSound() { }
}

public class PufferAI : EnemyAI
{
    public GameObject smokePrefab;

    private void Start() { }
    private void Update() { }
}

public class RedLocustBees : EnemyAI
{
    public int defenseDistance;

    private void Update() { }
    public void DoAIInterval() { }
}

public class SandSpiderAI : EnemyAI
{
    public int maxWebTrapsToPlace;

    private void Start() { }
    private void Update() { }
}

public class Turret : MonoBehaviour
{
    public float rotationRange;
    public float rotationSpeed;

    private void Start() { }
}
