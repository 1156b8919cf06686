/*
 * Shows a number as six digit images: SetNumber and SetTime place the digits at once, while
 * AnimateTo stores them in targetNumbers and starts the animator coroutine. The coroutine rolls
 * digits on screen and, about every 0.3 seconds, locks the leftmost unlocked digit to its target.
 * AnimateTo can first shrink large amounts and set a "k" or "m" suffix in text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Counter : MonoBehaviour
{

	/// <summary>
	/// Most significant digit first; each value 0–9 picks a sprite by index.
	/// </summary>
	private List<int> numbers = Enumerable.Repeat(0, 6).ToList();
	private List<int> targetNumbers = Enumerable.Repeat(0, 6).ToList();
    public List<Image> list;
    public List<Sprite> sprites;
    public Text text;
    public IEnumerator routine;

    public void AnimateTo(long num, bool format = true)
    {
        routine = animator();
        if (format)
        {
            num = formatAmount(num);
        }
        setTargetNumber(num);
        StartCoroutine(routine);
    }

    public void AnimateTo(System.TimeSpan ts)
    {
        // Drops fractional seconds and colons, e.g. 01:02:03.5 becomes "010203", then 10203 once
        // leading zeros are trimmed.
        string data = ts.ToString().Split('.')[0];
        data = data.Replace(":", "");
        data = data.TrimStart('0');
        if (data.Length == 0)
            data = "0";
        AnimateTo(System.Convert.ToInt32(data), false);
    }

    public void SetTime(System.TimeSpan ts)
    {
        string data = ts.ToString().Split('.')[0];
        data = data.Replace(":", "");
        data = data.TrimStart('0');
        if (data.Length == 0)
            data = "0";
        SetNumber(System.Convert.ToInt32(data));
    }

    [System.Diagnostics.DebuggerHiddenAttribute]
    IEnumerator animator()
    {
        for (int i = 0; i < numbers.Count; i++)
        {
            // The int overload of Random.Range excludes its upper bound, so digits start between 0
            // and 8.
            numbers[i] = Random.Range(0, 9);
        }

        int index = 0;
        int limit = 0;
        int dimma = list.Count - 1;
        int limita = list.Count;
        float lastStepTime = Time.fixedTime;
        // limit counts locked digits; the loop ends once every position is locked.
        while (limit <= dimma)
        {
            // Only positions at or past limit keep rolling.
            if (index >= limit)
            {
                // Positions after index 3 step by 2 and the others by 1, wrapping past 9 to 0 (8+2
                // gives 0).
                int progress = numbers[index] + ((index > 3) ? 2 : 1);
                if (progress > 9)
                    progress = 0;
                numbers[index] = progress;
                updateSprites();
            }

            index += 1;
            if (index > dimma)
            {
                index = 0;
            }

            yield return new WaitForSecondsRealtime(0.004f);

            if (Time.fixedTime - lastStepTime > 0.3f)
            {
                numbers[limit] = targetNumbers[limit];
                limit += 1;
                lastStepTime = Time.fixedTime;
            }
        }
        updateSprites();
    }

    public void SetNumber(long number)
    {
        int countMax = numbers.Count - 1;
        for (int i = 0; i < numbers.Count; i++)
            numbers[i] = 0;
        // Fills digits from the right; zero or negative input leaves all zeros.
        while (number > 0)
        {
            int digit = (int)(number % 10);
            numbers[countMax] = digit;
            number /= 10;
            countMax--;
        }
        updateSprites();
    }

    void setTargetNumber(long number)
    {
        int countMax = targetNumbers.Count - 1;
        for (int i = 0; i < targetNumbers.Count; i++)
            targetNumbers[i] = 0;
        while (number > 0)
        {
            int digit = (int)(number % 10);
            targetNumbers[countMax] = digit;
            number /= 10;
            countMax--;
        }
    }

    void updateSprites()
    {
        int current = 0;
        foreach (int digit in numbers)
        {
            list[current].sprite = sprites[digit];
            current += 1;
        }
    }

    private long formatAmount(long amount)
    {
        text.text = "";
        if (amount >= 10000000)
        {
            // Integer division truncates before rounding, so 12,345,678 shows 12 with "m".
            amount = Mathf.RoundToInt(amount / 1000000);
            text.text = "m";
        }
        else
        {
            if (amount >= 10000)
            {
                // For example, 45,678 becomes 45 with "k".
                amount = Mathf.RoundToInt(amount / 1000);
                text.text = "k";
            }
        }
        return amount;
    }
}
