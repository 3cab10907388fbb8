/*
 * xUnit tests that build a fresh scene through Program.Scene for each test and check the colour
 * that one message gives each kind of element.
 */
using UnityEngine;
using Xunit;

public class ParallaxElementColorTests
{
    readonly ParallaxElementColor[] elements;

    public ParallaxElementColorTests()
    {
        // The stub Collider constructor adds itself to this static list, so without clearing it
        // the backgrounds of earlier scenes would still be hit.
        Physics.colliders.Clear();
        Time.timeScale = 1;
        elements = Program.Scene();
        ThemeManager.colorIndex = 1;
    }

    static Color Send(ParallaxElementColor element, string message = "FixedUpdate")
    {
        element.SendMessage(message);
        return element.GetComponent<SpriteRenderer>().color;
    }

    [Fact]
    public void GradientTakesColourIndexBlockEntry()
    {
        elements[0].fixedColor = true;
        // The expected value comes from the gradient list even with fixedColor set. Colour index 1
        // times 8 plus gradient index 3 gives entry 11, so green is 11/16.
        Assert.Equal(new Color(0.75f, (1 * 8 + 3) / 16f, 0, 1), Send(elements[0]));
    }

    [Fact]
    public void FixedTakesColourOfColourIndex()
    {
        Assert.Equal(new Color(0.75f, 1, 1, 1), Send(elements[1]));
    }

    [Fact]
    public void NeighbourCopiesItsRenderer()
    {
        elements[2].sameLevelElement.color = new Color(0, 1, 0, 1);
        Assert.Equal(new Color(0, 1, 0, 1), Send(elements[2]));
    }

    [Fact]
    public void SampleTakesTintedTexelByTag()
    {
        elements[3].spriteRendererBgMid.gameObject.tag = "Wall";
        Assert.Equal(new Color(1, 1, 1, 1), Send(elements[3]));
        elements[3].spriteRendererBgMid.gameObject.tag = "BackgroundMid";
        // Grey texel 0.5 times mid's tint (1, 0.5, 1) gives (0.5, 0.25, 0.5). The shadow at x 8
        // hits the untinted bot and expects 0.05 less per channel.
        Assert.Equal(new Color(0.5f, 0.25f, 0.5f, 1), Send(elements[3]));
        Assert.Equal(new Color(0.5f - 0.05f, 0.5f - 0.05f, 0.5f - 0.05f, 1), Send(elements[4]));
    }

    [Fact]
    public void UpdateRefreshesOnlyWhilePaused()
    {
        Assert.Equal(new Color(1, 1, 1, 1), Send(elements[1], "Update"));
        Time.timeScale = 0;
        Assert.Equal(new Color(0.75f, 1, 1, 1), Send(elements[1], "Update"));
    }
}
