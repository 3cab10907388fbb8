/*
 * Tints this object's sprite to follow the active theme or the background behind it. Each
 * CheckColorsToChange call picks one source in order: a themed gradient color, a themed fixed
 * color, a linked sprite's color, or the background texel under a camera ray. It runs every
 * physics step, and every frame while time is paused.
 */
using UnityEngine;

public class ParallaxElementColor : MonoBehaviour
{
    private SpriteRenderer _spriteRenderer;
    public LayerMask mask;
    public SpriteRenderer spriteRendererBgMid;
    public SpriteRenderer spriteRendererBgBot;
    public SpriteRenderer sameLevelElement;
    public bool fixedColor;
    public bool gradientColor;
    public bool isShadow;
    public int gradientColorIndex;
    

    void Start()
    {
        // Cached once here, so CheckColorsToChange must not run before Start.
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }


    public void CheckColorsToChange()
    {
        if (gradientColor)
        {
            // Indexing uses a stride of eight per color index; colorIndex 2 with
            // gradientColorIndex 3 reads entry 19.
            if (_spriteRenderer.color != ThemeManager.GetInstance().myThemes[ThemeManager.themeIndex].backgroundElementsColors[ThemeManager.colorIndex*8 + gradientColorIndex])
            {
                _spriteRenderer.color = ThemeManager.GetInstance().myThemes[ThemeManager.themeIndex].backgroundElementsColors[ThemeManager.colorIndex*8 + gradientColorIndex];
            }
            
        }
        else if (fixedColor)
        {
            if (_spriteRenderer.color != ThemeManager.GetInstance().myThemes[ThemeManager.themeIndex].backgroundElementColors[ThemeManager.colorIndex])
            {
                _spriteRenderer.color = ThemeManager.GetInstance().myThemes[ThemeManager.themeIndex].backgroundElementColors[ThemeManager.colorIndex];
            }
        }
        else
        {
            if (sameLevelElement != null)
            {
                if (sameLevelElement.color != _spriteRenderer.color)
                {
                    _spriteRenderer.color = sameLevelElement.color;
                }
            }
            else
            {
                RaycastHit hit;
                // The ray passes through this object's own screen point, so it reaches whatever
                // background lies behind it in the camera's view.
                Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(transform.position));
                if (Physics.Raycast(ray, out hit, float.MaxValue, mask))
                {
                    if (hit.collider)
                    {
                        SpriteRenderer bgRenderer;
                        if (hit.collider.tag == "BackgroundMid")
                        {
                            bgRenderer = spriteRendererBgMid;
                        }
                        else if (hit.collider.tag == "BackgroundBot")
                        {
                            bgRenderer = spriteRendererBgBot;
                        }
                        else
                        {
                            // Hits on any other tag leave the current color unchanged.
                            return;
                        }
                        Vector2 pixelUV = hit.textureCoord;
                        // Texture coordinates in 0 to 1 become pixel positions; u 0.5 on a
                        // 256-wide texture gives x 128.
                        pixelUV.x *= bgRenderer.sprite.texture.width;
                        pixelUV.y *= bgRenderer.sprite.texture.height;
                        // Multiplying by the renderer's tint matches the color actually drawn.
                        Color theColor = bgRenderer.sprite.texture.GetPixel((int)pixelUV.x, (int)pixelUV.y) * bgRenderer.color;
                        if (isShadow)
                        {
                            // Alpha is left untouched.
                            theColor.r -= 0.05f;
                            theColor.g -= 0.05f;
                            theColor.b -= 0.05f;
                        }
                        _spriteRenderer.color = theColor;
                    }
                }
            }
        }
    }


    void FixedUpdate()
    {
        CheckColorsToChange();
    }

    void Update()
    {
        // FixedUpdate stops when timeScale is zero, so colors keep updating here while paused.
        if (Time.timeScale == 0)
        {
            CheckColorsToChange();
        }
    }
}
