/*
 * Keeps this object's scale and position matched to a car part's sprite size, from Start onward.
 */
using UnityEngine;

public class SuperCarParticles : MonoBehaviour
{
    private const float SpriteSizeToScale = 0.0006f;
    private Vector3 scale = Vector3.one;
    private Vector3 position = Vector3.zero;

    [SerializeField]
    private CarPartGraphics carPartGraphics;

    void Start()
    {
        carPartGraphics.OnSpriteChanged += RefreshScale;
        RefreshScale(carPartGraphics.spriteRenderer.sprite);
    }

    private void RefreshScale(Sprite sprite)
    {
        // A 500×300 px sprite gives x scale and x offset 0.3, z scale 0.18 and y offset -0.18,
        // while y scale stays 1.
        position.x = scale.x = SpriteSizeToScale * sprite.rect.size.x;
        scale.z = sprite.rect.size.y * SpriteSizeToScale;
        position.y = -scale.z;
        transform.localScale = scale;
        transform.localPosition = position;
    }
}
