using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the start scene, then for each typed line "object method [number]" sends that method to
/// that object, as a button's OnClick does, runs one frame and prints the screen as text. It ends
/// when the game quits; the end of input quits it, as closing the window would.
/// </summary>
class Program
{
    static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        StaticData.Init();
        StartScene scene = new StartScene();
        scene.Start();
        scene.Update();
        Print(scene);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            GameObject target = scene.Find(words[0]);
            if (target == null || words.Length < 2)
            {
                Console.WriteLine("No object " + words[0] + " with a method; a line is: <object> <method> [number]");
                continue;
            }
            if (words.Length > 2)
                target.SendMessage(words[1], int.Parse(words[2]));
            else
                target.SendMessage(words[1]);
            if (quit)
                break;
            scene.Update();
            Print(scene);
        }
        if (!quit)
            Application.Quit();
    }

    static void Print(StartScene scene)
    {
        Console.WriteLine("== scene " + SceneManager.GetActiveScene().name + ", coins " + StaticData.Coins);
        foreach (GameObject shown in scene.objects)
        {
            string line = shown.name + (shown.activeSelf ? " on" : " off");
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            AudioSource source = shown.GetComponent<AudioSource>();
            if (text != null)
                line += " \"" + text.text + "\"";
            if (image != null)
                line += " sprite " + (image.sprite == null ? "none" : image.sprite.name);
            if (source != null)
                line += " volume " + source.volume;
            Console.WriteLine(line);
        }
    }
}
