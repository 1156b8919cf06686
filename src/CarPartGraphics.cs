/*
 * Base for car part visuals: subclasses swap the renderer's sprite via ChangeSprite, which then
 * notifies OnSpriteChanged subscribers.
 */
using System;
using UnityEngine;

public abstract class CarPartGraphics : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;

    public event Action<Sprite> OnSpriteChanged;

    protected void ChangeSprite(Sprite targetSprite)
    {
        spriteRenderer.sprite = targetSprite;

        OnSpriteChanged?.Invoke(targetSprite);
    }
}
