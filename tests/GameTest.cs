using UnityEngine;
using Xunit;

// The stand-in's scene is static state: the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with a fresh scene that holds the player (tagged "Player", with its parameters and
// a collider) and the main camera on it.
public abstract class GameTest
{
    protected readonly CharParameters_Kostil player;
    protected readonly Transform cameraTransform;

    protected GameTest()
    {
        Host.Reset();
        var playerGo = new GameObject("Player", typeof(CharParameters_Kostil), typeof(CapsuleCollider));
        playerGo.tag = "Player";
        player = playerGo.GetComponent<CharParameters_Kostil>();
        var cameraGo = new GameObject("Camera", typeof(Camera));
        cameraGo.tag = "MainCamera";
        cameraTransform = cameraGo.transform;
        cameraTransform.SetParent(playerGo.transform);
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += 0.1f) Host.Frame(0.1f);
    }

    protected static GameObject Make(string name, Vector3 position, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.position = position;
        return go;
    }
}
