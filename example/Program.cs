/*
 * Builds a scene by hand and plays the engine's frame loop over it. Scene makes a ThemeManager
 * with two themes, two tagged background quads on layer 8 and five ParallaxElementColor objects,
 * one per kind. Main then sends each element FixedUpdate, then Update, and prints the renderer
 * colour after each message. Messages go through the stub SendMessage, which reaches Awake and
 * Start by reflection.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: plays the engine's part for one element of each kind.
public class Program
{
    public static void Main()
    {
        ParallaxElementColor[] elements = Scene();
        foreach (string message in new[] { "FixedUpdate", "Update" })
        {
            foreach (ParallaxElementColor element in elements)
            {
                element.SendMessage(message);
                Console.WriteLine(message + " " + element.gameObject.name + ": " + element.GetComponent<SpriteRenderer>().color);
            }
            // This runs after each pass. After the FixedUpdate pass it makes the Update pass run
            // paused with colour index 1; after the Update pass it changes nothing that is used.
            Time.timeScale = 0;
            ThemeManager.colorIndex = 1;
        }
    }

    public static ParallaxElementColor[] Scene()
    {
        ThemeManager manager = new GameObject().AddComponent<ThemeManager>();
        // Theme 0 has red 0.25 and theme 1 red 0.75, and themeIndex 1 below picks theme 1. Each
        // theme has 16 gradient colours with green i/16 and two plain colours with green 0 and
        // green 1.
        manager.myThemes = new[] { 0.25f, 0.75f }.Select(red => new Theme
        {
            backgroundElementsColors = Enumerable.Range(0, 16).Select(i => new Color(red, i / 16f, 0, 1)).ToArray(),
            backgroundElementColors = new[] { new Color(red, 0, 1, 1), new Color(red, 1, 1, 1) }
        }).ToArray();
        manager.SendMessage("Awake");
        ThemeManager.themeIndex = 1;
        SpriteRenderer mid = Background("BackgroundMid", 5.75f);
        SpriteRenderer bot = Background("BackgroundBot", 7.75f);
        mid.color = new Color(1, 0.5f, 1, 1);
        string[] names = { "gradient", "fixed", "neighbour", "sampled", "shadow" };
        ParallaxElementColor[] elements = new ParallaxElementColor[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Elements sit at x 0, 2, 4, 6 and 8. Under the stub raycast, only x 6 falls inside a
            // quad (mid: u = 6 - 5.75 + 0.5 = 0.75), and so does x 8 (bot: u = 0.75).
            GameObject element = new GameObject { name = names[i], transform = { position = new Vector3(2 * i, 0, 0) } };
            element.AddComponent<SpriteRenderer>();
            elements[i] = element.AddComponent<ParallaxElementColor>();
            elements[i].mask = new LayerMask(1 << 8);
            elements[i].spriteRendererBgMid = mid;
            elements[i].spriteRendererBgBot = bot;
            elements[i].SendMessage("Start");
        }
        elements[0].gradientColor = true;
        elements[0].gradientColorIndex = 3;
        elements[1].fixedColor = true;
        elements[2].sameLevelElement = elements[1].GetComponent<SpriteRenderer>();
        elements[4].isShadow = true;
        return elements;
    }

    static SpriteRenderer Background(string tag, float x)
    {
        GameObject background = new GameObject { tag = tag, layer = 8, transform = { position = new Vector3(x, 0, 10) } };
        background.AddComponent<Collider>();
        SpriteRenderer renderer = background.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite(new Texture2D(new Color[,] { { default }, { new Color(0.5f, 0.5f, 0.5f, 1) } }));
        return renderer;
    }
}
