/*
 * Builds a demo scene with a player, a camera following it and one object for each script. It then
 * steps 60 frames of 0.05 s, moving the player along z and turning it 1° per frame about world Y.
 * Every tenth frame it prints each object's transform and the sheet's two texture offsets. Finally
 * it loads a new scene and prints what is left.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

var player = new GameObject("Player");
new GameObject("Camera").AddComponent<SmoothFollow>().target = player.transform;
new GameObject("Floatate").AddComponent<Floatate>();
new GameObject("ParticleSetting").AddComponent<ParticleSetting>();
new GameObject("Randomrotation").AddComponent<Randomrotation>();
new GameObject("Slash").AddComponent<Slash>().speed = new Vector3(2, 0.5f, 0);
var sheet = new GameObject("UVdh");
var material = sheet.AddComponent<Renderer>().material = new Material("_MainTex", "_DetailTex");
sheet.AddComponent<UVdh>();
new GameObject("DontDestroyOnload").AddComponent<DontDestroyOnload>();

for (var frame = 1; frame <= 60; frame++)
{
    // Time.time is read before RunFrame advances it, so z trails the clock by one step: 0 in frame
    // 1, 0.05 in frame 2.
    player.transform.position = new Vector3(0, 0, Time.time);
    player.transform.Rotate(new Vector3(0, 1, 0), Space.World);
    Engine.RunFrame(0.05f);
    if (frame % 10 == 0)
    {
        Print($"time {Time.time:F2}");
    }
}
SceneManager.LoadScene("Next");
Print("after loading a new scene");

void Print(string heading)
{
    Console.WriteLine(heading);
    foreach (var obj in Engine.Objects)
    {
        var t = obj.transform;
        var uv = obj == sheet ? $", offsets {material.GetTextureOffset("_MainTex")} {material.GetTextureOffset("_DetailTex")}" : "";
        Console.WriteLine($"  {obj.name}: position {t.position}, rotation {t.eulerAngles}, scale {t.localScale}{uv}");
    }
}
