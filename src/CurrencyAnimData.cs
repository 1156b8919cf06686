/*
 * Holds inspector-set settings for one currency animation and turns a currency amount into how
 * many images to show.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class CurrencyAnimData
{
	private const int MAX_CURRENCY_ANIMATION_AMOUNT = 1000000;

	public CurrencyAnimType typeOfAnimation;

	public Sprite sprite;

	public Transform animationDestination;

	public int currencyPerStep;

	public bool hasConstantCurrencyPerStepAmount;

	public int maxCurrencyImages;

	public int GetAnimationImagesCount(long amount)
	{
		if (hasConstantCurrencyPerStepAmount)
		{
			// Unity's integer Range excludes its upper bound.
			return Random.Range(currencyPerStep, maxCurrencyImages);
		}

		amount = Math.Min(amount, 1000000L);
		var imagesCount = 0;
		var step = currencyPerStep;

		// Each image covers twice the previous step: with step 10 and amount 50, the amount goes
		// 40, 20, then below zero, giving 3 images.
		while (amount > 0L)
		{
			amount -= step;
			step *= 2;
			imagesCount++;

			if (imagesCount == maxCurrencyImages)
			{
				return maxCurrencyImages;
			}
		}

		return imagesCount;
	}
}
