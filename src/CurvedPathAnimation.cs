/*
 * Moves a transform to another transform's position along a randomly bent curve while rocking it.
 * Animate picks the bend, GetPath builds one sideways control point plus the end, and a DOTween
 * sequence plays the Catmull-Rom path with a parallel tilt sequence. When the sequence finishes,
 * it runs the optional callback.
 */
using System;
using DG.Tweening;
using UnityEngine;

public static class CurvedPathAnimation
{
    private static readonly float RotationAngle = 22.5f;
    private static readonly Color PathColor = Color.green;
    private static readonly Vector3 LeftRotation = new Vector3(0.0f, 0.0f, RotationAngle);
    private static readonly Vector3 RightRotation = new Vector3(0.0f, 0.0f, -RotationAngle);
    private static readonly Vector3 NoRotation = new Vector3(0.0f, 0.0f, 0.0f);

    public static Tween Animate(Transform teleporting, Transform origin, float duration, Action onComplete,
        float direction = .2f,
        Ease ease = Ease.InOutCubic)
    {
        // The random factor in [-1, 1] picks the bend side and size, so the default 0.2 pushes the
        // curve sideways by at most 0.1 times the distance.
        direction *= UnityEngine.Random.Range(-1f, 1f);
        var path = GetPath(teleporting.position, origin.position, direction);
        return DOTween.Sequence().Append(teleporting.DOPath(path, duration, PathType.CatmullRom, PathMode.Ignore, 10,
                PathColor))
            .Insert(0, AnimateRotation(teleporting, duration))
            .SetEase(ease).OnComplete(() => { onComplete?.Invoke(); });
    }

    private static Tween AnimateRotation(Transform teleporting, float duration)
    {
        return DOTween.Sequence()
            .Append(teleporting.DORotate(LeftRotation, .15f * duration))
            .Append(teleporting.DORotate(RightRotation, .7f * duration))
            .Append(teleporting.DORotate(NoRotation, .15f * duration));
    }

    private static Tween AnimateScale(Transform origin, float duration)
    {
        return DOTween.Sequence()
            .Append(origin.DOScale(1.15f, .3f * duration))
            .Append(origin.DOScale(1f, .7f * duration));
    }

    private static Vector3[] GetPath(Vector3 start, Vector3 end, float direction)
    {
        float xComponent = end.x - start.x;
        float yComponent = end.y - start.y;
        Vector3 middle = new Vector3(start.x + 0.5f * xComponent, start.y + 0.5f * yComponent, start.z);
        float offset = 0.5f * -direction;
        float offsetX = offset * yComponent;
        float offsetY = offset * xComponent;
        // The midpoint is pushed perpendicular to the line: start (0,0), end (2,0) and direction
        // 0.2 give offset -0.1 and control point (1, -0.2).
        Vector3 controlPoint = new Vector3(middle.x - offsetX, middle.y + offsetY, middle.z);
        return new[]
        {
            controlPoint,
            end
        };
    }
}
