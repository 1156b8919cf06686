/*
 * Turns earned currency amounts into a staggered stream of flying icons and credits tap bonuses.
 * AddTapBonusIncome scales a price by the income multiplier, hands the amount to Player.AddMoney
 * and plays the animation at the mouse position. PlayCurrencyEarnAnimation starts a coroutine that
 * looks up the per-type animation data, asks it how many icons the amount needs and spawns them
 * one at a time from the pool. Each icon flies along a curved path and returns itself to the pool
 * when the path completes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class EarningsAnimatorManager : Singleton<EarningsAnimatorManager> {
    [SerializeField]
    private CurrencyAnimationImage _currencyAnimationImagePrefab;
    [SerializeField]
    private List<CurrencyAnimData> _currencyAnimDataList;
    /// <summary>
    /// Scales a price into income, e.g. a price of 5000 yields 50.
    /// </summary>
    private float _incomeMultiplier = 0.01f;
    private float _animationDuration = 1.5f;
    private WaitForSeconds _spawnDelay = new WaitForSeconds(0.1f);
    private float _addMoneyDelay = 75f;
    private CurrencyAnimData GetCurrencyData(CurrencyAnimType type)
    {
        // Takes the first entry whose type matches, or null if there is none.
        return _currencyAnimDataList.Where(x => x.typeOfAnimation == type).FirstOrDefault();
    }
    public long GetDefaultIncome()
    {
        // Convert.ToInt64 rounds the scaled price to the nearest whole number rather than
        // truncating it.
        return System.Convert.ToInt64(Singleton<Production>.Instance.currentlyManufacturedCar.MinPrice() * _incomeMultiplier);
    }
    public void PlayCurrencyEarnAnimation(long amount, Vector2 position, CurrencyAnimType type, CanvasType canvasType)
    {
        StartCoroutine(AnimateCurrency(amount, position, type, canvasType));
    }
    private void SpawnCurrencyIcon(Vector2 position, CurrencyAnimData animData, CanvasType canvasType)
    {
        CurrencyAnimationImage currencyAnimation = GetCurrencyAnimationImageFromPool(position, animData.sprite, canvasType);
        CurvedPathAnimation.Animate(currencyAnimation.transform, animData.animationDestination, _animationDuration, currencyAnimation.ReturnToPool, 0.2f, Ease.InOutCubic);
    }
    public void AddTapBonusIncome(long price)
    {
        long godtap = System.Convert.ToInt64(Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(price) * _incomeMultiplier);
        // The credited amount and the animated amount are the same rounded value.
        StartCoroutine(Player.AddMoney(_addMoneyDelay, godtap));
        PlayCurrencyEarnAnimation(godtap, PositionsConverter.GetMousePosition(), CurrencyAnimType.Money, CanvasType.BelowUI);
    }
    private IEnumerator AnimateCurrency(long amount, Vector2 position, CurrencyAnimType type, CanvasType canvasType)
    {
        CurrencyAnimData animData = GetCurrencyData(type);
        int animationImagesCount = animData.GetAnimationImagesCount(amount);

        for (int i = 0; i < animationImagesCount; i++)
        {
            SpawnCurrencyIcon(position, animData, canvasType);
            // Spaces icons 0.1 s apart, so three icons launch over about 0.2 s.
            yield return _spawnDelay;
        }
    }
    private CurrencyAnimationImage GetCurrencyAnimationImageFromPool(Vector2 position, Sprite sprite, CanvasType canvasType)
    {
        CurrencyAnimationImage currencyAnimation = _currencyAnimationImagePrefab.GetPooledInstance<CurrencyAnimationImage>(canvasType);
        currencyAnimation.transform.position = position;
        currencyAnimation.SetSprite(sprite);
        // Kills any tween still on a reused pooled transform, so an earlier path cannot keep
        // moving it.
        currencyAnimation.transform.DOKill();
        return currencyAnimation;
    }
}
