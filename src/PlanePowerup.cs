/*
 * Runs a plane powerup that flies straight across the screen from a random edge to a random point
 * on the opposite edge, turning and flipping its sprite to face its path. Awake sets the display
 * name and speed from an inspector flag. SetRandomPosition places the object and stores
 * endPosition, which the WaitToHide coroutine then moves toward each frame before hiding.
 * Collecting the plane pays a bonus based on the current car's price; both activating and
 * finishing the flight call PrepareNext.
 */
using System.Collections;
using UnityEngine;

public class PlanePowerup : DefaultPowerup
{
    private const float NormalSpeed = 5f;
    private const float FastSpeed = 10f;

    [SerializeField] private int _bonusMultiplier;
    [SerializeField] private bool _isFastPlane;

    /// <summary>
    /// Target of the flight. Only SetRandomPosition writes it, so WaitToHide relies on that having
    /// run first, or it flies to the origin.
    /// </summary>
    private Vector3 endPosition;
    private float speed;

    private void Awake()
    {
        powerupName = _isFastPlane ? "Fast plane" : "Plane";
        // Speed is in world units per second, because WaitToHide scales it by Time.deltaTime.
        speed = _isFastPlane ? FastSpeed : NormalSpeed;
    }

    protected override void SetRandomPosition()
    {
        var side = Random.Range(1, 4); // Determines a wall by index

        if (side == 1)
        {
            side = 0;
        }

        var x1 = -11f;
        var x2 = 11f;
        var y1 = -8f;
        var y2 = 7f;

        float NewX;
        float newY;
        float endX;
        float EndY;

        if (side == 0) //LEFT
        {
            NewX = x1;
            newY = Random.Range(y1, y2);
            endX = x2;
            // d is how far newY lies down from the top edge, from 0 to 1. For example, newY = -6
            // gives d = 13/15 ≈ 0.87, so a plane starting low aims into the upper half and crosses
            // diagonally.
            float d = (y2 - newY) / (y2 - y1);

            if (d >= 0.5f)
            {
                EndY = Random.Range(0, y2);
            }
            else
            {
                EndY = Random.Range(y1, 0);
            }

            ResetFlip();
            RotateHorizontally(newY, EndY);
        }
        else if (side == 1) //TOP
        {
            NewX = Random.Range(x1, x2);
            newY = y2;
            EndY = y1;
            float d = (x2 - NewX) / (x2 - x1);

            if (d >= 0.5f)
            {
                endX = Random.Range(0, x2);
            }
            else
            {
                endX = Random.Range(x1, 0);
            }
        }
        else if (side == 2) //Right
        {
            NewX = x2;
            newY = Random.Range(y1, y2);
            endX = x1;
            float d = (y2 - newY) / (y2 - y1);

            if (d >= 0.5f)
            {
                EndY = Random.Range(0, y2);
            }
            else
            {
                EndY = Random.Range(y1, 0);
            }

            FlipHorizontally();
            RotateHorizontally(newY, EndY, true);
        }
        else //BOTTOM
        {
            NewX = Random.Range(x1, x2);
            newY = y1;
            EndY = y2;
            // Same split on the horizontal axis: NewX at 0 or less gives d ≥ 0.5, so the plane
            // heads right and keeps its default facing; otherwise it is flipped to face left.
            float d = (x2 - NewX) / (x2 - x1);

            if (d >= 0.5f)
            {
                endX = Random.Range(0, x2);
                ResetFlip();
            }
            else
            {
                endX = Random.Range(x1, 0);
                FlipHorizontally();
            }

            RotateVertically(NewX, endX);
        }

        transform.position = new Vector3(NewX, newY);
        endPosition = new Vector3(endX, EndY);
    }

    private void FlipHorizontally()
    {
        var spriteRenderer = powerupObject.GetComponent<SpriteRenderer>();

        spriteRenderer.flipX = true;
        spriteRenderer.flipY = false;
    }

    private void ResetFlip()
    {
        var spriteRenderer = powerupObject.GetComponent<SpriteRenderer>();

        spriteRenderer.flipX = false;
        spriteRenderer.flipY = false;
    }

    protected override void OnActivateBonus()
    {
        var bonus = Production.Instance.currentlyManufacturedCar.MaxPrice();
        // The bonus is the car's MaxPrice times _bonusMultiplier times the SuperPlaneMoney upgrade
        // value, converted to a 64-bit whole amount.
        Player.AddMoney(System.Convert.ToInt64(bonus * _bonusMultiplier * Singleton<QuickUpgrades>.Instance.GetUpgrade(QuickUpgradeType.SuperPlaneMoney)));
        PrepareNext();
        Sounds.Instance.PlaySound(SoundName.PowerUp);
    }

    protected override IEnumerator WaitToHide()
    {
        while (transform.position != endPosition)
        {
            // MoveTowards never overshoots and lands exactly on endPosition, which lets the loop
            // end.
            transform.position = Vector3.MoveTowards(transform.position, endPosition, speed * Time.deltaTime);

            yield return null;
        }

        Hide();
        PrepareNext();
    }

    private void RotateHorizontally(float start, float end, bool reverse = false)
    {
        var flip = end >= start;
        var startX = -11f;
        var endX = 11f;
        var startEulerZ = reverse ? 40 : -40;
        int sign;

        if (reverse)
            sign = flip ? -1 : 1;
        else
            sign = flip ? 1 : -1;

        var newRotation = transform.eulerAngles;

        // The tilt is ±40 degrees plus the climb angle across the 22-unit width. For example, left
        // side, start -6, end 3: sign 1, atan(9/22) ≈ 22.2°, so z ≈ -17.8.
        var z = startEulerZ + sign * (Mathf.Atan(Mathf.Abs(end - start) / Mathf.Abs(endX - startX)) * 180f / Mathf.PI);
        newRotation.z = (float)z;
        transform.rotation = Quaternion.Euler(newRotation);
    }

    private void RotateVertically(float start, float end, bool reverse = false)
    {
        var flip = end >= start;
        var startY = -8f;
        var endY = 7f;
        var startEulerZ = flip ? -46 : 46;
        int sign;

        if (reverse)
            sign = flip ? -1 : 1;
        else
            sign = flip ? 1 : -1;

        var newRotation = transform.eulerAngles;

        // The angle is taken against the fixed 15-unit height divided by the horizontal drift, so
        // a smaller drift gives a steeper angle.
        var z = startEulerZ + sign * (Mathf.Atan(Mathf.Abs(endY - startY) / Mathf.Abs(end - start)) * 180f / Mathf.PI);
        newRotation.z = (float)z;
        transform.rotation = Quaternion.Euler(newRotation);
    }
}
