// Stand-in for the host game's items that src/ patches (see Game.cs). Bodies are plain.
using GameNetcodeStuff;
using UnityEngine;

public class GrabbableObject : MonoBehaviour
{
    public int scrapValue;
    public float fallTime;

    /// <summary>
    /// Only the value is set here; the game's method also writes it to the child
    /// ScanNodeProperties, subText as "Value: $" and the value, and scrapValue.
    /// </summary>
    public void SetScrapValue(int setValueTo)
    {
        scrapValue = setValueTo;
    }
}

public class ScanNodeProperties : MonoBehaviour
{
    public string subText;
    public int scrapValue;
}

public class ExtensionLadderItem : GrabbableObject
{
    public float extendAmount;

    public void LadderAnimation() { }
}

public class FlashlightItem : GrabbableObject
{
    public float initialIntensity;

    private void Start() { }
}

public class JetpackItem : GrabbableObject
{
    public Vector3 forces;
    public PlayerControllerB playerHeldBy;
    public float jetpackPower;

    private void Start() { }
    private void Update() { }
}

public class Shovel : GrabbableObject
{
    public int shovelHitForce;

    public void ItemActivate() { }
}

public class StunGrenadeItem : GrabbableObject
{
    public float TimeToExplode;
    public float flashSeverityDistanceRolloff;

    public void ItemActivate() { }
    public void StunExplosion() { }
}
