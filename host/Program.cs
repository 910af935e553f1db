/*
 * Runs the launch step by step: it registers and loads scene 0, steps frames, and prints the shown
 * roots. It then taps OkDugme at its screen point and waits up to ten seconds for scene Target.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: does the engine's part for the launch, printing what is shown.
public static class Program
{
    public static void Main()
    {
        LaunchScenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Show("launch");
        Engine.Run(8f);
        Show("after the intro");

        GameObject ok = GameObject.Find("OkDugme");
        Camera cam = Camera.main;
        Vector3 p = cam.WorldToScreenPoint(ok.transform.position);
        Console.WriteLine("> tap OkDugme");
        // Press, one frame, then release at the same point, so both the button-down and the
        // button-up frames are seen.
        Input.PressMouse(p);
        Engine.Frame();
        Input.ReleaseMouse(p);
        Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == LaunchScenes.Target, 10f);
        Show("after the loader");
        Application.Quit();
    }

    static void Show(string when)
    {
        Scene s = SceneManager.GetActiveScene();
        Console.WriteLine("== " + when + ": scene " + s.buildIndex + " " + s.name + "; shown: " +
            string.Join(", ", s.GetRootGameObjects().Where(g => g.activeSelf).Select(g => g.name)));
    }
}
